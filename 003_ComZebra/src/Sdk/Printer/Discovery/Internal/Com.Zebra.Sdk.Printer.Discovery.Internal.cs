/*
 * Managed wrappers that drive Java classes of a printer discovery package through JNI: a broadcast
 * type with an overridable socket-options hook, an enum of printer languages, a static network
 * factory, and an exception type. Each class finds its Java class through class_ref and caches
 * method and field IDs in static fields on first use, where zero means "not looked up yet".
 * Arguments travel in stackalloc'd JValue arrays. Local references made for strings and arrays are
 * released after the call. Returned references go to wrappers with TransferLocalRef, so the
 * wrapper owns them. Calls from Java into a managed override of setSocketOptions enter through the
 * n_ callback, which dispatches back to the virtual C# method.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

#pragma warning disable 1591

	namespace Com.Zebra.Sdk.Printer.Discovery.Internal {
		/// <summary>
		/// The Java class already exists, so DoNotGenerateAcw stops a Java callable wrapper from
		/// being produced for this type; Register ties the managed type to that Java class name.
		/// </summary>
		[global::Android.Runtime.Register ("com/zebra/sdk/printer/discovery/internal/DirectedBroadcast", DoNotGenerateAcw=true)]
		public class DirectedBroadcast : global::Com.Zebra.Sdk.Printer.Discovery.Internal.BroadcastA {
			/// <summary>
			/// Filled by FindClass on the first class_ref read and reused afterwards; `new` hides
			/// the base class's member so each wrapper type keeps its own Java class handle.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/zebra/sdk/printer/discovery/internal/DirectedBroadcast", ref java_class_handle);
				}
			}

			/// <summary>
			/// Used as the target of nonvirtual calls when a managed subclass overrides a Java
			/// method, so the call reaches this class's Java implementation.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Compared with GetType() to tell an exact DirectedBroadcast from a managed subclass,
			/// which selects virtual versus nonvirtual dispatch.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (DirectedBroadcast); }
			}

			/// <summary>
			/// Wraps a Java object that already exists; transfer decides whether this wrapper takes
			/// ownership of the reference or only borrows it.
			/// </summary>
			protected DirectedBroadcast (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Constructor method ID, looked up once on the first exact-type construction.
			/// </summary>
			static IntPtr id_ctor_Ljava_lang_String_;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='DirectedBroadcast']/constructor[@name='DirectedBroadcast' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register (".ctor", "(Ljava/lang/String;)V", "")]
			public unsafe DirectedBroadcast (string p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A nonzero handle means a Java peer is already attached, so a second Java
				// instance is not created.
				if (Handle != IntPtr.Zero)
					return;

				// This local string reference is deleted in the finally block on every path,
				// including early return and exceptions.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				const string __id = "(Ljava/lang/String;)V";
				try {
					// The argument array lives on the stack and is valid only during this
					// constructor call.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);

					// For a managed subclass, the instance is created from the subclass's own
					// registered Java type using the signature string, so Java calls reach the
					// subclass's overrides; the cached ID belongs to the base Java class and would
					// build the wrong type.
					if (GetType () != typeof (DirectedBroadcast)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), __id, __args),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, __id, __args);
						return;
					}

					if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
						id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;)V");
					// TransferLocalRef hands the new object's local reference to this wrapper,
					// which then owns it.
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_, __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_, __args);
				} finally {
					// Releases the Java string built for p0; the constructed object keeps its own
					// reference if it stored the value.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Same creation steps as the single-argument constructor, with p1 passed as a Java int
			/// in the second slot.
			/// </summary>
			static IntPtr id_ctor_Ljava_lang_String_I;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='DirectedBroadcast']/constructor[@name='DirectedBroadcast' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
			[Register (".ctor", "(Ljava/lang/String;I)V", "")]
			public unsafe DirectedBroadcast (string p0, int p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				IntPtr native_p0 = JNIEnv.NewString (p0);
				const string __id = "(Ljava/lang/String;I)V";
				try {
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (native_p0);
					__args [1] = new JValue (p1);

					// Subclasses again go through their own Java type, keyed by the two-argument
					// signature string.
					if (GetType () != typeof (DirectedBroadcast)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), __id, __args),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, __id, __args);
						return;
					}

					if (id_ctor_Ljava_lang_String_I == IntPtr.Zero)
						id_ctor_Ljava_lang_String_I = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;I)V");
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_I, __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_I, __args);
				} finally {
					// Frees only the string reference; p1 is a primitive and needs no release.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			#pragma warning disable 0169

			/// <summary>
			/// Holds the wrapped callback delegate, built once and reused for every binding of the
			/// Java native method.
			/// </summary>
			static Delegate cb_setSocketOptions_Lcom_zebra_sdk_printer_discovery_internal_ZebraDiscoSocket_;
#pragma warning restore 0169

			/// <summary>
			/// The runtime finds this method by the name given in the Register attribute on
			/// SetSocketOptions and uses the returned delegate when Java invokes setSocketOptions
			/// on a managed subclass.
			/// </summary>
			static Delegate GetSetSocketOptions_Lcom_zebra_sdk_printer_discovery_internal_ZebraDiscoSocket_Handler ()
			{
				if (cb_setSocketOptions_Lcom_zebra_sdk_printer_discovery_internal_ZebraDiscoSocket_ == null)
					cb_setSocketOptions_Lcom_zebra_sdk_printer_discovery_internal_ZebraDiscoSocket_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSocketOptions_Lcom_zebra_sdk_printer_discovery_internal_ZebraDiscoSocket_);
				return cb_setSocketOptions_Lcom_zebra_sdk_printer_discovery_internal_ZebraDiscoSocket_;
			}

			/// <summary>
			/// Entry point from Java: both handles are turned into wrappers with DoNotTransfer
			/// because the references belong to the calling Java frame, then the virtual call runs
			/// any managed override.
			/// </summary>
			static void n_SetSocketOptions_Lcom_zebra_sdk_printer_discovery_internal_ZebraDiscoSocket_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Zebra.Sdk.Printer.Discovery.Internal.DirectedBroadcast __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.Internal.DirectedBroadcast> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Zebra.Sdk.Printer.Discovery.Internal.IZebraDiscoSocket p0 = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.Internal.IZebraDiscoSocket> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.SetSocketOptions (p0);
			}

			static IntPtr id_setSocketOptions_Lcom_zebra_sdk_printer_discovery_internal_ZebraDiscoSocket_;
			/// <summary>
			/// Overrides the base broadcast hook; Java calls arrive here through the n_ callback,
			/// and managed callers go out to Java below.
			/// </summary>
			[Register ("setSocketOptions", "(Lcom/zebra/sdk/printer/discovery/internal/ZebraDiscoSocket;)V", "GetSetSocketOptions_Lcom_zebra_sdk_printer_discovery_internal_ZebraDiscoSocket_Handler")]
			protected override void SetSocketOptions (global::Com.Zebra.Sdk.Printer.Discovery.Internal.IZebraDiscoSocket p0)
			{
				// Cached lookup of the Java method ID against this class.
				if (id_setSocketOptions_Lcom_zebra_sdk_printer_discovery_internal_ZebraDiscoSocket_ == IntPtr.Zero)
					id_setSocketOptions_Lcom_zebra_sdk_printer_discovery_internal_ZebraDiscoSocket_ = JNIEnv.GetMethodID (class_ref, "setSocketOptions", "(Lcom/zebra/sdk/printer/discovery/internal/ZebraDiscoSocket;)V");
				// For an exact DirectedBroadcast a normal virtual Java call is used. For a managed
				// subclass, a virtual call would go back through n_ into the subclass's override
				// and recurse, so the else branch calls this class's Java implementation
				// nonvirtually. That branch looks up the method ID on every call.
				if (GetType () == ThresholdType) {
					JNIEnv.CallVoidMethod (Handle, id_setSocketOptions_Lcom_zebra_sdk_printer_discovery_internal_ZebraDiscoSocket_, new JValue (p0));
				} else {
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSocketOptions", "(Lcom/zebra/sdk/printer/discovery/internal/ZebraDiscoSocket;)V"), new JValue (p0));
					// Keeps the p0 wrapper reachable until the Java call returns, so its handle is
					// not released while Java is using it.
					GC.KeepAlive (p0);
				}
			}

		}

		/// <summary>
		/// Wraps a Java enum; its constants are read from static fields of the Java class, not held
		/// as managed values.
		/// </summary>
		[global::Android.Runtime.Register ("com/zebra/sdk/printer/discovery/internal/DiscoveredPrinterLanguage", DoNotGenerateAcw=true)]
		public sealed class DiscoveredPrinterLanguage : global::Java.Lang.Enum {

			/// <summary>
			/// Static field ID for CPCL, looked up once by either accessor.
			/// </summary>
			static IntPtr CPCL_jfieldId;

			[Register ("CPCL")]
			public static global::Com.Zebra.Sdk.Printer.Discovery.Internal.DiscoveredPrinterLanguage Cpcl {
				get {
					if (CPCL_jfieldId == IntPtr.Zero)
						CPCL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CPCL", "Lcom/zebra/sdk/printer/discovery/internal/DiscoveredPrinterLanguage;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CPCL_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.Internal.DiscoveredPrinterLanguage> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (CPCL_jfieldId == IntPtr.Zero)
						CPCL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CPCL", "Lcom/zebra/sdk/printer/discovery/internal/DiscoveredPrinterLanguage;");
					// The setter makes a temporary local reference for the value, writes the Java
					// static field, and then deletes the temporary reference; the field holds its
					// own reference.
					IntPtr __value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, CPCL_jfieldId, __value);
					JNIEnv.DeleteLocalRef (__value);
				}
			}

			static IntPtr EPL_jfieldId;

			/// <summary>
			/// Same lookup, cache and read/write steps as Cpcl, applied to the EPL constant.
			/// </summary>
			[Register ("EPL")]
			public static global::Com.Zebra.Sdk.Printer.Discovery.Internal.DiscoveredPrinterLanguage Epl {
				get {
					if (EPL_jfieldId == IntPtr.Zero)
						EPL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EPL", "Lcom/zebra/sdk/printer/discovery/internal/DiscoveredPrinterLanguage;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, EPL_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.Internal.DiscoveredPrinterLanguage> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (EPL_jfieldId == IntPtr.Zero)
						EPL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EPL", "Lcom/zebra/sdk/printer/discovery/internal/DiscoveredPrinterLanguage;");
					IntPtr __value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, EPL_jfieldId, __value);
					JNIEnv.DeleteLocalRef (__value);
				}
			}

			static IntPtr UNKNOWN_jfieldId;

			/// <summary>
			/// Same steps as Cpcl, applied to the UNKNOWN constant.
			/// </summary>
			[Register ("UNKNOWN")]
			public static global::Com.Zebra.Sdk.Printer.Discovery.Internal.DiscoveredPrinterLanguage Unknown {
				get {
					if (UNKNOWN_jfieldId == IntPtr.Zero)
						UNKNOWN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UNKNOWN", "Lcom/zebra/sdk/printer/discovery/internal/DiscoveredPrinterLanguage;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, UNKNOWN_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.Internal.DiscoveredPrinterLanguage> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (UNKNOWN_jfieldId == IntPtr.Zero)
						UNKNOWN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UNKNOWN", "Lcom/zebra/sdk/printer/discovery/internal/DiscoveredPrinterLanguage;");
					IntPtr __value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, UNKNOWN_jfieldId, __value);
					JNIEnv.DeleteLocalRef (__value);
				}
			}

			static IntPtr ZPL_jfieldId;

			/// <summary>
			/// Same steps as Cpcl, applied to the ZPL constant.
			/// </summary>
			[Register ("ZPL")]
			public static global::Com.Zebra.Sdk.Printer.Discovery.Internal.DiscoveredPrinterLanguage Zpl {
				get {
					if (ZPL_jfieldId == IntPtr.Zero)
						ZPL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ZPL", "Lcom/zebra/sdk/printer/discovery/internal/DiscoveredPrinterLanguage;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ZPL_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.Internal.DiscoveredPrinterLanguage> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (ZPL_jfieldId == IntPtr.Zero)
						ZPL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ZPL", "Lcom/zebra/sdk/printer/discovery/internal/DiscoveredPrinterLanguage;");
					IntPtr __value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, ZPL_jfieldId, __value);
					JNIEnv.DeleteLocalRef (__value);
				}
			}

			/// <summary>
			/// Class handle for the enum, resolved on first use and shared by every field and
			/// method lookup below.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/zebra/sdk/printer/discovery/internal/DiscoveredPrinterLanguage", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (DiscoveredPrinterLanguage); }
			}

			/// <summary>
			/// Internal, so instances come only from wrappers of constants that already exist on
			/// the Java side.
			/// </summary>
			internal DiscoveredPrinterLanguage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			static IntPtr id_bitFieldValue;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='DiscoveredPrinterLanguage']/method[@name='bitFieldValue' and count(parameter)=0]"
			[Register ("bitFieldValue", "()I", "")]
			public int BitFieldValue ()
			{
				if (id_bitFieldValue == IntPtr.Zero)
					id_bitFieldValue = JNIEnv.GetMethodID (class_ref, "bitFieldValue", "()I");
				// Instance call on this constant's handle; the integer is computed entirely by the
				// Java enum.
				return JNIEnv.CallIntMethod  (Handle, id_bitFieldValue);
			}

			/// <summary>
			/// Static method ID cache for the bitmask-to-set conversion.
			/// </summary>
			static IntPtr id_getEnumSetFromBitmask_I;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='DiscoveredPrinterLanguage']/method[@name='getEnumSetFromBitmask' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("getEnumSetFromBitmask", "(I)Ljava/util/Set;", "")]
			public static unsafe global::System.Collections.Generic.ICollection<global::Com.Zebra.Sdk.Printer.Discovery.Internal.DiscoveredPrinterLanguage> GetEnumSetFromBitmask (int p0)
			{
				if (id_getEnumSetFromBitmask_I == IntPtr.Zero)
					id_getEnumSetFromBitmask_I = JNIEnv.GetStaticMethodID (class_ref, "getEnumSetFromBitmask", "(I)Ljava/util/Set;");
				try {

				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// The returned Java Set is wrapped by JavaSet, which owns the reference; reading
				// the collection goes through JNI to the Java set and does not use a managed copy.
				global::System.Collections.Generic.ICollection<global::Com.Zebra.Sdk.Printer.Discovery.Internal.DiscoveredPrinterLanguage> __ret = global::Android.Runtime.JavaSet<global::Com.Zebra.Sdk.Printer.Discovery.Internal.DiscoveredPrinterLanguage>.FromJniHandle (JNIEnv.CallStaticObjectMethod  (class_ref, id_getEnumSetFromBitmask_I, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
				} finally {
				}
			}

			static IntPtr id_intToEnum_I;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='DiscoveredPrinterLanguage']/method[@name='intToEnum' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("intToEnum", "(I)Lcom/zebra/sdk/printer/discovery/internal/DiscoveredPrinterLanguage;", "")]
			public static unsafe global::Com.Zebra.Sdk.Printer.Discovery.Internal.DiscoveredPrinterLanguage IntToEnum (int p0)
			{
				if (id_intToEnum_I == IntPtr.Zero)
					id_intToEnum_I = JNIEnv.GetStaticMethodID (class_ref, "intToEnum", "(I)Lcom/zebra/sdk/printer/discovery/internal/DiscoveredPrinterLanguage;");
				try {

				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// The Java method maps the integer to a constant; the wrapper takes ownership of
				// the returned reference.
				global::Com.Zebra.Sdk.Printer.Discovery.Internal.DiscoveredPrinterLanguage __ret = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.Internal.DiscoveredPrinterLanguage> (JNIEnv.CallStaticObjectMethod  (class_ref, id_intToEnum_I, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
				} finally {
				}
			}

			static IntPtr id_valueOf_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='DiscoveredPrinterLanguage']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/zebra/sdk/printer/discovery/internal/DiscoveredPrinterLanguage;", "")]
			public static unsafe global::Com.Zebra.Sdk.Printer.Discovery.Internal.DiscoveredPrinterLanguage ValueOf (string p0)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/zebra/sdk/printer/discovery/internal/DiscoveredPrinterLanguage;");
				// The name travels as a Java string, and the Java enum's valueOf matches it
				// against constant names; a name that matches none raises a Java exception.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					global::Com.Zebra.Sdk.Printer.Discovery.Internal.DiscoveredPrinterLanguage __ret = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.Internal.DiscoveredPrinterLanguage> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
					// Releases the temporary name string whether the lookup succeeds or throws.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			static IntPtr id_values;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='DiscoveredPrinterLanguage']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/zebra/sdk/printer/discovery/internal/DiscoveredPrinterLanguage;", "")]
			public static unsafe global::Com.Zebra.Sdk.Printer.Discovery.Internal.DiscoveredPrinterLanguage[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/zebra/sdk/printer/discovery/internal/DiscoveredPrinterLanguage;");
				// GetArray turns the returned Java array into a managed array of constant wrappers
				// and takes over the array's local reference.
				return (global::Com.Zebra.Sdk.Printer.Discovery.Internal.DiscoveredPrinterLanguage[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Zebra.Sdk.Printer.Discovery.Internal.DiscoveredPrinterLanguage));
			}

		}

		/// <summary>
		/// Static-only helpers; the protected constructor exists only for wrapping existing Java
		/// handles.
		/// </summary>
		[global::Android.Runtime.Register ("com/zebra/sdk/printer/discovery/internal/DiscoveredPrinterNetworkFactory", DoNotGenerateAcw=true)]
		public class DiscoveredPrinterNetworkFactory : global::Java.Lang.Object {
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/zebra/sdk/printer/discovery/internal/DiscoveredPrinterNetworkFactory", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (DiscoveredPrinterNetworkFactory); }
			}

			protected DiscoveredPrinterNetworkFactory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Method ID cache for building a network printer object from raw bytes.
			/// </summary>
			static IntPtr id_getDiscoveredPrinterNetwork_arrayB;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='DiscoveredPrinterNetworkFactory']/method[@name='getDiscoveredPrinterNetwork' and count(parameter)=1 and parameter[1][@type='byte[]']]"
			[Register ("getDiscoveredPrinterNetwork", "([B)Lcom/zebra/sdk/printer/discovery/DiscoveredPrinterNetwork;", "")]
			public static unsafe global::Com.Zebra.Sdk.Printer.Discovery.DiscoveredPrinterNetwork GetDiscoveredPrinterNetwork (byte[] p0)
			{
				if (id_getDiscoveredPrinterNetwork_arrayB == IntPtr.Zero)
					id_getDiscoveredPrinterNetwork_arrayB = JNIEnv.GetStaticMethodID (class_ref, "getDiscoveredPrinterNetwork", "([B)Lcom/zebra/sdk/printer/discovery/DiscoveredPrinterNetwork;");
				// NewArray copies the managed bytes into a new Java byte array for the call.
				IntPtr native_p0 = JNIEnv.NewArray (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					// The wrapper takes ownership of the returned DiscoveredPrinterNetwork
					// reference.
					global::Com.Zebra.Sdk.Printer.Discovery.DiscoveredPrinterNetwork __ret = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.DiscoveredPrinterNetwork> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getDiscoveredPrinterNetwork_arrayB, __args), JniHandleOwnership.TransferLocalRef);
					// Any changes Java made to the array are copied back into p0, so callers see
					// them, and then the temporary Java array is released.
					if (p0 != null) {
						JNIEnv.CopyArray (native_p0, p0);
						JNIEnv.DeleteLocalRef (native_p0);
					}
					return __ret;
				} finally {
					// Keeps p0 alive through the native call and the copy-back.
					GC.KeepAlive (p0);
				}
			}

			static IntPtr id_isLinkOsPrinter_Lcom_zebra_sdk_printer_discovery_DiscoveredPrinter_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='DiscoveredPrinterNetworkFactory']/method[@name='isLinkOsPrinter' and count(parameter)=1 and parameter[1][@type='com.zebra.sdk.printer.discovery.DiscoveredPrinter']]"
			[Register ("isLinkOsPrinter", "(Lcom/zebra/sdk/printer/discovery/DiscoveredPrinter;)Z", "")]
			public static unsafe bool IsLinkOsPrinter (global::Com.Zebra.Sdk.Printer.Discovery.DiscoveredPrinter p0)
			{
				if (id_isLinkOsPrinter_Lcom_zebra_sdk_printer_discovery_DiscoveredPrinter_ == IntPtr.Zero)
					id_isLinkOsPrinter_Lcom_zebra_sdk_printer_discovery_DiscoveredPrinter_ = JNIEnv.GetStaticMethodID (class_ref, "isLinkOsPrinter", "(Lcom/zebra/sdk/printer/discovery/DiscoveredPrinter;)Z");
				try {

				JValue* __args = stackalloc JValue [1];
				// p0 is passed by its Java handle; the result is a Java boolean converted to bool.
				__args [0] = new JValue (p0);
				var __ret = JNIEnv.CallStaticBooleanMethod  (class_ref, id_isLinkOsPrinter_Lcom_zebra_sdk_printer_discovery_DiscoveredPrinter_, __args);
				return __ret;
				} finally {
					// Keeps the DiscoveredPrinter wrapper, and so its handle, alive until the
					// static call has returned.
					GC.KeepAlive (p0);
				}
			}

		}

		/// <summary>
		/// Wraps a Java exception type, so it can be thrown and caught as a Java.Lang.Exception in
		/// managed code.
		/// </summary>
		[global::Android.Runtime.Register ("com/zebra/sdk/printer/discovery/internal/DiscoveryPacketDecodeException", DoNotGenerateAcw=true)]
		public class DiscoveryPacketDecodeException : global::Java.Lang.Exception {
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/zebra/sdk/printer/discovery/internal/DiscoveryPacketDecodeException", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (DiscoveryPacketDecodeException); }
			}

			/// <summary>
			/// Wraps an existing Java exception object, such as one raised on the Java side.
			/// </summary>
			protected DiscoveryPacketDecodeException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			static IntPtr id_ctor_Ljava_lang_String_;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='DiscoveryPacketDecodeException']/constructor[@name='DiscoveryPacketDecodeException' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register (".ctor", "(Ljava/lang/String;)V", "")]
			public unsafe DiscoveryPacketDecodeException (string p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// If a Java peer is already attached, no new Java exception object is built.
				if (Handle != IntPtr.Zero)
					return;

				IntPtr native_p0 = JNIEnv.NewString (p0);
				const string __id = "(Ljava/lang/String;)V";
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);

					// Subclasses are created from their own Java type so they keep their own
					// identity on the Java side.
					if (GetType () != typeof (DiscoveryPacketDecodeException)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), __id, __args),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, __id, __args);
						return;
					}

					if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
						id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;)V");
					// The exact type uses the cached message constructor, and this wrapper takes
					// ownership of the new reference.
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_, __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_, __args);
				} finally {
					// Frees the message string reference on every path.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

		}
	}

#pragma warning restore 1591
