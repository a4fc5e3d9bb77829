/*
 * Exposes the Java FirmwareUpdateHandler interface to managed code as IFirmwareUpdateHandler,
 * which declares no members here. IFirmwareUpdateHandlerInvoker is the wrapper the runtime builds
 * for Java objects passed as this interface, and it keeps a global class reference like the other
 * invokers.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Printer {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zebra.sdk.printer']/interface[@name='FirmwareUpdateHandler']"
	[Register ("com/zebra/sdk/printer/FirmwareUpdateHandler", "", "Com.Zebra.Sdk.Printer.IFirmwareUpdateHandlerInvoker")]
	public interface IFirmwareUpdateHandler : global::Android.Runtime.IJavaObject, IDisposable {
	}

	[global::Android.Runtime.Register ("com/zebra/sdk/printer/FirmwareUpdateHandler", DoNotGenerateAcw=true)]
	internal class IFirmwareUpdateHandlerInvoker : global::Java.Lang.Object, IFirmwareUpdateHandler {

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IFirmwareUpdateHandlerInvoker); }
		}

		IntPtr class_ref;

		public IFirmwareUpdateHandlerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
			// The local class reference lasts only for the current native frame, so it is copied
			// to a global reference for the field and then deleted.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
	}
}
