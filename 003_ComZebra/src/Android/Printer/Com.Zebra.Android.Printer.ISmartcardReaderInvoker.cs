using System;
using Android.Runtime;

namespace Com.Zebra.Android.Printer {

	[global::Android.Runtime.Register ("com/zebra/android/printer/SmartcardReader", DoNotGenerateAcw=true)]
	internal class ISmartcardReaderInvoker : global::Java.Lang.Object, ISmartcardReader {

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ISmartcardReaderInvoker); }
		}

		IntPtr class_ref;

		public ISmartcardReaderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_close;
#pragma warning disable 0169
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
			return cb_close;
		}

		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Android.Printer.ISmartcardReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Close ();
		}
#pragma warning restore 0169

		IntPtr id_close;
		[Register ("close", "()V", "GetCloseHandler")]
		public unsafe void Close ()
		{
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_close);
		}

		static Delegate cb_doCommand_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetDoCommand_Ljava_lang_String_Handler ()
		{
			if (cb_doCommand_Ljava_lang_String_ == null)
				cb_doCommand_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_DoCommand_Ljava_lang_String_);
			return cb_doCommand_Ljava_lang_String_;
		}

		static IntPtr n_DoCommand_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Android.Printer.ISmartcardReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.DoCommand (p0));
		}
#pragma warning restore 0169

		IntPtr id_doCommand_Ljava_lang_String_;
		[Register ("doCommand", "(Ljava/lang/String;)[B", "GetDoCommand_Ljava_lang_String_Handler")]
		public unsafe byte[] DoCommand (string p0)
		{
			if (id_doCommand_Ljava_lang_String_ == IntPtr.Zero)
				id_doCommand_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "doCommand", "(Ljava/lang/String;)[B");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			byte[] __ret;
			__ret = (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_doCommand_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef, typeof (byte));
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static Delegate cb_getATR;
#pragma warning disable 0169
		static Delegate GetGetATRHandler ()
		{
			if (cb_getATR == null)
				cb_getATR = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetATR);
			return cb_getATR;
		}

		static IntPtr n_GetATR (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Android.Printer.ISmartcardReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.GetATR ());
		}
#pragma warning restore 0169

		IntPtr id_getATR;
		[Register ("getATR", "()[B", "GetGetATRHandler")]
		public unsafe byte[] GetATR ()
		{
			if (id_getATR == IntPtr.Zero)
				id_getATR = JNIEnv.GetMethodID (class_ref, "getATR", "()[B");
			return (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getATR), JniHandleOwnership.TransferLocalRef, typeof (byte));
		}
	}
}
