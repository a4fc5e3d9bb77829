/*
 * Wraps the network variant of a discovered printer. It adds no members of its own and inherits
 * Connection from DiscoveredPrinter.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Printer.Discovery {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.sdk.printer.discovery']/class[@name='DiscoveredPrinterNetwork']"
	[global::Android.Runtime.Register ("com/zebra/sdk/printer/discovery/DiscoveredPrinterNetwork", DoNotGenerateAcw=true)]
	public class DiscoveredPrinterNetwork : global::Com.Zebra.Sdk.Printer.Discovery.DiscoveredPrinter {

		/// <summary>
		/// These fields hide the base ones, so class_ref here resolves and caches this subclass's
		/// Java class, not DiscoveredPrinter's.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/zebra/sdk/printer/discovery/DiscoveredPrinterNetwork", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DiscoveredPrinterNetwork); }
		}

		protected DiscoveredPrinterNetwork (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
