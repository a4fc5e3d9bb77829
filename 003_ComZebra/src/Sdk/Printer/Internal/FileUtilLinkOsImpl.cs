/*
 * Exposes a Java printer file-utility object to managed code by forwarding each member to the Java
 * peer held in Handle. Each call follows the same steps: look up the JNI method ID, turn the
 * managed arguments into JNI local references, call into Java, convert the result back, and free
 * the local references. When the instance is exactly FileUtilLinkOsImpl, the call is virtual and
 * uses a cached method ID; for a managed subclass it is nonvirtual against this Java class. Each
 * Java method also has a static n_ callback and a handler getter that builds and caches a delegate
 * for it, so Java can reach a managed override. The class handle, method IDs and delegates are
 * static caches filled lazily and shared by every instance.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Printer.Internal {
	/// <summary>
	/// <para>Implementation of FileUtilLinkOs interface. Wraps the ZebraPrinterLinkOs instance to write files to the printer. </para>
	/// </summary>
	/// <java-name>
	/// com/zebra/sdk/printer/internal/FileUtilLinkOsImpl
	/// </java-name>
	[global::Android.Runtime.Register ("com/zebra/sdk/printer/internal/FileUtilLinkOsImpl", DoNotGenerateAcw=true)]
	public class FileUtilLinkOsImpl : global::Java.Lang.Object, global::Com.Zebra.Sdk.Device.IFileUtilLinkOs {
		/// <summary>
		/// Cache for the Java class handle, passed by ref to FindClass, which fills it on first use
		/// so that later reads of class_ref skip the lookup by name.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/zebra/sdk/printer/internal/FileUtilLinkOsImpl", ref java_class_handle);
			}
		}

		/// <summary>
		/// Every method compares GetType() with ThresholdType to choose a virtual call, and passes
		/// ThresholdClass as the class to call nonvirtually when the runtime type is a managed
		/// subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (FileUtilLinkOsImpl); }
		}

		/// <summary>
		/// Wraps an already existing Java object; transfer tells the base class whether this
		/// wrapper takes over the given reference or leaves it with the caller.
		/// </summary>
		protected FileUtilLinkOsImpl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {
		}

		/// <summary>
		/// JNI ID of the Java constructor that takes a ZebraPrinterLinkOs, looked up on the first
		/// construction of exactly this type and reused afterwards.
		/// </summary>
		static IntPtr id_ctor_Lcom_zebra_sdk_printer_ZebraPrinterLinkOs_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FileUtilLinkOsImpl']/constructor[@name='FileUtilLinkOsImpl' and count(parameter)=1 and parameter[1][@type='com.zebra.sdk.printer.ZebraPrinterLinkOs']]"
		[Register (".ctor", "(Lcom/zebra/sdk/printer/ZebraPrinterLinkOs;)V", "")]
		public unsafe FileUtilLinkOsImpl (global::Com.Zebra.Sdk.Printer.IZebraPrinterLinkOs p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java peer is already attached to this wrapper, so a second
			// Java instance must not be created.
			if (Handle != IntPtr.Zero)
				return;

			// A managed subclass needs a Java instance of its own Java counterpart class, so the
			// instance is created from GetType() and the constructor signature instead of from
			// this class's cached constructor ID.
			if (GetType () != typeof (FileUtilLinkOsImpl)) {
				// StartCreateInstance allocates the Java object, and TransferLocalRef makes this
				// wrapper own the returned local reference; a null printer is passed as a zero
				// handle, which Java sees as null.
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lcom/zebra/sdk/printer/ZebraPrinterLinkOs;)V", new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle)),
						JniHandleOwnership.TransferLocalRef);
				// The Java constructor runs only here, after the handle has been set, with the
				// same printer argument passed to StartCreateInstance.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lcom/zebra/sdk/printer/ZebraPrinterLinkOs;)V", new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle));
				return;
			}

			// The constructor ID is looked up only once; a zero value means it has not been
			// resolved yet.
			if (id_ctor_Lcom_zebra_sdk_printer_ZebraPrinterLinkOs_ == IntPtr.Zero)
				id_ctor_Lcom_zebra_sdk_printer_ZebraPrinterLinkOs_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/zebra/sdk/printer/ZebraPrinterLinkOs;)V");
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_zebra_sdk_printer_ZebraPrinterLinkOs_, new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_zebra_sdk_printer_ZebraPrinterLinkOs_, new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle));
			// Keeps p0 reachable until the constructor call has finished, because only its raw
			// handle was passed to JNI.
			global::System.GC.KeepAlive (p0);
		}

		/// <summary>
		/// Delegate that lets a Java call to getStorageInfo reach a managed override; it is built
		/// once by GetGetStorageInfoHandler and reused.
		/// </summary>
		static Delegate cb_getStorageInfo;
		static IntPtr id_getStorageInfo;
#pragma warning disable 0169
		/// <summary>
		/// This method is named as the connector in the Register attribute on the StorageInfo
		/// getter; it wraps n_GetStorageInfo for JNI and creates that wrapper only on the first
		/// request.
		/// </summary>
		static Delegate GetGetStorageInfoHandler ()
		{
			if (cb_getStorageInfo == null)
				cb_getStorageInfo = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetStorageInfo);
			return cb_getStorageInfo;
		}

		/// <summary>
		/// Entry point from Java. It finds the managed wrapper for native__this without taking over
		/// that reference, reads the possibly overridden StorageInfo, and hands the list back to
		/// Java as a new local JNI handle.
		/// </summary>
		static IntPtr n_GetStorageInfo (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zebra.Sdk.Printer.Internal.FileUtilLinkOsImpl __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.FileUtilLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaList<global::Com.Zebra.Sdk.Printer.StorageInfo>.ToLocalJniHandle (__this.StorageInfo);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FileUtilLinkOsImpl']/method[@name='getStorageInfo' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Zebra.Sdk.Printer.StorageInfo> StorageInfo {
			// Binds this getter to Java getStorageInfo with the JNI signature returning
			// java.util.List, so Java can call an overriding property through the handler.
			[Register ("getStorageInfo", "()Ljava/util/List;", "GetGetStorageInfoHandler")]
			get {
				if (id_getStorageInfo == IntPtr.Zero)
					id_getStorageInfo = JNIEnv.GetMethodID (class_ref, "getStorageInfo", "()Ljava/util/List;");
				// For exactly this type, a normal virtual JNI call is enough. For a subclass, the
				// call is made nonvirtually on ThresholdClass so that this class's Java
				// implementation runs; a virtual call would dispatch to the subclass's Java
				// override, which leads back into the managed override. FromJniHandle with
				// TransferLocalRef wraps the returned list and takes ownership of its local
				// reference.
				if (GetType () == ThresholdType)
					return JavaList<global::Com.Zebra.Sdk.Printer.StorageInfo>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getStorageInfo), JniHandleOwnership.TransferLocalRef);
				else
					return JavaList<global::Com.Zebra.Sdk.Printer.StorageInfo>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getStorageInfo", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate and method ID for deleteFile, filled on first use in the same way as the
		/// storage-info pair.
		/// </summary>
		static Delegate cb_deleteFile_Ljava_lang_String_;
		static IntPtr id_deleteFile_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetDeleteFile_Ljava_lang_String_Handler ()
		{
			if (cb_deleteFile_Ljava_lang_String_ == null)
				cb_deleteFile_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DeleteFile_Ljava_lang_String_);
			return cb_deleteFile_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the Java string argument into a managed string, leaving the caller's reference
		/// alone, and then calls the virtual DeleteFile so that a subclass override runs.
		/// </summary>
		static void n_DeleteFile_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Zebra.Sdk.Printer.Internal.FileUtilLinkOsImpl __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.FileUtilLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DeleteFile (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FileUtilLinkOsImpl']/method[@name='deleteFile' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("deleteFile", "(Ljava/lang/String;)V", "GetDeleteFile_Ljava_lang_String_Handler")]
		public virtual unsafe void DeleteFile (string p0)
		{
			if (id_deleteFile_Ljava_lang_String_ == IntPtr.Zero)
				id_deleteFile_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "deleteFile", "(Ljava/lang/String;)V");
			// The path becomes a JNI local reference that is freed after the Java call returns.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_deleteFile_Ljava_lang_String_, new JValue (native_p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "deleteFile", "(Ljava/lang/String;)V"), new JValue (native_p0));
			// Releases the string reference; otherwise repeated calls within one native frame
			// would keep adding local references.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_getObjectFromPrinter_Ljava_lang_String_;
		static IntPtr id_getObjectFromPrinter_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetObjectFromPrinter_Ljava_lang_String_Handler ()
		{
			if (cb_getObjectFromPrinter_Ljava_lang_String_ == null)
				cb_getObjectFromPrinter_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetObjectFromPrinter_Ljava_lang_String_);
			return cb_getObjectFromPrinter_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the managed result of GetObjectFromPrinter into a new Java byte array and returns
		/// it to Java as a local reference.
		/// </summary>
		static IntPtr n_GetObjectFromPrinter_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Zebra.Sdk.Printer.Internal.FileUtilLinkOsImpl __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.FileUtilLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewArray (__this.GetObjectFromPrinter (p0));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FileUtilLinkOsImpl']/method[@name='getObjectFromPrinter' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getObjectFromPrinter", "(Ljava/lang/String;)[B", "GetGetObjectFromPrinter_Ljava_lang_String_Handler")]
		public virtual unsafe byte[] GetObjectFromPrinter (string p0)
		{
			if (id_getObjectFromPrinter_Ljava_lang_String_ == IntPtr.Zero)
				id_getObjectFromPrinter_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getObjectFromPrinter", "(Ljava/lang/String;)[B");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			byte[] __ret;
			// GetArray copies the returned Java byte array into a new managed byte[].
			// TransferLocalRef makes it free the returned local reference once the copy is made.
			if (GetType () == ThresholdType)
				__ret = (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getObjectFromPrinter_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef, typeof (byte));
			else
				__ret = (byte[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getObjectFromPrinter", "(Ljava/lang/String;)[B"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef, typeof (byte));
			// Only the argument string still needs releasing here, because the result's reference
			// was already handed to GetArray.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Cached delegate and method ID for the two-string getObjectFromPrinterViaFtp, filled on
		/// first use.
		/// </summary>
		static Delegate cb_getObjectFromPrinterViaFtp_Ljava_lang_String_Ljava_lang_String_;
		static IntPtr id_getObjectFromPrinterViaFtp_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetObjectFromPrinterViaFtp_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_getObjectFromPrinterViaFtp_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_getObjectFromPrinterViaFtp_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetObjectFromPrinterViaFtp_Ljava_lang_String_Ljava_lang_String_);
			return cb_getObjectFromPrinterViaFtp_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Both Java strings are converted to managed strings before the virtual
		/// GetObjectFromPrinterViaFtp is called; its byte[] result is copied into a new Java array
		/// for the caller.
		/// </summary>
		static IntPtr n_GetObjectFromPrinterViaFtp_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Zebra.Sdk.Printer.Internal.FileUtilLinkOsImpl __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.FileUtilLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewArray (__this.GetObjectFromPrinterViaFtp (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FileUtilLinkOsImpl']/method[@name='getObjectFromPrinterViaFtp' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("getObjectFromPrinterViaFtp", "(Ljava/lang/String;Ljava/lang/String;)[B", "GetGetObjectFromPrinterViaFtp_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe byte[] GetObjectFromPrinterViaFtp (string p0, string p1)
		{
			if (id_getObjectFromPrinterViaFtp_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_getObjectFromPrinterViaFtp_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getObjectFromPrinterViaFtp", "(Ljava/lang/String;Ljava/lang/String;)[B");
			// Both arguments become separate local references, and each is freed after the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			byte[] __ret;
			// Uses the same dispatch choice as the other members; the two JValue arguments are
			// passed in parameter order, matching the JNI signature.
			if (GetType () == ThresholdType)
				__ret = (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getObjectFromPrinterViaFtp_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1)), JniHandleOwnership.TransferLocalRef, typeof (byte));
			else
				__ret = (byte[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getObjectFromPrinterViaFtp", "(Ljava/lang/String;Ljava/lang/String;)[B"), new JValue (native_p0), new JValue (native_p1)), JniHandleOwnership.TransferLocalRef, typeof (byte));
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		/// <summary>
		/// Cached delegate and method ID for getPrinterDownloadableObjectFromPrinter, filled on
		/// first use.
		/// </summary>
		static Delegate cb_getPrinterDownloadableObjectFromPrinter_Ljava_lang_String_;
		static IntPtr id_getPrinterDownloadableObjectFromPrinter_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetPrinterDownloadableObjectFromPrinter_Ljava_lang_String_Handler ()
		{
			if (cb_getPrinterDownloadableObjectFromPrinter_Ljava_lang_String_ == null)
				cb_getPrinterDownloadableObjectFromPrinter_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetPrinterDownloadableObjectFromPrinter_Ljava_lang_String_);
			return cb_getPrinterDownloadableObjectFromPrinter_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the Java string argument, calls the virtual method, and copies the managed
		/// byte[] result into a new Java array for the caller.
		/// </summary>
		static IntPtr n_GetPrinterDownloadableObjectFromPrinter_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Zebra.Sdk.Printer.Internal.FileUtilLinkOsImpl __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.FileUtilLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewArray (__this.GetPrinterDownloadableObjectFromPrinter (p0));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FileUtilLinkOsImpl']/method[@name='getPrinterDownloadableObjectFromPrinter' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getPrinterDownloadableObjectFromPrinter", "(Ljava/lang/String;)[B", "GetGetPrinterDownloadableObjectFromPrinter_Ljava_lang_String_Handler")]
		public virtual unsafe byte[] GetPrinterDownloadableObjectFromPrinter (string p0)
		{
			if (id_getPrinterDownloadableObjectFromPrinter_Ljava_lang_String_ == IntPtr.Zero)
				id_getPrinterDownloadableObjectFromPrinter_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getPrinterDownloadableObjectFromPrinter", "(Ljava/lang/String;)[B");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			byte[] __ret;
			// The returned Java byte array is copied into a managed array, and its local reference
			// is freed by GetArray through TransferLocalRef.
			if (GetType () == ThresholdType)
				__ret = (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getPrinterDownloadableObjectFromPrinter_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef, typeof (byte));
			else
				__ret = (byte[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPrinterDownloadableObjectFromPrinter", "(Ljava/lang/String;)[B"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef, typeof (byte));
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Delegate and method ID for the byte-array overload of storeFileOnPrinter; the JNI
		/// signature, not the name, tells it apart from the two string overloads below.
		/// </summary>
		static Delegate cb_storeFileOnPrinter_arrayBLjava_lang_String_;
		static IntPtr id_storeFileOnPrinter_arrayBLjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetStoreFileOnPrinter_arrayBLjava_lang_String_Handler ()
		{
			if (cb_storeFileOnPrinter_arrayBLjava_lang_String_ == null)
				cb_storeFileOnPrinter_arrayBLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_StoreFileOnPrinter_arrayBLjava_lang_String_);
			return cb_storeFileOnPrinter_arrayBLjava_lang_String_;
		}

		/// <summary>
		/// The Java byte array is copied into a managed array before the managed call. Afterwards
		/// the managed contents are copied back, so changes made by an override are visible to the
		/// Java caller. The copy back is skipped when p0 is null.
		/// </summary>
		static void n_StoreFileOnPrinter_arrayBLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Zebra.Sdk.Printer.Internal.FileUtilLinkOsImpl __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.FileUtilLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.StoreFileOnPrinter (p0, p1);
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FileUtilLinkOsImpl']/method[@name='storeFileOnPrinter' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='java.lang.String']]"
		[Register ("storeFileOnPrinter", "([BLjava/lang/String;)V", "GetStoreFileOnPrinter_arrayBLjava_lang_String_Handler")]
		public virtual unsafe void StoreFileOnPrinter (byte[] p0, string p1)
		{
			if (id_storeFileOnPrinter_arrayBLjava_lang_String_ == IntPtr.Zero)
				id_storeFileOnPrinter_arrayBLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "storeFileOnPrinter", "([BLjava/lang/String;)V");
			// NewArray creates a Java byte array holding a copy of p0, so the Java side works on
			// that copy and not on the managed array itself.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			if (GetType () == ThresholdType) {
				JNIEnv.CallVoidMethod  (Handle, id_storeFileOnPrinter_arrayBLjava_lang_String_, new JValue (native_p0), new JValue (native_p1));
			} else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "storeFileOnPrinter", "([BLjava/lang/String;)V"), new JValue (native_p0), new JValue (native_p1));
			// After the call, the Java array is copied back into p0 so that any changes the Java
			// side made to the bytes show up in the caller's array. The array's local reference is
			// freed only in this branch, where p0 is not null.
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
			JNIEnv.DeleteLocalRef (native_p1);
			// Keeps p0 reachable until the call and the copy back have both finished.
			GC.KeepAlive (p0);
		}

		/// <summary>
		/// Cached delegate and method ID for the storeFileOnPrinter overload that takes one string.
		/// </summary>
		static Delegate cb_storeFileOnPrinter_Ljava_lang_String_;
		static IntPtr id_storeFileOnPrinter_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetStoreFileOnPrinter_Ljava_lang_String_Handler ()
		{
			if (cb_storeFileOnPrinter_Ljava_lang_String_ == null)
				cb_storeFileOnPrinter_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_StoreFileOnPrinter_Ljava_lang_String_);
			return cb_storeFileOnPrinter_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the Java string argument and calls the one-string StoreFileOnPrinter, so that a
		/// subclass override of that overload runs.
		/// </summary>
		static void n_StoreFileOnPrinter_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Zebra.Sdk.Printer.Internal.FileUtilLinkOsImpl __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.FileUtilLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.StoreFileOnPrinter (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FileUtilLinkOsImpl']/method[@name='storeFileOnPrinter' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("storeFileOnPrinter", "(Ljava/lang/String;)V", "GetStoreFileOnPrinter_Ljava_lang_String_Handler")]
		public virtual unsafe void StoreFileOnPrinter (string p0)
		{
			if (id_storeFileOnPrinter_Ljava_lang_String_ == IntPtr.Zero)
				id_storeFileOnPrinter_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "storeFileOnPrinter", "(Ljava/lang/String;)V");
			// The single string becomes a local reference, which is freed once the call returns.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_storeFileOnPrinter_Ljava_lang_String_, new JValue (native_p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "storeFileOnPrinter", "(Ljava/lang/String;)V"), new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Cached delegate and method ID for the storeFileOnPrinter overload that takes two
		/// strings.
		/// </summary>
		static Delegate cb_storeFileOnPrinter_Ljava_lang_String_Ljava_lang_String_;
		static IntPtr id_storeFileOnPrinter_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetStoreFileOnPrinter_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_storeFileOnPrinter_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_storeFileOnPrinter_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_StoreFileOnPrinter_Ljava_lang_String_Ljava_lang_String_);
			return cb_storeFileOnPrinter_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts both Java strings, leaving the caller's references alone, and calls the
		/// two-string StoreFileOnPrinter.
		/// </summary>
		static void n_StoreFileOnPrinter_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Zebra.Sdk.Printer.Internal.FileUtilLinkOsImpl __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.FileUtilLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.StoreFileOnPrinter (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FileUtilLinkOsImpl']/method[@name='storeFileOnPrinter' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("storeFileOnPrinter", "(Ljava/lang/String;Ljava/lang/String;)V", "GetStoreFileOnPrinter_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void StoreFileOnPrinter (string p0, string p1)
		{
			if (id_storeFileOnPrinter_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_storeFileOnPrinter_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "storeFileOnPrinter", "(Ljava/lang/String;Ljava/lang/String;)V");
			// Each string argument becomes its own local reference, to be freed after the Java
			// call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_storeFileOnPrinter_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "storeFileOnPrinter", "(Ljava/lang/String;Ljava/lang/String;)V"), new JValue (native_p0), new JValue (native_p1));
			// Frees both string references in the order they were created.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
		}
	}
}
