using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Comm.Internal {

	[global::Android.Runtime.Register ("com/zebra/sdk/comm/internal/PrinterCommand", DoNotGenerateAcw=true)]
	internal class IPrinterCommandInvoker : global::Java.Lang.Object, IPrinterCommand {

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IPrinterCommandInvoker); }
		}

		IntPtr class_ref;

		public IPrinterCommandInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_sendAndWaitForResponse_Lcom_zebra_sdk_comm_Connection_;
#pragma warning disable 0169
		static Delegate GetSendAndWaitForResponse_Lcom_zebra_sdk_comm_Connection_Handler ()
		{
			if (cb_sendAndWaitForResponse_Lcom_zebra_sdk_comm_Connection_ == null)
				cb_sendAndWaitForResponse_Lcom_zebra_sdk_comm_Connection_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SendAndWaitForResponse_Lcom_zebra_sdk_comm_Connection_);
			return cb_sendAndWaitForResponse_Lcom_zebra_sdk_comm_Connection_;
		}

		static IntPtr n_SendAndWaitForResponse_Lcom_zebra_sdk_comm_Connection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.Internal.IPrinterCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.IConnection> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.SendAndWaitForResponse (p0));
		}
#pragma warning restore 0169

		IntPtr id_sendAndWaitForResponse_Lcom_zebra_sdk_comm_Connection_;
		[Register ("sendAndWaitForResponse", "(Lcom/zebra/sdk/comm/Connection;)[B", "GetSendAndWaitForResponse_Lcom_zebra_sdk_comm_Connection_Handler")]
		public unsafe byte[] SendAndWaitForResponse (global::Com.Zebra.Sdk.Comm.IConnection p0)
		{
			if (id_sendAndWaitForResponse_Lcom_zebra_sdk_comm_Connection_ == IntPtr.Zero)
				id_sendAndWaitForResponse_Lcom_zebra_sdk_comm_Connection_ = JNIEnv.GetMethodID (class_ref, "sendAndWaitForResponse", "(Lcom/zebra/sdk/comm/Connection;)[B");
			byte[] __ret;
			__ret = (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_sendAndWaitForResponse_Lcom_zebra_sdk_comm_Connection_, new JValue (p0)), JniHandleOwnership.TransferLocalRef, typeof (byte));
			GC.KeepAlive (p0);
			return __ret;
		}

		static Delegate cb_sendAndWaitForResponse_Lcom_zebra_sdk_comm_Connection_II;
#pragma warning disable 0169
		static Delegate GetSendAndWaitForResponse_Lcom_zebra_sdk_comm_Connection_IIHandler ()
		{
			if (cb_sendAndWaitForResponse_Lcom_zebra_sdk_comm_Connection_II == null)
				cb_sendAndWaitForResponse_Lcom_zebra_sdk_comm_Connection_II = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, int, IntPtr>) n_SendAndWaitForResponse_Lcom_zebra_sdk_comm_Connection_II);
			return cb_sendAndWaitForResponse_Lcom_zebra_sdk_comm_Connection_II;
		}

		static IntPtr n_SendAndWaitForResponse_Lcom_zebra_sdk_comm_Connection_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.Internal.IPrinterCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.IConnection> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.SendAndWaitForResponse (p0, p1, p2));
		}
#pragma warning restore 0169

		IntPtr id_sendAndWaitForResponse_Lcom_zebra_sdk_comm_Connection_II;
		[Register ("sendAndWaitForResponse", "(Lcom/zebra/sdk/comm/Connection;II)[B", "GetSendAndWaitForResponse_Lcom_zebra_sdk_comm_Connection_IIHandler")]
		public unsafe byte[] SendAndWaitForResponse (global::Com.Zebra.Sdk.Comm.IConnection p0, int p1, int p2)
		{
			if (id_sendAndWaitForResponse_Lcom_zebra_sdk_comm_Connection_II == IntPtr.Zero)
				id_sendAndWaitForResponse_Lcom_zebra_sdk_comm_Connection_II = JNIEnv.GetMethodID (class_ref, "sendAndWaitForResponse", "(Lcom/zebra/sdk/comm/Connection;II)[B");
			byte[] __ret;
			__ret = (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_sendAndWaitForResponse_Lcom_zebra_sdk_comm_Connection_II, new JValue (p0), new JValue (p1), new JValue (p2)), JniHandleOwnership.TransferLocalRef, typeof (byte));
			GC.KeepAlive (p0);
			return __ret;
		}

		static Delegate cb_sendAndWaitForResponse_Lcom_zebra_sdk_comm_Connection_IILjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSendAndWaitForResponse_Lcom_zebra_sdk_comm_Connection_IILjava_lang_String_Handler ()
		{
			if (cb_sendAndWaitForResponse_Lcom_zebra_sdk_comm_Connection_IILjava_lang_String_ == null)
				cb_sendAndWaitForResponse_Lcom_zebra_sdk_comm_Connection_IILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, int, IntPtr, IntPtr>) n_SendAndWaitForResponse_Lcom_zebra_sdk_comm_Connection_IILjava_lang_String_);
			return cb_sendAndWaitForResponse_Lcom_zebra_sdk_comm_Connection_IILjava_lang_String_;
		}

		static IntPtr n_SendAndWaitForResponse_Lcom_zebra_sdk_comm_Connection_IILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2, IntPtr native_p3)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.Internal.IPrinterCommand> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.IConnection> (native_p0, JniHandleOwnership.DoNotTransfer);
			var p3 = JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.SendAndWaitForResponse (p0, p1, p2, p3));
		}
#pragma warning restore 0169

		IntPtr id_sendAndWaitForResponse_Lcom_zebra_sdk_comm_Connection_IILjava_lang_String_;
		[Register ("sendAndWaitForResponse", "(Lcom/zebra/sdk/comm/Connection;IILjava/lang/String;)[B", "GetSendAndWaitForResponse_Lcom_zebra_sdk_comm_Connection_IILjava_lang_String_Handler")]
		public unsafe byte[] SendAndWaitForResponse (global::Com.Zebra.Sdk.Comm.IConnection p0, int p1, int p2, string p3)
		{
			if (id_sendAndWaitForResponse_Lcom_zebra_sdk_comm_Connection_IILjava_lang_String_ == IntPtr.Zero)
				id_sendAndWaitForResponse_Lcom_zebra_sdk_comm_Connection_IILjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "sendAndWaitForResponse", "(Lcom/zebra/sdk/comm/Connection;IILjava/lang/String;)[B");
			IntPtr native_p3 = JNIEnv.NewString (p3);
			byte[] __ret;
			__ret = (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_sendAndWaitForResponse_Lcom_zebra_sdk_comm_Connection_IILjava_lang_String_, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (native_p3)), JniHandleOwnership.TransferLocalRef, typeof (byte));
			JNIEnv.DeleteLocalRef (native_p3);
			GC.KeepAlive (p0);
			return __ret;
		}
	}
}
