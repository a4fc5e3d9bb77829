/*
 * Exposes the Java enum com.zebra.sdk.printer.discovery.internal.PrintMethod to .NET through JNI.
 * Each member looks up a JNI field or method ID the first time it is used and keeps it in a static
 * IntPtr, where zero means not yet looked up. It then reads the field or calls the method through
 * class_ref, the Java class handle that FindClass stores in java_class_handle. Results come back
 * as local references that the returned wrapper takes over with TransferLocalRef. References made
 * here for arguments are deleted right after the call.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Printer.Discovery.Internal
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='PrintMethod']"
	[global::Android.Runtime.Register ("com/zebra/sdk/printer/discovery/internal/PrintMethod", DoNotGenerateAcw=true)]
	public sealed class PrintMethod : global::Java.Lang.Enum {
		/// <summary>
		/// JNI field ID for DIRECT_THERMAL, shared by the getter and setter; it stays zero until
		/// either of them first runs.
		/// </summary>
		static IntPtr DIRECT_THERMAL_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='PrintMethod']/field[@name='DIRECT_THERMAL']"
		[global::Android.Runtime.Register ("DIRECT_THERMAL")]
		public static global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMethod DirectThermal {
			get {
				// The type signature must match the Java field's declared type exactly, or the
				// field lookup fails.
				if (DIRECT_THERMAL_jfieldId == IntPtr.Zero)
					DIRECT_THERMAL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DIRECT_THERMAL", "Lcom/zebra/sdk/printer/discovery/internal/PrintMethod;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DIRECT_THERMAL_jfieldId);
				// TransferLocalRef gives the local reference to the returned wrapper, so no
				// DeleteLocalRef follows here.
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMethod> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (DIRECT_THERMAL_jfieldId == IntPtr.Zero)
					DIRECT_THERMAL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DIRECT_THERMAL", "Lcom/zebra/sdk/printer/discovery/internal/PrintMethod;");
				// This local handle is needed only for the SetStaticField call, so it is deleted
				// straight after.
				IntPtr __value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, DIRECT_THERMAL_jfieldId, __value);
				JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Same lazy caching as DIRECT_THERMAL_jfieldId, but for the THERMAL_TRANSFER field; each
		/// constant needs its own slot so that a cached ID never points at another field.
		/// </summary>
		static IntPtr THERMAL_TRANSFER_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='PrintMethod']/field[@name='THERMAL_TRANSFER']"
		[global::Android.Runtime.Register ("THERMAL_TRANSFER")]
		public static global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMethod ThermalTransfer {
			get {
				if (THERMAL_TRANSFER_jfieldId == IntPtr.Zero)
					THERMAL_TRANSFER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "THERMAL_TRANSFER", "Lcom/zebra/sdk/printer/discovery/internal/PrintMethod;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, THERMAL_TRANSFER_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMethod> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (THERMAL_TRANSFER_jfieldId == IntPtr.Zero)
					THERMAL_TRANSFER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "THERMAL_TRANSFER", "Lcom/zebra/sdk/printer/discovery/internal/PrintMethod;");
				IntPtr __value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, THERMAL_TRANSFER_jfieldId, __value);
				JNIEnv.DeleteLocalRef (__value);
			}
		}

		internal static IntPtr java_class_handle;
		/// <summary>
		/// Passes java_class_handle by ref, so the class found on the first call is kept there and
		/// used by every later lookup and call in this class.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/zebra/sdk/printer/discovery/internal/PrintMethod", ref java_class_handle);
			}
		}

		/// <summary>
		/// Gives the Java.Lang.Object base the Java class and .NET type that this binding stands
		/// for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (PrintMethod); }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer tells the base class how to treat ownership
		/// of javaReference.
		/// </summary>
		internal PrintMethod (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_intToEnum_I;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='PrintMethod']/method[@name='intToEnum' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("intToEnum", "(I)Lcom/zebra/sdk/printer/discovery/internal/PrintMethod;", "")]
		public static global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMethod IntToEnum (int p0)
		{
			if (id_intToEnum_I == IntPtr.Zero)
				id_intToEnum_I = JNIEnv.GetStaticMethodID (class_ref, "intToEnum", "(I)Lcom/zebra/sdk/printer/discovery/internal/PrintMethod;");
			// p0 goes to Java as an int. The enum object that comes back is wrapped, and the
			// wrapper owns its local reference.
			return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMethod> (JNIEnv.CallStaticObjectMethod  (class_ref, id_intToEnum_I, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_value;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='PrintMethod']/method[@name='value' and count(parameter)=0]"
		[global::Android.Runtime.Register ("value", "()I", "")]
		public int Value ()
		{
			if (id_value == IntPtr.Zero)
				id_value = JNIEnv.GetMethodID (class_ref, "value", "()I");
			// value() is an instance method, so it is found with GetMethodID and called on this
			// object's Handle rather than on class_ref.
			return JNIEnv.CallIntMethod  (Handle, id_value);
		}

		static IntPtr id_valueOf_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='PrintMethod']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/zebra/sdk/printer/discovery/internal/PrintMethod;", "")]
		public static global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMethod ValueOf (string p0)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/zebra/sdk/printer/discovery/internal/PrintMethod;");
			// The Java string must live until the call returns, so it is deleted only after the
			// result has been wrapped.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMethod __ret = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMethod> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static IntPtr id_values;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='PrintMethod']/method[@name='values' and count(parameter)=0]"
		[global::Android.Runtime.Register ("values", "()[Lcom/zebra/sdk/printer/discovery/internal/PrintMethod;", "")]
		public static global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMethod[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/zebra/sdk/printer/discovery/internal/PrintMethod;");
			// GetArray turns the Java array into a .NET array of PrintMethod wrappers and takes
			// over the array's local reference.
			return (global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMethod[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMethod));
		}

	}
}
