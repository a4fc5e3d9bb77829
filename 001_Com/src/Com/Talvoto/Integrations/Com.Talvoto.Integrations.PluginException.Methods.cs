/*
 * Calls the Java method setExceptionName(String, String) on the wrapped PluginException. Both C#
 * strings become JNI local references for the call and are released after it.
 */
using System;
using Android.Runtime;

namespace Com.Talvoto.Integrations {

	public partial class PluginException {

		[Register ("setExceptionName", "(Ljava/lang/String;Ljava/lang/String;)V", "GetSetExceptionName_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void SetExceptionName (string p0, string p1)
		{
			if (id_setExceptionName_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_setExceptionName_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setExceptionName", "(Ljava/lang/String;Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// An exact PluginException takes the virtual call; a managed subclass calls the Java
			// implementation non-virtually, so dispatch cannot come back into its own override.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setExceptionName_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setExceptionName", "(Ljava/lang/String;Ljava/lang/String;)V"), new JValue (native_p0), new JValue (native_p1));
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
		}
	}
}
