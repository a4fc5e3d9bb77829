/*
 * Managed wrapper for the Java class com/talvoto/app/Crittercism that exposes one static call,
 * SetUserName, which forwards a C# string to the Java static method setUsername.
 */
using System;
using Android.Runtime;

namespace CrittercismAndroid {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.talvoto.app']/class[@name='Crittercism']"
	[global::Android.Runtime.Register ("com/talvoto/app/Crittercism", DoNotGenerateAcw=true)]
	public class Crittercism : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/talvoto/app/Crittercism", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Crittercism); }
		}

		protected Crittercism (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_setUsername_Ljava_lang_String_;
		/// <summary>
		/// The empty connector means there is no override handler: a static method cannot be
		/// overridden, so Java never calls back into C# through it.
		/// </summary>
		[Register ("setUsername", "(Ljava/lang/String;)V", "")]
		public static unsafe void SetUserName (string p0)
		{
			if (id_setUsername_Ljava_lang_String_ == IntPtr.Zero)
				id_setUsername_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "setUsername", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Static calls go through class_ref with no ThresholdType check, since there is no
			// instance to dispatch on.
			JNIEnv.CallStaticVoidMethod (class_ref, id_setUsername_Ljava_lang_String_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
		}
	}
}
