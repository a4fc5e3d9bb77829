using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Comm {

	[global::Android.Runtime.Register ("com/zebra/sdk/comm/ResponseValidator", DoNotGenerateAcw=true)]
	internal class IResponseValidatorInvoker : global::Java.Lang.Object, IResponseValidator {

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IResponseValidatorInvoker); }
		}

		IntPtr class_ref;

		public IResponseValidatorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_isResponseComplete_arrayB;
#pragma warning disable 0169
		static Delegate GetIsResponseComplete_arrayBHandler ()
		{
			if (cb_isResponseComplete_arrayB == null)
				cb_isResponseComplete_arrayB = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_IsResponseComplete_arrayB);
			return cb_isResponseComplete_arrayB;
		}

		static bool n_IsResponseComplete_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.IResponseValidator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			var __ret = __this.IsResponseComplete (p0);
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_isResponseComplete_arrayB;
		[Register ("isResponseComplete", "([B)Z", "GetIsResponseComplete_arrayBHandler")]
		public unsafe bool IsResponseComplete (byte[] p0)
		{
			if (id_isResponseComplete_arrayB == IntPtr.Zero)
				id_isResponseComplete_arrayB = JNIEnv.GetMethodID (class_ref, "isResponseComplete", "([B)Z");
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			bool __ret;
			__ret = JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isResponseComplete_arrayB, new JValue (native_p0));
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
			return __ret;
		}
	}
}
