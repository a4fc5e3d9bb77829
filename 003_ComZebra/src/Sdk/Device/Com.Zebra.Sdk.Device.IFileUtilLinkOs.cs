/*
 * Exposes the Java FileUtilLinkOs interface as IFileUtilLinkOs, which declares no members.
 * IFileUtilLinkOsInvoker is the concrete wrapper the runtime builds when a Java object has to be
 * seen through this interface.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Device {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zebra.sdk.device']/interface[@name='FileUtilLinkOs']"
	[Register ("com/zebra/sdk/device/FileUtilLinkOs", "", "Com.Zebra.Sdk.Device.IFileUtilLinkOsInvoker")]
	public interface IFileUtilLinkOs : global::Android.Runtime.IJavaObject, IDisposable {
	}

	[global::Android.Runtime.Register ("com/zebra/sdk/device/FileUtilLinkOs", DoNotGenerateAcw=true)]
	internal class IFileUtilLinkOsInvoker : global::Java.Lang.Object, IFileUtilLinkOs {

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IFileUtilLinkOsInvoker); }
		}

		IntPtr class_ref;

		public IFileUtilLinkOsInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
			// Turns the local class reference into a global one so it stays valid after this
			// frame, then frees the local one.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
	}
}
