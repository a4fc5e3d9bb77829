/*
 * Declares a Java interface with no members for managed code, plus the invoker that wraps a Java
 * object handle received as that interface so it can be held, passed back through JNI and
 * disposed.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Printer.Internal {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/interface[@name='FirmwareUpdaterLinkOs']"
	[Register ("com/zebra/sdk/printer/internal/FirmwareUpdaterLinkOs", "", "Com.Zebra.Sdk.Printer.Internal.IFirmwareUpdaterLinkOsInvoker")]
	public interface IFirmwareUpdaterLinkOs : global::Android.Runtime.IJavaObject, IDisposable {
	}

	[global::Android.Runtime.Register ("com/zebra/sdk/printer/internal/FirmwareUpdaterLinkOs", DoNotGenerateAcw=true)]
	internal class IFirmwareUpdaterLinkOsInvoker : global::Java.Lang.Object, IFirmwareUpdaterLinkOs {

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IFirmwareUpdaterLinkOsInvoker); }
		}

		IntPtr class_ref;

		public IFirmwareUpdaterLinkOsInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			// GetObjectClass returns a local reference that dies with the current JNI frame, so it
			// is promoted to a global one before being kept.
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
	}
}
