/*
 * Represents a Java interface with no methods as a managed interface; its invoker wraps a Java
 * object handle and keeps a global reference to that object's class.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Printer.Internal {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/interface[@name='ToolsUtilLinkOs']"
	[Register ("com/zebra/sdk/printer/internal/ToolsUtilLinkOs", "", "Com.Zebra.Sdk.Printer.Internal.IToolsUtilLinkOsInvoker")]
	public interface IToolsUtilLinkOs : global::Android.Runtime.IJavaObject, IDisposable {
	}

	[global::Android.Runtime.Register ("com/zebra/sdk/printer/internal/ToolsUtilLinkOs", DoNotGenerateAcw=true)]
	internal class IToolsUtilLinkOsInvoker : global::Java.Lang.Object, IToolsUtilLinkOs {

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IToolsUtilLinkOsInvoker); }
		}

		IntPtr class_ref;

		/// <summary>
		/// The handle and ownership mode go to the Java.Lang.Object base, which adopts the
		/// reference before the constructor body reads the object's class from it.
		/// </summary>
		public IToolsUtilLinkOsInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
	}
}
