/*
 * Exposes a Java firmware-updater class and its two nested discovery-handler classes to .NET
 * through JNI. Each member first resolves its Java class, field ID or method ID, caches it in a
 * static field, and then reads, writes or calls through the wrapped object's Handle. Calls from
 * .NET go out through JNIEnv. Calls that Java makes into members a managed subclass overrides come
 * back in through the static n_ methods, which the handler method named in each Register attribute
 * supplies to the runtime as delegates. Strings that cross the boundary become JNI local
 * references, and these are released once the call that needed them returns.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Printer.Internal {
	
	
	// Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FirmwareUpdaterLinkOsA']"
	[global::Android.Runtime.Register ("com/zebra/sdk/printer/internal/FirmwareUpdaterLinkOsA", DoNotGenerateAcw=true)]
	public abstract class FirmwareUpdaterLinkOsA : global::Java.Lang.Object, global::Com.Zebra.Sdk.Printer.Internal.IFirmwareUpdaterLinkOs {
		/// <summary>
		/// Java field ID shared by the getter and setter of the connection property below. Zero
		/// means it has not been looked up yet, and whichever accessor runs first fills it in.
		/// </summary>
		static IntPtr zebraPrinterConnection_jfieldId;
		/// <summary>
		/// JNIEnv.FindClass fills this in through class_ref. The new modifier hides the base
		/// class's field of the same name, so this type caches its own Java class instead of
		/// sharing the base class's.
		/// </summary>
		internal static new IntPtr java_class_handle;
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FirmwareUpdaterLinkOsA']/field[@name='zebraPrinterConnection']"
		[global::Android.Runtime.Register ("zebraPrinterConnection")]
		protected global::Com.Zebra.Sdk.Comm.IConnection ZebraPrinterConnection {
			get {
				// The descriptor "L...;" names an object type in JNI. If the name or the type did
				// not match the Java field, GetFieldID would fail instead of returning a usable
				// ID.
				if (zebraPrinterConnection_jfieldId == IntPtr.Zero) zebraPrinterConnection_jfieldId = JNIEnv.GetFieldID (class_ref, "zebraPrinterConnection", "Lcom/zebra/sdk/comm/Connection;");
				// GetObjectField returns a local reference to whatever object the Java field
				// currently holds. Each read therefore reflects the live Java state, not a copy
				// kept on the .NET side.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, zebraPrinterConnection_jfieldId);
				// TransferLocalRef hands the local reference to the wrapper, which takes over
				// releasing it. That is why no DeleteLocalRef follows here.
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.IConnection> (__ret, JniHandleOwnership.TransferLocalRef);
			} set {
				if (zebraPrinterConnection_jfieldId == IntPtr.Zero) zebraPrinterConnection_jfieldId = JNIEnv.GetFieldID (class_ref, "zebraPrinterConnection", "Lcom/zebra/sdk/comm/Connection;");
				// ToLocalJniHandle makes a fresh local reference for the managed value. After
				// SetField the Java field holds its own reference, so the local one can be deleted
				// straight away.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetField (Handle, zebraPrinterConnection_jfieldId, native_value);
				// Deleting the local reference at once stops repeated sets from piling up local
				// references on a thread that stays in native code.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
		
		/// <summary>
		/// Looks up the Java class by its JNI name. Because java_class_handle is passed by ref,
		/// only the first call does the lookup and later calls return the cached handle. Every
		/// field ID and method ID in this class is resolved against it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/zebra/sdk/printer/internal/FirmwareUpdaterLinkOsA", ref java_class_handle);
			}
		}
		
		/// <summary>
		/// The Java class that non-virtual calls are bound to when the runtime type is a managed
		/// subclass. See the GetType() == ThresholdType checks in each member.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}
		
		/// <summary>
		/// Every bridged member compares GetType() with this value. The result decides between a
		/// virtual JNI call and a non-virtual call pinned to ThresholdClass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (FirmwareUpdaterLinkOsA); }
		}
		
		/// <summary>
		/// Wraps a Java object that already exists, so no Java constructor runs. The transfer
		/// argument says whether the wrapper takes over the given reference or only borrows it.
		/// </summary>
		protected FirmwareUpdaterLinkOsA (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		/// <summary>
		/// Cached ID of the Java constructor that takes one printer argument. It is looked up only
		/// on the path for the exact type.
		/// </summary>
		static IntPtr id_ctor_Lcom_zebra_sdk_printer_ZebraPrinterLinkOs_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FirmwareUpdaterLinkOsA']/constructor[@name='FirmwareUpdaterLinkOsA' and count(parameter)=1 and parameter[1][@type='ZebraPrinterLinkOs']]"
		[global::Android.Runtime.Register (".ctor", "(Lcom/zebra/sdk/printer/ZebraPrinterLinkOs;)V", "")]
		public unsafe FirmwareUpdaterLinkOsA (global::Com.Zebra.Sdk.Printer.IZebraPrinterLinkOs p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java peer is already attached to this instance. Returning
			// here avoids creating a second Java object for the same wrapper.
			if (Handle != IntPtr.Zero)
				return;
		
			// For a managed subclass, the Java instance is created from the subclass's own Java
			// peer class, found through GetType(), with the same constructor signature.
			// StartCreateInstance allocates the object and FinishCreateInstance runs its
			// constructor. SetHandle in between binds the handle before the constructor body runs.
			if (GetType () != typeof (FirmwareUpdaterLinkOsA)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Lcom/zebra/sdk/printer/ZebraPrinterLinkOs;)V", new JValue (p0)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lcom/zebra/sdk/printer/ZebraPrinterLinkOs;)V", new JValue (p0));
				return;
			}
		
			// The constructor ID is looked up only once and reused by every later construction
			// that reaches this path.
			if (id_ctor_Lcom_zebra_sdk_printer_ZebraPrinterLinkOs_ == IntPtr.Zero)
				id_ctor_Lcom_zebra_sdk_printer_ZebraPrinterLinkOs_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/zebra/sdk/printer/ZebraPrinterLinkOs;)V");
			// TransferLocalRef lets the wrapper take over the local reference that
			// StartCreateInstance returns, so it is neither leaked nor deleted twice.
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_zebra_sdk_printer_ZebraPrinterLinkOs_, new JValue (p0)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_zebra_sdk_printer_ZebraPrinterLinkOs_, new JValue (p0));
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate that the runtime uses when Java calls getConnectionAddress. It is kept in a
		/// static field so that it stays reachable for as long as native code may call it.
		/// </summary>
		static Delegate cb_getConnectionAddress;
		/// <summary>
		/// Method ID for the virtual call path. The non-virtual branch below looks its ID up
		/// against ThresholdClass on every call and does not use this field.
		/// </summary>
		static IntPtr id_getConnectionAddress;
		/// <summary>
		/// Calls Java getConnectionAddress and copies the returned java.lang.String into a .NET
		/// string. With TransferLocalRef, GetString releases the Java string's local reference
		/// after the copy.
		/// </summary>
		protected virtual unsafe string ConnectionAddress {
			[global::Android.Runtime.Register ("getConnectionAddress", "()Ljava/lang/String;", "GetGetConnectionAddressHandler")]
			get {
				if (id_getConnectionAddress == IntPtr.Zero)
					id_getConnectionAddress = JNIEnv.GetMethodID (class_ref, "getConnectionAddress", "()Ljava/lang/String;");
				// When the instance is exactly ThresholdType, a normal virtual call is made.
				// Otherwise the call is bound non-virtually to ThresholdClass, so that a managed
				// override calling base reaches the Java implementation. A virtual call would
				// instead dispatch back through Java into the same override and recurse.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getConnectionAddress), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getConnectionAddress", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}
#pragma warning restore 0169
		
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on ConnectionAddress names this method as its connector. It wraps
		/// n_GetConnectionAddress with JNINativeWrapper.CreateDelegate on the first call and
		/// returns the cached delegate on later calls.
		/// </summary>
		static Delegate GetGetConnectionAddressHandler ()
		{
			if (cb_getConnectionAddress == null)
				cb_getConnectionAddress = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetConnectionAddress);
			return cb_getConnectionAddress;
		}
		
		/// <summary>
		/// Entry point when Java calls getConnectionAddress. It finds the wrapper for native__this
		/// without taking ownership (DoNotTransfer), reads the property so that a managed override
		/// runs, and returns a new Java string local reference as Java's result.
		/// </summary>
		static IntPtr n_GetConnectionAddress (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zebra.Sdk.Printer.Internal.FirmwareUpdaterLinkOsA __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.FirmwareUpdaterLinkOsA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ConnectionAddress);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector delegate for getConnectionPortNumber, cached for the same reachability reason
		/// as the address delegate.
		/// </summary>
		static Delegate cb_getConnectionPortNumber;
		static IntPtr id_getConnectionPortNumber;
		/// <summary>
		/// The Java descriptor "()Ljava/lang/String;" means the port number crosses JNI as text,
		/// not as an int. Callers who need a number must parse it themselves.
		/// </summary>
		protected virtual unsafe string ConnectionPortNumber {
			[global::Android.Runtime.Register ("getConnectionPortNumber", "()Ljava/lang/String;", "GetGetConnectionPortNumberHandler")]
			get {
				if (id_getConnectionPortNumber == IntPtr.Zero)
					id_getConnectionPortNumber = JNIEnv.GetMethodID (class_ref, "getConnectionPortNumber", "()Ljava/lang/String;");
				// This uses the same virtual or non-virtual choice as ConnectionAddress. With a
				// non-virtual call, a managed override that calls base still reaches Java's own
				// getConnectionPortNumber.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getConnectionPortNumber), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getConnectionPortNumber", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}
#pragma warning restore 0169
		
#pragma warning disable 0169
		/// <summary>
		/// Creates the port-number callback delegate once, and only when the runtime first asks for
		/// it through the Register connector.
		/// </summary>
		static Delegate GetGetConnectionPortNumberHandler ()
		{
			if (cb_getConnectionPortNumber == null)
				cb_getConnectionPortNumber = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetConnectionPortNumber);
			return cb_getConnectionPortNumber;
		}
		
		/// <summary>
		/// Copies the managed result into a new Java string, whose local reference becomes the
		/// native method's return value for Java to use.
		/// </summary>
		static IntPtr n_GetConnectionPortNumber (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zebra.Sdk.Printer.Internal.FirmwareUpdaterLinkOsA __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.FirmwareUpdaterLinkOsA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ConnectionPortNumber);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector delegate for getConnectionString, which the runtime looks up through the name
		/// given in the Register attribute below.
		/// </summary>
		static Delegate cb_getConnectionString;
		static IntPtr id_getConnectionString;
		/// <summary>
		/// Returns the Java object's connection string as a copied .NET string. Each access makes a
		/// fresh JNI call, so nothing is cached on the managed side.
		/// </summary>
		protected virtual unsafe string ConnectionString {
			[global::Android.Runtime.Register ("getConnectionString", "()Ljava/lang/String;", "GetGetConnectionStringHandler")]
			get {
				if (id_getConnectionString == IntPtr.Zero)
					id_getConnectionString = JNIEnv.GetMethodID (class_ref, "getConnectionString", "()Ljava/lang/String;");
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getConnectionString), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getConnectionString", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}
#pragma warning restore 0169
		
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds and caches the delegate that routes Java calls of getConnectionString to
		/// n_GetConnectionString.
		/// </summary>
		static Delegate GetGetConnectionStringHandler ()
		{
			if (cb_getConnectionString == null)
				cb_getConnectionString = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetConnectionString);
			return cb_getConnectionString;
		}
		
		/// <summary>
		/// Borrows native__this (DoNotTransfer) because Java still owns that reference for the rest
		/// of the call.
		/// </summary>
		static IntPtr n_GetConnectionString (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zebra.Sdk.Printer.Internal.FirmwareUpdaterLinkOsA __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.FirmwareUpdaterLinkOsA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ConnectionString);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate cb_isTcpConnection;
		static IntPtr id_isTcpConnection;
		/// <summary>
		/// Z in the descriptor "()Z" is the JNI code for boolean. The value comes back as a
		/// primitive, so unlike the string getters there is no local reference to release.
		/// </summary>
		protected virtual unsafe bool IsTcpConnection {
			[global::Android.Runtime.Register ("isTcpConnection", "()Z", "GetIsTcpConnectionHandler")]
			get {
				if (id_isTcpConnection == IntPtr.Zero)
					id_isTcpConnection = JNIEnv.GetMethodID (class_ref, "isTcpConnection", "()Z");
				// Virtual call for the exact type, and a non-virtual call pinned to ThresholdClass
				// for a subclass, as in the other bridged members.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isTcpConnection);
				else
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isTcpConnection", "()Z"));
			}
		}
#pragma warning restore 0169
		
#pragma warning disable 0169
		static Delegate GetIsTcpConnectionHandler ()
		{
			if (cb_isTcpConnection == null)
				cb_isTcpConnection = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsTcpConnection);
			return cb_isTcpConnection;
		}
		
		/// <summary>
		/// Returns the managed bool unchanged as the JNI boolean result. Nothing needs converting
		/// or freeing.
		/// </summary>
		static bool n_IsTcpConnection (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zebra.Sdk.Printer.Internal.FirmwareUpdaterLinkOsA __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.FirmwareUpdaterLinkOsA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsTcpConnection;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate cb_getPrinterMacAddressViaDiscovery;
		static IntPtr id_getPrinterMacAddressViaDiscovery;
		/// <summary>
		/// Fetches a string from Java getPrinterMacAddressViaDiscovery. The call runs on the
		/// calling thread and returns only when the Java method returns.
		/// </summary>
		protected virtual unsafe string PrinterMacAddressViaDiscovery {
			[global::Android.Runtime.Register ("getPrinterMacAddressViaDiscovery", "()Ljava/lang/String;", "GetGetPrinterMacAddressViaDiscoveryHandler")]
			get {
				if (id_getPrinterMacAddressViaDiscovery == IntPtr.Zero)
					id_getPrinterMacAddressViaDiscovery = JNIEnv.GetMethodID (class_ref, "getPrinterMacAddressViaDiscovery", "()Ljava/lang/String;");
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getPrinterMacAddressViaDiscovery), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPrinterMacAddressViaDiscovery", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}
#pragma warning restore 0169
		
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for getPrinterMacAddressViaDiscovery, following the same lazy
		/// pattern as the other connectors.
		/// </summary>
		static Delegate GetGetPrinterMacAddressViaDiscoveryHandler ()
		{
			if (cb_getPrinterMacAddressViaDiscovery == null)
				cb_getPrinterMacAddressViaDiscovery = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPrinterMacAddressViaDiscovery);
			return cb_getPrinterMacAddressViaDiscovery;
		}
		
		/// <summary>
		/// The string the managed property returns is copied into a new Java string, which is
		/// handed to Java as the result.
		/// </summary>
		static IntPtr n_GetPrinterMacAddressViaDiscovery (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zebra.Sdk.Printer.Internal.FirmwareUpdaterLinkOsA __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.FirmwareUpdaterLinkOsA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.PrinterMacAddressViaDiscovery);
		}
#pragma warning restore 0169

		/// <summary>
		/// Callback delegate and cached method ID for getNewConnection(String). The ID is filled in
		/// by GetNewConnection and the delegate by the handler below.
		/// </summary>
		static Delegate cb_getNewConnection_Ljava_lang_String_;
		static IntPtr id_getNewConnection_Ljava_lang_String_;

#pragma warning disable 0169
		static Delegate GetGetNewConnection_Ljava_lang_String_Handler ()
		{
			if (cb_getNewConnection_Ljava_lang_String_ == null)
				cb_getNewConnection_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetNewConnection_Ljava_lang_String_);
			return cb_getNewConnection_Ljava_lang_String_;
		}
		
		/// <summary>
		/// Java passes the string argument as a borrowed reference, so GetString copies it with
		/// DoNotTransfer and leaves deleting it to Java. The connection the managed method returns
		/// is turned into a fresh local reference by ToLocalJniHandle, and that reference is Java's
		/// return value.
		/// </summary>
		static IntPtr n_GetNewConnection_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Zebra.Sdk.Printer.Internal.FirmwareUpdaterLinkOsA __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.FirmwareUpdaterLinkOsA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetNewConnection (p0));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FirmwareUpdaterLinkOsA']/method[@name='getNewConnection' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getNewConnection", "(Ljava/lang/String;)Lcom/zebra/sdk/comm/Connection;", "GetGetNewConnection_Ljava_lang_String_Handler")]
		protected virtual unsafe global::Com.Zebra.Sdk.Comm.IConnection GetNewConnection (string p0)
		{
			// The ID is resolved against class_ref on first use. The descriptor
			// "(Ljava/lang/String;)Lcom/.../Connection;" means one string in and a connection
			// object out.
			if (id_getNewConnection_Ljava_lang_String_ == IntPtr.Zero)
				id_getNewConnection_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getNewConnection", "(Ljava/lang/String;)Lcom/zebra/sdk/comm/Connection;");
			// The argument is copied into a new Java string before the call, because JNI cannot
			// take a .NET string directly.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			global::Com.Zebra.Sdk.Comm.IConnection __ret;
			// GetObject with TransferLocalRef wraps the connection that is returned and takes over
			// its local reference on both branches.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.IConnection> (JNIEnv.CallObjectMethod  (Handle, id_getNewConnection_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.IConnection> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getNewConnection", "(Ljava/lang/String;)Lcom/zebra/sdk/comm/Connection;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			// Deleted only after the call has returned, because Java reads the string during the
			// call.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Delegate and method ID for getUpdatedFwVersion(String), which takes a string and returns
		/// a string.
		/// </summary>
		static Delegate cb_getUpdatedFwVersion_Ljava_lang_String_;
		static IntPtr id_getUpdatedFwVersion_Ljava_lang_String_;

#pragma warning disable 0169
		static Delegate GetGetUpdatedFwVersion_Ljava_lang_String_Handler ()
		{
			if (cb_getUpdatedFwVersion_Ljava_lang_String_ == null)
				cb_getUpdatedFwVersion_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetUpdatedFwVersion_Ljava_lang_String_);
			return cb_getUpdatedFwVersion_Ljava_lang_String_;
		}
		
		/// <summary>
		/// Data is copied in both directions. The argument is borrowed from Java and copied into
		/// .NET, and the result becomes a new Java string returned to the caller.
		/// </summary>
		static IntPtr n_GetUpdatedFwVersion_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Zebra.Sdk.Printer.Internal.FirmwareUpdaterLinkOsA __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.FirmwareUpdaterLinkOsA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.GetUpdatedFwVersion (p0));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FirmwareUpdaterLinkOsA']/method[@name='getUpdatedFwVersion' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getUpdatedFwVersion", "(Ljava/lang/String;)Ljava/lang/String;", "GetGetUpdatedFwVersion_Ljava_lang_String_Handler")]
		protected virtual unsafe string GetUpdatedFwVersion (string p0)
		{
			// Looked up once on first call. After that, only the non-virtual branch resolves an ID
			// again, against ThresholdClass.
			if (id_getUpdatedFwVersion_Ljava_lang_String_ == IntPtr.Zero)
				id_getUpdatedFwVersion_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getUpdatedFwVersion", "(Ljava/lang/String;)Ljava/lang/String;");
			// Creates one local reference for the argument, released after the call. The result's
			// reference is released by GetString through TransferLocalRef.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			string __ret;
			if (GetType () == ThresholdType)
				__ret = JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getUpdatedFwVersion_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getUpdatedFwVersion", "(Ljava/lang/String;)Ljava/lang/String;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// reestablishConnection has no method-ID field because its managed counterpart is
		/// abstract, so .NET never calls a Java implementation of it. This delegate is the only
		/// bridge, and it runs a subclass's override whenever Java calls the method.
		/// </summary>
		static Delegate cb_reestablishConnection_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// The runtime obtains this through the connector named on the abstract
		/// ReestablishConnection declaration. Every concrete subclass must supply the override that
		/// this delegate ends up calling.
		/// </summary>
		static Delegate GetReestablishConnection_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_Ljava_lang_String_Handler ()
		{
			if (cb_reestablishConnection_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_Ljava_lang_String_ == null)
				cb_reestablishConnection_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_ReestablishConnection_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_Ljava_lang_String_);
			return cb_reestablishConnection_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_Ljava_lang_String_;
		}
		
		/// <summary>
		/// Arguments arrive as the handler first and then the string, the reverse of
		/// updateFirmware's order (string, then handler). The descriptor in the Register attribute
		/// fixes this order. Both values are borrowed from Java, which keeps ownership.
		/// </summary>
		static void n_ReestablishConnection_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Zebra.Sdk.Printer.Internal.FirmwareUpdaterLinkOsA __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.FirmwareUpdaterLinkOsA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Zebra.Sdk.Printer.IFirmwareUpdateHandler p0 = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.IFirmwareUpdateHandler> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.ReestablishConnection (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FirmwareUpdaterLinkOsA']/method[@name='reestablishConnection' and count(parameter)=2 and parameter[1][@type='com.zebra.sdk.printer.FirmwareUpdateHandler'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("reestablishConnection", "(Lcom/zebra/sdk/printer/FirmwareUpdateHandler;Ljava/lang/String;)V", "GetReestablishConnection_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_Ljava_lang_String_Handler")]
		protected abstract void ReestablishConnection (global::Com.Zebra.Sdk.Printer.IFirmwareUpdateHandler p0, string p1);

		/// <summary>
		/// Callback delegate for the two-argument updateFirmware, used when a managed subclass
		/// overrides UpdateFirmware(string, handler).
		/// </summary>
		static Delegate cb_updateFirmware_Ljava_lang_String_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_;
#pragma warning disable 0169
		static Delegate GetUpdateFirmware_Ljava_lang_String_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_Handler ()
		{
			if (cb_updateFirmware_Ljava_lang_String_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_ == null)
				cb_updateFirmware_Ljava_lang_String_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_UpdateFirmware_Ljava_lang_String_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_);
			return cb_updateFirmware_Ljava_lang_String_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_;
		}
		
		/// <summary>
		/// Converts the borrowed Java string and the handler reference into managed objects, then
		/// calls the possibly overridden UpdateFirmware.
		/// </summary>
		static void n_UpdateFirmware_Ljava_lang_String_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Zebra.Sdk.Printer.Internal.FirmwareUpdaterLinkOsA __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.FirmwareUpdaterLinkOsA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Zebra.Sdk.Printer.IFirmwareUpdateHandler p1 = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.IFirmwareUpdateHandler> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.UpdateFirmware (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for the two-argument overload. It is separate from the three-argument
		/// overload's ID because the two descriptors differ.
		/// </summary>
		static IntPtr id_updateFirmware_Ljava_lang_String_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FirmwareUpdaterLinkOsA']/method[@name='updateFirmware' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.zebra.sdk.printer.FirmwareUpdateHandler']]"
		[global::Android.Runtime.Register ("updateFirmware", "(Ljava/lang/String;Lcom/zebra/sdk/printer/FirmwareUpdateHandler;)V", "GetUpdateFirmware_Ljava_lang_String_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_Handler")]
		public virtual unsafe void UpdateFirmware (string p0, global::Com.Zebra.Sdk.Printer.IFirmwareUpdateHandler p1)
		{
			// The descriptor "(Ljava/lang/String;Lcom/.../FirmwareUpdateHandler;)V" picks this
			// overload out from the one that also takes a long.
			if (id_updateFirmware_Ljava_lang_String_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_ == IntPtr.Zero)
				id_updateFirmware_Ljava_lang_String_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_ = JNIEnv.GetMethodID (class_ref, "updateFirmware", "(Ljava/lang/String;Lcom/zebra/sdk/printer/FirmwareUpdateHandler;)V");
			// Only the string needs a new local reference. The handler goes in as a JValue built
			// from its wrapper, so nothing is created or deleted for it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_updateFirmware_Ljava_lang_String_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_, new JValue (native_p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "updateFirmware", "(Ljava/lang/String;Lcom/zebra/sdk/printer/FirmwareUpdateHandler;)V"), new JValue (native_p0), new JValue (p1));
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Callback delegate for the three-argument updateFirmware. Its Action type carries a long
		/// between the two IntPtr arguments, matching J in the descriptor.
		/// </summary>
		static Delegate cb_updateFirmware_Ljava_lang_String_JLcom_zebra_sdk_printer_FirmwareUpdateHandler_;
#pragma warning disable 0169
		static Delegate GetUpdateFirmware_Ljava_lang_String_JLcom_zebra_sdk_printer_FirmwareUpdateHandler_Handler ()
		{
			if (cb_updateFirmware_Ljava_lang_String_JLcom_zebra_sdk_printer_FirmwareUpdateHandler_ == null)
				cb_updateFirmware_Ljava_lang_String_JLcom_zebra_sdk_printer_FirmwareUpdateHandler_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, long, IntPtr>) n_UpdateFirmware_Ljava_lang_String_JLcom_zebra_sdk_printer_FirmwareUpdateHandler_);
			return cb_updateFirmware_Ljava_lang_String_JLcom_zebra_sdk_printer_FirmwareUpdateHandler_;
		}
		
		/// <summary>
		/// p1 arrives as a plain long. JNI passes primitives by value, so unlike p0 and p2 it needs
		/// no lookup or copy.
		/// </summary>
		static void n_UpdateFirmware_Ljava_lang_String_JLcom_zebra_sdk_printer_FirmwareUpdateHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, long p1, IntPtr native_p2)
		{
			global::Com.Zebra.Sdk.Printer.Internal.FirmwareUpdaterLinkOsA __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.FirmwareUpdaterLinkOsA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Zebra.Sdk.Printer.IFirmwareUpdateHandler p2 = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.IFirmwareUpdateHandler> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.UpdateFirmware (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for the overload with descriptor
		/// "(Ljava/lang/String;JLcom/.../FirmwareUpdateHandler;)V". In that descriptor J marks a
		/// Java long, matched by the C# long parameter.
		/// </summary>
		static IntPtr id_updateFirmware_Ljava_lang_String_JLcom_zebra_sdk_printer_FirmwareUpdateHandler_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FirmwareUpdaterLinkOsA']/method[@name='updateFirmware' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='long'] and parameter[3][@type='com.zebra.sdk.printer.FirmwareUpdateHandler']]"
		[global::Android.Runtime.Register ("updateFirmware", "(Ljava/lang/String;JLcom/zebra/sdk/printer/FirmwareUpdateHandler;)V", "GetUpdateFirmware_Ljava_lang_String_JLcom_zebra_sdk_printer_FirmwareUpdateHandler_Handler")]
		public virtual unsafe void UpdateFirmware (string p0, long p1, global::Com.Zebra.Sdk.Printer.IFirmwareUpdateHandler p2)
		{
			if (id_updateFirmware_Ljava_lang_String_JLcom_zebra_sdk_printer_FirmwareUpdateHandler_ == IntPtr.Zero)
				id_updateFirmware_Ljava_lang_String_JLcom_zebra_sdk_printer_FirmwareUpdateHandler_ = JNIEnv.GetMethodID (class_ref, "updateFirmware", "(Ljava/lang/String;JLcom/zebra/sdk/printer/FirmwareUpdateHandler;)V");
			// The string is the only argument that needs a local reference. The long goes through
			// JValue by value and the handler by its existing reference.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_updateFirmware_Ljava_lang_String_JLcom_zebra_sdk_printer_FirmwareUpdateHandler_, new JValue (native_p0), new JValue (p1), new JValue (p2));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "updateFirmware", "(Ljava/lang/String;JLcom/zebra/sdk/printer/FirmwareUpdateHandler;)V"), new JValue (native_p0), new JValue (p1), new JValue (p2));
			// Freed after the call on either branch. If the Java method throws, execution does not
			// reach this line.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Callback delegate for waitForConnectionToSucceed, which takes one connection and returns
		/// nothing.
		/// </summary>
		static Delegate cb_waitForConnectionToSucceed_Lcom_zebra_sdk_comm_Connection_;
#pragma warning disable 0169
		static Delegate GetWaitForConnectionToSucceed_Lcom_zebra_sdk_comm_Connection_Handler ()
		{
			if (cb_waitForConnectionToSucceed_Lcom_zebra_sdk_comm_Connection_ == null)
				cb_waitForConnectionToSucceed_Lcom_zebra_sdk_comm_Connection_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_WaitForConnectionToSucceed_Lcom_zebra_sdk_comm_Connection_);
			return cb_waitForConnectionToSucceed_Lcom_zebra_sdk_comm_Connection_;
		}
		
		/// <summary>
		/// Wraps the connection reference that Java passes, without taking ownership, and hands it
		/// to the possibly overridden managed method.
		/// </summary>
		static void n_WaitForConnectionToSucceed_Lcom_zebra_sdk_comm_Connection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Zebra.Sdk.Printer.Internal.FirmwareUpdaterLinkOsA __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.FirmwareUpdaterLinkOsA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Zebra.Sdk.Comm.IConnection p0 = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.IConnection> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.WaitForConnectionToSucceed (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for waitForConnectionToSucceed(Connection).
		/// </summary>
		static IntPtr id_waitForConnectionToSucceed_Lcom_zebra_sdk_comm_Connection_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FirmwareUpdaterLinkOsA']/method[@name='waitForConnectionToSucceed' and count(parameter)=1 and parameter[1][@type='com.zebra.sdk.comm.Connection']]"
		[global::Android.Runtime.Register ("waitForConnectionToSucceed", "(Lcom/zebra/sdk/comm/Connection;)V", "GetWaitForConnectionToSucceed_Lcom_zebra_sdk_comm_Connection_Handler")]
		protected virtual unsafe void WaitForConnectionToSucceed (global::Com.Zebra.Sdk.Comm.IConnection p0)
		{
			// The only argument is an object passed by its existing reference, so unlike the
			// methods that take strings, no local reference is allocated or deleted around the
			// call.
			if (id_waitForConnectionToSucceed_Lcom_zebra_sdk_comm_Connection_ == IntPtr.Zero)
				id_waitForConnectionToSucceed_Lcom_zebra_sdk_comm_Connection_ = JNIEnv.GetMethodID (class_ref, "waitForConnectionToSucceed", "(Lcom/zebra/sdk/comm/Connection;)V");
			// The call is synchronous, so this method returns only when the Java method has
			// returned.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_waitForConnectionToSucceed_Lcom_zebra_sdk_comm_Connection_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "waitForConnectionToSucceed", "(Lcom/zebra/sdk/comm/Connection;)V"), new JValue (p0));
		}

		/// <summary>
		/// Callback delegate for waitForPrinterToComeOnlineViaSgdAndGetFwVer, which takes a
		/// connection and returns a string.
		/// </summary>
		static Delegate cb_waitForPrinterToComeOnlineViaSgdAndGetFwVer_Lcom_zebra_sdk_comm_Connection_;
#pragma warning disable 0169
		static Delegate GetWaitForPrinterToComeOnlineViaSgdAndGetFwVer_Lcom_zebra_sdk_comm_Connection_Handler ()
		{
			if (cb_waitForPrinterToComeOnlineViaSgdAndGetFwVer_Lcom_zebra_sdk_comm_Connection_ == null)
				cb_waitForPrinterToComeOnlineViaSgdAndGetFwVer_Lcom_zebra_sdk_comm_Connection_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WaitForPrinterToComeOnlineViaSgdAndGetFwVer_Lcom_zebra_sdk_comm_Connection_);
			return cb_waitForPrinterToComeOnlineViaSgdAndGetFwVer_Lcom_zebra_sdk_comm_Connection_;
		}
		
		/// <summary>
		/// Converts the connection reference from Java into a managed wrapper, then returns the
		/// managed method's string to Java as a new local reference.
		/// </summary>
		static IntPtr n_WaitForPrinterToComeOnlineViaSgdAndGetFwVer_Lcom_zebra_sdk_comm_Connection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Zebra.Sdk.Printer.Internal.FirmwareUpdaterLinkOsA __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.FirmwareUpdaterLinkOsA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Zebra.Sdk.Comm.IConnection p0 = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.IConnection> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.WaitForPrinterToComeOnlineViaSgdAndGetFwVer (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for waitForPrinterToComeOnlineViaSgdAndGetFwVer(Connection).
		/// </summary>
		static IntPtr id_waitForPrinterToComeOnlineViaSgdAndGetFwVer_Lcom_zebra_sdk_comm_Connection_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FirmwareUpdaterLinkOsA']/method[@name='waitForPrinterToComeOnlineViaSgdAndGetFwVer' and count(parameter)=1 and parameter[1][@type='com.zebra.sdk.comm.Connection']]"
		[global::Android.Runtime.Register ("waitForPrinterToComeOnlineViaSgdAndGetFwVer", "(Lcom/zebra/sdk/comm/Connection;)Ljava/lang/String;", "GetWaitForPrinterToComeOnlineViaSgdAndGetFwVer_Lcom_zebra_sdk_comm_Connection_Handler")]
		protected virtual unsafe string WaitForPrinterToComeOnlineViaSgdAndGetFwVer (global::Com.Zebra.Sdk.Comm.IConnection p0)
		{
			if (id_waitForPrinterToComeOnlineViaSgdAndGetFwVer_Lcom_zebra_sdk_comm_Connection_ == IntPtr.Zero)
				id_waitForPrinterToComeOnlineViaSgdAndGetFwVer_Lcom_zebra_sdk_comm_Connection_ = JNIEnv.GetMethodID (class_ref, "waitForPrinterToComeOnlineViaSgdAndGetFwVer", "(Lcom/zebra/sdk/comm/Connection;)Ljava/lang/String;");
			// There is no DeleteLocalRef in this method. The argument goes in by handle, and
			// GetString releases the only new reference, the returned string.
			string __ret;
			if (GetType () == ThresholdType)
				__ret = JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_waitForPrinterToComeOnlineViaSgdAndGetFwVer_Lcom_zebra_sdk_comm_Connection_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "waitForPrinterToComeOnlineViaSgdAndGetFwVer", "(Lcom/zebra/sdk/comm/Connection;)Ljava/lang/String;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Callback delegate for waitForPrinterToComeOnlineViaSnmpAndSubnetDiscovery, which takes a
		/// string and returns a string.
		/// </summary>
		static Delegate cb_waitForPrinterToComeOnlineViaSnmpAndSubnetDiscovery_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetWaitForPrinterToComeOnlineViaSnmpAndSubnetDiscovery_Ljava_lang_String_Handler ()
		{
			if (cb_waitForPrinterToComeOnlineViaSnmpAndSubnetDiscovery_Ljava_lang_String_ == null)
				cb_waitForPrinterToComeOnlineViaSnmpAndSubnetDiscovery_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WaitForPrinterToComeOnlineViaSnmpAndSubnetDiscovery_Ljava_lang_String_);
			return cb_waitForPrinterToComeOnlineViaSnmpAndSubnetDiscovery_Ljava_lang_String_;
		}
		
		/// <summary>
		/// Borrows and copies the incoming string, then copies the managed result into a new Java
		/// string returned to the caller.
		/// </summary>
		static IntPtr n_WaitForPrinterToComeOnlineViaSnmpAndSubnetDiscovery_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Zebra.Sdk.Printer.Internal.FirmwareUpdaterLinkOsA __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.FirmwareUpdaterLinkOsA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.WaitForPrinterToComeOnlineViaSnmpAndSubnetDiscovery (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for waitForPrinterToComeOnlineViaSnmpAndSubnetDiscovery(String).
		/// </summary>
		static IntPtr id_waitForPrinterToComeOnlineViaSnmpAndSubnetDiscovery_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FirmwareUpdaterLinkOsA']/method[@name='waitForPrinterToComeOnlineViaSnmpAndSubnetDiscovery' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("waitForPrinterToComeOnlineViaSnmpAndSubnetDiscovery", "(Ljava/lang/String;)Ljava/lang/String;", "GetWaitForPrinterToComeOnlineViaSnmpAndSubnetDiscovery_Ljava_lang_String_Handler")]
		protected virtual unsafe string WaitForPrinterToComeOnlineViaSnmpAndSubnetDiscovery (string p0)
		{
			if (id_waitForPrinterToComeOnlineViaSnmpAndSubnetDiscovery_Ljava_lang_String_ == IntPtr.Zero)
				id_waitForPrinterToComeOnlineViaSnmpAndSubnetDiscovery_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "waitForPrinterToComeOnlineViaSnmpAndSubnetDiscovery", "(Ljava/lang/String;)Ljava/lang/String;");
			// This method creates a local reference for its argument and deletes it after the
			// call, while GetString takes over the result's reference.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			string __ret;
			if (GetType () == ThresholdType)
				__ret = JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_waitForPrinterToComeOnlineViaSnmpAndSubnetDiscovery_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "waitForPrinterToComeOnlineViaSnmpAndSubnetDiscovery", "(Ljava/lang/String;)Ljava/lang/String;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Delegate and method ID for waitForPrinterToGoOffline, which has no arguments and no
		/// result (descriptor "()V").
		/// </summary>
		static Delegate cb_waitForPrinterToGoOffline;
		static IntPtr id_waitForPrinterToGoOffline;
#pragma warning disable 0169
		static Delegate GetWaitForPrinterToGoOfflineHandler ()
		{
			if (cb_waitForPrinterToGoOffline == null)
				cb_waitForPrinterToGoOffline = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_WaitForPrinterToGoOffline);
			return cb_waitForPrinterToGoOffline;
		}
		
		/// <summary>
		/// With no arguments and no return value, the bridge only locates the wrapper and calls the
		/// managed method.
		/// </summary>
		static void n_WaitForPrinterToGoOffline (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zebra.Sdk.Printer.Internal.FirmwareUpdaterLinkOsA __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.FirmwareUpdaterLinkOsA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.WaitForPrinterToGoOffline ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FirmwareUpdaterLinkOsA']/method[@name='waitForPrinterToGoOffline' and count(parameter)=0]"
		[global::Android.Runtime.Register ("waitForPrinterToGoOffline", "()V", "GetWaitForPrinterToGoOfflineHandler")]
		protected virtual unsafe void WaitForPrinterToGoOffline ()
		{
			// The ID is resolved once. The call then runs on the calling thread until Java
			// returns.
			if (id_waitForPrinterToGoOffline == IntPtr.Zero)
				id_waitForPrinterToGoOffline = JNIEnv.GetMethodID (class_ref, "waitForPrinterToGoOffline", "()V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_waitForPrinterToGoOffline);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "waitForPrinterToGoOffline", "()V"));
		}
		
		// Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FirmwareUpdaterLinkOsA']/class[@name='FullSubnetDiscoveryHandler']"
		[global::Android.Runtime.Register ("com/zebra/sdk/printer/internal/FirmwareUpdaterLinkOsA$FullSubnetDiscoveryHandler", DoNotGenerateAcw=true)]
		public sealed class FullSubnetDiscoveryHandler : global::Java.Lang.Object, global::Com.Zebra.Sdk.Printer.Discovery.IDiscoveryHandler {
			/// <summary>
			/// Field ID for the nested handler's address string, shared by both accessors of
			/// Address.
			/// </summary>
			static IntPtr address_jfieldId;
			/// <summary>
			/// Field ID for the handler's isFinished flag, separate from the field of the same name
			/// in SinglePrinterDiscoveryHandler because the two fields belong to different Java
			/// classes.
			/// </summary>
			static IntPtr isFinished_jfieldId;
			/// <summary>
			/// Cache for this nested class's own Java class handle, hiding the base field just as
			/// the outer type does.
			/// </summary>
			internal static new IntPtr java_class_handle;
			
			// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FirmwareUpdaterLinkOsA']/class[@name='FullSubnetDiscoveryHandler']/field[@name='address']"
			[global::Android.Runtime.Register ("address")]
			public string Address {
				get {
					// Each read calls into Java, so a value Java changes between reads is seen on
					// the next read.
					if (address_jfieldId == IntPtr.Zero) address_jfieldId = JNIEnv.GetFieldID (class_ref, "address", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, address_jfieldId);
					// GetString copies the Java string and releases its local reference. A string
					// field is handled with string conversions, not with object wrapping.
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					if (address_jfieldId == IntPtr.Zero) address_jfieldId = JNIEnv.GetFieldID (class_ref, "address", "Ljava/lang/String;");
					// A .NET string becomes a new Java string here. The field keeps its own
					// reference after SetField, so the local one is deleted next.
					IntPtr native_value = JNIEnv.NewString (value);
					JNIEnv.SetField (Handle, address_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
			
			// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FirmwareUpdaterLinkOsA']/class[@name='FullSubnetDiscoveryHandler']/field[@name='isFinished']"
			[global::Android.Runtime.Register ("isFinished")]
			public bool IsFinished {
				get {
					if (isFinished_jfieldId == IntPtr.Zero) isFinished_jfieldId = JNIEnv.GetFieldID (class_ref, "isFinished", "Z");
					// Reads the primitive boolean directly, with no reference to manage.
					return JNIEnv.GetBooleanField (Handle, isFinished_jfieldId);
				} set {
					if (isFinished_jfieldId == IntPtr.Zero) isFinished_jfieldId = JNIEnv.GetFieldID (class_ref, "isFinished", "Z");
					JNIEnv.SetField (Handle, isFinished_jfieldId, value);
				}
			}
			
			/// <summary>
			/// In a JNI class name, $ marks a nested Java class. This class_ref and its cached
			/// handle are separate from the outer class's.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/zebra/sdk/printer/internal/FirmwareUpdaterLinkOsA$FullSubnetDiscoveryHandler", ref java_class_handle);
				}
			}
			
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}
			
			protected override global::System.Type ThresholdType {
				get { return typeof (FullSubnetDiscoveryHandler); }
			}
			
			/// <summary>
			/// Wraps an existing Java handler object. It is internal, so outside code creates
			/// handlers through the public constructor instead.
			/// </summary>
			internal FullSubnetDiscoveryHandler (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
			static IntPtr id_ctor_Lcom_zebra_sdk_printer_internal_FirmwareUpdaterLinkOsA_Ljava_lang_String_;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FirmwareUpdaterLinkOsA']/class[@name='FullSubnetDiscoveryHandler']/constructor[@name='FirmwareUpdaterLinkOsA.FullSubnetDiscoveryHandler' and count(parameter)=2 and parameter[1][@type='FirmwareUpdaterLinkOsA'] and parameter[2][@type='java.lang.String']]"
			[global::Android.Runtime.Register (".ctor", "(Lcom/zebra/sdk/printer/internal/FirmwareUpdaterLinkOsA;Ljava/lang/String;)V", "")]
			public unsafe FullSubnetDiscoveryHandler (global::Com.Zebra.Sdk.Printer.Internal.FirmwareUpdaterLinkOsA __self, string p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A non-zero Handle means a Java peer is already attached, so no second Java
				// handler is created.
				if (Handle != IntPtr.Zero)
					return;
			
				// The string is created before the branch so that either path can pass it. Each
				// path deletes it before returning.
				IntPtr native_p1 = JNIEnv.NewString (p1);
				if (GetType () != typeof (FullSubnetDiscoveryHandler)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(L" + JNIEnv.GetJniName (GetType ().DeclaringType) + ";Ljava/lang/String;)V", new JValue (__self), new JValue (native_p1)),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(L" + JNIEnv.GetJniName (GetType ().DeclaringType) + ";Ljava/lang/String;)V", new JValue (__self), new JValue (native_p1));
					JNIEnv.DeleteLocalRef (native_p1);
					return;
				}
			
				// The Java constructor takes the enclosing FirmwareUpdaterLinkOsA as its first
				// argument, followed by the string, as the constructor of a non-static inner Java
				// class does.
				if (id_ctor_Lcom_zebra_sdk_printer_internal_FirmwareUpdaterLinkOsA_Ljava_lang_String_ == IntPtr.Zero) {
					id_ctor_Lcom_zebra_sdk_printer_internal_FirmwareUpdaterLinkOsA_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/zebra/sdk/printer/internal/FirmwareUpdaterLinkOsA;Ljava/lang/String;)V");
				}
			
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_zebra_sdk_printer_internal_FirmwareUpdaterLinkOsA_Ljava_lang_String_, new JValue (__self), new JValue (native_p1)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_zebra_sdk_printer_internal_FirmwareUpdaterLinkOsA_Ljava_lang_String_, new JValue (__self), new JValue (native_p1));
				JNIEnv.DeleteLocalRef (native_p1);
				// Keeps the managed outer wrapper reachable until this point, so that it cannot be
				// collected and its reference released while the constructor call is still using
				// its handle.
				GC.KeepAlive (__self);
			}
			/// <summary>
			/// Cached method ID for discoveryError(String), resolved against this nested class.
			/// </summary>
			static IntPtr id_discoveryError_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FirmwareUpdaterLinkOsA']/class[@name='FullSubnetDiscoveryHandler']/method[@name='discoveryError' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("discoveryError", "(Ljava/lang/String;)V", "")]
			public unsafe void DiscoveryError (string p0)
			{
				// The Register attribute gives no connector, and the class is sealed. Calls are
				// therefore always virtual, with no ThresholdType check and no n_ callback.
				if (id_discoveryError_Ljava_lang_String_ == IntPtr.Zero)
					id_discoveryError_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "discoveryError", "(Ljava/lang/String;)V");
				// The message is copied into a Java string for the call and freed right after it.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JNIEnv.CallVoidMethod (Handle, id_discoveryError_Ljava_lang_String_, new JValue (native_p0));
				JNIEnv.DeleteLocalRef (native_p0);
			}

			static IntPtr id_discoveryFinished;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FirmwareUpdaterLinkOsA']/class[@name='FullSubnetDiscoveryHandler']/method[@name='discoveryFinished' and count(parameter)=0]"
			[global::Android.Runtime.Register ("discoveryFinished", "()V", "")]
			public unsafe void DiscoveryFinished ()
			{
				// Resolved once. The call has no arguments and no result, so nothing needs
				// converting.
				if (id_discoveryFinished == IntPtr.Zero)
					id_discoveryFinished = JNIEnv.GetMethodID (class_ref, "discoveryFinished", "()V");
				JNIEnv.CallVoidMethod (Handle, id_discoveryFinished);
			}

			static IntPtr id_foundPrinter_Lcom_zebra_sdk_printer_discovery_DiscoveredPrinter_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FirmwareUpdaterLinkOsA']/class[@name='FullSubnetDiscoveryHandler']/method[@name='foundPrinter' and count(parameter)=1 and parameter[1][@type='com.zebra.sdk.printer.discovery.DiscoveredPrinter']]"
			[global::Android.Runtime.Register ("foundPrinter", "(Lcom/zebra/sdk/printer/discovery/DiscoveredPrinter;)V", "")]
			public unsafe void FoundPrinter (global::Com.Zebra.Sdk.Printer.Discovery.DiscoveredPrinter p0)
			{
				if (id_foundPrinter_Lcom_zebra_sdk_printer_discovery_DiscoveredPrinter_ == IntPtr.Zero)
					id_foundPrinter_Lcom_zebra_sdk_printer_discovery_DiscoveredPrinter_ = JNIEnv.GetMethodID (class_ref, "foundPrinter", "(Lcom/zebra/sdk/printer/discovery/DiscoveredPrinter;)V");
				// p0 goes in by its existing reference, so no local reference is made for it.
				JNIEnv.CallVoidMethod (Handle, id_foundPrinter_Lcom_zebra_sdk_printer_discovery_DiscoveredPrinter_, new JValue (p0));
				// Keeps p0's wrapper alive until the JNI call has finished using its handle.
				GC.KeepAlive (p0);
			}
			
		}
		
		// Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FirmwareUpdaterLinkOsA']/class[@name='SinglePrinterDiscoveryHandler']"
		[global::Android.Runtime.Register ("com/zebra/sdk/printer/internal/FirmwareUpdaterLinkOsA$SinglePrinterDiscoveryHandler", DoNotGenerateAcw=true)]
		public sealed class SinglePrinterDiscoveryHandler : global::Java.Lang.Object, global::Com.Zebra.Sdk.Printer.Discovery.IDiscoveryHandler {
			/// <summary>
			/// Field ID for this handler's isFinished flag. It is resolved against this class's own
			/// class_ref.
			/// </summary>
			static IntPtr isFinished_jfieldId;
			/// <summary>
			/// Field ID for the printer field, described as "Lcom/.../DiscoveredPrinter;", an
			/// object reference and not a string.
			/// </summary>
			static IntPtr printer_jfieldId;
			/// <summary>
			/// Per-class cache for the Java class handle, hiding the base field so that it is not
			/// shared.
			/// </summary>
			internal static new IntPtr java_class_handle;
			
			// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FirmwareUpdaterLinkOsA']/class[@name='SinglePrinterDiscoveryHandler']/field[@name='isFinished']"
			[global::Android.Runtime.Register ("isFinished")]
			public bool IsFinished {
				// There is no public constructor here, only the internal one that wraps a handle.
				// Instances therefore come from Java objects that already exist.
				get {
					if (isFinished_jfieldId == IntPtr.Zero) isFinished_jfieldId = JNIEnv.GetFieldID (class_ref, "isFinished", "Z");
					return JNIEnv.GetBooleanField (Handle, isFinished_jfieldId);
				} set {
					if (isFinished_jfieldId == IntPtr.Zero) isFinished_jfieldId = JNIEnv.GetFieldID (class_ref, "isFinished", "Z");
					JNIEnv.SetField (Handle, isFinished_jfieldId, value);
				}
			}
			
			// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FirmwareUpdaterLinkOsA']/class[@name='SinglePrinterDiscoveryHandler']/field[@name='printer']"
			[global::Android.Runtime.Register ("printer")]
			public global::Com.Zebra.Sdk.Printer.Discovery.DiscoveredPrinter Printer {
				get {
					if (printer_jfieldId == IntPtr.Zero) printer_jfieldId = JNIEnv.GetFieldID (class_ref, "printer", "Lcom/zebra/sdk/printer/discovery/DiscoveredPrinter;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, printer_jfieldId);
					// Wraps the DiscoveredPrinter object that Java holds, taking over the local
					// reference that GetObjectField returns.
					return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.DiscoveredPrinter> (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					if (printer_jfieldId == IntPtr.Zero) printer_jfieldId = JNIEnv.GetFieldID (class_ref, "printer", "Lcom/zebra/sdk/printer/discovery/DiscoveredPrinter;");
					// An object value uses ToLocalJniHandle, where Address uses NewString. Either
					// way, the temporary local reference is deleted once SetField has stored the
					// value.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetField (Handle, printer_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
			
			internal static IntPtr class_ref {
				get {
					// Resolves the nested Java class by its $-qualified name and caches it in
					// java_class_handle.
					return JNIEnv.FindClass ("com/zebra/sdk/printer/internal/FirmwareUpdaterLinkOsA$SinglePrinterDiscoveryHandler", ref java_class_handle);
				}
			}
			
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}
			
			protected override global::System.Type ThresholdType {
				get { return typeof (SinglePrinterDiscoveryHandler); }
			}
			
			/// <summary>
			/// Binds an existing Java handler to this wrapper. The transfer argument decides
			/// whether the given reference is taken over or borrowed.
			/// </summary>
			internal SinglePrinterDiscoveryHandler (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
			static IntPtr id_discoveryError_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FirmwareUpdaterLinkOsA']/class[@name='SinglePrinterDiscoveryHandler']/method[@name='discoveryError' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("discoveryError", "(Ljava/lang/String;)V", "")]
			public unsafe void DiscoveryError (string p0)
			{
				// Looked up once and reused. Because the class is sealed, the call is always
				// virtual.
				if (id_discoveryError_Ljava_lang_String_ == IntPtr.Zero)
					id_discoveryError_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "discoveryError", "(Ljava/lang/String;)V");
				// The error text becomes a temporary Java string that is released after the call.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JNIEnv.CallVoidMethod (Handle, id_discoveryError_Ljava_lang_String_, new JValue (native_p0));
				JNIEnv.DeleteLocalRef (native_p0);
			}

			static IntPtr id_discoveryFinished;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FirmwareUpdaterLinkOsA']/class[@name='SinglePrinterDiscoveryHandler']/method[@name='discoveryFinished' and count(parameter)=0]"
			[global::Android.Runtime.Register ("discoveryFinished", "()V", "")]
			public unsafe void DiscoveryFinished ()
			{
				// A method with no arguments, called virtually on the Java handler.
				if (id_discoveryFinished == IntPtr.Zero)
					id_discoveryFinished = JNIEnv.GetMethodID (class_ref, "discoveryFinished", "()V");
				JNIEnv.CallVoidMethod (Handle, id_discoveryFinished);
			}

			static IntPtr id_foundPrinter_Lcom_zebra_sdk_printer_discovery_DiscoveredPrinter_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FirmwareUpdaterLinkOsA']/class[@name='SinglePrinterDiscoveryHandler']/method[@name='foundPrinter' and count(parameter)=1 and parameter[1][@type='com.zebra.sdk.printer.discovery.DiscoveredPrinter']]"
			[global::Android.Runtime.Register ("foundPrinter", "(Lcom/zebra/sdk/printer/discovery/DiscoveredPrinter;)V", "")]
			public unsafe void FoundPrinter (global::Com.Zebra.Sdk.Printer.Discovery.DiscoveredPrinter p0)
			{
				if (id_foundPrinter_Lcom_zebra_sdk_printer_discovery_DiscoveredPrinter_ == IntPtr.Zero)
					id_foundPrinter_Lcom_zebra_sdk_printer_discovery_DiscoveredPrinter_ = JNIEnv.GetMethodID (class_ref, "foundPrinter", "(Lcom/zebra/sdk/printer/discovery/DiscoveredPrinter;)V");
				// The printer argument goes in by its existing reference, and nothing is allocated
				// for it.
				JNIEnv.CallVoidMethod (Handle, id_foundPrinter_Lcom_zebra_sdk_printer_discovery_DiscoveredPrinter_, new JValue (p0));
				// Prevents p0's wrapper from being collected before the JNI call has used its
				// handle.
				GC.KeepAlive (p0);
			}
			
		}
		
	}
}
