/*
 * Wraps a Java PrinterStatus object for managed callers. UpdateStatus looks up the Java
 * updateStatus method ID once, caches it in a static field, and then invokes it on the wrapped
 * handle.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Printer {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.sdk.printer']/class[@name='PrinterStatus']"
	[global::Android.Runtime.Register ("com/zebra/sdk/printer/PrinterStatus", DoNotGenerateAcw=true)]
	internal class PrinterStatusInvoker : global::Com.Zebra.Sdk.Printer.PrinterStatus {

		public PrinterStatusInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		protected override global::System.Type ThresholdType {
			get { return typeof (PrinterStatusInvoker); }
		}


		static IntPtr id_updateStatus;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer']/class[@name='PrinterStatus']/method[@name='updateStatus' and count(parameter)=0]"
		[Register ("updateStatus", "()V", "GetUpdateStatusHandler")]
		protected override void UpdateStatus ()
		{
			if (id_updateStatus == IntPtr.Zero)
				id_updateStatus = JNIEnv.GetMethodID (class_ref, "updateStatus", "()V");
			// The JNI call dispatches virtually, so the Java object's own updateStatus
			// implementation is the one that runs.
			JNIEnv.CallVoidMethod (Handle, id_updateStatus);
		}

	}
}
