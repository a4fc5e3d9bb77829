/*
 * Forwards calls to static Java methods that take streams, a long, a string and a char, and
 * provides a public parameterless constructor that creates the matching Java object. .NET Stream
 * arguments are wrapped as Java InputStream or OutputStream local references, and a returned Java
 * InputStream is wrapped back as a .NET Stream. Each static method caches its JNI method ID on
 * first use and frees its temporary references in a finally block, so they are released even when
 * the Java call throws.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Util.Internal {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='FontConverterHelper']"
	[global::Android.Runtime.Register ("com/zebra/sdk/util/internal/FontConverterHelper", DoNotGenerateAcw=true)]
	public class FontConverterHelper : Java.Lang.Object {
		/// <summary>
		/// Caches the class reference that FindClass fills in on the first read of class_ref.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/zebra/sdk/util/internal/FontConverterHelper", ref java_class_handle);
			}
		}

		protected override System.IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (FontConverterHelper); }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer decides whether this wrapper takes over
		/// ownership of it.
		/// </summary>
		protected FontConverterHelper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// ID of the no-argument Java constructor. It is looked up only when this exact type, not a
		/// subclass, is constructed.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='FontConverterHelper']/constructor[@name='FontConverterHelper' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe FontConverterHelper () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call starts with no handle. A non-zero Handle means a Java object is
			// already attached, so construction stops without creating a second one.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass needs a Java object of its own registered Java type, so
				// creation goes through GetType() and the "()V" signature instead of this class's
				// constructor ID.
				if (GetType () != typeof (FontConverterHelper)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// StartCreateInstance allocates the Java object and SetHandle takes over its local
				// reference. FinishCreateInstance then runs the constructor on that handle, so the
				// two steps must stay in this order.
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		static IntPtr id_calculateStreamSize_Ljava_io_InputStream_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='FontConverterHelper']/method[@name='calculateStreamSize' and count(parameter)=1 and parameter[1][@type='java.io.InputStream']]"
		[Register("calculateStreamSize", "(Ljava/io/InputStream;)J", "")]
		public static unsafe long CalculateStreamSize (global::System.IO.Stream p0)
		{
			if (id_calculateStreamSize_Ljava_io_InputStream_ == IntPtr.Zero)
				id_calculateStreamSize_Ljava_io_InputStream_ = JNIEnv.GetStaticMethodID (class_ref, "calculateStreamSize", "(Ljava/io/InputStream;)J");
			// Wraps p0 as a Java InputStream local reference, so the Java method reads from the
			// managed stream.
			IntPtr native_p0 = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (p0);
			try {
				// The Java long comes back as a 64-bit C# long with no conversion.
				return JNIEnv.CallStaticLongMethod  (class_ref, id_calculateStreamSize_Ljava_io_InputStream_, new JValue (native_p0));
			} finally {
				// Frees the adapter reference and keeps p0 alive up to this point, even when the
				// call throws.
				JNIEnv.DeleteLocalRef (native_p0);
				GC.KeepAlive (p0);
			}
		}

		static IntPtr id_getFontHeader_Ljava_io_InputStream_Ljava_lang_String_C;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='FontConverterHelper']/method[@name='getFontHeader' and count(parameter)=3 and parameter[1][@type='java.io.InputStream'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='char']]"
		[Register("getFontHeader", "(Ljava/io/InputStream;Ljava/lang/String;C)Ljava/io/InputStream;", "")]
		public static unsafe global::System.IO.Stream GetFontHeader (global::System.IO.Stream p0, string p1, char p2)
		{
			if (id_getFontHeader_Ljava_io_InputStream_Ljava_lang_String_C == IntPtr.Zero)
				id_getFontHeader_Ljava_io_InputStream_Ljava_lang_String_C = JNIEnv.GetStaticMethodID (class_ref, "getFontHeader", "(Ljava/io/InputStream;Ljava/lang/String;C)Ljava/io/InputStream;");
			IntPtr native_p0 = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// The returned Java InputStream is wrapped as a .NET Stream, and TransferLocalRef
				// gives that wrapper ownership of the reference.
				return global::Android.Runtime.InputStreamInvoker.FromJniHandle (JNIEnv.CallStaticObjectMethod  (class_ref, id_getFontHeader_Ljava_io_InputStream_Ljava_lang_String_C, new JValue (native_p0), new JValue (native_p1), new JValue (p2)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// This overload takes a long instead of an InputStream. The long is passed as a JNI
		/// primitive, so only the String argument needs a temporary reference.
		/// </summary>
		static IntPtr id_getFontHeader_JLjava_lang_String_C;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='FontConverterHelper']/method[@name='getFontHeader' and count(parameter)=3 and parameter[1][@type='long'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='char']]"
		[Register("getFontHeader", "(JLjava/lang/String;C)Ljava/io/InputStream;", "")]
		public static unsafe global::System.IO.Stream GetFontHeader (long p0, string p1, char p2)
		{
			if (id_getFontHeader_JLjava_lang_String_C == IntPtr.Zero)
				id_getFontHeader_JLjava_lang_String_C = JNIEnv.GetStaticMethodID (class_ref, "getFontHeader", "(JLjava/lang/String;C)Ljava/io/InputStream;");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				return global::Android.Runtime.InputStreamInvoker.FromJniHandle (JNIEnv.CallStaticObjectMethod  (class_ref, id_getFontHeader_JLjava_lang_String_C, new JValue (p0), new JValue (native_p1), new JValue (p2)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static IntPtr id_saveFontAsPrinterFont_Ljava_io_InputStream_Ljava_io_OutputStream_Ljava_lang_String_C;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='FontConverterHelper']/method[@name='saveFontAsPrinterFont' and count(parameter)=4 and parameter[1][@type='java.io.InputStream'] and parameter[2][@type='java.io.OutputStream'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='char']]"
		[Register("saveFontAsPrinterFont", "(Ljava/io/InputStream;Ljava/io/OutputStream;Ljava/lang/String;C)V", "")]
		public static unsafe void SaveFontAsPrinterFont (global::System.IO.Stream p0, global::System.IO.Stream p1, string p2, char p3)
		{
			if (id_saveFontAsPrinterFont_Ljava_io_InputStream_Ljava_io_OutputStream_Ljava_lang_String_C == IntPtr.Zero)
				id_saveFontAsPrinterFont_Ljava_io_InputStream_Ljava_io_OutputStream_Ljava_lang_String_C = JNIEnv.GetStaticMethodID (class_ref, "saveFontAsPrinterFont", "(Ljava/io/InputStream;Ljava/io/OutputStream;Ljava/lang/String;C)V");
			// Wraps the input stream, the output stream and the string as separate local
			// references, and deletes all three in the finally block.
			IntPtr native_p0 = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (p0);
			IntPtr native_p1 = global::Android.Runtime.OutputStreamAdapter.ToLocalJniHandle (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				// Whatever the Java method writes to its OutputStream argument passes through the
				// adapter into p1. The char is passed as a 16-bit JNI primitive.
				JNIEnv.CallStaticVoidMethod  (class_ref, id_saveFontAsPrinterFont_Ljava_io_InputStream_Ljava_io_OutputStream_Ljava_lang_String_C, new JValue (native_p0), new JValue (native_p1), new JValue (native_p2), new JValue (p3));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
				// Keeps both managed streams reachable until their adapters have been used and
				// deleted.
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

	}
}
