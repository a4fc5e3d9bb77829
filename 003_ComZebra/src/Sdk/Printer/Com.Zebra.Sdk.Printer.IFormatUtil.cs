/*
 * Exposes the Java FormatUtil interface as IFormatUtil, which declares no members of its own.
 * IFormatUtilInvoker wraps any Java object seen through this interface and keeps a global
 * reference to that object's runtime class.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Printer {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zebra.sdk.printer']/interface[@name='FormatUtil']"
	[Register ("com/zebra/sdk/printer/FormatUtil", "", "Com.Zebra.Sdk.Printer.IFormatUtilInvoker")]
	public interface IFormatUtil : global::Android.Runtime.IJavaObject, IDisposable {
	}

	[global::Android.Runtime.Register ("com/zebra/sdk/printer/FormatUtil", DoNotGenerateAcw=true)]
	internal class IFormatUtilInvoker : global::Java.Lang.Object, IFormatUtil {

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IFormatUtilInvoker); }
		}

		IntPtr class_ref;

		public IFormatUtilInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
			// GetObjectClass yields the concrete Java class, not the interface, which any later
			// method lookups would be made against.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
	}
}
