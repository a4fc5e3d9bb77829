using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Comm {

	[global::Android.Runtime.Register ("com/zebra/sdk/comm/IpAddressable", DoNotGenerateAcw=true)]
	internal class IIpAddressableInvoker : global::Java.Lang.Object, IIpAddressable {

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IIpAddressableInvoker); }
		}

		IntPtr class_ref;

		public IIpAddressableInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_getAddress;
#pragma warning disable 0169
		static Delegate GetGetAddressHandler ()
		{
			if (cb_getAddress == null)
				cb_getAddress = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAddress);
			return cb_getAddress;
		}

		static IntPtr n_GetAddress (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.IIpAddressable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Address);
		}
#pragma warning restore 0169

		IntPtr id_getAddress;
		public unsafe string Address {
			[Register ("getAddress", "()Ljava/lang/String;", "GetGetAddressHandler")]
			get {
				if (id_getAddress == IntPtr.Zero)
					id_getAddress = JNIEnv.GetMethodID (class_ref, "getAddress", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getAddress), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getPortNumber;
#pragma warning disable 0169
		static Delegate GetGetPortNumberHandler ()
		{
			if (cb_getPortNumber == null)
				cb_getPortNumber = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPortNumber);
			return cb_getPortNumber;
		}

		static IntPtr n_GetPortNumber (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.IIpAddressable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.PortNumber);
		}
#pragma warning restore 0169

		IntPtr id_getPortNumber;
		public unsafe string PortNumber {
			[Register ("getPortNumber", "()Ljava/lang/String;", "GetGetPortNumberHandler")]
			get {
				if (id_getPortNumber == IntPtr.Zero)
					id_getPortNumber = JNIEnv.GetMethodID (class_ref, "getPortNumber", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getPortNumber), JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
