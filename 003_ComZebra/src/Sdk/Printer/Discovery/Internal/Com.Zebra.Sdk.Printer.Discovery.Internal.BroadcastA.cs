/*
 * Wraps an abstract Java class with one abstract method, SetSocketOptions, which receives an
 * IZebraDiscoSocket. A managed subclass provides the implementation, and Java reaches it through
 * n_SetSocketOptions, which resolves both the peer and the socket wrapper before calling the
 * override. The Java class is looked up by name once and cached.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Printer.Discovery.Internal {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='BroadcastA']"
	[global::Android.Runtime.Register ("com/zebra/sdk/printer/discovery/internal/BroadcastA", DoNotGenerateAcw=true)]
	public abstract class BroadcastA : global::Java.Lang.Object {

		/// <summary>
		/// Starts as zero, and FindClass stores the resolved class here on the first read of
		/// class_ref.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/zebra/sdk/printer/discovery/internal/BroadcastA", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BroadcastA); }
		}

		protected BroadcastA (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_setSocketOptions_Lcom_zebra_sdk_printer_discovery_internal_ZebraDiscoSocket_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on SetSocketOptions. The delegate is created on first
		/// use and then shared.
		/// </summary>
		static Delegate GetSetSocketOptions_Lcom_zebra_sdk_printer_discovery_internal_ZebraDiscoSocket_Handler ()
		{
			if (cb_setSocketOptions_Lcom_zebra_sdk_printer_discovery_internal_ZebraDiscoSocket_ == null)
				cb_setSocketOptions_Lcom_zebra_sdk_printer_discovery_internal_ZebraDiscoSocket_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSocketOptions_Lcom_zebra_sdk_printer_discovery_internal_ZebraDiscoSocket_);
			return cb_setSocketOptions_Lcom_zebra_sdk_printer_discovery_internal_ZebraDiscoSocket_;
		}

		static void n_SetSocketOptions_Lcom_zebra_sdk_printer_discovery_internal_ZebraDiscoSocket_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Resolves the managed subclass instance bound to the Java object. DoNotTransfer keeps
			// ownership with Java.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.Internal.BroadcastA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The socket arrives as a Java interface object, so it is wrapped as
			// IZebraDiscoSocket, falling back to IZebraDiscoSocketInvoker when no managed
			// implementation exists.
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.Internal.IZebraDiscoSocket> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetSocketOptions (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Abstract with no Java fallback on the managed side, so every concrete subclass has to
		/// implement it.
		/// </summary>
		[Register ("setSocketOptions", "(Lcom/zebra/sdk/printer/discovery/internal/ZebraDiscoSocket;)V", "GetSetSocketOptions_Lcom_zebra_sdk_printer_discovery_internal_ZebraDiscoSocket_Handler")]
		protected abstract void SetSocketOptions (global::Com.Zebra.Sdk.Printer.Discovery.Internal.IZebraDiscoSocket p0);
	}
}
