/*
 * Exposes two Java printer-discovery classes to C# through JNI: a static call that takes a
 * URL-style string, and a USB discoverer with a no-argument constructor, a static discovery call
 * that takes an Android context, and a static device check. Each class resolves its Java class
 * reference on first use and keeps it in a static field, and does the same for each method ID.
 * Each call then packs its arguments into a stack-allocated JValue array and invokes the Java
 * method. Both FindPrinters methods return void, so any results can only come back through the
 * handler object passed to Java.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Printer.Discovery
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.sdk.printer.discovery']/class[@name='UrlPrinterDiscoverer']"
	[global::Android.Runtime.Register ("com/zebra/sdk/printer/discovery/UrlPrinterDiscoverer", DoNotGenerateAcw=true)]
	public partial class UrlPrinterDiscoverer : global::Java.Lang.Object {

		/// <summary>
		/// Holds the cached global reference to the Java class. FindClass fills it on the first
		/// read of class_ref and reuses it on later reads.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/zebra/sdk/printer/discovery/UrlPrinterDiscoverer", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// managed type this binding stands for, so it can tell a plain binding instance from a
		/// managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (UrlPrinterDiscoverer); }
		}

		/// <summary>
		/// Wraps an existing Java object handle; transfer says whether this wrapper takes over the
		/// reference it is given.
		/// </summary>
		protected UrlPrinterDiscoverer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_findPrinters_Ljava_lang_String_Lcom_zebra_sdk_printer_discovery_DiscoveryHandler_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.discovery']/class[@name='UrlPrinterDiscoverer']/method[@name='findPrinters' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.zebra.sdk.printer.discovery.DiscoveryHandler']]"
		[global::Android.Runtime.Register ("findPrinters", "(Ljava/lang/String;Lcom/zebra/sdk/printer/discovery/DiscoveryHandler;)V", "")]
		public static unsafe void FindPrinters (string p0, global::Com.Zebra.Sdk.Printer.Discovery.IDiscoveryHandler p1)
		{
			// The method ID is looked up once by name and JNI signature and then cached. The
			// signature must match the Java method exactly, or the lookup fails.
			if (id_findPrinters_Ljava_lang_String_Lcom_zebra_sdk_printer_discovery_DiscoveryHandler_ == IntPtr.Zero)
				id_findPrinters_Ljava_lang_String_Lcom_zebra_sdk_printer_discovery_DiscoveryHandler_ = JNIEnv.GetStaticMethodID (class_ref, "findPrinters", "(Ljava/lang/String;Lcom/zebra/sdk/printer/discovery/DiscoveryHandler;)V");
			// The C# string becomes a new Java string local reference. It is deleted after the
			// call so that repeated calls do not fill the JNI local reference table.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallStaticVoidMethod  (class_ref, id_findPrinters_Ljava_lang_String_Lcom_zebra_sdk_printer_discovery_DiscoveryHandler_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
			// Keeps the handler's managed wrapper alive until the Java call has returned, so its
			// Java peer is not collected partway through the call.
			GC.KeepAlive (p1);
		}

	}
}
namespace Com.Zebra.Sdk.Printer.Discovery
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.sdk.printer.discovery']/class[@name='UsbDiscoverer']"
	[global::Android.Runtime.Register ("com/zebra/sdk/printer/discovery/UsbDiscoverer", DoNotGenerateAcw=true)]
	public partial class UsbDiscoverer : global::Java.Lang.Object {

		/// <summary>
		/// Same lazy class-reference cache as in UrlPrinterDiscoverer, but for the USB discoverer's
		/// Java class.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/zebra/sdk/printer/discovery/UsbDiscoverer", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (UsbDiscoverer); }
		}

		protected UsbDiscoverer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.discovery']/class[@name='UsbDiscoverer']/constructor[@name='UsbDiscoverer' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe UsbDiscoverer () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means the Java object already exists, as when the runtime creates
			// this wrapper for an object made on the Java side, so no new instance is created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// For a managed subclass, the Java object is built from the subclass's own type with
			// the no-argument signature, so it matches the subclass rather than plain
			// UsbDiscoverer.
			if (GetType () != typeof (UsbDiscoverer)) {
				SetHandle (global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				return;
			}

			// Only a direct UsbDiscoverer reaches this point. The Java no-argument constructor is
			// resolved once, and SetHandle takes ownership of the local reference that
			// StartCreateInstance returns.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, class_ref, id_ctor);
		}

		static IntPtr id_findPrinters_Landroid_content_Context_Lcom_zebra_sdk_printer_discovery_DiscoveryHandler_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.discovery']/class[@name='UsbDiscoverer']/method[@name='findPrinters' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.zebra.sdk.printer.discovery.DiscoveryHandler']]"
		[global::Android.Runtime.Register ("findPrinters", "(Landroid/content/Context;Lcom/zebra/sdk/printer/discovery/DiscoveryHandler;)V", "")]
		public static unsafe void FindPrinters (global::Android.Content.Context p0, global::Com.Zebra.Sdk.Printer.Discovery.IDiscoveryHandler p1)
		{
			if (id_findPrinters_Landroid_content_Context_Lcom_zebra_sdk_printer_discovery_DiscoveryHandler_ == IntPtr.Zero)
				id_findPrinters_Landroid_content_Context_Lcom_zebra_sdk_printer_discovery_DiscoveryHandler_ = JNIEnv.GetStaticMethodID (class_ref, "findPrinters", "(Landroid/content/Context;Lcom/zebra/sdk/printer/discovery/DiscoveryHandler;)V");
			// Both arguments are already Java objects and are passed as references. Unlike the URL
			// overload, nothing is converted, so there is no local reference to delete afterward.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallStaticVoidMethod  (class_ref, id_findPrinters_Landroid_content_Context_Lcom_zebra_sdk_printer_discovery_DiscoveryHandler_, __args);
			// Keeps both the context and the handler wrappers alive until the Java call returns.
			GC.KeepAlive (p0);
			GC.KeepAlive (p1);
		}

		static IntPtr id_isZebraUsbDevice_Landroid_hardware_usb_UsbDevice_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.discovery']/class[@name='UsbDiscoverer']/method[@name='isZebraUsbDevice' and count(parameter)=1 and parameter[1][@type='android.hardware.usb.UsbDevice']]"
		[global::Android.Runtime.Register ("isZebraUsbDevice", "(Landroid/hardware/usb/UsbDevice;)Z", "")]
		public static unsafe bool IsZebraUsbDevice (global::Android.Hardware.Usb.UsbDevice p0)
		{
			if (id_isZebraUsbDevice_Landroid_hardware_usb_UsbDevice_ == IntPtr.Zero)
				id_isZebraUsbDevice_Landroid_hardware_usb_UsbDevice_ = JNIEnv.GetStaticMethodID (class_ref, "isZebraUsbDevice", "(Landroid/hardware/usb/UsbDevice;)Z");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// The Java boolean result is returned as a C# bool. The device wrapper is kept alive
			// until the call has finished.
			var __rm = JNIEnv.CallStaticBooleanMethod  (class_ref, id_isZebraUsbDevice_Landroid_hardware_usb_UsbDevice_, __args);
			GC.KeepAlive (p0);
			return __rm;
		}

	}
}
