/*
 * Gives managed code a typed handle for a Java interface that declares nothing, through an invoker
 * that wraps an existing Java object reference.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Printer.Internal {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/interface[@name='FormatUtilLinkOs']"
	[Register ("com/zebra/sdk/printer/internal/FormatUtilLinkOs", "", "Com.Zebra.Sdk.Printer.Internal.IFormatUtilLinkOsInvoker")]
	public interface IFormatUtilLinkOs : global::Android.Runtime.IJavaObject, IDisposable {
	}

	[global::Android.Runtime.Register ("com/zebra/sdk/printer/internal/FormatUtilLinkOs", DoNotGenerateAcw=true)]
	internal class IFormatUtilLinkOsInvoker : global::Java.Lang.Object, IFormatUtilLinkOs {

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IFormatUtilLinkOsInvoker); }
		}

		IntPtr class_ref;

		public IFormatUtilLinkOsInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
			// The object's own Java class is read here because the invoker has no class name to
			// look up; the wrapped object may be any implementation of the interface.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
	}
}
