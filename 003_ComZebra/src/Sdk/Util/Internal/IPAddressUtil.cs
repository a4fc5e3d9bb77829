/*
 * Gives managed code a true or false answer from a static Java method that takes one string. It
 * also provides a parameterless constructor that creates the bound Java object. The method ID is
 * looked up on the first call and cached, and the string is copied into a temporary Java string
 * that is deleted after the call.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Util.Internal {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='IPAddressUtil']"
	[global::Android.Runtime.Register ("com/zebra/sdk/util/internal/IPAddressUtil", DoNotGenerateAcw=true)]
	public class IPAddressUtil : Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/zebra/sdk/util/internal/IPAddressUtil", ref java_class_handle);
			}
		}

		protected override System.IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IPAddressUtil); }
		}

		protected IPAddressUtil (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// ID of the no-argument Java constructor, used only when this exact type is constructed.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='IPAddressUtil']/constructor[@name='IPAddressUtil' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe IPAddressUtil () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means a Java object exists, so no new one is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A subclass is created through its own registered Java type and the "()V"
				// signature.
				if (GetType () != typeof (IPAddressUtil)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// Allocation and constructor run are two steps; SetHandle takes over the new
				// object's local reference between them.
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		static IntPtr id_ipAddressIsValid_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='IPAddressUtil']/method[@name='ipAddressIsValid' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register("ipAddressIsValid", "(Ljava/lang/String;)Z", "")]
		public static unsafe bool IpAddressIsValid (string p0)
		{
			if (id_ipAddressIsValid_Ljava_lang_String_ == IntPtr.Zero)
				id_ipAddressIsValid_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "ipAddressIsValid", "(Ljava/lang/String;)Z");
			// Copies the managed string into a Java string for the duration of the check.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The Java boolean is returned directly, with no result reference to release.
			var __ret = JNIEnv.CallStaticBooleanMethod  (class_ref, id_ipAddressIsValid_Ljava_lang_String_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

	}
}
