/*
 * Managed wrapper that holds a handle to a Java object of the registered class and forwards every
 * member to it through JNI. The constructors create that Java object and adopt its local
 * reference; each property looks up a Java method ID once, caches it in a static field and calls
 * the method on the handle. When a managed subclass overrides a property, Java reaches the
 * override through the handler and n_ method pairs, which turn JNI arguments into managed values.
 * Two string properties can be read and written; three int properties can only be read.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Comm.Snmp.Internal {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.sdk.comm.snmp.internal']/class[@name='SnmpPreferences']"
	[global::Android.Runtime.Register ("com/zebra/sdk/comm/snmp/internal/SnmpPreferences", DoNotGenerateAcw=true)]
	public class SnmpPreferences : global::Java.Lang.Object {
		/// <summary>
		/// JNI class reference for the Java class, filled lazily by FindClass on the first read of
		/// class_ref and reused after that.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// Every cached method ID and every object created by the constructors resolves against
		/// this class reference.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/zebra/sdk/comm/snmp/internal/SnmpPreferences", ref java_class_handle);
			}
		}

		/// <summary>
		/// The binding runtime uses this class to tell whether a call came from this exact type or
		/// from a managed subclass. The property accessors below use it to pick between a virtual
		/// and a non-virtual call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in every accessor: equal means no managed subclass is involved,
		/// so an ordinary virtual Java call is enough.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (SnmpPreferences); }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer says whether this wrapper takes over
		/// the given reference or copies it.
		/// </summary>
		protected SnmpPreferences (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Constructor method ID for the two-string constructor, zero until the first direct
		/// construction of this exact type.
		/// </summary>
		static IntPtr id_ctor_Ljava_lang_String_Ljava_lang_String_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zebra.sdk.comm.snmp.internal']/class[@name='SnmpPreferences']/constructor[@name='SnmpPreferences' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe SnmpPreferences (string p0, string p1)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already attached, the Java object exists and no second one may be
			// created.
			if (Handle != IntPtr.Zero)
				return;

			// Both strings become Java strings as local references, which must be deleted on each
			// path once the constructor call has used them.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// For a managed subclass, the object must be created from the subclass's own Java type
			// so that Java dispatch can reach its overrides. This branch therefore passes the type
			// and signature rather than a cached ID.
			if (GetType () != typeof (SnmpPreferences)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;Ljava/lang/String;)V", new JValue (native_p0), new JValue (native_p1)),
						JniHandleOwnership.TransferLocalRef);
				// Creation has two steps: StartCreateInstance gets the object and SetHandle ties
				// it to this wrapper, then FinishCreateInstance runs the Java constructor with the
				// same arguments.
				JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;Ljava/lang/String;)V", new JValue (native_p0), new JValue (native_p1));
				// The Java constructor has already received the strings, so the local references
				// are no longer needed and are freed here.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				return;
			}

			// The ID is looked up only on first use; after that the static field is reused by
			// every instance.
			if (id_ctor_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_ctor_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;Ljava/lang/String;)V");
			// TransferLocalRef lets the wrapper take over the new local reference, so the
			// constructor does not free it itself.
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1));
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
		}

		/// <summary>
		/// Cached ID for the no-argument constructor, which follows the same two paths as the
		/// two-string one.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zebra.sdk.comm.snmp.internal']/class[@name='SnmpPreferences']/constructor[@name='SnmpPreferences' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public SnmpPreferences ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// A subclass is created from its own Java type, as in the two-string constructor;
			// there are no string references here to free.
			if (GetType () != typeof (SnmpPreferences)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}


		/// <summary>
		/// Cached ID for the constructor that takes a ConnectionAttributes wrapper.
		/// </summary>
		static IntPtr id_ctor_Lcom_zebra_sdk_comm_internal_ConnectionAttributes_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zebra.sdk.comm.snmp.internal']/class[@name='SnmpPreferences']/constructor[@name='SnmpPreferences' and count(parameter)=1 and parameter[1][@type='com.zebra.sdk.comm.internal.ConnectionAttributes']]"
		[Register (".ctor", "(Lcom/zebra/sdk/comm/internal/ConnectionAttributes;)V", "")]
		public unsafe SnmpPreferences (global::Com.Zebra.Sdk.Comm.Internal.ConnectionAttributes p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// The argument is handed over as the Java handle of p0, wrapped in a JValue.
			if (GetType () != typeof (SnmpPreferences)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Lcom/zebra/sdk/comm/internal/ConnectionAttributes;)V", new JValue (p0)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lcom/zebra/sdk/comm/internal/ConnectionAttributes;)V", new JValue (p0));
				return;
			}

			if (id_ctor_Lcom_zebra_sdk_comm_internal_ConnectionAttributes_ == IntPtr.Zero)
				id_ctor_Lcom_zebra_sdk_comm_internal_ConnectionAttributes_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/zebra/sdk/comm/internal/ConnectionAttributes;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_zebra_sdk_comm_internal_ConnectionAttributes_, new JValue (p0)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_zebra_sdk_comm_internal_ConnectionAttributes_, new JValue (p0));
			// Keeps p0 reachable until the Java constructor returns, so its Java object is not
			// released while the call is still using the handle.
			global::System.GC.KeepAlive (p0);
		}

		/// <summary>
		/// Delegate Java calls when a managed subclass overrides the CommunityNameGet getter. It is
		/// made once, on first request, and kept in this field.
		/// </summary>
		static Delegate cb_getCommunityNameGet;
#pragma warning disable 0169
		/// <summary>
		/// This name appears in the getter's Register attribute; the runtime uses it to fetch the
		/// delegate rather than calling it directly.
		/// </summary>
		static Delegate GetGetCommunityNameGetHandler ()
		{
			if (cb_getCommunityNameGet == null)
				cb_getCommunityNameGet = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCommunityNameGet);
			return cb_getCommunityNameGet;
		}

		/// <summary>
		/// Java-to-managed entry point: it finds the managed wrapper for the Java object and reads
		/// the virtual property, so any override runs.
		/// </summary>
		static IntPtr n_GetCommunityNameGet (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zebra.Sdk.Comm.Snmp.Internal.SnmpPreferences __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.Snmp.Internal.SnmpPreferences> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed string goes back to Java as a new local reference created by NewString.
			return JNIEnv.NewString (__this.CommunityNameGet);
		}
#pragma warning restore 0169

		static Delegate cb_setCommunityNameGet_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetCommunityNameGet_Ljava_lang_String_Handler ()
		{
			if (cb_setCommunityNameGet_Ljava_lang_String_ == null)
				cb_setCommunityNameGet_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetCommunityNameGet_Ljava_lang_String_);
			return cb_setCommunityNameGet_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry point for Java calls to the setter; the string argument belongs to the JNI caller,
		/// hence DoNotTransfer when converting it.
		/// </summary>
		static void n_SetCommunityNameGet_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Zebra.Sdk.Comm.Snmp.Internal.SnmpPreferences __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.Snmp.Internal.SnmpPreferences> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.CommunityNameGet = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method IDs for the getter and setter, each zero until its first use.
		/// </summary>
		static IntPtr id_getCommunityNameGet;
		static IntPtr id_setCommunityNameGet_Ljava_lang_String_;
		/// <summary>
		/// A string stored on the Java object: reading and writing go through JNI calls on the
		/// handle.
		/// </summary>
		public unsafe virtual string CommunityNameGet {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm.snmp.internal']/class[@name='SnmpPreferences']/method[@name='getCommunityNameGet' and count(parameter)=0]"
			[Register ("getCommunityNameGet", "()Ljava/lang/String;", "GetGetCommunityNameGetHandler")]
			get  {
				// The ID is looked up on first access and reused by later calls on any instance.
				if (id_getCommunityNameGet == IntPtr.Zero)
					id_getCommunityNameGet = JNIEnv.GetMethodID (class_ref, "getCommunityNameGet", "()Ljava/lang/String;");
				// For a subclass, the call is non-virtual on ThresholdClass, so calling the base
				// property from an override runs the Java method instead of dispatching back into
				// the override. That path looks up its method ID again on every call.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getCommunityNameGet), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCommunityNameGet", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm.snmp.internal']/class[@name='SnmpPreferences']/method[@name='setCommunityNameGet' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setCommunityNameGet", "(Ljava/lang/String;)V", "GetSetCommunityNameGet_Ljava_lang_String_Handler")]
			set {
				// Setter method ID, cached the same way as the getter's.
				if (id_setCommunityNameGet_Ljava_lang_String_ == IntPtr.Zero)
					id_setCommunityNameGet_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setCommunityNameGet", "(Ljava/lang/String;)V");
				// The value becomes a Java string local reference; it is freed after the call.
				IntPtr native_value = JNIEnv.NewString (value);
				// The single argument is placed in a one-element JValue array on the stack, which
				// is the form the call methods take.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_value);
				// Same choice as in the getter: virtual call for this exact type, non-virtual on
				// ThresholdClass for a subclass.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setCommunityNameGet_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCommunityNameGet", "(Ljava/lang/String;)V"), __args);
				// The local reference from NewString is deleted once the Java setter has returned.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Delegate for Java calls to an overridden CommunityNameSet getter, built and cached the
		/// same way as the CommunityNameGet handlers.
		/// </summary>
		static Delegate cb_getCommunityNameSet;
#pragma warning disable 0169
		static Delegate GetGetCommunityNameSetHandler ()
		{
			if (cb_getCommunityNameSet == null)
				cb_getCommunityNameSet = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCommunityNameSet);
			return cb_getCommunityNameSet;
		}

		/// <summary>
		/// Reads the managed CommunityNameSet through its virtual property and hands Java a new
		/// string reference.
		/// </summary>
		static IntPtr n_GetCommunityNameSet (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zebra.Sdk.Comm.Snmp.Internal.SnmpPreferences __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.Snmp.Internal.SnmpPreferences> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.CommunityNameSet);
		}
#pragma warning restore 0169

		static Delegate cb_setCommunityNameSet_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetCommunityNameSet_Ljava_lang_String_Handler ()
		{
			if (cb_setCommunityNameSet_Ljava_lang_String_ == null)
				cb_setCommunityNameSet_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetCommunityNameSet_Ljava_lang_String_);
			return cb_setCommunityNameSet_Ljava_lang_String_;
		}

		/// <summary>
		/// Turns the Java string argument into a managed one and assigns it through the virtual
		/// setter.
		/// </summary>
		static void n_SetCommunityNameSet_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Zebra.Sdk.Comm.Snmp.Internal.SnmpPreferences __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.Snmp.Internal.SnmpPreferences> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.CommunityNameSet = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getCommunityNameSet;
		static IntPtr id_setCommunityNameSet_Ljava_lang_String_;
		/// <summary>
		/// Second read-write string property, with the same caching, dispatch and reference cleanup
		/// as CommunityNameGet.
		/// </summary>
		public unsafe virtual string CommunityNameSet {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm.snmp.internal']/class[@name='SnmpPreferences']/method[@name='getCommunityNameSet' and count(parameter)=0]"
			[Register ("getCommunityNameSet", "()Ljava/lang/String;", "GetGetCommunityNameSetHandler")]
			get  {
				if (id_getCommunityNameSet == IntPtr.Zero)
					id_getCommunityNameSet = JNIEnv.GetMethodID (class_ref, "getCommunityNameSet", "()Ljava/lang/String;");
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getCommunityNameSet), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCommunityNameSet", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm.snmp.internal']/class[@name='SnmpPreferences']/method[@name='setCommunityNameSet' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setCommunityNameSet", "(Ljava/lang/String;)V", "GetSetCommunityNameSet_Ljava_lang_String_Handler")]
			set {
				if (id_setCommunityNameSet_Ljava_lang_String_ == IntPtr.Zero)
					id_setCommunityNameSet_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setCommunityNameSet", "(Ljava/lang/String;)V");
				// Local reference for the value; it is freed below once the Java call returns.
				IntPtr native_value = JNIEnv.NewString (value);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_value);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setCommunityNameSet_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCommunityNameSet", "(Ljava/lang/String;)V"), __args);
				// The reference is freed on both paths, since it is deleted after the if/else.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Handler delegate for overrides of MaxRetries; an int needs no string conversion or
		/// reference cleanup.
		/// </summary>
		static Delegate cb_getMaxRetries;
#pragma warning disable 0169
		static Delegate GetGetMaxRetriesHandler ()
		{
			if (cb_getMaxRetries == null)
				cb_getMaxRetries = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMaxRetries);
			return cb_getMaxRetries;
		}

		/// <summary>
		/// Returns the managed int unchanged; it goes to Java as a primitive.
		/// </summary>
		static int n_GetMaxRetries (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zebra.Sdk.Comm.Snmp.Internal.SnmpPreferences __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.Snmp.Internal.SnmpPreferences> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MaxRetries;
		}
#pragma warning restore 0169

		static IntPtr id_getMaxRetries;
		/// <summary>
		/// Read-only int taken from the Java getter; there is no setter, so only the getter has a
		/// handler.
		/// </summary>
		public virtual int MaxRetries {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm.snmp.internal']/class[@name='SnmpPreferences']/method[@name='getMaxRetries' and count(parameter)=0]"
			[Register ("getMaxRetries", "()I", "GetGetMaxRetriesHandler")]
			get  {
				if (id_getMaxRetries == IntPtr.Zero)
					id_getMaxRetries = JNIEnv.GetMethodID (class_ref, "getMaxRetries", "()I");
				// Same split as the string getters: CallIntMethod for this exact type,
				// CallNonvirtualIntMethod on ThresholdClass for a subclass.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getMaxRetries);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMaxRetries", "()I"));
			}
		}

		/// <summary>
		/// Handler delegate for overrides of TimeoutGet, created on first request.
		/// </summary>
		static Delegate cb_getTimeoutGet;
#pragma warning disable 0169
		static Delegate GetGetTimeoutGetHandler ()
		{
			if (cb_getTimeoutGet == null)
				cb_getTimeoutGet = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetTimeoutGet);
			return cb_getTimeoutGet;
		}

		static int n_GetTimeoutGet (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zebra.Sdk.Comm.Snmp.Internal.SnmpPreferences __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.Snmp.Internal.SnmpPreferences> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.TimeoutGet;
		}
#pragma warning restore 0169

		static IntPtr id_getTimeoutGet;
		/// <summary>
		/// Read-only int from the Java getTimeoutGet method, dispatched like MaxRetries.
		/// </summary>
		public virtual int TimeoutGet {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm.snmp.internal']/class[@name='SnmpPreferences']/method[@name='getTimeoutGet' and count(parameter)=0]"
			[Register ("getTimeoutGet", "()I", "GetGetTimeoutGetHandler")]
			get  {
				if (id_getTimeoutGet == IntPtr.Zero)
					id_getTimeoutGet = JNIEnv.GetMethodID (class_ref, "getTimeoutGet", "()I");
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getTimeoutGet);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTimeoutGet", "()I"));
			}
		}

		/// <summary>
		/// Handler delegate for overrides of TimeoutSet, created on first request.
		/// </summary>
		static Delegate cb_getTimeoutSet;
#pragma warning disable 0169
		static Delegate GetGetTimeoutSetHandler ()
		{
			if (cb_getTimeoutSet == null)
				cb_getTimeoutSet = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetTimeoutSet);
			return cb_getTimeoutSet;
		}

		static int n_GetTimeoutSet (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zebra.Sdk.Comm.Snmp.Internal.SnmpPreferences __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.Snmp.Internal.SnmpPreferences> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.TimeoutSet;
		}
#pragma warning restore 0169

		static IntPtr id_getTimeoutSet;
		/// <summary>
		/// Read-only int from the Java getTimeoutSet method; despite its name, this wrapper exposes
		/// no way to change it.
		/// </summary>
		public virtual int TimeoutSet {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm.snmp.internal']/class[@name='SnmpPreferences']/method[@name='getTimeoutSet' and count(parameter)=0]"
			[Register ("getTimeoutSet", "()I", "GetGetTimeoutSetHandler")]
			get  {
				if (id_getTimeoutSet == IntPtr.Zero)
					id_getTimeoutSet = JNIEnv.GetMethodID (class_ref, "getTimeoutSet", "()I");
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getTimeoutSet);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTimeoutSet", "()I"));
			}
		}
	}
}
