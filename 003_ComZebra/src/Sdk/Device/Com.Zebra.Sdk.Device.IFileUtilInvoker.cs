using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Device {

	[global::Android.Runtime.Register ("com/zebra/sdk/device/FileUtil", DoNotGenerateAcw=true)]
	internal class IFileUtilInvoker : global::Java.Lang.Object, IFileUtil {

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IFileUtilInvoker); }
		}

		IntPtr class_ref;

		public IFileUtilInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_retrieveFileNames;
#pragma warning disable 0169
		static Delegate GetRetrieveFileNamesHandler ()
		{
			if (cb_retrieveFileNames == null)
				cb_retrieveFileNames = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_RetrieveFileNames);
			return cb_retrieveFileNames;
		}

		static IntPtr n_RetrieveFileNames (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Device.IFileUtil> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.RetrieveFileNames ());
		}
#pragma warning restore 0169

		IntPtr id_retrieveFileNames;
		[Register ("retrieveFileNames", "()[Ljava/lang/String;", "GetRetrieveFileNamesHandler")]
		public unsafe string[] RetrieveFileNames ()
		{
			if (id_retrieveFileNames == IntPtr.Zero)
				id_retrieveFileNames = JNIEnv.GetMethodID (class_ref, "retrieveFileNames", "()[Ljava/lang/String;");
			return (string[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_retrieveFileNames), JniHandleOwnership.TransferLocalRef, typeof (string));
		}

		static Delegate cb_retrieveFileNames_arrayLjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetRetrieveFileNames_arrayLjava_lang_String_Handler ()
		{
			if (cb_retrieveFileNames_arrayLjava_lang_String_ == null)
				cb_retrieveFileNames_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_RetrieveFileNames_arrayLjava_lang_String_);
			return cb_retrieveFileNames_arrayLjava_lang_String_;
		}

		static IntPtr n_RetrieveFileNames_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Device.IFileUtil> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = (string[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (string));
			var __ret = JNIEnv.NewArray (__this.RetrieveFileNames (p0));
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_retrieveFileNames_arrayLjava_lang_String_;
		[Register ("retrieveFileNames", "([Ljava/lang/String;)[Ljava/lang/String;", "GetRetrieveFileNames_arrayLjava_lang_String_Handler")]
		public unsafe string[] RetrieveFileNames (string[] p0)
		{
			if (id_retrieveFileNames_arrayLjava_lang_String_ == IntPtr.Zero)
				id_retrieveFileNames_arrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "retrieveFileNames", "([Ljava/lang/String;)[Ljava/lang/String;");
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			string[] __ret;
			__ret = (string[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_retrieveFileNames_arrayLjava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef, typeof (string));
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
			return __ret;
		}

		static Delegate cb_sendFileContents_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSendFileContents_Ljava_lang_String_Handler ()
		{
			if (cb_sendFileContents_Ljava_lang_String_ == null)
				cb_sendFileContents_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SendFileContents_Ljava_lang_String_);
			return cb_sendFileContents_Ljava_lang_String_;
		}

		static void n_SendFileContents_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Device.IFileUtil> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SendFileContents (p0);
		}
#pragma warning restore 0169

		IntPtr id_sendFileContents_Ljava_lang_String_;
		[Register ("sendFileContents", "(Ljava/lang/String;)V", "GetSendFileContents_Ljava_lang_String_Handler")]
		public unsafe void SendFileContents (string p0)
		{
			if (id_sendFileContents_Ljava_lang_String_ == IntPtr.Zero)
				id_sendFileContents_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "sendFileContents", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_sendFileContents_Ljava_lang_String_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_sendFileContents_Ljava_lang_String_Lcom_zebra_sdk_device_ProgressMonitor_;
#pragma warning disable 0169
		static Delegate GetSendFileContents_Ljava_lang_String_Lcom_zebra_sdk_device_ProgressMonitor_Handler ()
		{
			if (cb_sendFileContents_Ljava_lang_String_Lcom_zebra_sdk_device_ProgressMonitor_ == null)
				cb_sendFileContents_Ljava_lang_String_Lcom_zebra_sdk_device_ProgressMonitor_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SendFileContents_Ljava_lang_String_Lcom_zebra_sdk_device_ProgressMonitor_);
			return cb_sendFileContents_Ljava_lang_String_Lcom_zebra_sdk_device_ProgressMonitor_;
		}

		static void n_SendFileContents_Ljava_lang_String_Lcom_zebra_sdk_device_ProgressMonitor_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Device.IFileUtil> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			var p1 = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Device.IProgressMonitor> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SendFileContents (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_sendFileContents_Ljava_lang_String_Lcom_zebra_sdk_device_ProgressMonitor_;
		[Register ("sendFileContents", "(Ljava/lang/String;Lcom/zebra/sdk/device/ProgressMonitor;)V", "GetSendFileContents_Ljava_lang_String_Lcom_zebra_sdk_device_ProgressMonitor_Handler")]
		public unsafe void SendFileContents (string p0, global::Com.Zebra.Sdk.Device.IProgressMonitor p1)
		{
			if (id_sendFileContents_Ljava_lang_String_Lcom_zebra_sdk_device_ProgressMonitor_ == IntPtr.Zero)
				id_sendFileContents_Ljava_lang_String_Lcom_zebra_sdk_device_ProgressMonitor_ = JNIEnv.GetMethodID (class_ref, "sendFileContents", "(Ljava/lang/String;Lcom/zebra/sdk/device/ProgressMonitor;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_sendFileContents_Ljava_lang_String_Lcom_zebra_sdk_device_ProgressMonitor_, new JValue (native_p0), new JValue (p1));
			JNIEnv.DeleteLocalRef (native_p0);
			GC.KeepAlive (p1);
		}
	}
}
