/*
 * Wraps a Java object whose declared type is the abstract FirmwareUpdaterLinkOsA and forwards
 * ReestablishConnection to the Java method reestablishConnection through JNI. The method ID is
 * looked up on the first call and kept in a static field. Each call turns the string into a Java
 * local reference, calls the method on Handle, then frees that reference.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Printer.Internal
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FirmwareUpdaterLinkOsA']"
    [global::Android.Runtime.Register ("com/zebra/sdk/printer/internal/FirmwareUpdaterLinkOsA", DoNotGenerateAcw=true)]
    internal class FirmwareUpdaterLinkOsAInvoker : Com.Zebra.Sdk.Printer.Internal.FirmwareUpdaterLinkOsA {

        public FirmwareUpdaterLinkOsAInvoker (System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
        {
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (FirmwareUpdaterLinkOsAInvoker); }
        }
		
        static IntPtr id_reestablishConnection_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_Ljava_lang_String_;
        [global::Android.Runtime.Register ("reestablishConnection", "(Lcom/zebra/sdk/printer/FirmwareUpdateHandler;Ljava/lang/String;)V", "GetReestablishConnection_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_Ljava_lang_String_Handler")]
        protected override unsafe void ReestablishConnection (global::Com.Zebra.Sdk.Printer.IFirmwareUpdateHandler p0, string p1)
        {
            // The ID is fetched from class_ref only while the cached value is still zero, so later
            // calls reuse it.
            if (id_reestablishConnection_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_Ljava_lang_String_ == IntPtr.Zero)
                id_reestablishConnection_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "reestablishConnection", "(Lcom/zebra/sdk/printer/FirmwareUpdateHandler;Ljava/lang/String;)V");
            IntPtr native_p1 = JNIEnv.NewString (p1);
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (native_p1);
            // A virtual call, so the concrete Java class's implementation runs.
            JNIEnv.CallVoidMethod  (Handle, id_reestablishConnection_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_Ljava_lang_String_, __args);
            // The local reference from NewString is released right away, because each call would
            // otherwise leave one more in the thread's local reference table.
            JNIEnv.DeleteLocalRef (native_p1);
            // Keeps p0's wrapper reachable until after the Java call has used its handle.
            GC.KeepAlive (p0);
        }

    }
}
