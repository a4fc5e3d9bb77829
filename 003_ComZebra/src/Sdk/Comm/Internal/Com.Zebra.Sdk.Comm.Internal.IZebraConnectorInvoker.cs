using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Comm.Internal {

	[global::Android.Runtime.Register ("com/zebra/sdk/comm/internal/ZebraConnector", DoNotGenerateAcw=true)]
	internal class IZebraConnectorInvoker : global::Java.Lang.Object, IZebraConnector {

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IZebraConnectorInvoker); }
		}

		IntPtr class_ref;

		public IZebraConnectorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_open;
#pragma warning disable 0169
		static Delegate GetOpenHandler ()
		{
			if (cb_open == null)
				cb_open = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Open);
			return cb_open;
		}

		static IntPtr n_Open (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.Internal.IZebraConnector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Open ());
		}
#pragma warning restore 0169

		IntPtr id_open;
		[Register ("open", "()Lcom/zebra/sdk/comm/internal/ZebraSocket;", "GetOpenHandler")]
		public unsafe global::Com.Zebra.Sdk.Comm.Internal.IZebraSocket Open ()
		{
			if (id_open == IntPtr.Zero)
				id_open = JNIEnv.GetMethodID (class_ref, "open", "()Lcom/zebra/sdk/comm/internal/ZebraSocket;");
			return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.Internal.IZebraSocket> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_open), JniHandleOwnership.TransferLocalRef);
		}
	}
}
