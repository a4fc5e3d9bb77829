/*
 * Makes a Java interface with no members available to managed code. When Java hands over an
 * implementing object, the invoker wraps it and keeps a global reference to that object's runtime
 * class.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Printer.Internal {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/interface[@name='AlertProvider']"
	[Register ("com/zebra/sdk/printer/internal/AlertProvider", "", "Com.Zebra.Sdk.Printer.Internal.IAlertProviderInvoker")]
	public interface IAlertProvider : global::Android.Runtime.IJavaObject, IDisposable {
	}

	[global::Android.Runtime.Register ("com/zebra/sdk/printer/internal/AlertProvider", DoNotGenerateAcw=true)]
	internal class IAlertProviderInvoker : global::Java.Lang.Object, IAlertProvider {

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IAlertProviderInvoker); }
		}

		IntPtr class_ref;

		public IAlertProviderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
			// GetObjectClass returns a local reference, which is valid only during this call, so
			// it is copied to a global reference before being deleted.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
	}
}
