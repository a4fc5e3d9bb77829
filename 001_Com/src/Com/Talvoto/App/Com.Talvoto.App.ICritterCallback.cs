/*
 * Declares the managed form of the Java interface com/talvoto/app/CritterCallback, with one method
 * that receives a CritterUserData object from Java.
 */
using System;
using Android.Runtime;

using Com.Talvoto.App;
namespace Com.Talvoto.App
{
	[global::Android.Runtime.RegisterAttribute ("com/talvoto/app/CritterCallback", "", "Com.Talvoto.App.ICritterCallbackInvoker")]
	public interface ICritterCallback : global::Android.Runtime.IJavaObject, IDisposable
		{

		/// <summary>
		/// The descriptor (Lcom/talvoto/app/CritterUserData;)V means one object argument and no
		/// return value.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("onCritterDataReceived", "(Lcom/talvoto/app/CritterUserData;)V", "GetOnCritterDataReceived_Lcom_talvoto_app_CritterUserData_Handler:Com.Talvoto.App.ICritterCallbackInvoker, Talvoto.Android")]
		unsafe void OnCritterDataReceived (global::Com.Talvoto.App.CritterUserData p0);

	}
}
