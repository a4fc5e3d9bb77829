/*
 * Exposes a Java enum to .NET through JNI. Each static property reads or writes one of its three
 * constants, and each method forwards to a Java method, either on the class or on the instance
 * behind Handle. Every member first resolves the Java class through class_ref. It then looks up a
 * field or method ID once and keeps it in a static IntPtr, where IntPtr.Zero means the ID has not
 * been looked up yet. Java results arrive as local references passed with TransferLocalRef, so the
 * wrapping call takes them over, and any reference made here for an argument is deleted after use.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Zebra.Sdk.Printer.Discovery.Internal {


	// Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='SecondaryPrinterLanguage']"
	[global::Android.Runtime.Register ("com/zebra/sdk/printer/discovery/internal/SecondaryPrinterLanguage", DoNotGenerateAcw=true)]
	public sealed class SecondaryPrinterLanguage : global::Java.Lang.Enum {
		/// <summary>
		/// Cached JNI field ID for the static SGD field, shared by the getter and the setter of Sgd
		/// below; it stays IntPtr.Zero until the first access.
		/// </summary>
		static IntPtr SGD_jfieldId;

		[global::Android.Runtime.Register ("SGD")]
		public static global::Com.Zebra.Sdk.Printer.Discovery.Internal.SecondaryPrinterLanguage Sgd {
			get {
				// The ID never changes while the class is loaded, so one lookup serves every later
				// read and write.
				if (SGD_jfieldId == IntPtr.Zero)
					SGD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SGD", "Lcom/zebra/sdk/printer/discovery/internal/SecondaryPrinterLanguage;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SGD_jfieldId);
				// TransferLocalRef hands the local reference to GetObject, so nothing is left to
				// delete here; the result is the managed wrapper for the Java constant.
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.Internal.SecondaryPrinterLanguage>(__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (SGD_jfieldId == IntPtr.Zero)
					SGD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SGD", "Lcom/zebra/sdk/printer/discovery/internal/SecondaryPrinterLanguage;");
				// The setter makes a temporary local reference for value, stores it in the static
				// field, and deletes it at once; the field itself still refers to the object after
				// the local reference is gone.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, SGD_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Cached field ID for the SNMP constant, used the same way as the Sgd field ID.
		/// </summary>
		static IntPtr SNMP_jfieldId;

		[global::Android.Runtime.Register ("SNMP")]
		public static global::Com.Zebra.Sdk.Printer.Discovery.Internal.SecondaryPrinterLanguage Snmp {
			get {
				if (SNMP_jfieldId == IntPtr.Zero)
					SNMP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SNMP", "Lcom/zebra/sdk/printer/discovery/internal/SecondaryPrinterLanguage;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SNMP_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.Internal.SecondaryPrinterLanguage>(__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (SNMP_jfieldId == IntPtr.Zero)
					SNMP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SNMP", "Lcom/zebra/sdk/printer/discovery/internal/SecondaryPrinterLanguage;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, SNMP_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Cached field ID for the UNKNOWN constant, used the same way again.
		/// </summary>
		static IntPtr UNKNOWN_jfieldId;

		[global::Android.Runtime.Register ("UNKNOWN")]
		public static global::Com.Zebra.Sdk.Printer.Discovery.Internal.SecondaryPrinterLanguage Unknown {
			get {
				if (UNKNOWN_jfieldId == IntPtr.Zero)
					UNKNOWN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UNKNOWN", "Lcom/zebra/sdk/printer/discovery/internal/SecondaryPrinterLanguage;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, UNKNOWN_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.Internal.SecondaryPrinterLanguage>(__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (UNKNOWN_jfieldId == IntPtr.Zero)
					UNKNOWN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UNKNOWN", "Lcom/zebra/sdk/printer/discovery/internal/SecondaryPrinterLanguage;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, UNKNOWN_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Holds the class reference found by class_ref; it is passed by ref so FindClass can fill
		/// it on the first call, and every member then reuses it.
		/// </summary>
		static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/zebra/sdk/printer/discovery/internal/SecondaryPrinterLanguage", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// which managed type this wrapper stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SecondaryPrinterLanguage); }
		}

		/// <summary>
		/// Wraps an existing Java object; because it is internal, outside code gets instances only
		/// through the properties and methods here.
		/// </summary>
		internal SecondaryPrinterLanguage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Method ID for bitFieldValue, cached in the same way as the field IDs.
		/// </summary>
		static IntPtr id_bitFieldValue;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='SecondaryPrinterLanguage']/method[@name='bitFieldValue' and count(parameter)=0]"
		[global::Android.Runtime.Register ("bitFieldValue", "()I", "")]
		public unsafe int BitFieldValue ()
		{
			if (id_bitFieldValue == IntPtr.Zero)
				id_bitFieldValue = JNIEnv.GetMethodID (class_ref, "bitFieldValue", "()I");
			// This is an instance call on the Java object behind Handle, so the int comes from
			// whichever constant this wrapper holds.
			return JNIEnv.CallIntMethod (Handle, id_bitFieldValue);
		}

		/// <summary>
		/// Static method ID for getEnumSetFromBitmask, looked up on first use.
		/// </summary>
		static IntPtr id_getEnumSetFromBitmask_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='SecondaryPrinterLanguage']/method[@name='getEnumSetFromBitmask' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getEnumSetFromBitmask", "(I)Ljava/util/Set;", "")]
		public unsafe static global::System.Collections.Generic.ICollection<global::Com.Zebra.Sdk.Printer.Discovery.Internal.SecondaryPrinterLanguage> GetEnumSetFromBitmask (int p0)
		{
			if (id_getEnumSetFromBitmask_I == IntPtr.Zero)
				id_getEnumSetFromBitmask_I = JNIEnv.GetStaticMethodID (class_ref, "getEnumSetFromBitmask", "(I)Ljava/util/Set;");
			try {
				// A single stack slot carries the int argument; it only has to live until the JNI
				// call returns.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// The java.util.Set result is handed to JavaSet with TransferLocalRef and returned
				// through its ICollection interface.
				return global::Android.Runtime.JavaSet<global::Com.Zebra.Sdk.Printer.Discovery.Internal.SecondaryPrinterLanguage>.FromJniHandle (JNIEnv.CallStaticObjectMethod  (class_ref, id_getEnumSetFromBitmask_I, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static IntPtr id_intToEnum_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='SecondaryPrinterLanguage']/method[@name='intToEnum' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("intToEnum", "(I)Lcom/zebra/sdk/printer/discovery/internal/SecondaryPrinterLanguage;", "")]
		public unsafe static global::Com.Zebra.Sdk.Printer.Discovery.Internal.SecondaryPrinterLanguage IntToEnum (int p0)
		{
			// Static method ID for intToEnum, cached after the first lookup.
			if (id_intToEnum_I == IntPtr.Zero)
				id_intToEnum_I = JNIEnv.GetStaticMethodID (class_ref, "intToEnum", "(I)Lcom/zebra/sdk/printer/discovery/internal/SecondaryPrinterLanguage;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// The int goes to the Java intToEnum method, and the returned constant is wrapped
				// the same way the property getters wrap theirs.
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.Internal.SecondaryPrinterLanguage> (JNIEnv.CallStaticObjectMethod (class_ref, id_intToEnum_I, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static IntPtr id_valueOf_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='SecondaryPrinterLanguage']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/zebra/sdk/printer/discovery/internal/SecondaryPrinterLanguage;", "")]
		public unsafe static global::Com.Zebra.Sdk.Printer.Discovery.Internal.SecondaryPrinterLanguage ValueOf (string p0)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/zebra/sdk/printer/discovery/internal/SecondaryPrinterLanguage;");
			// The managed string is copied into a new Java string, and this local reference must
			// stay valid until CallStaticObjectMethod returns.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			global::Com.Zebra.Sdk.Printer.Discovery.Internal.SecondaryPrinterLanguage __ret;
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			// Java enum valueOf matches the declared name exactly, so "SGD" gives the Sgd constant
			// while "Sgd" does not.
			__ret = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.Internal.SecondaryPrinterLanguage>(JNIEnv.CallStaticObjectMethod (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			// The string reference is freed only after __ret is built, so repeated calls do not
			// grow the local reference table.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static IntPtr id_values;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='SecondaryPrinterLanguage']/method[@name='values' and count(parameter)=0]"
		[global::Android.Runtime.Register ("values", "()[Lcom/zebra/sdk/printer/discovery/internal/SecondaryPrinterLanguage;", "")]
		public unsafe static global::Com.Zebra.Sdk.Printer.Discovery.Internal.SecondaryPrinterLanguage[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/zebra/sdk/printer/discovery/internal/SecondaryPrinterLanguage;");
			try {
				// values() returns a Java array; JNIEnv.GetArray turns it into a managed array of
				// this type, which the cast then exposes.
				return (global::Com.Zebra.Sdk.Printer.Discovery.Internal.SecondaryPrinterLanguage[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Zebra.Sdk.Printer.Discovery.Internal.SecondaryPrinterLanguage));
			} finally {
			}
		}

	}
}
