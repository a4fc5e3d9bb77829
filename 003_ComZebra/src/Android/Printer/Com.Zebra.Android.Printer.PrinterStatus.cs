/*
 * Wraps a Java PrinterStatus object that already exists so managed code can hold and pass it;
 * nothing here creates a new Java instance.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Android.Printer {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.android.printer']/class[@name='PrinterStatus']"
	[global::Android.Runtime.Register ("com/zebra/android/printer/PrinterStatus", DoNotGenerateAcw=true)]
	public class PrinterStatus : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass stores the class reference it finds in java_class_handle, so later
				// reads reuse it instead of searching again.
				return JNIEnv.FindClass ("com/zebra/android/printer/PrinterStatus", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (PrinterStatus); }
		}

		protected PrinterStatus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
