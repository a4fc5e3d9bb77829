/*
 * Wraps an existing Java FieldDescriptionData object so managed code can hold and pass it. The
 * Java class handle is cached on first use, and no member creates a new instance.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Printer {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.sdk.printer']/class[@name='FieldDescriptionData']"
	[global::Android.Runtime.Register ("com/zebra/sdk/printer/FieldDescriptionData", DoNotGenerateAcw=true)]
	public class FieldDescriptionData : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/zebra/sdk/printer/FieldDescriptionData", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (FieldDescriptionData); }
		}

		/// <summary>
		/// Used when a Java reference already exists. The transfer value says whether this wrapper
		/// now owns that reference or only borrows it.
		/// </summary>
		protected FieldDescriptionData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
