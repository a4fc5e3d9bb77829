/*
 * Gives the Java exception class com/talvoto/error/CRXMLHttpRequestException a managed type
 * derived from Java.Lang.Exception, so wrapped Java instances can be caught and handled as this
 * type.
 */
using System;
using Android.Runtime;

namespace Com.Talvoto.Error
{
	[global::Android.Runtime.RegisterAttribute ("com/talvoto/error/CRXMLHttpRequestException", DoNotGenerateAcw=true)]
	public class CRXMLHttpRequestException : global::Java.Lang.Exception {

		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				// The ref argument lets FindClass store the class handle in java_class_handle and
				// reuse it on later reads.
				return JNIEnv.FindClass ("com/talvoto/error/CRXMLHttpRequestException", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CRXMLHttpRequestException); }
		}

		protected CRXMLHttpRequestException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		static IntPtr id_ctor_Ljava_lang_String_Ljava_lang_Throwable_;
		static IntPtr id_ctor_Ljava_lang_String_;
		static IntPtr id_ctor_Ljava_lang_Throwable_;
	}
}
