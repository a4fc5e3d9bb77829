/*
 * Wraps a Java class with no exposed members. The wrapper only carries a Java object handle, and
 * it resolves its Java class by name the first time class_ref is read.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Printer {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.sdk.printer']/class[@name='TcpPortStatus']"
	[global::Android.Runtime.Register ("com/zebra/sdk/printer/TcpPortStatus", DoNotGenerateAcw=true)]
	public class TcpPortStatus : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/zebra/sdk/printer/TcpPortStatus", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (TcpPortStatus); }
		}

		/// <summary>
		/// Attaches to an existing Java object, and transfer says who owns the passed reference
		/// afterwards.
		/// </summary>
		protected TcpPortStatus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
