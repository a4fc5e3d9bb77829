using System;
using Android.Runtime;

namespace Com.Talvoto.App {

	[global::Android.Runtime.Register ("com/talvoto/app/CritterCallback", DoNotGenerateAcw=true)]
	internal class ICritterCallbackInvoker : global::Java.Lang.Object, ICritterCallback {

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ICritterCallbackInvoker); }
		}

		IntPtr class_ref;

		public ICritterCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_onCritterDataReceived_Lcom_talvoto_app_CritterUserData_;
#pragma warning disable 0169
		static Delegate GetOnCritterDataReceived_Lcom_talvoto_app_CritterUserData_Handler ()
		{
			if (cb_onCritterDataReceived_Lcom_talvoto_app_CritterUserData_ == null)
				cb_onCritterDataReceived_Lcom_talvoto_app_CritterUserData_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnCritterDataReceived_Lcom_talvoto_app_CritterUserData_);
			return cb_onCritterDataReceived_Lcom_talvoto_app_CritterUserData_;
		}

		static void n_OnCritterDataReceived_Lcom_talvoto_app_CritterUserData_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Talvoto.App.ICritterCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Talvoto.App.CritterUserData> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnCritterDataReceived (p0);
		}
#pragma warning restore 0169

		IntPtr id_onCritterDataReceived_Lcom_talvoto_app_CritterUserData_;
		[Register ("onCritterDataReceived", "(Lcom/talvoto/app/CritterUserData;)V", "GetOnCritterDataReceived_Lcom_talvoto_app_CritterUserData_Handler")]
		public unsafe void OnCritterDataReceived (global::Com.Talvoto.App.CritterUserData p0)
		{
			if (id_onCritterDataReceived_Lcom_talvoto_app_CritterUserData_ == IntPtr.Zero)
				id_onCritterDataReceived_Lcom_talvoto_app_CritterUserData_ = JNIEnv.GetMethodID (class_ref, "onCritterDataReceived", "(Lcom/talvoto/app/CritterUserData;)V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onCritterDataReceived_Lcom_talvoto_app_CritterUserData_, new JValue (p0));
			GC.KeepAlive (p0);
		}
	}
}
