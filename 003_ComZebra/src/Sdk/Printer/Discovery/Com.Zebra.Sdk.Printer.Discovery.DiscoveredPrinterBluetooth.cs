/*
 * Wraps the Bluetooth variant of a discovered printer and adds a two-string constructor that
 * creates the Java object. The constructor converts both strings to Java strings, creates the
 * instance for the exact managed type, and frees the temporary string references once the Java
 * constructor has run.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Printer.Discovery {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.sdk.printer.discovery']/class[@name='DiscoveredPrinterBluetooth']"
	[global::Android.Runtime.Register ("com/zebra/sdk/printer/discovery/DiscoveredPrinterBluetooth", DoNotGenerateAcw=true)]
	public class DiscoveredPrinterBluetooth : global::Com.Zebra.Sdk.Printer.Discovery.DiscoveredPrinter {

		/// <summary>
		/// new hides the base class's fields, so this class caches its own Java class handle
		/// instead of the parent's.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/zebra/sdk/printer/discovery/DiscoveredPrinterBluetooth", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DiscoveredPrinterBluetooth); }
		}

		protected DiscoveredPrinterBluetooth (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Ljava_lang_String_Ljava_lang_String_;
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe DiscoveredPrinterBluetooth (string p0, string p1)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means a Java object exists and this wrapper is being
			// attached to it, so no second instance is created.
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// A managed subclass is created through its own type and signature, so the resulting
			// Java object matches that subclass rather than this class.
			if (GetType () != typeof (DiscoveredPrinterBluetooth)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;Ljava/lang/String;)V", new JValue (native_p0), new JValue (native_p1)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;Ljava/lang/String;)V", new JValue (native_p0), new JValue (native_p1));
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				return;
			}

			// The constructor ID is cached statically and used only when the exact type is
			// DiscoveredPrinterBluetooth.
			if (id_ctor_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_ctor_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;Ljava/lang/String;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1)),
					JniHandleOwnership.TransferLocalRef);
			// The Java constructor runs inside FinishCreateInstance, which is why the string
			// references are deleted only after it on both paths.
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1));
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
		}
	}
}
