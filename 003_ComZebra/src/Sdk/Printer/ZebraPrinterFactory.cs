/*
 * Gives managed code access to the Java printer factory class through static JNI calls. Each
 * public method looks up its static method ID on first use and caches it, using the class handle
 * from class_ref. It then passes its arguments as JValues, calls the Java method, and wraps the
 * returned local reference in a managed interface wrapper. Argument wrappers are kept alive until
 * the call returns. The string-array overload builds a temporary Java array and copies its
 * contents back afterwards.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Zebra.Sdk.Printer;
using Com.Zebra.Sdk.Comm;
using Android.Graphics;

namespace Com.Zebra.Sdk.Printer {
	/// <summary>
	/// Binds this type to the named Java class. DoNotGenerateAcw means no Android callable wrapper
	/// is generated, so the type only wraps Java objects that already exist.
	/// </summary>
	[global::Android.Runtime.Register ("com/zebra/sdk/printer/ZebraPrinterFactory", DoNotGenerateAcw = true)]
	public class ZebraPrinterFactory : global::Java.Lang.Object {
		/// <summary>
		/// Cached JNI class handle. It starts as IntPtr.Zero and is filled by the first FindClass
		/// call through class_ref.
		/// </summary>
		internal new static IntPtr java_class_handle;
		internal new static IntPtr class_ref {
			get {
				// FindClass looks the class up only while the cached handle is zero and returns
				// the cached handle after that, so every method ID in this class is resolved
				// against the same class reference.
				return JNIEnv.FindClass ("com/zebra/sdk/printer/ZebraPrinterFactory", ref java_class_handle);
			}
		}

		/// <summary>
		/// Lets the runtime wrap an existing Java reference; transfer says whether this wrapper
		/// takes over that reference or makes its own copy.
		/// </summary>
		protected ZebraPrinterFactory (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// Together with ThresholdType, tells the Java.Lang.Object base which Java class and which
        /// managed type this binding stands for.
        /// </summary>
        protected override System.IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
 			get { return typeof (ZebraPrinterFactory); }
 		}

		/// <summary>
		/// Method ID cache: zero means the ID has not been looked up yet. The first call sets it
		/// and later calls reuse it.
		/// </summary>
		static IntPtr id_createLinkOsPrinter_Lcom_zebra_sdk_printer_ZebraPrinter_;
		[global::Android.Runtime.Register ("createLinkOsPrinter", "(Lcom/zebra/sdk/printer/ZebraPrinter;)Lcom/zebra/sdk/printer/ZebraPrinterLinkOs;", "")]
		public unsafe static global::Com.Zebra.Sdk.Printer.IZebraPrinterLinkOs CreateLinkOsPrinter (global::Com.Zebra.Sdk.Printer.IZebraPrinter p0)
		{
			// The lookup uses the exact JNI signature, so it only succeeds while this signature
			// matches the Java method's parameters and return type.
			if (id_createLinkOsPrinter_Lcom_zebra_sdk_printer_ZebraPrinter_ == IntPtr.Zero)
				id_createLinkOsPrinter_Lcom_zebra_sdk_printer_ZebraPrinter_ = JNIEnv.GetStaticMethodID (class_ref, "createLinkOsPrinter", "(Lcom/zebra/sdk/printer/ZebraPrinter;)Lcom/zebra/sdk/printer/ZebraPrinterLinkOs;");
			global::Com.Zebra.Sdk.Printer.IZebraPrinterLinkOs __ret;
			// TransferLocalRef hands the returned local reference to the new wrapper, which takes
			// ownership of it, so no DeleteLocalRef follows. A null Java result comes back as
			// null.
			__ret = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.IZebraPrinterLinkOs> (JNIEnv.CallStaticObjectMethod  (class_ref, id_createLinkOsPrinter_Lcom_zebra_sdk_printer_ZebraPrinter_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			global::Com.Zebra.Sdk.Printer.IZebraPrinterLinkOs __retVal = (global::Com.Zebra.Sdk.Printer.IZebraPrinterLinkOs)__ret;
			// Keeps p0's managed wrapper reachable until after the native call, so garbage
			// collection cannot release its Java handle while Java is still using it.
			GC.KeepAlive (p0);
			return __retVal;
		}

		static IntPtr id_getInstance_Lcom_zebra_sdk_comm_Connection_;
		[global::Android.Runtime.Register ("getInstance", "(Lcom/zebra/sdk/comm/Connection;)Lcom/zebra/sdk/printer/ZebraPrinter;", "")]
		public unsafe static global::Com.Zebra.Sdk.Printer.IZebraPrinter GetInstance (global::Com.Zebra.Sdk.Comm.IConnection p0)
		{
			// This overload and the two below share the Java name getInstance and differ only in
			// JNI signature, so each needs its own cached ID.
			if (id_getInstance_Lcom_zebra_sdk_comm_Connection_ == IntPtr.Zero)
				id_getInstance_Lcom_zebra_sdk_comm_Connection_ = JNIEnv.GetStaticMethodID (class_ref, "getInstance", "(Lcom/zebra/sdk/comm/Connection;)Lcom/zebra/sdk/printer/ZebraPrinter;");
			global::Com.Zebra.Sdk.Printer.IZebraPrinter __ret;
			__ret = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.IZebraPrinter> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getInstance_Lcom_zebra_sdk_comm_Connection_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			global::Com.Zebra.Sdk.Printer.IZebraPrinter __retVal = (global::Com.Zebra.Sdk.Printer.IZebraPrinter)__ret;
			GC.KeepAlive (p0);
			return __retVal;
		}

		static IntPtr id_getInstance_Lcom_zebra_sdk_printer_PrinterLanguage_Lcom_zebra_sdk_comm_Connection_;
		[global::Android.Runtime.Register ("getInstance", "(Lcom/zebra/sdk/printer/PrinterLanguage;Lcom/zebra/sdk/comm/Connection;)Lcom/zebra/sdk/printer/ZebraPrinter;", "")]
		public unsafe static global::Com.Zebra.Sdk.Printer.IZebraPrinter GetInstance (global::Com.Zebra.Sdk.Printer.PrinterLanguage p0, global::Com.Zebra.Sdk.Comm.IConnection p1)
		{
			if (id_getInstance_Lcom_zebra_sdk_printer_PrinterLanguage_Lcom_zebra_sdk_comm_Connection_ == IntPtr.Zero)
				id_getInstance_Lcom_zebra_sdk_printer_PrinterLanguage_Lcom_zebra_sdk_comm_Connection_ = JNIEnv.GetStaticMethodID (class_ref, "getInstance", "(Lcom/zebra/sdk/printer/PrinterLanguage;Lcom/zebra/sdk/comm/Connection;)Lcom/zebra/sdk/printer/ZebraPrinter;");
			global::Com.Zebra.Sdk.Printer.IZebraPrinter __ret;
			// Arguments are passed in Java parameter order, with the language first and the
			// connection second; both are kept alive below.
			__ret = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.IZebraPrinter> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getInstance_Lcom_zebra_sdk_printer_PrinterLanguage_Lcom_zebra_sdk_comm_Connection_, new JValue (p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
			global::Com.Zebra.Sdk.Printer.IZebraPrinter __retVal = (global::Com.Zebra.Sdk.Printer.IZebraPrinter)__ret;
			GC.KeepAlive (p0);
			GC.KeepAlive (p1);
			return __retVal;
		}

		static IntPtr id_getInstance_arrayLjava_lang_String_Lcom_zebra_sdk_comm_Connection_;
		[global::Android.Runtime.Register ("getInstance", "([Ljava/lang/String;Lcom/zebra/sdk/comm/Connection;)Lcom/zebra/sdk/printer/ZebraPrinter;", "")]
		public unsafe static global::Com.Zebra.Sdk.Printer.IZebraPrinter GetInstance (string[] p0, global::Com.Zebra.Sdk.Comm.IConnection p1)
		{
			if (id_getInstance_arrayLjava_lang_String_Lcom_zebra_sdk_comm_Connection_ == IntPtr.Zero)
				id_getInstance_arrayLjava_lang_String_Lcom_zebra_sdk_comm_Connection_ = JNIEnv.GetStaticMethodID (class_ref, "getInstance", "([Ljava/lang/String;Lcom/zebra/sdk/comm/Connection;)Lcom/zebra/sdk/printer/ZebraPrinter;");
			global::Com.Zebra.Sdk.Printer.IZebraPrinter __ret;
			// NewArray builds a new Java String[] that holds a copy of p0; for example, {"a","b"}
			// becomes a two-element Java array. This local reference belongs to this method, not
			// to the result wrapper.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			__ret = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.IZebraPrinter> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getInstance_arrayLjava_lang_String_Lcom_zebra_sdk_comm_Connection_, new JValue (native_p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
			// There is an array to read back only when p0 was non-null. CopyArray writes any
			// element changes made on the Java side back into p0, and the local reference is then
			// freed so it does not pile up in the JNI local reference table.
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
			global::Com.Zebra.Sdk.Printer.IZebraPrinter __retVal = (global::Com.Zebra.Sdk.Printer.IZebraPrinter)__ret;
			GC.KeepAlive (p0);
			GC.KeepAlive (p1);
			return __retVal;
		}

	}
}
