using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Device {

	[global::Android.Runtime.Register ("com/zebra/sdk/device/ProgressMonitor", DoNotGenerateAcw=true)]
	internal class IProgressMonitorInvoker : global::Java.Lang.Object, IProgressMonitor {

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IProgressMonitorInvoker); }
		}

		IntPtr class_ref;

		public IProgressMonitorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_updateProgress_II;
#pragma warning disable 0169
		static Delegate GetUpdateProgress_IIHandler ()
		{
			if (cb_updateProgress_II == null)
				cb_updateProgress_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int>) n_UpdateProgress_II);
			return cb_updateProgress_II;
		}

		static void n_UpdateProgress_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Device.IProgressMonitor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.UpdateProgress (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_updateProgress_II;
		[Register ("updateProgress", "(II)V", "GetUpdateProgress_IIHandler")]
		public unsafe void UpdateProgress (int p0, int p1)
		{
			if (id_updateProgress_II == IntPtr.Zero)
				id_updateProgress_II = JNIEnv.GetMethodID (class_ref, "updateProgress", "(II)V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_updateProgress_II, new JValue (p0), new JValue (p1));
		}
	}
}
