using System;
using Android.Runtime;

namespace Com.Zebra.Android.Discovery {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zebra.android.discovery']/interface[@name='DiscoveryHandler']"
	[Register ("com/zebra/android/discovery/DiscoveryHandler", "", "Com.Zebra.Android.Discovery.IDiscoveryHandlerInvoker")]
	public interface IDiscoveryHandler : global::Android.Runtime.IJavaObject, IDisposable {
		
		/// <summary>
		/// The JNI signature string must match the Java method exactly; the handler name is
		/// resolved on IDiscoveryHandlerInvoker in evnevo.android.
		/// </summary>
		[Register ("discoveryError", "(Ljava/lang/String;)V", "GetDiscoveryError_Ljava_lang_String_Handler:Com.Zebra.Android.Discovery.IDiscoveryHandlerInvoker, evnevo.android")]
		void DiscoveryError (string p0);

		[Register ("discoveryFinished", "()V", "GetDiscoveryFinishedHandler:Com.Zebra.Android.Discovery.IDiscoveryHandlerInvoker, evnevo.android")]
		void DiscoveryFinished ();

		/// <summary>
		/// The signature names the Java DiscoveredPrinter class, so it must track that class's
		/// package path.
		/// </summary>
		[Register ("foundPrinter", "(Lcom/zebra/android/discovery/DiscoveredPrinter;)V", "GetFoundPrinter_Lcom_zebra_android_discovery_DiscoveredPrinter_Handler:Com.Zebra.Android.Discovery.IDiscoveryHandlerInvoker, evnevo.android")]
		void FoundPrinter (global::Com.Zebra.Android.Discovery.DiscoveredPrinter p0);
	}
}
