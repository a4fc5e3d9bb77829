/*
 * Binds the Java throwable com/talvoto/integrations/PluginException to a managed Throwable and
 * carries calls in both directions. Reading ExceptionName goes from managed code to Java's
 * getExceptionName through a cached method ID. The static n_ methods go the other way: Java
 * reaches them through delegates that the Get...Handler methods build once and cache. Each n_
 * method finds the managed wrapper for the Java this-pointer, converts strings between JNI and
 * .NET, and forwards to the managed member.
 */
using System;
using System.Text;
using Android.Runtime;
using Com.Talvoto.Integrations;
namespace Com.Talvoto.Integrations
{
	[global::Android.Runtime.RegisterAttribute ("com/talvoto/integrations/PluginException", DoNotGenerateAcw=true)]
	public partial class PluginException : global::Java.Lang.Throwable {

		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/talvoto/integrations/PluginException", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (PluginException); }
		}

		protected PluginException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		static IntPtr id_ctor_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayI;
		static IntPtr id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		static IntPtr id_ctor_Ljava_lang_String_Ljava_lang_String_;

		/// <summary>
		/// Cached delegate for getExceptionName, kept in a static field so it stays reachable while
		/// Java can call it.
		/// </summary>
		static Delegate cb_getExceptionName;
		public virtual unsafe string ExceptionName {
			[Register ("getExceptionName", "()Ljava/lang/String;", "GetGetExceptionNameHandler")]
			get {
				if (id_getExceptionName == IntPtr.Zero)
					id_getExceptionName = JNIEnv.GetMethodID (class_ref, "getExceptionName", "()Ljava/lang/String;");
				try {
					// When the runtime type is exactly PluginException, a virtual call is made;
					// for a managed subclass, a nonvirtual call targets the Java implementation in
					// ThresholdClass, so the call does not dispatch back into a subclass override.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getExceptionName), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getExceptionName", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_getExceptionName;

		static Delegate GetGetExceptionNameHandler ()
		{
			if (cb_getExceptionName == null)
				cb_getExceptionName = JNINativeWrapper.CreateDelegate ((Func <IntPtr, IntPtr, IntPtr>) n_GetExceptionName);
			return cb_getExceptionName;
		}

		static IntPtr n_GetExceptionName (IntPtr jnienv, IntPtr native__this)
		{
			Com.Talvoto.Integrations.PluginException __this = global::Java.Lang.Object.GetObject<Com.Talvoto.Integrations.PluginException> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString makes a Java string from the managed value and returns its reference to
			// the Java caller.
			return JNIEnv.NewString (__this.ExceptionName);
		}

		static Delegate cb_setExceptionName_Ljava_lang_String_Ljava_lang_String_;

		static IntPtr id_setExceptionName_Ljava_lang_String_Ljava_lang_String_;

		static Delegate GetSetExceptionName_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_setExceptionName_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_setExceptionName_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action <IntPtr, IntPtr, IntPtr, IntPtr>) n_SetExceptionName_Ljava_lang_String_Ljava_lang_String_);
			return cb_setExceptionName_Ljava_lang_String_Ljava_lang_String_;
		}

		static void n_SetExceptionName_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			Com.Talvoto.Integrations.PluginException __this = global::Java.Lang.Object.GetObject<Com.Talvoto.Integrations.PluginException> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer leaves the incoming string references owned by the Java caller.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetExceptionName (p0, p1);
		}

	}
}
