/*
 * Connects a partial managed class to its Java printer-implementation counterpart through JNI.
 * Managed calls resolve a Java method ID on first use, cache it in a static id_ field, convert
 * managed arguments to JNI values and invoke the Java object behind Handle. Going the other way,
 * Java calls on a managed subclass arrive in the static n_ callbacks, which fetch the managed peer
 * and call the virtual method; the Get...Handler methods hand those callbacks to the runtime as
 * cached delegates. All caches are static and shared across instances.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Printer.Internal {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='ZebraPrinterLinkOsImpl']"
	[global::Android.Runtime.Register ("com/zebra/sdk/printer/internal/ZebraPrinterLinkOsImpl", DoNotGenerateAcw=true)]
	public partial class ZebraPrinterLinkOsImpl {

		/// <summary>
		/// Holds the class reference JNIEnv.FindClass stores on the first read of class_ref, so
		/// later reads skip the lookup by name.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/zebra/sdk/printer/internal/ZebraPrinterLinkOsImpl", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ZebraPrinterLinkOsImpl); }
		}

		/// <summary>
		/// Adopts an existing Java reference instead of creating a Java object; transfer decides
		/// whether the wrapper takes ownership of that reference.
		/// </summary>
		protected ZebraPrinterLinkOsImpl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Delegate slots for Java-to-managed callbacks, one per Java overload; the suffix spells
		/// the JNI parameter signature, so cb_loadBackup_Ljava_lang_String_Z stands for
		/// loadBackup(String, boolean) while cb_loadBackup_Ljava_lang_String_ is the one-string
		/// overload.
		/// </summary>
		static Delegate cb_calibrate;
		static Delegate cb_configureAlert_Lcom_zebra_sdk_printer_PrinterAlert_;
		static Delegate cb_configureAlerts_Ljava_util_List_;
		static Delegate cb_createBackup_Ljava_lang_String_;
		static Delegate cb_createProfile_Ljava_lang_String_;
		static Delegate cb_deleteFile_Ljava_lang_String_;
		static Delegate cb_getCurrentStatus;
		static Delegate cb_getGetCommunityName;
		static Delegate cb_getPortStatus;
		static Delegate cb_getPrinterControlLanguage;
		static Delegate cb_getSettingValue_Ljava_lang_String_;
		static Delegate cb_getSettingsValues_Ljava_util_List_;
		static Delegate cb_getStorageInfo;
		static Delegate cb_getVariableFields_Ljava_lang_String_;
		static Delegate cb_isSettingReadOnly_Ljava_lang_String_;
		static Delegate cb_isSettingValid_Ljava_lang_String_Ljava_lang_String_;
		static Delegate cb_isSettingWriteOnly_Ljava_lang_String_;
		static Delegate cb_loadBackup_Ljava_lang_String_;
		static Delegate cb_loadBackup_Ljava_lang_String_Z;
		static Delegate cb_loadProfile_Ljava_lang_String_;
		static Delegate cb_loadProfile_Ljava_lang_String_Lcom_zebra_sdk_printer_FileDeletionOption_Z;
		static Delegate cb_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_;
		static Delegate cb_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_;
		static Delegate cb_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_;
		static Delegate cb_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_Ljava_lang_String_;
		static Delegate cb_printStoredFormat_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_;
		static Delegate cb_removeAlert_Lcom_zebra_sdk_printer_PrinterAlert_;
		static Delegate cb_removeAllAlerts;
		static Delegate cb_reset;
		static Delegate cb_resetNetwork;
		static Delegate cb_setConnection_Lcom_zebra_sdk_comm_Connection_;
		static Delegate cb_setGetCommunityName_Ljava_lang_String_;
		static Delegate cb_storeFileOnPrinter_Ljava_lang_String_;
		static Delegate cb_storeFileOnPrinter_Ljava_lang_String_Ljava_lang_String_;
		static Delegate cb_storeImage_Ljava_lang_String_Lcom_zebra_sdk_graphics_ZebraImageI_II;
		static Delegate cb_storeImage_Ljava_lang_String_Ljava_lang_String_II;
		static Delegate cb_updateFirmware_Ljava_lang_String_JLcom_zebra_sdk_printer_FirmwareUpdateHandler_;
		static Delegate cb_updateFirmware_Ljava_lang_String_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_;
		/// <summary>
		/// Method ID caches, zero until first lookup. Overloads need separate slots because
		/// GetMethodID resolves one exact signature, as with the two retrieveFileNames IDs further
		/// down, one for ()[Ljava/lang/String; and one for
		/// ([Ljava/lang/String;)[Ljava/lang/String;.
		/// </summary>
		static IntPtr id_calibrate;
		static IntPtr id_configureAlert_Lcom_zebra_sdk_printer_PrinterAlert_;
		static IntPtr id_configureAlerts_Ljava_util_List_;
		static IntPtr id_createBackup_Ljava_lang_String_;
		static IntPtr id_createProfile_Ljava_lang_String_;
		static IntPtr id_deleteFile_Ljava_lang_String_;
		static IntPtr id_getConnection;
		static IntPtr id_getCurrentStatus;
		static IntPtr id_getGetCommunityName;
		static IntPtr id_getPortStatus;
		static IntPtr id_getPrinterControlLanguage;
		static IntPtr id_getSettingRange_Ljava_lang_String_;
		static IntPtr id_getSettingValue_Ljava_lang_String_;
		static IntPtr id_getSettingsValues_Ljava_util_List_;
		static IntPtr id_getStorageInfo;
		static IntPtr id_getVariableFields_Ljava_lang_String_;
		static IntPtr id_isSettingReadOnly_Ljava_lang_String_;
		static IntPtr id_isSettingValid_Ljava_lang_String_Ljava_lang_String_;
		static IntPtr id_isSettingWriteOnly_Ljava_lang_String_;
		static IntPtr id_loadBackup_Ljava_lang_String_;
		static IntPtr id_loadBackup_Ljava_lang_String_Z;
		static IntPtr id_loadProfile_Ljava_lang_String_;
		static IntPtr id_loadProfile_Ljava_lang_String_Lcom_zebra_sdk_printer_FileDeletionOption_Z;
		static IntPtr id_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_;
		static IntPtr id_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_;
		static IntPtr id_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_;
		static IntPtr id_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_Ljava_lang_String_;
		static IntPtr id_printStoredFormat_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_;
		static IntPtr id_removeAlert_Lcom_zebra_sdk_printer_PrinterAlert_;
		static IntPtr id_removeAllAlerts;
		static IntPtr id_reset;
		static IntPtr id_resetNetwork;
		static IntPtr id_setConnection_Lcom_zebra_sdk_comm_Connection_;
		static IntPtr id_setGetCommunityName_Ljava_lang_String_;
		static IntPtr id_storeFileOnPrinter_Ljava_lang_String_;
		static IntPtr id_storeFileOnPrinter_Ljava_lang_String_Ljava_lang_String_;
		static IntPtr id_storeFileOnPrinter_arrayBLjava_lang_String_;
		static IntPtr id_storeImage_Ljava_lang_String_Lcom_zebra_sdk_graphics_ZebraImageI_II;
		static IntPtr id_storeImage_Ljava_lang_String_Ljava_lang_String_II;
		static IntPtr id_updateFirmware_Ljava_lang_String_JLcom_zebra_sdk_printer_FirmwareUpdateHandler_;
		static IntPtr id_updateFirmware_Ljava_lang_String_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_;

		static Delegate cb_getConnection;
#pragma warning disable 0169
		/// <summary>
		/// Builds the callback delegate for Java's getConnection on first request and returns the
		/// same instance afterwards; CreateDelegate wraps n_GetConnection for use as a JNI native
		/// method.
		/// </summary>
		static Delegate GetGetConnectionHandler ()
		{
			if (cb_getConnection == null)
				cb_getConnection = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetConnection);
			return cb_getConnection;
		}

		static IntPtr n_GetConnection (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the managed Connection property and returns a new local reference to the Java
			// object behind it; Java's frame frees that reference when this native call returns.
			return JNIEnv.ToLocalJniHandle (__this.Connection);
		}
#pragma warning restore 0169

		static Delegate cb_getSettingRange_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetSettingRange_Ljava_lang_String_Handler ()
		{
			if (cb_getSettingRange_Ljava_lang_String_ == null)
				cb_getSettingRange_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetSettingRange_Ljava_lang_String_);
			return cb_getSettingRange_Ljava_lang_String_;
		}

		static IntPtr n_GetSettingRange_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The managed result of GetSettingRange is copied into a new Java string whose local
			// reference is the value handed back to Java.
			return JNIEnv.NewString (__this.GetSettingRange (p0));
		}
#pragma warning restore 0169

		static Delegate cb_storeFileOnPrinter_arrayBLjava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily creates and caches the delegate for the storeFileOnPrinter overload that takes a
		/// byte array and a string.
		/// </summary>
		static Delegate GetStoreFileOnPrinter_arrayBLjava_lang_String_Handler ()
		{
			if (cb_storeFileOnPrinter_arrayBLjava_lang_String_ == null)
				cb_storeFileOnPrinter_arrayBLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_StoreFileOnPrinter_arrayBLjava_lang_String_);
			return cb_storeFileOnPrinter_arrayBLjava_lang_String_;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static void n_ResetNetwork (IntPtr jnienv, IntPtr native__this)
		{
			// Recovers the managed peer and calls ResetNetwork virtually so a managed override
			// runs; DoNotTransfer leaves the incoming reference with Java.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ResetNetwork ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Ties this method to Java's resetNetwork with signature ()V and names the handler the
		/// runtime uses to route Java calls to a managed override.
		/// </summary>
		[Register ("resetNetwork", "()V", "GetResetNetworkHandler")]
		public virtual unsafe void ResetNetwork ()
		{
			// Looked up once against class_ref; every later call reuses the cached ID.
			if (id_resetNetwork == IntPtr.Zero)
				id_resetNetwork = JNIEnv.GetMethodID (class_ref, "resetNetwork", "()V");
			// This exact class makes an ordinary virtual Java call. A managed subclass instead
			// gets a non-virtual call on ThresholdClass so Java's own resetNetwork runs; a virtual
			// call there could land back in the subclass override through n_ResetNetwork and
			// recurse. That branch looks up its method ID on every call rather than using the
			// cache.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_resetNetwork);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "resetNetwork", "()V"));
		}

		[Register ("loadProfile", "(Ljava/lang/String;Lcom/zebra/sdk/printer/FileDeletionOption;Z)V", "GetLoadProfile_Ljava_lang_String_Lcom_zebra_sdk_printer_FileDeletionOption_ZHandler")]
		public virtual unsafe void LoadProfile (string p0, global::Com.Zebra.Sdk.Printer.FileDeletionOption p1, bool p2)
		{
			if (id_loadProfile_Ljava_lang_String_Lcom_zebra_sdk_printer_FileDeletionOption_Z == IntPtr.Zero)
				id_loadProfile_Ljava_lang_String_Lcom_zebra_sdk_printer_FileDeletionOption_Z = JNIEnv.GetMethodID (class_ref, "loadProfile", "(Ljava/lang/String;Lcom/zebra/sdk/printer/FileDeletionOption;Z)V");
			// The string argument becomes a new Java string held as a local reference; it is freed
			// right after the call, whichever branch ran.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_loadProfile_Ljava_lang_String_Lcom_zebra_sdk_printer_FileDeletionOption_Z, new JValue (native_p0), new JValue (p1), new JValue (p2));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "loadProfile", "(Ljava/lang/String;Lcom/zebra/sdk/printer/FileDeletionOption;Z)V"), new JValue (native_p0), new JValue (p1), new JValue (p2));
			JNIEnv.DeleteLocalRef (native_p0);
			// p1 travels only as its handle inside a JValue, so the wrapper is kept reachable
			// until the Java call has returned.
			GC.KeepAlive (p1);
		}

		static Delegate cb_printImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZ;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy delegate cache as the other handlers, here for printImage taking one object,
		/// four ints and a boolean.
		/// </summary>
		static Delegate GetPrintImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZHandler ()
		{
			if (cb_printImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZ == null)
				cb_printImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int, int, int, bool>) n_PrintImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZ);
			return cb_printImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZ;
		}

		static void n_PrintImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2, int p3, int p4, bool p5)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The image arrives as a JNI reference and is looked up or wrapped as a managed image
			// interface without taking ownership of that reference.
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Graphics.IZebraImageI> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.PrintImage (p0, p1, p2, p3, p4, p5);
		}
#pragma warning restore 0169

		static IntPtr id_printImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZ;
		[Register ("printImage", "(Lcom/zebra/sdk/graphics/ZebraImageI;IIIIZ)V", "GetPrintImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZHandler")]
		public virtual unsafe void PrintImage (global::Com.Zebra.Sdk.Graphics.IZebraImageI p0, int p1, int p2, int p3, int p4, bool p5)
		{
			if (id_printImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZ == IntPtr.Zero)
				id_printImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZ = JNIEnv.GetMethodID (class_ref, "printImage", "(Lcom/zebra/sdk/graphics/ZebraImageI;IIIIZ)V");
			// Same split as ResetNetwork: the exact type calls virtually with the cached ID,
			// subclasses call printImage non-virtually on ThresholdClass.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_printImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZ, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "printImage", "(Lcom/zebra/sdk/graphics/ZebraImageI;IIIIZ)V"), new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5));
			// Holds the image wrapper alive across the call, since only its handle went to Java.
			GC.KeepAlive (p0);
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
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The override's managed result is copied into a new Java String[] whose local
			// reference is returned to Java.
			return JNIEnv.NewArray (__this.RetrieveFileNames ());
		}
#pragma warning restore 0169

		static IntPtr id_retrieveFileNames;
		[Register ("retrieveFileNames", "()[Ljava/lang/String;", "GetRetrieveFileNamesHandler")]
		public virtual unsafe string[] RetrieveFileNames ()
		{
			if (id_retrieveFileNames == IntPtr.Zero)
				id_retrieveFileNames = JNIEnv.GetMethodID (class_ref, "retrieveFileNames", "()[Ljava/lang/String;");
			if (GetType () == ThresholdType)
				return (string[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (Handle, id_retrieveFileNames), JniHandleOwnership.TransferLocalRef, typeof (string));
			else
				return (string[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "retrieveFileNames", "()[Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef, typeof (string));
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
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Builds a managed copy of the caller's Java String[]; the Java array itself stays
			// owned by the caller.
			var p0 = (string[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (string));
			var __ret = JNIEnv.NewArray (__this.RetrieveFileNames (p0));
			// Writes the managed array back into the Java one so element changes made by the
			// override reach the Java caller; for example, if the override sets p0[0] to another
			// name, the caller's array shows that name too. Skipped when p0 is null.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_retrieveFileNames_arrayLjava_lang_String_;
		[Register ("retrieveFileNames", "([Ljava/lang/String;)[Ljava/lang/String;", "GetRetrieveFileNames_arrayLjava_lang_String_Handler")]
		public virtual unsafe string[] RetrieveFileNames (string[] p0)
		{
			if (id_retrieveFileNames_arrayLjava_lang_String_ == IntPtr.Zero)
				id_retrieveFileNames_arrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "retrieveFileNames", "([Ljava/lang/String;)[Ljava/lang/String;");
			// Copies the managed array into a new Java String[] passed to Java as a local
			// reference.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			string[] __ret;
			if (GetType () == ThresholdType)
				__ret = (string[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (Handle, id_retrieveFileNames_arrayLjava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef, typeof (string));
			else
				__ret = (string[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "retrieveFileNames", "([Ljava/lang/String;)[Ljava/lang/String;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef, typeof (string));
			// Any element changes Java made to its array are copied back into p0 first, and only
			// then is the local array reference freed, since the array cannot be read after
			// deletion. With a null p0 both steps are skipped.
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
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java string argument becomes a managed string before the virtual
			// SendFileContents is called, so a managed override receives ordinary .NET text.
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SendFileContents (p0);
		}
#pragma warning restore 0169

		static IntPtr id_sendFileContents_Ljava_lang_String_;
		[Register ("sendFileContents", "(Ljava/lang/String;)V", "GetSendFileContents_Ljava_lang_String_Handler")]
		public virtual unsafe void SendFileContents (string p0)
		{
			// Resolved once for the single-string sendFileContents signature; the overload with a
			// progress monitor keeps its own cached ID.
			if (id_sendFileContents_Ljava_lang_String_ == IntPtr.Zero)
				id_sendFileContents_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "sendFileContents", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_sendFileContents_Ljava_lang_String_, new JValue (native_p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "sendFileContents", "(Ljava/lang/String;)V"), new JValue (native_p0));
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
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The progress monitor reference is wrapped as a managed IProgressMonitor;
			// DoNotTransfer leaves its lifetime with the Java caller.
			var p1 = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Device.IProgressMonitor> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SendFileContents (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_sendFileContents_Ljava_lang_String_Lcom_zebra_sdk_device_ProgressMonitor_;
		[Register ("sendFileContents", "(Ljava/lang/String;Lcom/zebra/sdk/device/ProgressMonitor;)V", "GetSendFileContents_Ljava_lang_String_Lcom_zebra_sdk_device_ProgressMonitor_Handler")]
		public virtual unsafe void SendFileContents (string p0, global::Com.Zebra.Sdk.Device.IProgressMonitor p1)
		{
			if (id_sendFileContents_Ljava_lang_String_Lcom_zebra_sdk_device_ProgressMonitor_ == IntPtr.Zero)
				id_sendFileContents_Ljava_lang_String_Lcom_zebra_sdk_device_ProgressMonitor_ = JNIEnv.GetMethodID (class_ref, "sendFileContents", "(Ljava/lang/String;Lcom/zebra/sdk/device/ProgressMonitor;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_sendFileContents_Ljava_lang_String_Lcom_zebra_sdk_device_ProgressMonitor_, new JValue (native_p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "sendFileContents", "(Ljava/lang/String;Lcom/zebra/sdk/device/ProgressMonitor;)V"), new JValue (native_p0), new JValue (p1));
			// The string reference is released before returning, and p1 is kept alive because Java
			// received only its handle.
			JNIEnv.DeleteLocalRef (native_p0);
			GC.KeepAlive (p1);
		}
	}
}
