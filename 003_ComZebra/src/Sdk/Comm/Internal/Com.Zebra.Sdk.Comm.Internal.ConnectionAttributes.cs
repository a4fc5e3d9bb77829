/*
 * Wraps an existing Java ConnectionAttributes object so managed code can hold it. The Java class
 * handle is looked up once and then cached, and there is no public way to create a new instance.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Comm.Internal {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.sdk.comm.internal']/class[@name='ConnectionAttributes']"
	[global::Android.Runtime.Register ("com/zebra/sdk/comm/internal/ConnectionAttributes", DoNotGenerateAcw=true)]
	public class ConnectionAttributes : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/zebra/sdk/comm/internal/ConnectionAttributes", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ConnectionAttributes); }
		}

		/// <summary>
		/// The transfer argument decides whether the wrapper takes over the given reference or only
		/// borrows it. Being protected, only this type and its subclasses can wrap a handle
		/// directly.
		/// </summary>
		protected ConnectionAttributes (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
