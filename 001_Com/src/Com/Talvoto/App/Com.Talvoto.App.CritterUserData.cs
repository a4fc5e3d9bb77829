/*
 * Managed wrapper for the Java class com/talvoto/app/CritterUserData, with no members of its own:
 * only the class lookup and the constructor that wraps an existing Java reference.
 */
using System;
using Android.Runtime;

namespace Com.Talvoto.App {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.talvoto.app']/class[@name='CritterUserData']"
	[global::Android.Runtime.Register ("com/talvoto/app/CritterUserData", DoNotGenerateAcw=true)]
	public class CritterUserData : global::Java.Lang.Object {

		/// <summary>
		/// Filled by FindClass on the first class_ref read and reused after that.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/talvoto/app/CritterUserData", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CritterUserData); }
		}

		protected CritterUserData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
