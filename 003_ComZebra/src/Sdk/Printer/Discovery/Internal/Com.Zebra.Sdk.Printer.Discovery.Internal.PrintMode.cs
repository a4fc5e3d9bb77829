/*
 * Exposes the Java enum com.zebra.sdk.printer.discovery.internal.PrintMode to .NET through JNI. It
 * offers twelve static properties, one per Java constant from APPLICATOR to TEAR_OFF, along with
 * IntToEnum, Value, ValueOf and Values. Every member follows one pattern: it looks up a JNI ID on
 * first use and keeps it in a static IntPtr, with zero meaning not yet looked up. It then acts
 * through class_ref, which resolves the Java class once and keeps it in java_class_handle.
 * Returned local references pass to the new wrapper through TransferLocalRef, and references made
 * for arguments are freed right after each JNI call.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Printer.Discovery.Internal
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='PrintMode']"
	[global::Android.Runtime.Register ("com/zebra/sdk/printer/discovery/internal/PrintMode", DoNotGenerateAcw=true)]
	public sealed class PrintMode : global::Java.Lang.Enum {
		/// <summary>
		/// Cached JNI field ID for APPLICATOR, shared by its getter and setter; it is zero until
		/// one of them first runs, and later accesses skip the lookup.
		/// </summary>
		static IntPtr APPLICATOR_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='PrintMode']/field[@name='APPLICATOR']"
		[global::Android.Runtime.Register ("APPLICATOR")]
		public static global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMode Applicator {
			get {
				// The signature string names the Java field's type and must match the declaration
				// exactly for GetStaticFieldID to find the field.
				if (APPLICATOR_jfieldId == IntPtr.Zero)
					APPLICATOR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "APPLICATOR", "Lcom/zebra/sdk/printer/discovery/internal/PrintMode;");
				// Each get reads the Java static field again rather than caching the object, so a
				// value written by the setter or by Java code shows up here.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, APPLICATOR_jfieldId);
				// The wrapper takes ownership of the local reference, so nothing is deleted after
				// this return.
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (APPLICATOR_jfieldId == IntPtr.Zero)
					APPLICATOR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "APPLICATOR", "Lcom/zebra/sdk/printer/discovery/internal/PrintMode;");
				// Turns the .NET wrapper into a new local reference that JNI can store into the
				// static field.
				IntPtr __value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, APPLICATOR_jfieldId, __value);
				// Once the Java field holds the object, the local reference is no longer needed;
				// deleting it keeps repeated sets from building up local references on the calling
				// thread.
				JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Separate ID slot for CUTTER; the IDs cannot share one slot, because once it is set, the
		/// zero check would skip the lookup and read the wrong field.
		/// </summary>
		static IntPtr CUTTER_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='PrintMode']/field[@name='CUTTER']"
		[global::Android.Runtime.Register ("CUTTER")]
		public static global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMode Cutter {
			get {
				// The first get or set resolves the CUTTER ID; both accessors check and fill the
				// same slot, so only one of them does the lookup.
				if (CUTTER_jfieldId == IntPtr.Zero)
					CUTTER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CUTTER", "Lcom/zebra/sdk/printer/discovery/internal/PrintMode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CUTTER_jfieldId);
				// Same ownership rule as Applicator: the returned wrapper owns the reference.
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (CUTTER_jfieldId == IntPtr.Zero)
					CUTTER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CUTTER", "Lcom/zebra/sdk/printer/discovery/internal/PrintMode;");
				IntPtr __value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, CUTTER_jfieldId, __value);
				// The local handle is freed only after SetStaticField, since the call needs it to
				// stay valid.
				JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Field ID for DELAYED_CUT; the lookup uses the Java constant name, not the .NET property
		/// name DelayedCut.
		/// </summary>
		static IntPtr DELAYED_CUT_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='PrintMode']/field[@name='DELAYED_CUT']"
		[global::Android.Runtime.Register ("DELAYED_CUT")]
		public static global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMode DelayedCut {
			get {
				if (DELAYED_CUT_jfieldId == IntPtr.Zero)
					DELAYED_CUT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DELAYED_CUT", "Lcom/zebra/sdk/printer/discovery/internal/PrintMode;");
				// The reference is read through class_ref, so this works only once FindClass has
				// located the PrintMode class.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DELAYED_CUT_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (DELAYED_CUT_jfieldId == IntPtr.Zero)
					DELAYED_CUT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DELAYED_CUT", "Lcom/zebra/sdk/printer/discovery/internal/PrintMode;");
				IntPtr __value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, DELAYED_CUT_jfieldId, __value);
				JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Field ID for LINERLESS_PEEL, cached on first access like the others.
		/// </summary>
		static IntPtr LINERLESS_PEEL_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='PrintMode']/field[@name='LINERLESS_PEEL']"
		[global::Android.Runtime.Register ("LINERLESS_PEEL")]
		public static global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMode LinerlessPeel {
			get {
				if (LINERLESS_PEEL_jfieldId == IntPtr.Zero)
					LINERLESS_PEEL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LINERLESS_PEEL", "Lcom/zebra/sdk/printer/discovery/internal/PrintMode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LINERLESS_PEEL_jfieldId);
				// Returns a wrapper for the Java enum constant that now owns the local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (LINERLESS_PEEL_jfieldId == IntPtr.Zero)
					LINERLESS_PEEL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LINERLESS_PEEL", "Lcom/zebra/sdk/printer/discovery/internal/PrintMode;");
				IntPtr __value = JNIEnv.ToLocalJniHandle (value);
				// Writes the Java static field itself; the change is seen by Java code and by
				// later gets, since gets do not cache the object.
				JNIEnv.SetStaticField (class_ref, LINERLESS_PEEL_jfieldId, __value);
				JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Field ID for LINERLESS_REWIND; zero until the first get or set.
		/// </summary>
		static IntPtr LINERLESS_REWIND_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='PrintMode']/field[@name='LINERLESS_REWIND']"
		[global::Android.Runtime.Register ("LINERLESS_REWIND")]
		public static global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMode LinerlessRewind {
			get {
				if (LINERLESS_REWIND_jfieldId == IntPtr.Zero)
					LINERLESS_REWIND_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LINERLESS_REWIND", "Lcom/zebra/sdk/printer/discovery/internal/PrintMode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LINERLESS_REWIND_jfieldId);
				// Same hand-over of the local reference to the wrapper as in the other getters.
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (LINERLESS_REWIND_jfieldId == IntPtr.Zero)
					LINERLESS_REWIND_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LINERLESS_REWIND", "Lcom/zebra/sdk/printer/discovery/internal/PrintMode;");
				IntPtr __value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, LINERLESS_REWIND_jfieldId, __value);
				JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Field ID for LINERLESS_TEAR, looked up on first use.
		/// </summary>
		static IntPtr LINERLESS_TEAR_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='PrintMode']/field[@name='LINERLESS_TEAR']"
		[global::Android.Runtime.Register ("LINERLESS_TEAR")]
		public static global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMode LinerlessTear {
			get {
				if (LINERLESS_TEAR_jfieldId == IntPtr.Zero)
					LINERLESS_TEAR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LINERLESS_TEAR", "Lcom/zebra/sdk/printer/discovery/internal/PrintMode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LINERLESS_TEAR_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (LINERLESS_TEAR_jfieldId == IntPtr.Zero)
					LINERLESS_TEAR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LINERLESS_TEAR", "Lcom/zebra/sdk/printer/discovery/internal/PrintMode;");
				IntPtr __value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, LINERLESS_TEAR_jfieldId, __value);
				// Frees the handle made from value after the store, as every setter here does.
				JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Field ID for PACE, looked up on first use.
		/// </summary>
		static IntPtr PACE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='PrintMode']/field[@name='PACE']"
		[global::Android.Runtime.Register ("PACE")]
		public static global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMode Pace {
			get {
				if (PACE_jfieldId == IntPtr.Zero)
					PACE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PACE", "Lcom/zebra/sdk/printer/discovery/internal/PrintMode;");
				// Reads the current PACE object from the Java class each time.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PACE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PACE_jfieldId == IntPtr.Zero)
					PACE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PACE", "Lcom/zebra/sdk/printer/discovery/internal/PrintMode;");
				IntPtr __value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, PACE_jfieldId, __value);
				JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Field ID for PARTIAL_CUTTER; its Java name is PARTIAL_CUTTER, while the property is
		/// PartialCutter.
		/// </summary>
		static IntPtr PARTIAL_CUTTER_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='PrintMode']/field[@name='PARTIAL_CUTTER']"
		[global::Android.Runtime.Register ("PARTIAL_CUTTER")]
		public static global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMode PartialCutter {
			get {
				if (PARTIAL_CUTTER_jfieldId == IntPtr.Zero)
					PARTIAL_CUTTER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PARTIAL_CUTTER", "Lcom/zebra/sdk/printer/discovery/internal/PrintMode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PARTIAL_CUTTER_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PARTIAL_CUTTER_jfieldId == IntPtr.Zero)
					PARTIAL_CUTTER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PARTIAL_CUTTER", "Lcom/zebra/sdk/printer/discovery/internal/PrintMode;");
				IntPtr __value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, PARTIAL_CUTTER_jfieldId, __value);
				JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Field ID for PEEL_OFF, looked up on first use.
		/// </summary>
		static IntPtr PEEL_OFF_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='PrintMode']/field[@name='PEEL_OFF']"
		[global::Android.Runtime.Register ("PEEL_OFF")]
		public static global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMode PeelOff {
			get {
				if (PEEL_OFF_jfieldId == IntPtr.Zero)
					PEEL_OFF_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PEEL_OFF", "Lcom/zebra/sdk/printer/discovery/internal/PrintMode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PEEL_OFF_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PEEL_OFF_jfieldId == IntPtr.Zero)
					PEEL_OFF_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PEEL_OFF", "Lcom/zebra/sdk/printer/discovery/internal/PrintMode;");
				IntPtr __value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, PEEL_OFF_jfieldId, __value);
				JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Field ID for REWIND; it is separate from the ID for LINERLESS_REWIND even though the
		/// names overlap.
		/// </summary>
		static IntPtr REWIND_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='PrintMode']/field[@name='REWIND']"
		[global::Android.Runtime.Register ("REWIND")]
		public static global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMode Rewind {
			get {
				if (REWIND_jfieldId == IntPtr.Zero)
					REWIND_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "REWIND", "Lcom/zebra/sdk/printer/discovery/internal/PrintMode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, REWIND_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (REWIND_jfieldId == IntPtr.Zero)
					REWIND_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "REWIND", "Lcom/zebra/sdk/printer/discovery/internal/PrintMode;");
				IntPtr __value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, REWIND_jfieldId, __value);
				JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Field ID for RFID, looked up on first use.
		/// </summary>
		static IntPtr RFID_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='PrintMode']/field[@name='RFID']"
		[global::Android.Runtime.Register ("RFID")]
		public static global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMode Rfid {
			get {
				if (RFID_jfieldId == IntPtr.Zero)
					RFID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RFID", "Lcom/zebra/sdk/printer/discovery/internal/PrintMode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, RFID_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (RFID_jfieldId == IntPtr.Zero)
					RFID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RFID", "Lcom/zebra/sdk/printer/discovery/internal/PrintMode;");
				IntPtr __value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, RFID_jfieldId, __value);
				JNIEnv.DeleteLocalRef (__value);
			}
		}

		/// <summary>
		/// Field ID for TEAR_OFF, the last constant; it follows the same lookup, read and write
		/// pattern as the rest.
		/// </summary>
		static IntPtr TEAR_OFF_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='PrintMode']/field[@name='TEAR_OFF']"
		[global::Android.Runtime.Register ("TEAR_OFF")]
		public static global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMode TearOff {
			get {
				if (TEAR_OFF_jfieldId == IntPtr.Zero)
					TEAR_OFF_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TEAR_OFF", "Lcom/zebra/sdk/printer/discovery/internal/PrintMode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TEAR_OFF_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (TEAR_OFF_jfieldId == IntPtr.Zero)
					TEAR_OFF_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TEAR_OFF", "Lcom/zebra/sdk/printer/discovery/internal/PrintMode;");
				IntPtr __value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, TEAR_OFF_jfieldId, __value);
				JNIEnv.DeleteLocalRef (__value);
			}
		}

		internal static IntPtr java_class_handle;
		/// <summary>
		/// The lookup fills java_class_handle through the ref argument, and every field and method
		/// ID in this class is resolved against this class handle.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/zebra/sdk/printer/discovery/internal/PrintMode", ref java_class_handle);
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
			get { return typeof (PrintMode); }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer states whether the new object takes over
		/// javaReference.
		/// </summary>
		internal PrintMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_intToEnum_I;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='PrintMode']/method[@name='intToEnum' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("intToEnum", "(I)Lcom/zebra/sdk/printer/discovery/internal/PrintMode;", "")]
		public static global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMode IntToEnum (int p0)
		{
			// The static method ID is resolved once; its signature takes an int and returns a
			// PrintMode.
			if (id_intToEnum_I == IntPtr.Zero)
				id_intToEnum_I = JNIEnv.GetStaticMethodID (class_ref, "intToEnum", "(I)Lcom/zebra/sdk/printer/discovery/internal/PrintMode;");
			// p0 goes to Java unchanged as an int, and the returned constant is wrapped with
			// ownership of its local reference.
			return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMode> (JNIEnv.CallStaticObjectMethod  (class_ref, id_intToEnum_I, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_value;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='PrintMode']/method[@name='value' and count(parameter)=0]"
		[global::Android.Runtime.Register ("value", "()I", "")]
		public int Value ()
		{
			// value() is looked up as an instance method, unlike the static lookups in this class.
			if (id_value == IntPtr.Zero)
				id_value = JNIEnv.GetMethodID (class_ref, "value", "()I");
			// Calls value() on this object's own Handle, so the result belongs to whichever
			// constant this wrapper holds.
			return JNIEnv.CallIntMethod  (Handle, id_value);
		}

		static IntPtr id_valueOf_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='PrintMode']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/zebra/sdk/printer/discovery/internal/PrintMode;", "")]
		public static global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMode ValueOf (string p0)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/zebra/sdk/printer/discovery/internal/PrintMode;");
			// NewString makes a Java copy of p0 as a local reference for the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMode __ret = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMode> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			// The argument reference is deleted only after the result has been wrapped, so it
			// stays valid for the whole call.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static IntPtr id_values;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='PrintMode']/method[@name='values' and count(parameter)=0]"
		[global::Android.Runtime.Register ("values", "()[Lcom/zebra/sdk/printer/discovery/internal/PrintMode;", "")]
		public static global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMode[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/zebra/sdk/printer/discovery/internal/PrintMode;");
			// The returned Java array is turned into a .NET PrintMode array, and its local
			// reference passes to GetArray through TransferLocalRef.
			return (global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMode[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Zebra.Sdk.Printer.Discovery.Internal.PrintMode));
		}

	}
}
