/*
 * Turns a byte array into a string by calling one static Java method, and provides a parameterless
 * constructor for the bound Java object. For the call, the byte array is copied into a new Java
 * array. The Java string result is converted to a managed string, and the Java array's contents
 * are written back into the caller's array before its reference is freed.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Util.Internal {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='ImageConverter']"
	[global::Android.Runtime.Register ("com/zebra/sdk/util/internal/ImageConverter", DoNotGenerateAcw=true)]
	public class ImageConverter : Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/zebra/sdk/util/internal/ImageConverter", ref java_class_handle);
			}
		}

		protected override System.IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ImageConverter); }
		}

		protected ImageConverter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// ID of the no-argument Java constructor, cached on the first construction of this exact
		/// type.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='ImageConverter']/constructor[@name='ImageConverter' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ImageConverter () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java object is already attached, construction stops without creating another.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Subclasses get a Java object of their own registered type through the "()V"
				// signature.
				if (GetType () != typeof (ImageConverter)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// SetHandle takes over the allocated object's local reference before
				// FinishCreateInstance runs the constructor on it.
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		static IntPtr id_bitmapToAscii_arrayB;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='ImageConverter']/method[@name='bitmapToAscii' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register("bitmapToAscii", "([B)Ljava/lang/String;", "")]
		public static unsafe string BitmapToAscii (byte[] p0)
		{
			if (id_bitmapToAscii_arrayB == IntPtr.Zero)
				id_bitmapToAscii_arrayB = JNIEnv.GetStaticMethodID (class_ref, "bitmapToAscii", "([B)Ljava/lang/String;");
			// Copies p0 into a new Java byte[] that lives only for this call.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			// The string result's local reference is handed to GetString through TransferLocalRef,
			// which converts and releases it.
			var __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_bitmapToAscii_arrayB, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			// Only a non-null p0 has an array to sync back and free. The copy overwrites p0 with
			// whatever the Java side left in its array.
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
			// Keeps p0 reachable until the copy-back has finished.
			GC.KeepAlive (p0);
			return __ret;
		}

	}
}
