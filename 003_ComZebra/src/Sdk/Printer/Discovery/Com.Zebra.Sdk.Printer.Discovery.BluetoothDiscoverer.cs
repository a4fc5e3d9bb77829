/*
 * Lets .NET start printer discovery through one static Java method. The caller passes an Android
 * context and an IDiscoveryHandler, whose callbacks then report each printer found, any error, and
 * the end of discovery. The Java class and the method ID are both resolved on the first call and
 * cached for later calls.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Printer.Discovery {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.sdk.printer.discovery']/class[@name='BluetoothDiscoverer']"
	[global::Android.Runtime.Register ("com/zebra/sdk/printer/discovery/BluetoothDiscoverer", DoNotGenerateAcw=true)]
	public class BluetoothDiscoverer : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/zebra/sdk/printer/discovery/BluetoothDiscoverer", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BluetoothDiscoverer); }
		}

		protected BluetoothDiscoverer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// The static method ID is shared by all callers and stays zero until the first
		/// FindPrinters call looks it up.
		/// </summary>
		static IntPtr id_findPrinters_Landroid_content_Context_Lcom_zebra_sdk_printer_discovery_DiscoveryHandler_;
		[Register ("findPrinters", "(Landroid/content/Context;Lcom/zebra/sdk/printer/discovery/DiscoveryHandler;)V", "")]
		public static unsafe void FindPrinters (global::Android.Content.Context p0, global::Com.Zebra.Sdk.Printer.Discovery.IDiscoveryHandler p1)
		{
			if (id_findPrinters_Landroid_content_Context_Lcom_zebra_sdk_printer_discovery_DiscoveryHandler_ == IntPtr.Zero)
				id_findPrinters_Landroid_content_Context_Lcom_zebra_sdk_printer_discovery_DiscoveryHandler_ = JNIEnv.GetStaticMethodID (class_ref, "findPrinters", "(Landroid/content/Context;Lcom/zebra/sdk/printer/discovery/DiscoveryHandler;)V");
			// The method is static, so it is invoked on class_ref rather than on an instance
			// handle.
			JNIEnv.CallStaticVoidMethod (class_ref, id_findPrinters_Landroid_content_Context_Lcom_zebra_sdk_printer_discovery_DiscoveryHandler_, new JValue (p0), new JValue (p1));
			// Both wrappers are kept reachable until the call returns, so their Java handles stay
			// valid while Java uses them.
			GC.KeepAlive (p0);
			GC.KeepAlive (p1);
		}
	}
}
