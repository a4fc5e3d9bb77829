/*
 * Exposes a two-constant Java enum to .NET. The Running and Stopped properties read or replace its
 * static constants, and the static methods map an int or a name to a constant, or list all
 * constants. All members share class_ref, which finds the Java class once and keeps it. Each
 * member caches its own field or method ID in a static IntPtr that stays zero until first use.
 * Results from Java are handed over with TransferLocalRef, and the one argument reference made
 * here, in ValueOf, is deleted after the call.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Printer.Discovery.Internal {


	// Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='ZbiState']"
	[global::Android.Runtime.Register ("com/zebra/sdk/printer/discovery/internal/ZbiState", DoNotGenerateAcw=true)]
	public sealed class ZbiState : global::Java.Lang.Enum {
		/// <summary>
		/// Field ID for RUNNING, shared by the getter and the setter of Running.
		/// </summary>
		static IntPtr RUNNING_jfieldId;

		[global::Android.Runtime.Register ("RUNNING")]
		public static global::Com.Zebra.Sdk.Printer.Discovery.Internal.ZbiState Running {
			get {
				if (RUNNING_jfieldId == IntPtr.Zero)
					RUNNING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RUNNING", "Lcom/zebra/sdk/printer/discovery/internal/ZbiState;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, RUNNING_jfieldId);
				// GetObject takes ownership of the local reference, so there is none left to free
				// here.
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.Internal.ZbiState>(__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (RUNNING_jfieldId == IntPtr.Zero)
					RUNNING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RUNNING", "Lcom/zebra/sdk/printer/discovery/internal/ZbiState;");
				// A temporary local reference for value, deleted right after the store; the static
				// field still refers to the object afterwards.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, RUNNING_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Field ID for STOPPED, cached in the same way as the one for RUNNING.
		/// </summary>
		static IntPtr STOPPED_jfieldId;

		[global::Android.Runtime.Register ("STOPPED")]
		public static global::Com.Zebra.Sdk.Printer.Discovery.Internal.ZbiState Stopped {
			get {
				if (STOPPED_jfieldId == IntPtr.Zero)
					STOPPED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "STOPPED", "Lcom/zebra/sdk/printer/discovery/internal/ZbiState;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, STOPPED_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.Internal.ZbiState>(__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (STOPPED_jfieldId == IntPtr.Zero)
					STOPPED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "STOPPED", "Lcom/zebra/sdk/printer/discovery/internal/ZbiState;");
				IntPtr __ret = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, STOPPED_jfieldId, __ret);
				JNIEnv.DeleteLocalRef (__ret);
			}
		}

		/// <summary>
		/// Filled by FindClass on first use through the ref argument, then reused by every member.
		/// </summary>
		static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/zebra/sdk/printer/discovery/internal/ZbiState", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tells the Java.Lang.Object base which Java class and which managed type this wrapper is
		/// for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ZbiState); }
		}

		/// <summary>
		/// Internal, so instances come only from the constants and methods here.
		/// </summary>
		internal ZbiState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_intToEnum_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='ZbiState']/method[@name='intToEnum' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("intToEnum", "(I)Lcom/zebra/sdk/printer/discovery/internal/ZbiState;", "")]
		public unsafe static global::Com.Zebra.Sdk.Printer.Discovery.Internal.ZbiState IntToEnum (int p0)
		{
			// Static method ID for intToEnum, looked up once and kept.
			if (id_intToEnum_I == IntPtr.Zero)
				id_intToEnum_I = JNIEnv.GetStaticMethodID (class_ref, "intToEnum", "(I)Lcom/zebra/sdk/printer/discovery/internal/ZbiState;");
			try {
				JValue* __args = stackalloc JValue [1];
				// A single stack slot carries the int; it only needs to live for the duration of
				// the call.
				__args [0] = new JValue (p0);
				// The int is passed to the Java intToEnum method, and the returned constant is
				// wrapped the same way the property getters wrap theirs.
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.Internal.ZbiState> (JNIEnv.CallStaticObjectMethod (class_ref, id_intToEnum_I, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static IntPtr id_value;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='ZbiState']/method[@name='value' and count(parameter)=0]"
		[global::Android.Runtime.Register ("value", "()I", "")]
		public unsafe int Value ()
		{
			if (id_value == IntPtr.Zero)
				id_value = JNIEnv.GetMethodID (class_ref, "value", "()I");
			// Calls value on the Java constant behind Handle, so the number comes from the Java
			// side, not from this wrapper.
			return JNIEnv.CallIntMethod (Handle, id_value);
		}

		static IntPtr id_valueOf_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='ZbiState']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/zebra/sdk/printer/discovery/internal/ZbiState;", "")]
		public unsafe static global::Com.Zebra.Sdk.Printer.Discovery.Internal.ZbiState ValueOf (string p0)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/zebra/sdk/printer/discovery/internal/ZbiState;");
			// A Java copy of the name, kept until the call returns and then deleted.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			global::Com.Zebra.Sdk.Printer.Discovery.Internal.ZbiState __ret;
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			// Java enum valueOf matches the declared name exactly, so "RUNNING" gives the Running
			// constant while "Running" does not.
			__ret = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.Internal.ZbiState>(JNIEnv.CallStaticObjectMethod (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static IntPtr id_values;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='ZbiState']/method[@name='values' and count(parameter)=0]"
		[global::Android.Runtime.Register ("values", "()[Lcom/zebra/sdk/printer/discovery/internal/ZbiState;", "")]
		public unsafe static global::Com.Zebra.Sdk.Printer.Discovery.Internal.ZbiState[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/zebra/sdk/printer/discovery/internal/ZbiState;");
			try {
				// Converts the returned Java array into a managed ZbiState array.
				return (global::Com.Zebra.Sdk.Printer.Discovery.Internal.ZbiState[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Zebra.Sdk.Printer.Discovery.Internal.ZbiState));
			} finally {
			}
		}

	}
}
