/*
 * Binds the Java class FirmwareUpdaterLinkOsImpl so C# can create it and call
 * reestablishConnection. The constructor builds the Java object through a cached constructor ID,
 * or through the subclass's own Java type when the managed type is derived. Calls from C# go to
 * Java in ReestablishConnection. Java calls on a managed subclass come back through the delegate
 * that GetReestablishConnection…Handler supplies, and n_ReestablishConnection unwraps the handles
 * and calls the managed override.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Printer.Internal
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FirmwareUpdaterLinkOsImpl']"
    [global::Android.Runtime.Register ("com/zebra/sdk/printer/internal/FirmwareUpdaterLinkOsImpl", DoNotGenerateAcw=true)]
    public class FirmwareUpdaterLinkOsImpl : Com.Zebra.Sdk.Printer.Internal.FirmwareUpdaterLinkOsA {

    /// <summary>
    /// FindClass fills this field by ref on the first use of class_ref, and later reads return the
    /// cached class reference.
    /// </summary>
    internal static IntPtr java_class_handle;
    internal static IntPtr class_ref {
        get {
            return JNIEnv.FindClass ("com/zebra/sdk/printer/internal/FirmwareUpdaterLinkOsImpl", ref java_class_handle);
        }
    }

        /// <summary>
        /// ThresholdClass and ThresholdType tell ReestablishConnection which class counts as "this
        /// binding" when it chooses virtual or nonvirtual dispatch.
        /// </summary>
        protected override IntPtr ThresholdClass {

            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (FirmwareUpdaterLinkOsImpl); }
        }

	/// <summary>
	/// Wraps an existing Java reference, and transfer says whether this wrapper takes ownership of
	/// it.
	/// </summary>
	protected FirmwareUpdaterLinkOsImpl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

		static Delegate cb_reestablishConnection_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Reached only by name from the Register attribute on ReestablishConnection, which is why
		/// the unused-member warning is disabled. The delegate is built once and then returned from
		/// the cache.
		/// </summary>
		static Delegate GetReestablishConnection_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_Ljava_lang_String_Handler ()
		{
			if (cb_reestablishConnection_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_Ljava_lang_String_ == null)
				cb_reestablishConnection_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_ReestablishConnection_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_Ljava_lang_String_);
			return cb_reestablishConnection_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_Ljava_lang_String_;
		}

		static void n_ReestablishConnection_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			// Java passes raw handles. DoNotTransfer leaves ownership with the JNI caller, so the
			// wrappers don't free them.
			global::Com.Zebra.Sdk.Printer.Internal.FirmwareUpdaterLinkOsImpl __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.FirmwareUpdaterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Zebra.Sdk.Printer.IFirmwareUpdateHandler p0 = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.IFirmwareUpdateHandler> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// A virtual call, so a managed subclass's override receives the Java call.
			__this.ReestablishConnection (p0, p1);
		}
#pragma warning restore 0169

	static IntPtr id_ctor_Lcom_zebra_sdk_printer_ZebraPrinterLinkOs_;
	[global::Android.Runtime.Register (".ctor", "(Lcom/zebra/sdk/printer/ZebraPrinterLinkOs;)V", "")]
    public unsafe FirmwareUpdaterLinkOsImpl (global::Com.Zebra.Sdk.Printer.IZebraPrinterLinkOs p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero Handle means a Java object already exists for this instance, so no second
            // one is created.
            if (Handle != IntPtr.Zero)
                return;

              // For a derived managed type, the Java peer of that type is created, found from
              // GetType(), so Java-side overrides can route back to managed code.
              if (GetType () != typeof (FirmwareUpdaterLinkOsImpl)) {
                var __args = new JValue [1];
                __args [0] = new JValue (p0);
                // StartCreateInstance allocates the object and SetHandle binds it before
                // FinishCreateInstance runs the Java constructor, so callbacks made during
                // construction find this wrapper.
                SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Lcom/zebra/sdk/printer/ZebraPrinterLinkOs;)V", __args), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, "(Lcom/zebra/sdk/printer/ZebraPrinterLinkOs;)V", __args);
                return;
            }

            if (id_ctor_Lcom_zebra_sdk_printer_ZebraPrinterLinkOs_ == IntPtr.Zero)
                id_ctor_Lcom_zebra_sdk_printer_ZebraPrinterLinkOs_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/zebra/sdk/printer/ZebraPrinterLinkOs;)V");
            {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_zebra_sdk_printer_ZebraPrinterLinkOs_, __args), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_zebra_sdk_printer_ZebraPrinterLinkOs_, __args);
            }
	// Keeps p0 alive until the Java constructor has finished using its handle.
	GC.KeepAlive (p0);
        }

        static IntPtr id_reestablishConnection_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_Ljava_lang_String_;
        [global::Android.Runtime.Register ("reestablishConnection", "(Lcom/zebra/sdk/printer/FirmwareUpdateHandler;Ljava/lang/String;)V", "GetReestablishConnection_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_Ljava_lang_String_Handler")]
        protected override unsafe void ReestablishConnection (global::Com.Zebra.Sdk.Printer.IFirmwareUpdateHandler p0, string p1)
        {
            if (id_reestablishConnection_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_Ljava_lang_String_ == IntPtr.Zero)
                id_reestablishConnection_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "reestablishConnection", "(Lcom/zebra/sdk/printer/FirmwareUpdateHandler;Ljava/lang/String;)V");
            IntPtr native_p1 = JNIEnv.NewString (p1);
            // If GetType() is exactly FirmwareUpdaterLinkOsImpl, a virtual call is made. For a
            // subclass such as MyUpdater, the call is nonvirtual on ThresholdClass instead. A
            // virtual call there would dispatch to the subclass's Java override, which calls back
            // into the managed override, and a base call from it would loop.
            if (GetType () == ThresholdType) {
                JValue* __args = stackalloc JValue [2];
                __args [0] = new JValue (p0);
                __args [1] = new JValue (native_p1);
                JNIEnv.CallVoidMethod  (Handle, id_reestablishConnection_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_Ljava_lang_String_, __args);
            } else {
                JValue* __args = stackalloc JValue [2];
                __args [0] = new JValue (p0);
                __args [1] = new JValue (native_p1);
                // This method ID is looked up on every call instead of being cached.
                JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "reestablishConnection", "(Lcom/zebra/sdk/printer/FirmwareUpdateHandler;Ljava/lang/String;)V"), __args);
            }
            // The string's local reference is freed on both branches after the call.
            JNIEnv.DeleteLocalRef (native_p1);
            GC.KeepAlive (p0);
        }

    }
}
