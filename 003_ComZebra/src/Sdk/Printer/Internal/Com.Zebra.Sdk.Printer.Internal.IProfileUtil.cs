/*
 * Binds an empty Java interface into .NET, with an invoker that adopts a Java object handle and
 * records that object's class for later JNI dispatch.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Printer.Internal {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/interface[@name='ProfileUtil']"
	[Register ("com/zebra/sdk/printer/internal/ProfileUtil", "", "Com.Zebra.Sdk.Printer.Internal.IProfileUtilInvoker")]
	public interface IProfileUtil : global::Android.Runtime.IJavaObject, IDisposable {
	}

	[global::Android.Runtime.Register ("com/zebra/sdk/printer/internal/ProfileUtil", DoNotGenerateAcw=true)]
	internal class IProfileUtilInvoker : global::Java.Lang.Object, IProfileUtil {

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IProfileUtilInvoker); }
		}

		IntPtr class_ref;

		public IProfileUtilInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			// Only the global reference is kept in class_ref; the local one is released at once so
			// it does not count against the frame's local-reference limit.
			JNIEnv.DeleteLocalRef (local_ref);
		}
	}
}
