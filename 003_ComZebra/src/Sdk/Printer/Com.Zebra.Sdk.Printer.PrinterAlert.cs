/*
 * Wraps a Java printer-alert object so C# code can create one and read its settings through JNI.
 * The constructors build the Java instance and attach its handle to this wrapper. Each property
 * getter looks up and caches a Java method ID on first use, calls into Java, and converts the
 * result to a .NET value. The n_ methods and their Get...Handler factories work in the other
 * direction: they let Java call a getter on a managed subclass by reading the managed property and
 * turning it back into a JNI value. All method-ID lookups share the class reference cached by
 * class_ref.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Printer {


	/// <summary>
	/// <para>Configuration for printer alerts.</para>
	/// </summary>
	/// <remarks>
	/// <para>Configuration for printer alerts.</para>
	/// </remarks>
	[global::Android.Runtime.Register ("com/zebra/sdk/printer/PrinterAlert", DoNotGenerateAcw=true)]
	public class PrinterAlert : global::Java.Lang.Object, global::Java.IO.ISerializable {
		/// <summary>
		/// Cached JNI reference to the Java class. It starts as IntPtr.Zero and is filled through
		/// the ref argument on the first read of class_ref, so later reads reuse it instead of
		/// searching again.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// The field is passed by ref so FindClass can store the class it resolves, and the
				// lookup runs once rather than on every constructor or getter call.
				return JNIEnv.FindClass ("com/zebra/sdk/printer/PrinterAlert", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType name the class that declares the wrapped Java methods.
		/// When the runtime type differs from ThresholdType, meaning a managed subclass, the
		/// getters make a nonvirtual call on ThresholdClass. This runs the Java implementation
		/// instead of dispatching back into a managed override.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (PrinterAlert); }
		}

		/// <summary>
		/// Used to wrap a Java reference that already exists. The transfer argument says whether
		/// this wrapper takes ownership of that reference and becomes responsible for releasing it.
		/// </summary>
		protected PrinterAlert (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached JNI method ID for the eight-argument Java constructor. It stays IntPtr.Zero until
		/// the first direct construction looks it up.
		/// </summary>
		static IntPtr id_ctor_Lcom_zebra_sdk_settings_AlertCondition_Lcom_zebra_sdk_settings_AlertDestination_Ljava_lang_String_ZZLjava_lang_String_IZ;
		[global::Android.Runtime.Register (".ctor", "(Lcom/zebra/sdk/settings/AlertCondition;Lcom/zebra/sdk/settings/AlertDestination;Ljava/lang/String;ZZLjava/lang/String;IZ)V", "")]
		public PrinterAlert (global::Com.Zebra.Sdk.Settings.AlertCondition condition, global::Com.Zebra.Sdk.Settings.AlertDestination destination, string destinationAddress, bool isOnSet, bool isOnClear, string sgdName, int port, bool quelling) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java peer is already attached. Building another one would
			// leave two Java objects behind one wrapper, so the constructor returns at once.
			if (Handle != IntPtr.Zero)
				return;

			// Both strings are converted to Java local references before the branch, so each of
			// the two paths below must delete them.
			IntPtr native_destinationAddress = JNIEnv.NewString (destinationAddress);
			IntPtr native_sgdName = JNIEnv.NewString (sgdName);
			// For a managed subclass, creation goes by the subclass type and the signature string.
			// This lets the runtime build the Java class registered for that subclass rather than
			// using the cached PrinterAlert constructor ID.
			if (GetType () != typeof (PrinterAlert)) {
				// StartCreateInstance allocates the Java object. TransferLocalRef hands its local
				// reference to SetHandle, which makes it this wrapper's Handle.
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Lcom/zebra/sdk/settings/AlertCondition;Lcom/zebra/sdk/settings/AlertDestination;Ljava/lang/String;ZZLjava/lang/String;IZ)V", new JValue (condition), new JValue (destination), new JValue (native_destinationAddress), new JValue (isOnSet), new JValue (isOnClear), new JValue (native_sgdName), new JValue (port), new JValue (quelling)),
						JniHandleOwnership.TransferLocalRef);
				// FinishCreateInstance then runs the Java constructor with the same arguments.
				// Handle is already set at this point, so any call Java makes back into managed
				// code during construction can find this wrapper.
				JNIEnv.FinishCreateInstance (Handle, "(Lcom/zebra/sdk/settings/AlertCondition;Lcom/zebra/sdk/settings/AlertDestination;Ljava/lang/String;ZZLjava/lang/String;IZ)V", new JValue (condition), new JValue (destination), new JValue (native_destinationAddress), new JValue (isOnSet), new JValue (isOnClear), new JValue (native_sgdName), new JValue (port), new JValue (quelling));
				// The local references to the strings are deleted only after the Java constructor
				// has consumed them. Deleting them earlier would pass invalid references.
				JNIEnv.DeleteLocalRef (native_destinationAddress);
				JNIEnv.DeleteLocalRef (native_sgdName);
				// Returning here keeps the direct-construction path below from creating a second
				// Java object.
				return;
			}

			// The constructor ID is looked up on the first direct construction and reused for
			// every later one.
			if (id_ctor_Lcom_zebra_sdk_settings_AlertCondition_Lcom_zebra_sdk_settings_AlertDestination_Ljava_lang_String_ZZLjava_lang_String_IZ == IntPtr.Zero)
				id_ctor_Lcom_zebra_sdk_settings_AlertCondition_Lcom_zebra_sdk_settings_AlertDestination_Ljava_lang_String_ZZLjava_lang_String_IZ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/zebra/sdk/settings/AlertCondition;Lcom/zebra/sdk/settings/AlertDestination;Ljava/lang/String;ZZLjava/lang/String;IZ)V");
			// The same two-step create, as in the subclass path, but aimed at class_ref with the
			// cached ID. The new local reference is handed over to become Handle.
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_zebra_sdk_settings_AlertCondition_Lcom_zebra_sdk_settings_AlertDestination_Ljava_lang_String_ZZLjava_lang_String_IZ, new JValue (condition), new JValue (destination), new JValue (native_destinationAddress), new JValue (isOnSet), new JValue (isOnClear), new JValue (native_sgdName), new JValue (port), new JValue (quelling)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_zebra_sdk_settings_AlertCondition_Lcom_zebra_sdk_settings_AlertDestination_Ljava_lang_String_ZZLjava_lang_String_IZ, new JValue (condition), new JValue (destination), new JValue (native_destinationAddress), new JValue (isOnSet), new JValue (isOnClear), new JValue (native_sgdName), new JValue (port), new JValue (quelling));
			JNIEnv.DeleteLocalRef (native_destinationAddress);
			JNIEnv.DeleteLocalRef (native_sgdName);
			// KeepAlive keeps the condition and destination wrappers reachable until this point.
			// Their Java references therefore stay valid while the JValue arguments built from
			// them are in use.
			GC.KeepAlive (condition);
			GC.KeepAlive (destination);
		}

		/// <summary>
		/// Cached method ID for the seven-argument Java constructor, which has no
		/// destinationAddress parameter.
		/// </summary>
		static IntPtr id_ctor_Lcom_zebra_sdk_settings_AlertCondition_Lcom_zebra_sdk_settings_AlertDestination_ZZLjava_lang_String_IZ;
		[global::Android.Runtime.Register (".ctor", "(Lcom/zebra/sdk/settings/AlertCondition;Lcom/zebra/sdk/settings/AlertDestination;ZZLjava/lang/String;IZ)V", "")]
		public PrinterAlert (global::Com.Zebra.Sdk.Settings.AlertCondition condition, global::Com.Zebra.Sdk.Settings.AlertDestination destination, bool isOnSet, bool isOnClear, string sgdName, int port, bool quelling) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as in the first constructor: an object that already has a Java peer is
			// not constructed a second time.
			if (Handle != IntPtr.Zero)
				return;

			// Only sgdName needs a Java string here, so it is the only local reference deleted on
			// each path.
			IntPtr native_sgdName = JNIEnv.NewString (sgdName);
			// Subclass path: the runtime picks the Java class registered for the managed type and
			// matches the constructor by its signature string.
			if (GetType () != typeof (PrinterAlert)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Lcom/zebra/sdk/settings/AlertCondition;Lcom/zebra/sdk/settings/AlertDestination;ZZLjava/lang/String;IZ)V", new JValue (condition), new JValue (destination), new JValue (isOnSet), new JValue (isOnClear), new JValue (native_sgdName), new JValue (port), new JValue (quelling)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lcom/zebra/sdk/settings/AlertCondition;Lcom/zebra/sdk/settings/AlertDestination;ZZLjava/lang/String;IZ)V", new JValue (condition), new JValue (destination), new JValue (isOnSet), new JValue (isOnClear), new JValue (native_sgdName), new JValue (port), new JValue (quelling));
				JNIEnv.DeleteLocalRef (native_sgdName);
				return;
			}

			// Looked up once, then shared by every later direct construction through this
			// overload.
			if (id_ctor_Lcom_zebra_sdk_settings_AlertCondition_Lcom_zebra_sdk_settings_AlertDestination_ZZLjava_lang_String_IZ == IntPtr.Zero)
				id_ctor_Lcom_zebra_sdk_settings_AlertCondition_Lcom_zebra_sdk_settings_AlertDestination_ZZLjava_lang_String_IZ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/zebra/sdk/settings/AlertCondition;Lcom/zebra/sdk/settings/AlertDestination;ZZLjava/lang/String;IZ)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_zebra_sdk_settings_AlertCondition_Lcom_zebra_sdk_settings_AlertDestination_ZZLjava_lang_String_IZ, new JValue (condition), new JValue (destination), new JValue (isOnSet), new JValue (isOnClear), new JValue (native_sgdName), new JValue (port), new JValue (quelling)),
					JniHandleOwnership.TransferLocalRef);
			// Runs the Java constructor after Handle has been set, with the same argument order as
			// the signature: condition, destination, isOnSet, isOnClear, sgdName, port, quelling.
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_zebra_sdk_settings_AlertCondition_Lcom_zebra_sdk_settings_AlertDestination_ZZLjava_lang_String_IZ, new JValue (condition), new JValue (destination), new JValue (isOnSet), new JValue (isOnClear), new JValue (native_sgdName), new JValue (port), new JValue (quelling));
			JNIEnv.DeleteLocalRef (native_sgdName);
			// Holds the two argument wrappers until the Java constructor has finished using their
			// references.
			GC.KeepAlive (condition);
			GC.KeepAlive (destination);
		}

		/// <summary>
		/// Cached delegate that Java uses to reach Condition on a managed subclass. It is built on
		/// first request and then reused.
		/// </summary>
		static Delegate cb_getCondition;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on Condition. It creates the delegate once through
		/// JNINativeWrapper and returns the same instance on later calls.
		/// </summary>
		static Delegate GetGetConditionHandler ()
		{
			if (cb_getCondition == null)
				cb_getCondition = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCondition);
			return cb_getCondition;
		}

		/// <summary>
		/// Entry point when Java calls getCondition on a managed subclass. It maps native__this to
		/// the existing managed wrapper without taking ownership, then reads the managed property,
		/// which may be overridden.
		/// </summary>
		static IntPtr n_GetCondition (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zebra.Sdk.Printer.PrinterAlert __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.PrinterAlert> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed result is turned into a new local JNI reference, because Java expects a
			// reference it can use after this method returns.
			return JNIEnv.ToLocalJniHandle (__this.Condition);
		}
#pragma warning restore 0169

		static IntPtr id_getCondition;
		/// <summary>
		/// Reads the alert condition from the Java object and returns it as a managed
		/// AlertCondition wrapper.
		/// </summary>
		public unsafe virtual global::Com.Zebra.Sdk.Settings.AlertCondition Condition {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer']/class[@name='PrinterAlert']/method[@name='getCondition' and count(parameter)=0]"
			[Register ("getCondition", "()Lcom/zebra/sdk/settings/AlertCondition;", "GetGetConditionHandler")]
			get {
				// The method ID is cached on the first read and reused afterward.
				if (id_getCondition == IntPtr.Zero)
					id_getCondition = JNIEnv.GetMethodID (class_ref, "getCondition", "()Lcom/zebra/sdk/settings/AlertCondition;");

				// Both branches pass the returned local reference to GetObject with
				// TransferLocalRef, so the wrapper takes it over and releases it. The nonvirtual
				// branch looks up its method ID on ThresholdClass on every call instead of using
				// the cached one.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Settings.AlertCondition> (JNIEnv.CallObjectMethod (Handle, id_getCondition), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Settings.AlertCondition> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCondition", "()Lcom/zebra/sdk/settings/AlertCondition;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate through which Java reaches Destination on a managed subclass.
		/// </summary>
		static Delegate cb_getDestination;
#pragma warning disable 0169
		static Delegate GetGetDestinationHandler ()
		{
			if (cb_getDestination == null)
				cb_getDestination = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDestination);
			return cb_getDestination;
		}

		/// <summary>
		/// Java-to-managed callback for getDestination. It returns the managed Destination value as
		/// a new local reference.
		/// </summary>
		static IntPtr n_GetDestination (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zebra.Sdk.Printer.PrinterAlert __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.PrinterAlert> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Destination);
		}
#pragma warning restore 0169

		static IntPtr id_getDestination;
		/// <summary>
		/// Reads the alert destination through the same pattern as Condition: a cached ID for the
		/// exact type, and a nonvirtual call for a subclass.
		/// </summary>
		public unsafe virtual global::Com.Zebra.Sdk.Settings.AlertDestination Destination {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer']/class[@name='PrinterAlert']/method[@name='getDestination' and count(parameter)=0]"
			[Register ("getDestination", "()Lcom/zebra/sdk/settings/AlertDestination;", "GetGetDestinationHandler")]
			get {
				if (id_getDestination == IntPtr.Zero)
					id_getDestination = JNIEnv.GetMethodID (class_ref, "getDestination", "()Lcom/zebra/sdk/settings/AlertDestination;");

				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Settings.AlertDestination> (JNIEnv.CallObjectMethod (Handle, id_getDestination), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Settings.AlertDestination> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDestination", "()Lcom/zebra/sdk/settings/AlertDestination;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate through which Java reaches DestinationAddress on a managed subclass.
		/// </summary>
		static Delegate cb_getDestinationAddress;
#pragma warning disable 0169
		static Delegate GetGetDestinationAddressHandler ()
		{
			if (cb_getDestinationAddress == null)
				cb_getDestinationAddress = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDestinationAddress);
			return cb_getDestinationAddress;
		}

		static IntPtr n_GetDestinationAddress (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zebra.Sdk.Printer.PrinterAlert __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.PrinterAlert> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed string is converted into a new Java string, because Java cannot receive
			// a .NET string directly.
			return JNIEnv.NewString (__this.DestinationAddress);
		}
#pragma warning restore 0169

		static IntPtr id_getDestinationAddress;
		/// <summary>
		/// Returns the destination address held by the Java object as a .NET string.
		/// </summary>
		public unsafe virtual string DestinationAddress {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer']/class[@name='PrinterAlert']/method[@name='getDestinationAddress' and count(parameter)=0]"
			[Register ("getDestinationAddress", "()Ljava/lang/String;", "GetGetDestinationAddressHandler")]
			get {
				if (id_getDestinationAddress == IntPtr.Zero)
					id_getDestinationAddress = JNIEnv.GetMethodID (class_ref, "getDestinationAddress", "()Ljava/lang/String;");

				// GetString copies the Java string into a .NET string, and TransferLocalRef lets
				// it release the local reference afterward.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getDestinationAddress), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDestinationAddress", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate through which Java reaches DestinationAsSgdString on a managed subclass.
		/// </summary>
		static Delegate cb_getDestinationAsSgdString;
#pragma warning disable 0169
		static Delegate GetGetDestinationAsSgdStringHandler ()
		{
			if (cb_getDestinationAsSgdString == null)
				cb_getDestinationAsSgdString = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDestinationAsSgdString);
			return cb_getDestinationAsSgdString;
		}

		static IntPtr n_GetDestinationAsSgdString (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zebra.Sdk.Printer.PrinterAlert __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.PrinterAlert> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed value back into a Java string for the calling Java code.
			return JNIEnv.NewString (__this.DestinationAsSgdString);
		}
#pragma warning restore 0169

		static IntPtr id_getDestinationAsSgdString;
		/// <summary>
		/// Returns the string produced by the Java getDestinationAsSgdString method, converted the
		/// same way as DestinationAddress.
		/// </summary>
		public unsafe virtual string DestinationAsSgdString {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer']/class[@name='PrinterAlert']/method[@name='getDestinationAsSgdString' and count(parameter)=0]"
			[Register ("getDestinationAsSgdString", "()Ljava/lang/String;", "GetGetDestinationAsSgdStringHandler")]
			get {
				if (id_getDestinationAsSgdString == IntPtr.Zero)
					id_getDestinationAsSgdString = JNIEnv.GetMethodID (class_ref, "getDestinationAsSgdString", "()Ljava/lang/String;");

				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getDestinationAsSgdString), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDestinationAsSgdString", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate through which Java reaches IsOnClear on a managed subclass.
		/// </summary>
		static Delegate cb_isOnClear;
#pragma warning disable 0169
		static Delegate GetIsOnClearHandler ()
		{
			if (cb_isOnClear == null)
				cb_isOnClear = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsOnClear);
			return cb_isOnClear;
		}

		static bool n_IsOnClear (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zebra.Sdk.Printer.PrinterAlert __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.PrinterAlert> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A boolean crosses JNI as a plain value, so no reference has to be created or
			// released.
			return __this.IsOnClear;
		}
#pragma warning restore 0169

		static IntPtr id_isOnClear;
		/// <summary>
		/// Reads the Java isOnClear flag, the value given as isOnClear when the object was
		/// constructed through a constructor here.
		/// </summary>
		public unsafe virtual bool IsOnClear {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer']/class[@name='PrinterAlert']/method[@name='isOnClear' and count(parameter)=0]"
			[Register ("isOnClear", "()Z", "GetIsOnClearHandler")]
			get {
				if (id_isOnClear == IntPtr.Zero)
					id_isOnClear = JNIEnv.GetMethodID (class_ref, "isOnClear", "()Z");

				// CallBooleanMethod returns the value directly, so unlike the object getters there
				// is nothing to wrap or free.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_isOnClear);
				else
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isOnClear", "()Z"));
			}
		}

		/// <summary>
		/// Cached delegate through which Java reaches IsOnSet on a managed subclass.
		/// </summary>
		static Delegate cb_isOnSet;
#pragma warning disable 0169
		static Delegate GetIsOnSetHandler ()
		{
			if (cb_isOnSet == null)
				cb_isOnSet = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsOnSet);
			return cb_isOnSet;
		}

		static bool n_IsOnSet (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zebra.Sdk.Printer.PrinterAlert __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.PrinterAlert> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsOnSet;
		}
#pragma warning restore 0169

		static IntPtr id_isOnSet;
		/// <summary>
		/// Reads the Java isOnSet flag, using the same exact-type and subclass dispatch as the
		/// other getters.
		/// </summary>
		public unsafe virtual bool IsOnSet {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer']/class[@name='PrinterAlert']/method[@name='isOnSet' and count(parameter)=0]"
			[Register ("isOnSet", "()Z", "GetIsOnSetHandler")]
			get {
				if (id_isOnSet == IntPtr.Zero)
					id_isOnSet = JNIEnv.GetMethodID (class_ref, "isOnSet", "()Z");

				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_isOnSet);
				else
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isOnSet", "()Z"));
			}
		}

		/// <summary>
		/// Cached delegate through which Java reaches Port on a managed subclass.
		/// </summary>
		static Delegate cb_getPort;
#pragma warning disable 0169
		static Delegate GetGetPortHandler ()
		{
			if (cb_getPort == null)
				cb_getPort = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetPort);
			return cb_getPort;
		}

		static int n_GetPort (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zebra.Sdk.Printer.PrinterAlert __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.PrinterAlert> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The int is returned to Java unchanged, with no conversion.
			return __this.Port;
		}
#pragma warning restore 0169

		static IntPtr id_getPort;
		/// <summary>
		/// Reads the integer port from the Java object. The value comes back by value, so no JNI
		/// reference is involved.
		/// </summary>
		public unsafe virtual int Port {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer']/class[@name='PrinterAlert']/method[@name='getPort' and count(parameter)=0]"
			[Register ("getPort", "()I", "GetGetPortHandler")]
			get {
				if (id_getPort == IntPtr.Zero)
					id_getPort = JNIEnv.GetMethodID (class_ref, "getPort", "()I");

				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod (Handle, id_getPort);
				else
					return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPort", "()I"));
			}
		}

		/// <summary>
		/// Cached delegate through which Java reaches Quelling on a managed subclass.
		/// </summary>
		static Delegate cb_getQuelling;
#pragma warning disable 0169
		static Delegate GetGetQuellingHandler ()
		{
			if (cb_getQuelling == null)
				cb_getQuelling = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetQuelling);
			return cb_getQuelling;
		}

		static bool n_GetQuelling (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zebra.Sdk.Printer.PrinterAlert __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.PrinterAlert> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Quelling;
		}
#pragma warning restore 0169

		static IntPtr id_getQuelling;
		/// <summary>
		/// Reads the Java quelling flag through getQuelling, which corresponds to the last
		/// constructor argument.
		/// </summary>
		public unsafe virtual bool Quelling {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer']/class[@name='PrinterAlert']/method[@name='getQuelling' and count(parameter)=0]"
			[Register ("getQuelling", "()Z", "GetGetQuellingHandler")]
			get {
				if (id_getQuelling == IntPtr.Zero)
					id_getQuelling = JNIEnv.GetMethodID (class_ref, "getQuelling", "()Z");

				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_getQuelling);
				else
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getQuelling", "()Z"));
			}
		}

		/// <summary>
		/// Cached delegate through which Java reaches SgdName on a managed subclass.
		/// </summary>
		static Delegate cb_getSgdName;
#pragma warning disable 0169
		static Delegate GetGetSgdNameHandler ()
		{
			if (cb_getSgdName == null)
				cb_getSgdName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSgdName);
			return cb_getSgdName;
		}

		static IntPtr n_GetSgdName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zebra.Sdk.Printer.PrinterAlert __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.PrinterAlert> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed SgdName into a new Java string for the calling Java code.
			return JNIEnv.NewString (__this.SgdName);
		}
#pragma warning restore 0169

		static IntPtr id_getSgdName;
		/// <summary>
		/// Returns the sgdName string held by the Java object as a .NET string.
		/// </summary>
		public unsafe virtual string SgdName {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer']/class[@name='PrinterAlert']/method[@name='getSgdName' and count(parameter)=0]"
			[Register ("getSgdName", "()Ljava/lang/String;", "GetGetSgdNameHandler")]
			get {
				if (id_getSgdName == IntPtr.Zero)
					id_getSgdName = JNIEnv.GetMethodID (class_ref, "getSgdName", "()Ljava/lang/String;");

				// The returned local reference is copied into a .NET string and released by
				// GetString, whichever branch made the call.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getSgdName), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSgdName", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
