using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Device {

	[global::Android.Runtime.Register ("com/zebra/sdk/device/MagCardReader", DoNotGenerateAcw=true)]
	internal class IMagCardReaderInvoker : global::Java.Lang.Object, IMagCardReader {

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IMagCardReaderInvoker); }
		}

		IntPtr class_ref;

		public IMagCardReaderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_read_I;
#pragma warning disable 0169
		static Delegate GetRead_IHandler ()
		{
			if (cb_read_I == null)
				cb_read_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_Read_I);
			return cb_read_I;
		}

		static IntPtr n_Read_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Device.IMagCardReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.Read (p0));
		}
#pragma warning restore 0169

		IntPtr id_read_I;
		[Register ("read", "(I)[Ljava/lang/String;", "GetRead_IHandler")]
		public unsafe string[] Read (int p0)
		{
			if (id_read_I == IntPtr.Zero)
				id_read_I = JNIEnv.GetMethodID (class_ref, "read", "(I)[Ljava/lang/String;");
			return (string[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_read_I, new JValue (p0)), JniHandleOwnership.TransferLocalRef, typeof (string));
		}
	}
}
