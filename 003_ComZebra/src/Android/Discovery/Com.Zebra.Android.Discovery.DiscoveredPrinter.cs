/*
 * Managed wrapper of the Java DiscoveredPrinter class, with no members of its own beyond the
 * binding plumbing.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Android.Discovery {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.android.discovery']/class[@name='DiscoveredPrinter']"
	[global::Android.Runtime.Register ("com/zebra/android/discovery/DiscoveredPrinter", DoNotGenerateAcw=true)]
	public class DiscoveredPrinter : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass looks the class up on the first call and caches its handle in
				// java_class_handle.
				return JNIEnv.FindClass ("com/zebra/android/discovery/DiscoveredPrinter", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DiscoveredPrinter); }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer says whether the wrapper takes ownership of
		/// it.
		/// </summary>
		protected DiscoveredPrinter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
