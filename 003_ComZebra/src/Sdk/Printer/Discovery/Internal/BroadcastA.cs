/*
 * Lets .NET code call setSocketOptions on a Java BroadcastA object by forwarding each call through
 * JNI on the wrapped Java handle, with the Java method ID looked up once and cached.
 */
using System;
using Android.Runtime;
using Android.OS;
using Android.App;
using Android.Content;

namespace Com.Zebra.Sdk.Printer.Discovery.Internal {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='BroadcastA']"
	[global::Android.Runtime.Register ("com/zebra/sdk/printer/discovery/internal/BroadcastA", DoNotGenerateAcw=true)]
	internal class BroadcastAInvoker : global::Com.Zebra.Sdk.Printer.Discovery.Internal.BroadcastA {

		/// <summary>
		/// Cached JNI method ID shared by all instances; zero means it has not been looked up yet.
		/// </summary>
		static IntPtr id_setSocketOptions_Lcom_zebra_sdk_printer_discovery_internal_ZebraDiscoSocket_;
		/// <summary>
		/// Wraps an existing Java reference; transfer decides how ownership of that handle passes
		/// to this wrapper.
		/// </summary>
		public BroadcastAInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
		protected override global::System.Type ThresholdType {
			get { return typeof (BroadcastAInvoker); }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='BroadcastA']/method[@name='setSocketOptions' and count(parameter)=1 and parameter[1][@type='com.zebra.sdk.printer.discovery.internal.ZebraDiscoSocket']]"
		[Register ("setSocketOptions", "(Lcom/zebra/sdk/printer/discovery/internal/ZebraDiscoSocket;)V", "GetSetSocketOptions_Lcom_zebra_sdk_printer_discovery_internal_ZebraDiscoSocket_Handler")]
		protected override unsafe void SetSocketOptions (global::Com.Zebra.Sdk.Printer.Discovery.Internal.IZebraDiscoSocket p0)
		{
			// Looks the method up on first use only; the signature string must match the Java
			// method exactly for the lookup to succeed.
			if (id_setSocketOptions_Lcom_zebra_sdk_printer_discovery_internal_ZebraDiscoSocket_ == IntPtr.Zero)
				id_setSocketOptions_Lcom_zebra_sdk_printer_discovery_internal_ZebraDiscoSocket_ = JNIEnv.GetMethodID (class_ref, "setSocketOptions", "(Lcom/zebra/sdk/printer/discovery/internal/ZebraDiscoSocket;)V");
			// Passes p0 as a JValue and invokes the Java method on this object's handle.
			JNIEnv.CallVoidMethod  (Handle, id_setSocketOptions_Lcom_zebra_sdk_printer_discovery_internal_ZebraDiscoSocket_, new JValue (p0));
			// Keeps p0 reachable until the native call returns, so its Java peer is not collected
			// during the call.
			GC.KeepAlive (p0);
		}

	}
}
