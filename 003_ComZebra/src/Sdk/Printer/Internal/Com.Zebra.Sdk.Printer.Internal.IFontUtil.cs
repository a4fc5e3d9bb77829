/*
 * Maps a Java interface with no members onto a managed interface, with an invoker class that wraps
 * whatever Java object arrives typed as it.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Printer.Internal {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/interface[@name='FontUtil']"
	[Register ("com/zebra/sdk/printer/internal/FontUtil", "", "Com.Zebra.Sdk.Printer.Internal.IFontUtilInvoker")]
	public interface IFontUtil : global::Android.Runtime.IJavaObject, IDisposable {
	}

	[global::Android.Runtime.Register ("com/zebra/sdk/printer/internal/FontUtil", DoNotGenerateAcw=true)]
	internal class IFontUtilInvoker : global::Java.Lang.Object, IFontUtil {

		/// <summary>
		/// ThresholdClass answers with the runtime class of the wrapped object, captured in the
		/// constructor, not one fixed class looked up by name, so it matches whatever concrete Java
		/// class was handed in.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IFontUtilInvoker); }
		}

		IntPtr class_ref;

		public IFontUtilInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
	}
}
