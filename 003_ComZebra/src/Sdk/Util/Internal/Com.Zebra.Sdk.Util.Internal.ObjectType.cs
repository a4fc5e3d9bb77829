/*
 * Binds a Java enum for .NET on Android: Register maps the type to its JNI class, and instances
 * just wrap Java references passed to the internal constructor.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Util.Internal {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='ObjectType']"
	[global::Android.Runtime.Register ("com/zebra/sdk/util/internal/ObjectType", DoNotGenerateAcw=true)]
	public sealed class ObjectType : global::Java.Lang.Enum {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass fills java_class_handle on first use and reuses it afterwards.
				return JNIEnv.FindClass ("com/zebra/sdk/util/internal/ObjectType", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ObjectType); }
		}

		internal ObjectType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
