/*
 * Exposes a Java enum class to .NET through JNI. The static Cpcl and Zpl properties read and write
 * the enum's two constant fields, and ValueOf and Values call the enum's static methods. Every
 * member resolves the Java class through class_ref. Each field or method ID is looked up on first
 * use and cached in a static IntPtr, so later calls skip the lookup.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Printer {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.sdk.printer']/class[@name='PrinterLanguage']"
	[global::Android.Runtime.Register ("com/zebra/sdk/printer/PrinterLanguage", DoNotGenerateAcw=true)]
	public sealed class PrinterLanguage : global::Java.Lang.Enum {
		/// <summary>
		/// Cached JNI field ID for CPCL; zero means it has not been looked up yet, and the getter
		/// and the setter both fill it.
		/// </summary>
		static IntPtr CPCL_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.printer']/class[@name='PrinterLanguage']/field[@name='CPCL']"
		[Register ("CPCL")]
		public static global::Com.Zebra.Sdk.Printer.PrinterLanguage Cpcl {
			get {
				if (CPCL_jfieldId == IntPtr.Zero)
					CPCL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CPCL", "Lcom/zebra/sdk/printer/PrinterLanguage;");
				// Each read fetches the Java static field anew, so the getter returns whatever was
				// last stored, including values written through the setter.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CPCL_jfieldId);
				// TransferLocalRef hands the local reference to the returned wrapper, which is why
				// the getter never deletes __ret itself.
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.PrinterLanguage> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (CPCL_jfieldId == IntPtr.Zero)
					CPCL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CPCL", "Lcom/zebra/sdk/printer/PrinterLanguage;");
				// The setter owns this temporary local handle and deletes it after SetStaticField,
				// because the Java field keeps its own reference to the object.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, CPCL_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Cached field ID for ZPL, following the same lazy lookup and handle ownership as the Cpcl
		/// property.
		/// </summary>
		static IntPtr ZPL_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.printer']/class[@name='PrinterLanguage']/field[@name='ZPL']"
		[Register ("ZPL")]
		public static global::Com.Zebra.Sdk.Printer.PrinterLanguage Zpl {
			get {
				if (ZPL_jfieldId == IntPtr.Zero)
					ZPL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ZPL", "Lcom/zebra/sdk/printer/PrinterLanguage;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ZPL_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.PrinterLanguage> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (ZPL_jfieldId == IntPtr.Zero)
					ZPL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ZPL", "Lcom/zebra/sdk/printer/PrinterLanguage;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, ZPL_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// Passing java_class_handle by ref keeps the resolved class handle for later calls
				// instead of searching for the class each time.
				return JNIEnv.FindClass ("com/zebra/sdk/printer/PrinterLanguage", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (PrinterLanguage); }
		}


		/// <summary>
		/// Used when the runtime wraps an existing Java handle; transfer states whether this
		/// wrapper takes over that reference.
		/// </summary>
		internal PrinterLanguage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_valueOf_Ljava_lang_String_;
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/zebra/sdk/printer/PrinterLanguage;", "")]
		public static unsafe global::Com.Zebra.Sdk.Printer.PrinterLanguage ValueOf (string p0)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/zebra/sdk/printer/PrinterLanguage;");
			// The Java string built from p0 is a local reference owned by this method, so it is
			// deleted once valueOf returns; the result's reference belongs to the wrapper.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			global::Com.Zebra.Sdk.Printer.PrinterLanguage __ret = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.PrinterLanguage> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static IntPtr id_values;
		[Register ("values", "()[Lcom/zebra/sdk/printer/PrinterLanguage;", "")]
		public static unsafe global::Com.Zebra.Sdk.Printer.PrinterLanguage[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/zebra/sdk/printer/PrinterLanguage;");
			// GetArray turns the returned Java array into a managed array of wrappers, taking over
			// the array's local reference.
			return (global::Com.Zebra.Sdk.Printer.PrinterLanguage[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Zebra.Sdk.Printer.PrinterLanguage));
		}

	}
}
