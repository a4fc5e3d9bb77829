/*
 * Wraps a Java exception class so managed code can create and throw it with a message. The string
 * constructor builds the Java object itself. It converts the message to a Java string, then
 * creates the Java object either for a managed subclass or through a cached constructor ID, and
 * finally frees the temporary string reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zebra.Sdk.Printer {
	[global::Android.Runtime.Register ("com/zebra/sdk/printer/ZebraPrinterLanguageUnknownException", DoNotGenerateAcw = true)]
	public class ZebraPrinterLanguageUnknownException : global::Java.Lang.Exception {
		internal new static IntPtr java_class_handle;
		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/zebra/sdk/printer/ZebraPrinterLanguageUnknownException", ref java_class_handle);
			}
		}

		protected ZebraPrinterLanguageUnknownException (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

        protected override System.IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
 			get { return typeof (ZebraPrinterLanguageUnknownException); }
 		}

		static IntPtr id_ctor_Ljava_lang_String_;
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe ZebraPrinterLanguageUnknownException (string p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_p0 = JNIEnv.NewString (p0);
			// A managed subclass needs a Java object of its own type, so creation uses the runtime
			// type and signature instead of this class's cached constructor ID.
			if (GetType () != typeof (ZebraPrinterLanguageUnknownException)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;)V", new JValue (native_p0)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;)V", new JValue (native_p0));
				JNIEnv.DeleteLocalRef (native_p0);
				return;
			}

			// Resolved once, on the first direct construction of this exact type, and reused after
			// that.
			if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
				id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_, new JValue (native_p0)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_, new JValue (native_p0));
			// The string is freed only after FinishCreateInstance, because both creation steps
			// read native_p0.
			JNIEnv.DeleteLocalRef (native_p0);
		}

	}
}
