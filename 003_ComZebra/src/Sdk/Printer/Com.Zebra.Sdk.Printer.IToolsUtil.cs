/*
 * Makes a Java interface with no members usable from .NET. The invoker class wraps any Java object
 * that implements it and is handed to managed code, and it only keeps a global reference to that
 * object's runtime class.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Printer {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zebra.sdk.printer']/interface[@name='ToolsUtil']"
	[Register ("com/zebra/sdk/printer/ToolsUtil", "", "Com.Zebra.Sdk.Printer.IToolsUtilInvoker")]
	public interface IToolsUtil : global::Android.Runtime.IJavaObject, IDisposable {
	}

	[global::Android.Runtime.Register ("com/zebra/sdk/printer/ToolsUtil", DoNotGenerateAcw=true)]
	internal class IToolsUtilInvoker : global::Java.Lang.Object, IToolsUtil {

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IToolsUtilInvoker); }
		}

		IntPtr class_ref;

		public IToolsUtilInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			// The class is promoted to a global reference so it stays valid after the constructor
			// returns, and the local reference is freed at once.
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
	}
}
