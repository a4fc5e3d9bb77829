/*
 * Exposes a Java utility class to .NET through JNI. Its static string properties read and write
 * Java static fields, and its static methods pass their arguments to Java static methods and
 * convert the results back. Every member first resolves the Java class through class_ref, which
 * caches the class handle. Each member then looks up its own field or method ID on first use and
 * keeps it in a static IntPtr. Arguments become JNI local references before the call and are
 * deleted after it, and returned references are handed over with TransferLocalRef so the converter
 * releases them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;

namespace Com.Zebra.Sdk.Util.Internal
{
	/// <summary>
	/// The Register attribute binds this managed type to the Java class at that path.
	/// DoNotGenerateAcw stops the build from producing a Java wrapper class, so the existing Java
	/// class is the one used.
	/// </summary>
	[global::Android.Runtime.Register ("com/zebra/sdk/util/internal/ZPLUtilities", DoNotGenerateAcw=true)]
	public class ZPLUtilities : global::Java.Lang.Object {

		/// <summary>
		/// A compile-time constant: reading it makes no JNI call, and its value is copied into
		/// callers when they are built. Editing it here does not change the Java field, and a
		/// change on the Java side does not reach callers that are already built.
		/// </summary>
		[Register ("ZPL_INTERNAL_COMMAND_PREFIX_CHAR")]
		public const int ZplInternalCommandPrefixChar = (int) 16;

		/// <summary>
		/// Cached JNI field ID for PRINTER_CALIBRATE; zero means it has not been looked up yet.
		/// Whichever accessor runs first fills it. If two threads race, both look up the same ID.
		/// </summary>
		static IntPtr PRINTER_CALIBRATE_jfieldId;
		[Register ("PRINTER_CALIBRATE")]
		public static string PrinterCalibrate {
			get {
				// The signature Ljava/lang/String; must match the Java field's declared type, or
				// the lookup fails.
				if (PRINTER_CALIBRATE_jfieldId == IntPtr.Zero)
					PRINTER_CALIBRATE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRINTER_CALIBRATE", "Ljava/lang/String;");
				// Returns a new local reference to the Java string, or a zero handle when the
				// field holds null.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PRINTER_CALIBRATE_jfieldId);
				// TransferLocalRef lets GetString release the local reference after copying the
				// characters, so no DeleteLocalRef is needed here. A zero handle comes back as a
				// null string.
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PRINTER_CALIBRATE_jfieldId == IntPtr.Zero)
					PRINTER_CALIBRATE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRINTER_CALIBRATE", "Ljava/lang/String;");
				// Copies the managed value into a new Java string. A null value gives a zero
				// handle, which stores null in the Java field.
				IntPtr native_value = JNIEnv.NewString (value);
				// Writes the Java static field itself, so later reads through this getter, and
				// Java code reading the same field, see the new string.
				JNIEnv.SetStaticField (class_ref, PRINTER_CALIBRATE_jfieldId, native_value);
				// The field now holds its own reference to the string, so the local one is freed.
				// Without this, repeated sets would keep filling the thread's local reference
				// table.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Field ID cache for PRINTER_CONFIG_LABEL. The property below follows the same lazy
		/// lookup, copy-in and local-reference cleanup as PrinterCalibrate.
		/// </summary>
		static IntPtr PRINTER_CONFIG_LABEL_jfieldId;
		[Register ("PRINTER_CONFIG_LABEL")]
		public static string PrinterConfigLabel {
			get {
				// Each property has its own cached ID. Copying this block for a new field means
				// changing all three name strings together, or the wrong Java field is read.
				if (PRINTER_CONFIG_LABEL_jfieldId == IntPtr.Zero)
					PRINTER_CONFIG_LABEL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRINTER_CONFIG_LABEL", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PRINTER_CONFIG_LABEL_jfieldId);
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PRINTER_CONFIG_LABEL_jfieldId == IntPtr.Zero)
					PRINTER_CONFIG_LABEL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRINTER_CONFIG_LABEL", "Ljava/lang/String;");
				IntPtr native_value = JNIEnv.NewString (value);
				JNIEnv.SetStaticField (class_ref, PRINTER_CONFIG_LABEL_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Field ID cache for PRINTER_DIRECTORY_LABEL, filled on the first get or set.
		/// </summary>
		static IntPtr PRINTER_DIRECTORY_LABEL_jfieldId;
		[Register ("PRINTER_DIRECTORY_LABEL")]
		public static string PrinterDirectoryLabel {
			get {
				if (PRINTER_DIRECTORY_LABEL_jfieldId == IntPtr.Zero)
					PRINTER_DIRECTORY_LABEL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRINTER_DIRECTORY_LABEL", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PRINTER_DIRECTORY_LABEL_jfieldId);
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PRINTER_DIRECTORY_LABEL_jfieldId == IntPtr.Zero)
					PRINTER_DIRECTORY_LABEL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRINTER_DIRECTORY_LABEL", "Ljava/lang/String;");
				IntPtr native_value = JNIEnv.NewString (value);
				JNIEnv.SetStaticField (class_ref, PRINTER_DIRECTORY_LABEL_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Field ID cache for PRINTER_GET_DIR_LISTING_XML. The getter and setter share it, so
		/// whichever runs first performs the lookup.
		/// </summary>
		static IntPtr PRINTER_GET_DIR_LISTING_XML_jfieldId;
		[Register ("PRINTER_GET_DIR_LISTING_XML")]
		public static string PrinterGetDirListingXml {
			get {
				if (PRINTER_GET_DIR_LISTING_XML_jfieldId == IntPtr.Zero)
					PRINTER_GET_DIR_LISTING_XML_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRINTER_GET_DIR_LISTING_XML", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PRINTER_GET_DIR_LISTING_XML_jfieldId);
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PRINTER_GET_DIR_LISTING_XML_jfieldId == IntPtr.Zero)
					PRINTER_GET_DIR_LISTING_XML_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRINTER_GET_DIR_LISTING_XML", "Ljava/lang/String;");
				IntPtr native_value = JNIEnv.NewString (value);
				JNIEnv.SetStaticField (class_ref, PRINTER_GET_DIR_LISTING_XML_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Field ID cache for PRINTER_GET_STORAGE_INFO_COMMAND.
		/// </summary>
		static IntPtr PRINTER_GET_STORAGE_INFO_COMMAND_jfieldId;
		[Register ("PRINTER_GET_STORAGE_INFO_COMMAND")]
		public static string PrinterGetStorageInfoCommand {
			get {
				if (PRINTER_GET_STORAGE_INFO_COMMAND_jfieldId == IntPtr.Zero)
					PRINTER_GET_STORAGE_INFO_COMMAND_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRINTER_GET_STORAGE_INFO_COMMAND", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PRINTER_GET_STORAGE_INFO_COMMAND_jfieldId);
				// The string is copied into managed memory on every read, so each get crosses JNI
				// again and returns a fresh .NET string.
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PRINTER_GET_STORAGE_INFO_COMMAND_jfieldId == IntPtr.Zero)
					PRINTER_GET_STORAGE_INFO_COMMAND_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRINTER_GET_STORAGE_INFO_COMMAND", "Ljava/lang/String;");
				IntPtr native_value = JNIEnv.NewString (value);
				JNIEnv.SetStaticField (class_ref, PRINTER_GET_STORAGE_INFO_COMMAND_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Field ID cache for PRINTER_GET_SUPER_HOST_STATUS.
		/// </summary>
		static IntPtr PRINTER_GET_SUPER_HOST_STATUS_jfieldId;
		[Register ("PRINTER_GET_SUPER_HOST_STATUS")]
		public static string PrinterGetSuperHostStatus {
			get {
				if (PRINTER_GET_SUPER_HOST_STATUS_jfieldId == IntPtr.Zero)
					PRINTER_GET_SUPER_HOST_STATUS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRINTER_GET_SUPER_HOST_STATUS", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PRINTER_GET_SUPER_HOST_STATUS_jfieldId);
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PRINTER_GET_SUPER_HOST_STATUS_jfieldId == IntPtr.Zero)
					PRINTER_GET_SUPER_HOST_STATUS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRINTER_GET_SUPER_HOST_STATUS", "Ljava/lang/String;");
				IntPtr native_value = JNIEnv.NewString (value);
				JNIEnv.SetStaticField (class_ref, PRINTER_GET_SUPER_HOST_STATUS_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Field ID cache for PRINTER_INFO.
		/// </summary>
		static IntPtr PRINTER_INFO_jfieldId;
		[Register ("PRINTER_INFO")]
		public static string PrinterInfo {
			get {
				if (PRINTER_INFO_jfieldId == IntPtr.Zero)
					PRINTER_INFO_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRINTER_INFO", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PRINTER_INFO_jfieldId);
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PRINTER_INFO_jfieldId == IntPtr.Zero)
					PRINTER_INFO_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRINTER_INFO", "Ljava/lang/String;");
				IntPtr native_value = JNIEnv.NewString (value);
				JNIEnv.SetStaticField (class_ref, PRINTER_INFO_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Field ID cache for PRINTER_NETWORK_CONFIG_LABEL.
		/// </summary>
		static IntPtr PRINTER_NETWORK_CONFIG_LABEL_jfieldId;
		[Register ("PRINTER_NETWORK_CONFIG_LABEL")]
		public static string PrinterNetworkConfigLabel {
			get {
				if (PRINTER_NETWORK_CONFIG_LABEL_jfieldId == IntPtr.Zero)
					PRINTER_NETWORK_CONFIG_LABEL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRINTER_NETWORK_CONFIG_LABEL", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PRINTER_NETWORK_CONFIG_LABEL_jfieldId);
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PRINTER_NETWORK_CONFIG_LABEL_jfieldId == IntPtr.Zero)
					PRINTER_NETWORK_CONFIG_LABEL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRINTER_NETWORK_CONFIG_LABEL", "Ljava/lang/String;");
				IntPtr native_value = JNIEnv.NewString (value);
				JNIEnv.SetStaticField (class_ref, PRINTER_NETWORK_CONFIG_LABEL_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Field ID cache for PRINTER_RESET.
		/// </summary>
		static IntPtr PRINTER_RESET_jfieldId;
		[Register ("PRINTER_RESET")]
		public static string PrinterReset {
			get {
				if (PRINTER_RESET_jfieldId == IntPtr.Zero)
					PRINTER_RESET_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRINTER_RESET", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PRINTER_RESET_jfieldId);
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PRINTER_RESET_jfieldId == IntPtr.Zero)
					PRINTER_RESET_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRINTER_RESET", "Ljava/lang/String;");
				IntPtr native_value = JNIEnv.NewString (value);
				JNIEnv.SetStaticField (class_ref, PRINTER_RESET_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Field ID cache for PRINTER_RESET_NETWORK. It is kept apart from PRINTER_RESET's ID
		/// because each Java field has its own ID.
		/// </summary>
		static IntPtr PRINTER_RESET_NETWORK_jfieldId;
		[Register ("PRINTER_RESET_NETWORK")]
		public static string PrinterResetNetwork {
			get {
				if (PRINTER_RESET_NETWORK_jfieldId == IntPtr.Zero)
					PRINTER_RESET_NETWORK_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRINTER_RESET_NETWORK", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PRINTER_RESET_NETWORK_jfieldId);
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PRINTER_RESET_NETWORK_jfieldId == IntPtr.Zero)
					PRINTER_RESET_NETWORK_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRINTER_RESET_NETWORK", "Ljava/lang/String;");
				IntPtr native_value = JNIEnv.NewString (value);
				JNIEnv.SetStaticField (class_ref, PRINTER_RESET_NETWORK_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Field ID cache for PRINTER_RESTORE_DEFAULTS.
		/// </summary>
		static IntPtr PRINTER_RESTORE_DEFAULTS_jfieldId;
		[Register ("PRINTER_RESTORE_DEFAULTS")]
		public static string PrinterRestoreDefaults {
			get {
				if (PRINTER_RESTORE_DEFAULTS_jfieldId == IntPtr.Zero)
					PRINTER_RESTORE_DEFAULTS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRINTER_RESTORE_DEFAULTS", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PRINTER_RESTORE_DEFAULTS_jfieldId);
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PRINTER_RESTORE_DEFAULTS_jfieldId == IntPtr.Zero)
					PRINTER_RESTORE_DEFAULTS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRINTER_RESTORE_DEFAULTS", "Ljava/lang/String;");
				IntPtr native_value = JNIEnv.NewString (value);
				JNIEnv.SetStaticField (class_ref, PRINTER_RESTORE_DEFAULTS_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Field ID cache for PRINTER_STATUS.
		/// </summary>
		static IntPtr PRINTER_STATUS_jfieldId;
		[Register ("PRINTER_STATUS")]
		public static string PrinterStatus {
			get {
				if (PRINTER_STATUS_jfieldId == IntPtr.Zero)
					PRINTER_STATUS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRINTER_STATUS", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PRINTER_STATUS_jfieldId);
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PRINTER_STATUS_jfieldId == IntPtr.Zero)
					PRINTER_STATUS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRINTER_STATUS", "Ljava/lang/String;");
				// As with the other setters, the new value replaces the Java field for the whole
				// process, not just for this managed type.
				IntPtr native_value = JNIEnv.NewString (value);
				JNIEnv.SetStaticField (class_ref, PRINTER_STATUS_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Compile-time constant like ZplInternalCommandPrefixChar. Its value is fixed at build
		/// time and is not read from Java.
		/// </summary>
		[Register ("ZPL_INTERNAL_DELIMITER_CHAR")]
		public const int ZplInternalDelimiterChar = (int) 31;

		/// <summary>
		/// Compile-time constant. Only the value written here is used by managed callers.
		/// </summary>
		[Register ("ZPL_INTERNAL_FORMAT_PREFIX_CHAR")]
		public const int ZplInternalFormatPrefixChar = (int) 30;

		/// <summary>
		/// Field ID cache for the string field ZPL_INTERNAL_COMMAND_PREFIX. Unlike the int
		/// constants above, this one is read from Java on every access.
		/// </summary>
		static IntPtr ZPL_INTERNAL_COMMAND_PREFIX_jfieldId;
		[Register ("ZPL_INTERNAL_COMMAND_PREFIX")]
		public static string ZplInternalCommandPrefix {
			get {
				if (ZPL_INTERNAL_COMMAND_PREFIX_jfieldId == IntPtr.Zero)
					ZPL_INTERNAL_COMMAND_PREFIX_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ZPL_INTERNAL_COMMAND_PREFIX", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ZPL_INTERNAL_COMMAND_PREFIX_jfieldId);
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (ZPL_INTERNAL_COMMAND_PREFIX_jfieldId == IntPtr.Zero)
					ZPL_INTERNAL_COMMAND_PREFIX_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ZPL_INTERNAL_COMMAND_PREFIX", "Ljava/lang/String;");
				IntPtr native_value = JNIEnv.NewString (value);
				JNIEnv.SetStaticField (class_ref, ZPL_INTERNAL_COMMAND_PREFIX_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Field ID cache for ZPL_INTERNAL_DELIMITER, read live from the Java field.
		/// </summary>
		static IntPtr ZPL_INTERNAL_DELIMITER_jfieldId;
		[Register ("ZPL_INTERNAL_DELIMITER")]
		public static string ZplInternalDelimiter {
			get {
				if (ZPL_INTERNAL_DELIMITER_jfieldId == IntPtr.Zero)
					ZPL_INTERNAL_DELIMITER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ZPL_INTERNAL_DELIMITER", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ZPL_INTERNAL_DELIMITER_jfieldId);
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (ZPL_INTERNAL_DELIMITER_jfieldId == IntPtr.Zero)
					ZPL_INTERNAL_DELIMITER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ZPL_INTERNAL_DELIMITER", "Ljava/lang/String;");
				IntPtr native_value = JNIEnv.NewString (value);
				JNIEnv.SetStaticField (class_ref, ZPL_INTERNAL_DELIMITER_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Field ID cache for ZPL_INTERNAL_FORMAT_PREFIX, read live from the Java field.
		/// </summary>
		static IntPtr ZPL_INTERNAL_FORMAT_PREFIX_jfieldId;
		[Register ("ZPL_INTERNAL_FORMAT_PREFIX")]
		public static string ZplInternalFormatPrefix {
			get {
				if (ZPL_INTERNAL_FORMAT_PREFIX_jfieldId == IntPtr.Zero)
					ZPL_INTERNAL_FORMAT_PREFIX_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ZPL_INTERNAL_FORMAT_PREFIX", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ZPL_INTERNAL_FORMAT_PREFIX_jfieldId);
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (ZPL_INTERNAL_FORMAT_PREFIX_jfieldId == IntPtr.Zero)
					ZPL_INTERNAL_FORMAT_PREFIX_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ZPL_INTERNAL_FORMAT_PREFIX", "Ljava/lang/String;");
				IntPtr native_value = JNIEnv.NewString (value);
				JNIEnv.SetStaticField (class_ref, ZPL_INTERNAL_FORMAT_PREFIX_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
		/// <summary>
		/// Holds the class reference that FindClass fills on first use. Passing it by ref lets
		/// later calls return the cached handle without a new lookup.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every property, method and constructor here goes through this, so the Java class is
		/// resolved lazily on the first member access.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/zebra/sdk/util/internal/ZPLUtilities", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tells the Java.Lang.Object base which Java class this binding level stands for; the
		/// runtime compares it with the instance's actual class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The managed counterpart of ThresholdClass, used together with it to tell whether the
		/// instance is exactly this type or a managed subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (ZPLUtilities); }
		}

		/// <summary>
		/// Wraps an existing Java reference instead of creating one. transfer says whether this
		/// object takes over ownership of the handle.
		/// </summary>
		protected ZPLUtilities (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached ID of the Java no-argument constructor, used only when the exact type is
		/// ZPLUtilities.
		/// </summary>
		static IntPtr id_ctor;
		[Register (".ctor", "()V", "")]
		public ZPLUtilities () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java peer is already attached, no second Java object is created, so the managed
			// object keeps exactly one handle.
			if (Handle != IntPtr.Zero)
				return;

			// A managed subclass needs a Java object matching its own runtime type, so creation
			// goes by GetType() and the ()V signature, not by this class's cached constructor ID.
			if (GetType () != typeof (ZPLUtilities)) {
				// Creation takes two steps: allocate the instance, attach its handle, then run the
				// constructor. The handle is therefore already set when construction completes.
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			// For this exact type, the Java constructor ID is looked up once and reused for every
			// later instance.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			// TransferLocalRef lets SetHandle take over the new local reference and keep its own
			// reference to the Java object.
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		/// <summary>
		/// Cached method ID for decorateWithCommandPrefix. The wrapper's result is whatever string
		/// the Java method returns.
		/// </summary>
		static IntPtr id_decorateWithCommandPrefix_Ljava_lang_String_;
		[Register ("decorateWithCommandPrefix", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string DecorateWithCommandPrefix (string p0)
		{
			if (id_decorateWithCommandPrefix_Ljava_lang_String_ == IntPtr.Zero)
				id_decorateWithCommandPrefix_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "decorateWithCommandPrefix", "(Ljava/lang/String;)Ljava/lang/String;");
			// Java needs its own copy of the argument. A null p0 becomes a zero handle, so Java
			// receives null.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The returned local reference is released by GetString through TransferLocalRef. A
			// null result from Java comes back as a null string.
			string __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_decorateWithCommandPrefix_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			// The argument's local reference is freed once the call has returned.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Cached method ID for decorateWithFormatPrefix. The call path matches
		/// DecorateWithCommandPrefix.
		/// </summary>
		static IntPtr id_decorateWithFormatPrefix_Ljava_lang_String_;
		[Register ("decorateWithFormatPrefix", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string DecorateWithFormatPrefix (string p0)
		{
			if (id_decorateWithFormatPrefix_Ljava_lang_String_ == IntPtr.Zero)
				id_decorateWithFormatPrefix_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "decorateWithFormatPrefix", "(Ljava/lang/String;)Ljava/lang/String;");
			// Same pattern: create a Java string, call the method, convert the result, delete the
			// argument reference.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			string __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_decorateWithFormatPrefix_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Cached method ID for filterFileList. It takes a String array plus one String and returns
		/// a new String array.
		/// </summary>
		static IntPtr id_filterFileList_arrayLjava_lang_String_Ljava_lang_String_;
		[Register ("filterFileList", "([Ljava/lang/String;Ljava/lang/String;)[Ljava/lang/String;", "")]
		public static unsafe string[] FilterFileList (string[] p0, string p1)
		{
			if (id_filterFileList_arrayLjava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_filterFileList_arrayLjava_lang_String_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "filterFileList", "([Ljava/lang/String;Ljava/lang/String;)[Ljava/lang/String;");
			// NewArray builds a Java String[] holding copies of p0's elements. A null p0 gives a
			// zero handle, which Java receives as null.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// GetArray turns the returned Java array into a new managed string[] and releases the
			// returned reference through TransferLocalRef.
			string[] __ret = (string[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_filterFileList_arrayLjava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1)), JniHandleOwnership.TransferLocalRef, typeof (string));
			// Only a non-null p0 got a Java copy. After the call its elements are copied back into
			// p0, so any change Java made to the array shows in the caller's array, and then the
			// Java copy is freed.
			if (p0 != null)  {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
			JNIEnv.DeleteLocalRef (native_p1);
			// Keeps p0 reachable until the copy-back has finished.
			GC.KeepAlive (p0);
			return __ret;
		}

		/// <summary>
		/// Cached method ID for getDYPrefix. Its JNI signature is char, String, char, String, int,
		/// String, returning String.
		/// </summary>
		static IntPtr id_getDYPrefix_CLjava_lang_String_CLjava_lang_String_ILjava_lang_String_;
		[Register ("getDYPrefix", "(CLjava/lang/String;CLjava/lang/String;ILjava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string GetDYPrefix (char p0, string p1, char p2, string p3, int p4, string p5)
		{
			if (id_getDYPrefix_CLjava_lang_String_CLjava_lang_String_ILjava_lang_String_ == IntPtr.Zero)
				id_getDYPrefix_CLjava_lang_String_CLjava_lang_String_ILjava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "getDYPrefix", "(CLjava/lang/String;CLjava/lang/String;ILjava/lang/String;)Ljava/lang/String;");
			// Only the three string arguments need Java objects. The two chars and the int are
			// passed by value in JValue, with no reference to free.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p3 = JNIEnv.NewString (p3);
			IntPtr native_p5 = JNIEnv.NewString (p5);
			// The JValue arguments must appear in the exact order of the signature. Swapping a
			// char and a String would pass a wrong kind of value to Java.
			string __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getDYPrefix_CLjava_lang_String_CLjava_lang_String_ILjava_lang_String_, new JValue (p0), new JValue (native_p1), new JValue (p2), new JValue (native_p3), new JValue (p4), new JValue (native_p5)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p3);
			JNIEnv.DeleteLocalRef (native_p5);
			return __ret;
		}

		/// <summary>
		/// Cached method ID for getDpmm, which returns a Java int.
		/// </summary>
		static IntPtr id_getDpmm_Ljava_lang_String_;
		[Register ("getDpmm", "(Ljava/lang/String;)I", "")]
		public static unsafe int GetDpmm (string p0)
		{
			if (id_getDpmm_Ljava_lang_String_ == IntPtr.Zero)
				id_getDpmm_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "getDpmm", "(Ljava/lang/String;)I");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// CallStaticIntMethod returns the primitive directly, so the result needs no
			// conversion and no reference cleanup.
			int __ret = JNIEnv.CallStaticIntMethod  (class_ref, id_getDpmm_Ljava_lang_String_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Cached method ID for getHZO, a String-to-String call like the decorate methods.
		/// </summary>
		static IntPtr id_getHZO_Ljava_lang_String_;
		[Register ("getHZO", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string GetHZO (string p0)
		{
			if (id_getHZO_Ljava_lang_String_ == IntPtr.Zero)
				id_getHZO_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "getHZO", "(Ljava/lang/String;)Ljava/lang/String;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			string __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getHZO_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Cached method ID for isValidZplFirmware, which returns a Java boolean.
		/// </summary>
		static IntPtr id_isValidZplFirmware_Ljava_lang_String_;
		[Register ("isValidZplFirmware", "(Ljava/lang/String;)Z", "")]
		public static unsafe bool IsValidZplFirmware (string p0)
		{
			if (id_isValidZplFirmware_Ljava_lang_String_ == IntPtr.Zero)
				id_isValidZplFirmware_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "isValidZplFirmware", "(Ljava/lang/String;)Z");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The Java boolean arrives as a .NET bool, with no reference to release.
			bool __ret = JNIEnv.CallStaticBooleanMethod  (class_ref, id_isValidZplFirmware_Ljava_lang_String_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Cached method ID for parseHWCommand. It returns a java.util.List that is exposed as a
		/// list of StorageInfo.
		/// </summary>
		static IntPtr id_parseHWCommand_Ljava_lang_String_;
		[Register ("parseHWCommand", "(Ljava/lang/String;)Ljava/util/List;", "")]
		public static unsafe global::System.Collections.Generic.IList<global::Com.Zebra.Sdk.Printer.StorageInfo> ParseHWCommand (string p0)
		{
			if (id_parseHWCommand_Ljava_lang_String_ == IntPtr.Zero)
				id_parseHWCommand_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "parseHWCommand", "(Ljava/lang/String;)Ljava/util/List;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// FromJniHandle wraps the returned List handle as an IList of StorageInfo and takes
			// over its local reference through TransferLocalRef.
			global::System.Collections.Generic.IList<global::Com.Zebra.Sdk.Printer.StorageInfo> __ret = global::Android.Runtime.JavaList<global::Com.Zebra.Sdk.Printer.StorageInfo>.FromJniHandle (JNIEnv.CallStaticObjectMethod  (class_ref, id_parseHWCommand_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Cached method ID for replaceAllWithInternalCharacters, a String-to-String call.
		/// </summary>
		static IntPtr id_replaceAllWithInternalCharacters_Ljava_lang_String_;
		[Register ("replaceAllWithInternalCharacters", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string ReplaceAllWithInternalCharacters (string p0)
		{
			if (id_replaceAllWithInternalCharacters_Ljava_lang_String_ == IntPtr.Zero)
				id_replaceAllWithInternalCharacters_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "replaceAllWithInternalCharacters", "(Ljava/lang/String;)Ljava/lang/String;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			string __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_replaceAllWithInternalCharacters_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Cached method ID for replaceAllWithInternalDelimeter. The name must match the Java
		/// method spelling exactly, or GetStaticMethodID fails.
		/// </summary>
		static IntPtr id_replaceAllWithInternalDelimeter_Ljava_lang_String_;
		[Register ("replaceAllWithInternalDelimeter", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string ReplaceAllWithInternalDelimeter (string p0)
		{
			if (id_replaceAllWithInternalDelimeter_Ljava_lang_String_ == IntPtr.Zero)
				id_replaceAllWithInternalDelimeter_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "replaceAllWithInternalDelimeter", "(Ljava/lang/String;)Ljava/lang/String;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			string __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_replaceAllWithInternalDelimeter_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Cached method ID for the byte-array overload of
		/// replaceInternalCharactersWithReadableCharacters. The Java overloads differ only in
		/// signature, so each one needs its own ID.
		/// </summary>
		static IntPtr id_replaceInternalCharactersWithReadableCharacters_arrayB;
		[Register ("replaceInternalCharactersWithReadableCharacters", "([B)[B", "")]
		public static unsafe byte[] ReplaceInternalCharactersWithReadableCharacters (byte[] p0)
		{
			if (id_replaceInternalCharactersWithReadableCharacters_arrayB == IntPtr.Zero)
				id_replaceInternalCharactersWithReadableCharacters_arrayB = JNIEnv.GetStaticMethodID (class_ref, "replaceInternalCharactersWithReadableCharacters", "([B)[B");
			// NewArray copies p0 into a Java byte[]. A null p0 is passed to Java as null.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			// GetArray copies the returned Java byte[] into a new managed byte[]. The result is a
			// separate array from p0.
			byte[] __ret = (byte[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_replaceInternalCharactersWithReadableCharacters_arrayB, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef, typeof (byte));
			// After the call, any bytes Java changed in its copy are written back into p0, the
			// same way FilterFileList copies back its array.
			if (p0 != null)  {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
			// Keeps p0 alive until the copy-back into it is done.
			GC.KeepAlive (p0);
			return __ret;
		}

		/// <summary>
		/// Cached method ID for the String overload. Its signature string picks the String version
		/// of the Java method rather than the byte-array one.
		/// </summary>
		static IntPtr id_replaceInternalCharactersWithReadableCharacters_Ljava_lang_String_;
		[Register ("replaceInternalCharactersWithReadableCharacters", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string ReplaceInternalCharactersWithReadableCharacters (string p0)
		{
			if (id_replaceInternalCharactersWithReadableCharacters_Ljava_lang_String_ == IntPtr.Zero)
				id_replaceInternalCharactersWithReadableCharacters_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "replaceInternalCharactersWithReadableCharacters", "(Ljava/lang/String;)Ljava/lang/String;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Same conversion as the other String methods: the returned reference is released by
			// GetString, and a null result comes back as null.
			string __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_replaceInternalCharactersWithReadableCharacters_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

	}
}
