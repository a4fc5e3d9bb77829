/*
 * Exposes a set of static Java methods to managed code; each wrapper gets the Java class through
 * class_ref and caches its own method ID in a static field the first time it runs. The calls share
 * one pattern: managed strings and byte arrays become new Java local references, the Java method
 * runs, a returned Java array or string is copied into a managed value, and the temporary
 * references are deleted. Byte array arguments are copied back into the caller's array after the
 * call, and GC.KeepAlive holds argument wrappers until the call returns. Only a protected
 * constructor is declared, which wraps an existing Java reference.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Util.Internal {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='FileWrapper']"
	[global::Android.Runtime.Register ("com/zebra/sdk/util/internal/FileWrapper", DoNotGenerateAcw=true)]
	public class FileWrapper : Java.Lang.Object {
		/// <summary>
		/// Holds the JNI class reference that JNIEnv.FindClass fills in on the first read of
		/// class_ref. Every method ID lookup and call in this class uses it.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Looks up the Java class by name once. FindClass writes the result into java_class_handle
		/// through the ref argument, so later reads skip the lookup.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/zebra/sdk/util/internal/FileWrapper", ref java_class_handle);
			}
		}

		/// <summary>
		/// Reports the bound Java class to the Java.Lang.Object base, together with ThresholdType
		/// below, which names this same managed type.
		/// </summary>
		protected override System.IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (FileWrapper); }
		}

		/// <summary>
		/// Wraps an existing Java object reference. transfer tells the base whether this wrapper
		/// takes over that reference or leaves it with the caller.
		/// </summary>
		protected FileWrapper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Method ID for decodeHZOData, which stays IntPtr.Zero until the first call looks it up.
		/// Each wrapper below keeps its own ID field because an ID belongs to one name and one
		/// signature.
		/// </summary>
		static IntPtr id_decodeHZOData_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='FileWrapper']/method[@name='decodeHZOData' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register("decodeHZOData", "(Ljava/lang/String;)[B", "")]
		public static unsafe byte[] DecodeHZOData (string p0)
		{
			// On the first call the ID is Zero, so it is fetched with the signature for a String
			// argument and a byte[] result; later calls reuse it. If the signature does not match
			// the Java method, this lookup fails.
			if (id_decodeHZOData_Ljava_lang_String_ == IntPtr.Zero)
				id_decodeHZOData_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "decodeHZOData", "(Ljava/lang/String;)[B");
			// Copies the managed string into a new Java string that exists only for this call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// TransferLocalRef hands the result's local reference to GetArray, which copies it
			// into a new managed byte[] and releases it, so the result needs no separate delete.
			var __ret = JNIEnv.GetArray<byte> (JNIEnv.CallStaticObjectMethod  (class_ref, id_decodeHZOData_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			// Frees the temporary Java string once the call has finished and the result has been
			// copied out.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static IntPtr id_getFileName_Ljava_io_File_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='FileWrapper']/method[@name='getFileName' and count(parameter)=1 and parameter[1][@type='java.io.File']]"
		[Register("getFileName", "(Ljava/io/File;)Ljava/lang/String;", "")]
		public static unsafe string GetFileName (Java.IO.File p0)
		{
			if (id_getFileName_Ljava_io_File_ == IntPtr.Zero)
				id_getFileName_Ljava_io_File_ = JNIEnv.GetStaticMethodID (class_ref, "getFileName", "(Ljava/io/File;)Ljava/lang/String;");
			// The File argument is already a Java object, so its own handle goes into the JValue
			// and there is no temporary reference to delete.
			try {
				return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getFileName_Ljava_io_File_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the File wrapper reachable until the call returns, so its Java peer cannot
				// be collected while Java code uses it.
				GC.KeepAlive (p0);
			}
		}

		static IntPtr id_isHzoExtension_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='FileWrapper']/method[@name='isHzoExtension' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register("isHzoExtension", "(Ljava/lang/String;)Z", "")]
		public static unsafe bool IsHzoExtension (string p0)
		{
			if (id_isHzoExtension_Ljava_lang_String_ == IntPtr.Zero)
				id_isHzoExtension_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "isHzoExtension", "(Ljava/lang/String;)Z");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The boolean result is a JNI primitive and is returned as it is, with no reference to
			// release.
			var __ret = JNIEnv.CallStaticBooleanMethod  (class_ref, id_isHzoExtension_Ljava_lang_String_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static IntPtr id_stripHzoHeaderFromObjectData_Ljava_lang_String_arrayB;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='FileWrapper']/method[@name='stripHzoHeaderFromObjectData' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='byte[]']]"
		[Register("stripHzoHeaderFromObjectData", "(Ljava/lang/String;[B)[B", "")]
		public static unsafe byte[] StripHzoHeaderFromObjectData (string p0, byte[] p1)
		{
			if (id_stripHzoHeaderFromObjectData_Ljava_lang_String_arrayB == IntPtr.Zero)
				id_stripHzoHeaderFromObjectData_Ljava_lang_String_arrayB = JNIEnv.GetStaticMethodID (class_ref, "stripHzoHeaderFromObjectData", "(Ljava/lang/String;[B)[B");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Copies p1 into a new Java byte[]. Each argument gets its own temporary local
			// reference.
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			var __ret = JNIEnv.GetArray<byte> (JNIEnv.CallStaticObjectMethod  (class_ref, id_stripHzoHeaderFromObjectData_Ljava_lang_String_arrayB, new JValue (native_p0), new JValue (native_p1)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			// The copy-back and the release of the array run only when p1 is non-null.
			if (p1 != null) {
				// Writes the Java array's contents back into p1, so any change the Java method
				// made to its argument appears in the caller's array. For example, with a 4-byte
				// p1, all 4 bytes are overwritten from the Java copy.
				JNIEnv.CopyArray (native_p1, p1);
				JNIEnv.DeleteLocalRef (native_p1);
			}
			// Keeps p1 reachable until the copy-back has finished.
			GC.KeepAlive (p1);
			return __ret;
		}

		static IntPtr id_stripOffCISDFWrapper_arrayB;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='FileWrapper']/method[@name='stripOffCISDFWrapper' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register("stripOffCISDFWrapper", "([B)[B", "")]
		public static unsafe byte[] StripOffCISDFWrapper (byte[] p0)
		{
			if (id_stripOffCISDFWrapper_arrayB == IntPtr.Zero)
				id_stripOffCISDFWrapper_arrayB = JNIEnv.GetStaticMethodID (class_ref, "stripOffCISDFWrapper", "([B)[B");
			// Copies p0 into a new Java byte[]. After the call, that array's contents are written
			// back into p0.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			var __ret = JNIEnv.GetArray<byte> (JNIEnv.CallStaticObjectMethod  (class_ref, id_stripOffCISDFWrapper_arrayB, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
			GC.KeepAlive (p0);
			return __ret;
		}

		static IntPtr id_unwrapHZOResult_Ljava_lang_String_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='FileWrapper']/method[@name='unwrapHZOResult' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register("unwrapHZOResult", "(Ljava/lang/String;Ljava/lang/String;)[B", "")]
		public static unsafe byte[] UnwrapHZOResult (string p0, string p1)
		{
			if (id_unwrapHZOResult_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_unwrapHZOResult_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "unwrapHZOResult", "(Ljava/lang/String;Ljava/lang/String;)[B");
			// Each string becomes its own local reference. Both are freed only after the byte[]
			// result has been copied out.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			var __ret = JNIEnv.GetArray<byte> (JNIEnv.CallStaticObjectMethod  (class_ref, id_unwrapHZOResult_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		static IntPtr id_wrapFile_arrayBLjava_lang_String_ZZ;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='FileWrapper']/method[@name='wrapFile' and count(parameter)=4 and parameter[1][@type='byte[]'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='boolean'] and parameter[4][@type='boolean']]"
		[Register("wrapFile", "([BLjava/lang/String;ZZ)Ljava/lang/String;", "")]
		public static unsafe string WrapFile (byte[] p0, string p1, bool p2, bool p3)
		{
			if (id_wrapFile_arrayBLjava_lang_String_ZZ == IntPtr.Zero)
				id_wrapFile_arrayBLjava_lang_String_ZZ = JNIEnv.GetStaticMethodID (class_ref, "wrapFile", "([BLjava/lang/String;ZZ)Ljava/lang/String;");
			// The byte[] and the String each become a temporary Java reference for the duration of
			// the call.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// The two bool flags travel as JNI primitives inside JValue and need no conversion or
			// cleanup. The Java string result becomes a managed string.
			var __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_wrapFile_arrayBLjava_lang_String_ZZ, new JValue (native_p0), new JValue (native_p1), new JValue (p2), new JValue (p3)), JniHandleOwnership.TransferLocalRef);
			// The byte[] is synced back and released before the string argument is freed.
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
			JNIEnv.DeleteLocalRef (native_p1);
			GC.KeepAlive (p0);
			return __ret;
		}

		/// <summary>
		/// This second wrapFile overload has the same Java name. Its JNI signature and its own ID
		/// field set it apart, and it takes a Java File instead of a byte[].
		/// </summary>
		static IntPtr id_wrapFile_Ljava_io_File_Ljava_lang_String_ZZ;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='FileWrapper']/method[@name='wrapFile' and count(parameter)=4 and parameter[1][@type='java.io.File'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='boolean'] and parameter[4][@type='boolean']]"
		[Register("wrapFile", "(Ljava/io/File;Ljava/lang/String;ZZ)Ljava/lang/String;", "")]
		public static unsafe string WrapFile (Java.IO.File p0, string p1, bool p2, bool p3)
		{
			if (id_wrapFile_Ljava_io_File_Ljava_lang_String_ZZ == IntPtr.Zero)
				id_wrapFile_Ljava_io_File_Ljava_lang_String_ZZ = JNIEnv.GetStaticMethodID (class_ref, "wrapFile", "(Ljava/io/File;Ljava/lang/String;ZZ)Ljava/lang/String;");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// p0 is passed through its existing handle, so only the String argument needed a
			// temporary reference.
			var __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_wrapFile_Ljava_io_File_Ljava_lang_String_ZZ, new JValue (p0), new JValue (native_p1), new JValue (p2), new JValue (p3)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p1);
			// Keeps the File wrapper, and through it the Java object, alive until the call has
			// returned.
			GC.KeepAlive (p0);
			return __ret;
		}

		static IntPtr id_wrapFileWithCisdfHeader_arrayBLjava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='FileWrapper']/method[@name='wrapFileWithCisdfHeader' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='java.lang.String']]"
		[Register("wrapFileWithCisdfHeader", "([BLjava/lang/String;)[B", "")]
		public static unsafe byte[] WrapFileWithCisdfHeader (byte[] p0, string p1)
		{
			if (id_wrapFileWithCisdfHeader_arrayBLjava_lang_String_ == IntPtr.Zero)
				id_wrapFileWithCisdfHeader_arrayBLjava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "wrapFileWithCisdfHeader", "([BLjava/lang/String;)[B");
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// Returns a new byte[] built from the Java result. p0 itself is still overwritten with
			// the Java array's contents afterwards.
			var __ret = JNIEnv.GetArray<byte> (JNIEnv.CallStaticObjectMethod  (class_ref, id_wrapFileWithCisdfHeader_arrayBLjava_lang_String_, new JValue (native_p0), new JValue (native_p1)), JniHandleOwnership.TransferLocalRef);
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
			// The string reference is freed last, after the array has been synced back and
			// released.
			JNIEnv.DeleteLocalRef (native_p1);
			GC.KeepAlive (p0);
			return __ret;
		}

	}
}
