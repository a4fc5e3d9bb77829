/*
 * Lets managed code drive a Java printer implementation object and lets Java calls reach managed
 * overrides of it. Every property accessor and method here caches a JNI method ID on first use. It
 * then calls the Java method virtually on Handle, or, for a managed subclass, calls the
 * ThresholdClass implementation nonvirtually. Strings and lists become local JNI references that
 * are deleted after the call, and returned references are wrapped with ownership handed over. The
 * static handler methods named in the Register attributes cache delegates to the n_ callbacks,
 * which find the managed peer, convert the arguments and call the virtual member.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Zebra.Sdk.Printer.Internal
{
	public partial class ZebraPrinterLinkOsImpl : global::Java.Lang.Object, global::Com.Zebra.Sdk.Printer.IZebraPrinterLinkOs, global::Com.Zebra.Sdk.Device.IDevice, global::Com.Zebra.Sdk.Settings.ISettingsProvider, global::Com.Zebra.Sdk.Device.IFileUtilLinkOs, global::Com.Zebra.Sdk.Printer.Internal.IAlertProvider, global::Com.Zebra.Sdk.Printer.Internal.IFirmwareUpdaterLinkOs, global::Com.Zebra.Sdk.Printer.Internal.IFontUtil, global::Com.Zebra.Sdk.Printer.Internal.IFormatUtilLinkOs, global::Com.Zebra.Sdk.Printer.Internal.IProfileUtil, global::Com.Zebra.Sdk.Printer.Internal.IToolsUtilLinkOs, global::Com.Zebra.Sdk.Printer.IZebraPrinter, global::Com.Zebra.Sdk.Device.IFileUtil, global::Com.Zebra.Sdk.Printer.IFormatUtil, global::Com.Zebra.Sdk.Printer.IGraphicsUtil, global::Com.Zebra.Sdk.Printer.IToolsUtil
	{
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='ZebraPrinterLinkOsImpl']/method[@name='getConnection' and count(parameter)=0]"
		public virtual unsafe global::Com.Zebra.Sdk.Comm.IConnection Connection
		{
			// The Register attribute ties this getter to the Java method getConnection with a JNI
			// signature of no parameters and a Connection result. It also names
			// GetGetConnectionHandler as the connector the runtime asks for when a managed
			// subclass overrides the property.
			[global::Android.Runtime.Register ("getConnection", "()Lcom/zebra/sdk/comm/Connection;", "GetGetConnectionHandler")]
			get {
				// The method ID is resolved against class_ref only while the static field still
				// holds zero, so the first access pays for the lookup and later accesses reuse the
				// stored ID.
				if (id_getConnection == IntPtr.Zero)
					id_getConnection = JNIEnv.GetMethodID (class_ref, "getConnection", "()Lcom/zebra/sdk/comm/Connection;");
				// A plain virtual call is right only when the runtime type is exactly this binding
				// type. For a managed subclass, the else branch calls ThresholdClass's
				// implementation nonvirtually, so a subclass override that calls base is not sent
				// by Java straight back to the override. TransferLocalRef lets GetObject take over
				// and release the returned local reference.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.IConnection> (JNIEnv.CallObjectMethod (Handle, id_getConnection), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.IConnection> (JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getConnection", "()Lcom/zebra/sdk/comm/Connection;")), JniHandleOwnership.TransferLocalRef);
			}
			// The setter maps to setConnection, whose signature takes one Connection argument and
			// returns nothing; its connector,
			// GetSetConnection_Lcom_zebra_sdk_comm_Connection_Handler, appears further down.
			[global::Android.Runtime.Register ("setConnection", "(Lcom/zebra/sdk/comm/Connection;)V", "GetSetConnection_Lcom_zebra_sdk_comm_Connection_Handler")]
			set {
				// Same lazy lookup as the getter, but with its own static ID field, because getter
				// and setter are different Java methods.
				if (id_setConnection_Lcom_zebra_sdk_comm_Connection_ == IntPtr.Zero)
					id_setConnection_Lcom_zebra_sdk_comm_Connection_ = JNIEnv.GetMethodID (class_ref, "setConnection", "(Lcom/zebra/sdk/comm/Connection;)V");
				// JValue(value) passes the wrapper's existing Java handle, so no new reference is
				// created here and none has to be deleted afterwards.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setConnection_Lcom_zebra_sdk_comm_Connection_, new JValue (value));
				else {
					// Unlike the cached ID above, the nonvirtual path resolves the method ID
					// against ThresholdClass again on every call.
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setConnection", "(Lcom/zebra/sdk/comm/Connection;)V"), new JValue (value));
					// GC.KeepAlive keeps value's managed wrapper reachable until the JNI call
					// returns, so its Java reference cannot be released while Java is still
					// reading the argument.
					GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='ZebraPrinterLinkOsImpl']/method[@name='getCurrentStatus' and count(parameter)=0]"
		public virtual unsafe global::Com.Zebra.Sdk.Printer.PrinterStatus CurrentStatus
		{
			// getCurrentStatus takes no arguments and returns a PrinterStatus object, which
			// GetObject wraps in a managed peer.
			[global::Android.Runtime.Register ("getCurrentStatus", "()Lcom/zebra/sdk/printer/PrinterStatus;", "GetGetCurrentStatusHandler")]
			get {
				// Cached in its own static field, resolved on the first read only.
				if (id_getCurrentStatus == IntPtr.Zero)
					id_getCurrentStatus = JNIEnv.GetMethodID (class_ref, "getCurrentStatus", "()Lcom/zebra/sdk/printer/PrinterStatus;");
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.PrinterStatus> (JNIEnv.CallObjectMethod (Handle, id_getCurrentStatus), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.PrinterStatus> (JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCurrentStatus", "()Lcom/zebra/sdk/printer/PrinterStatus;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='ZebraPrinterLinkOsImpl']/method[@name='getGetCommunityName' and count(parameter)=0]"
		public virtual unsafe string GetCommunityName
		{
			// The Java getter is named getGetCommunityName and the setter setGetCommunityName, so
			// the managed property keeps the leading Get in its name.
			[global::Android.Runtime.Register ("getGetCommunityName", "()Ljava/lang/String;", "GetGetGetCommunityNameHandler")]
			get {
				if (id_getGetCommunityName == IntPtr.Zero)
					id_getGetCommunityName = JNIEnv.GetMethodID (class_ref, "getGetCommunityName", "()Ljava/lang/String;");
				// JNIEnv.GetString copies the returned Java string into a managed string, and
				// TransferLocalRef makes it free the returned local reference as well.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getGetCommunityName), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getGetCommunityName", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
			// Setter for the same property; its signature takes one java.lang.String and returns
			// nothing.
			[global::Android.Runtime.Register ("setGetCommunityName", "(Ljava/lang/String;)V", "GetSetGetCommunityName_Ljava_lang_String_Handler")]
			set {
				if (id_setGetCommunityName_Ljava_lang_String_ == IntPtr.Zero)
					id_setGetCommunityName_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setGetCommunityName", "(Ljava/lang/String;)V");
				// The managed value is copied into a new Java string, whose local reference is
				// owned by this method for the duration of the call.
				IntPtr native_value = JNIEnv.NewString (value);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setGetCommunityName_Ljava_lang_String_, new JValue (native_value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setGetCommunityName", "(Ljava/lang/String;)V"), new JValue (native_value));
				// The reference is deleted after either branch, so repeated sets do not pile up
				// entries in the JNI local reference table, which has limited room while managed
				// code runs inside a Java call.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='ZebraPrinterLinkOsImpl']/method[@name='getPortStatus' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Zebra.Sdk.Printer.TcpPortStatus> PortStatus
		{
			// The JNI signature only says java.util.List; the element type is not part of it, so
			// the managed side states TcpPortStatus through JavaList<T>.
			[global::Android.Runtime.Register ("getPortStatus", "()Ljava/util/List;", "GetGetPortStatusHandler")]
			get {
				if (id_getPortStatus == IntPtr.Zero)
					id_getPortStatus = JNIEnv.GetMethodID (class_ref, "getPortStatus", "()Ljava/util/List;");
				// FromJniHandle takes ownership of the returned local reference and presents the
				// Java list as an IList of TcpPortStatus.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JavaList<global::Com.Zebra.Sdk.Printer.TcpPortStatus>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getPortStatus), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaList<global::Com.Zebra.Sdk.Printer.TcpPortStatus>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPortStatus", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='ZebraPrinterLinkOsImpl']/method[@name='getPrinterControlLanguage' and count(parameter)=0]"
		public virtual unsafe global::Com.Zebra.Sdk.Printer.PrinterLanguage PrinterControlLanguage
		{
			// The language is returned as a wrapped Java PrinterLanguage object via GetObject, not
			// as a C# enum value.
			[global::Android.Runtime.Register ("getPrinterControlLanguage", "()Lcom/zebra/sdk/printer/PrinterLanguage;", "GetGetPrinterControlLanguageHandler")]
			get {
				if (id_getPrinterControlLanguage == IntPtr.Zero)
					id_getPrinterControlLanguage = JNIEnv.GetMethodID (class_ref, "getPrinterControlLanguage", "()Lcom/zebra/sdk/printer/PrinterLanguage;");
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.PrinterLanguage> (JNIEnv.CallObjectMethod (Handle, id_getPrinterControlLanguage), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.PrinterLanguage> (JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPrinterControlLanguage", "()Lcom/zebra/sdk/printer/PrinterLanguage;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='ZebraPrinterLinkOsImpl']/method[@name='getStorageInfo' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Zebra.Sdk.Printer.StorageInfo> StorageInfo
		{
			// Same list handling as PortStatus, with StorageInfo as the element type.
			[global::Android.Runtime.Register ("getStorageInfo", "()Ljava/util/List;", "GetGetStorageInfoHandler")]
			get {
				if (id_getStorageInfo == IntPtr.Zero)
					id_getStorageInfo = JNIEnv.GetMethodID (class_ref, "getStorageInfo", "()Ljava/util/List;");
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JavaList<global::Com.Zebra.Sdk.Printer.StorageInfo>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getStorageInfo), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaList<global::Com.Zebra.Sdk.Printer.StorageInfo>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getStorageInfo", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='ZebraPrinterLinkOsImpl']/method[@name='calibrate' and count(parameter)=0]"
		[global::Android.Runtime.Register ("calibrate", "()V", "GetCalibrateHandler")]
		public virtual unsafe void Calibrate ()
		{
			// calibrate takes no arguments and returns nothing, so nothing has to be converted or
			// freed; only the dispatch choice remains.
			if (id_calibrate == IntPtr.Zero)
				id_calibrate = JNIEnv.GetMethodID (class_ref, "calibrate", "()V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_calibrate);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "calibrate", "()V"));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='ZebraPrinterLinkOsImpl']/method[@name='configureAlert' and count(parameter)=1 and parameter[1][@type='com.zebra.sdk.printer.PrinterAlert']]"
		[global::Android.Runtime.Register ("configureAlert", "(Lcom/zebra/sdk/printer/PrinterAlert;)V", "GetConfigureAlert_Lcom_zebra_sdk_printer_PrinterAlert_Handler")]
		public virtual unsafe void ConfigureAlert (global::Com.Zebra.Sdk.Printer.PrinterAlert p0)
		{
			// configureAlert takes one PrinterAlert; like the Connection setter, the argument is
			// passed by its existing handle.
			if (id_configureAlert_Lcom_zebra_sdk_printer_PrinterAlert_ == IntPtr.Zero)
				id_configureAlert_Lcom_zebra_sdk_printer_PrinterAlert_ = JNIEnv.GetMethodID (class_ref, "configureAlert", "(Lcom/zebra/sdk/printer/PrinterAlert;)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_configureAlert_Lcom_zebra_sdk_printer_PrinterAlert_, new JValue (p0));
			else {
				// Nonvirtual path for managed subclasses, with the method ID looked up on
				// ThresholdClass for this call.
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "configureAlert", "(Lcom/zebra/sdk/printer/PrinterAlert;)V"), new JValue (p0));
				// Keeps p0's wrapper alive until the Java method has returned.
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='ZebraPrinterLinkOsImpl']/method[@name='configureAlerts' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.zebra.sdk.printer.PrinterAlert&gt;']]"
		[global::Android.Runtime.Register ("configureAlerts", "(Ljava/util/List;)V", "GetConfigureAlerts_Ljava_util_List_Handler")]
		public virtual unsafe void ConfigureAlerts (global::System.Collections.Generic.IList<global::Com.Zebra.Sdk.Printer.PrinterAlert> p0)
		{
			// configureAlerts takes a java.util.List of alerts and returns nothing.
			if (id_configureAlerts_Ljava_util_List_ == IntPtr.Zero)
				id_configureAlerts_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "configureAlerts", "(Ljava/util/List;)V");
			// ToLocalJniHandle gives a local reference to a java.util.List for p0, which this
			// method owns and has to delete.
			IntPtr native_p0 = global::Android.Runtime.JavaList<global::Com.Zebra.Sdk.Printer.PrinterAlert>.ToLocalJniHandle (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_configureAlerts_Ljava_util_List_, new JValue (native_p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "configureAlerts", "(Ljava/util/List;)V"), new JValue (native_p0));
			// Deleting after both branches releases the list reference whichever dispatch path
			// ran.
			JNIEnv.DeleteLocalRef (native_p0);
			// Unlike the single-alert overload, p0 is kept alive on both paths, until after the
			// local reference is gone.
			GC.KeepAlive (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='ZebraPrinterLinkOsImpl']/method[@name='createBackup' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("createBackup", "(Ljava/lang/String;)V", "GetCreateBackup_Ljava_lang_String_Handler")]
		public virtual unsafe void CreateBackup (string p0)
		{
			// createBackup takes one string and returns nothing. CreateProfile and DeleteFile
			// below follow the same steps: cache the ID, convert the string, dispatch, delete the
			// reference.
			if (id_createBackup_Ljava_lang_String_ == IntPtr.Zero)
				id_createBackup_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "createBackup", "(Ljava/lang/String;)V");
			// The new Java string exists only for this call and is released below.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_createBackup_Ljava_lang_String_, new JValue (native_p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createBackup", "(Ljava/lang/String;)V"), new JValue (native_p0));
			// Frees the string reference whichever branch ran.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='ZebraPrinterLinkOsImpl']/method[@name='createProfile' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("createProfile", "(Ljava/lang/String;)V", "GetCreateProfile_Ljava_lang_String_Handler")]
		public virtual unsafe void CreateProfile (string p0)
		{
			// Same steps as CreateBackup, targeting the Java method createProfile with its own
			// cached ID.
			if (id_createProfile_Ljava_lang_String_ == IntPtr.Zero)
				id_createProfile_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "createProfile", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_createProfile_Ljava_lang_String_, new JValue (native_p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createProfile", "(Ljava/lang/String;)V"), new JValue (native_p0));
			// Releases the Java copy of the profile name.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='ZebraPrinterLinkOsImpl']/method[@name='deleteFile' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("deleteFile", "(Ljava/lang/String;)V", "GetDeleteFile_Ljava_lang_String_Handler")]
		public virtual unsafe void DeleteFile (string p0)
		{
			// Same steps again, targeting the Java method deleteFile.
			if (id_deleteFile_Ljava_lang_String_ == IntPtr.Zero)
				id_deleteFile_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "deleteFile", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_deleteFile_Ljava_lang_String_, new JValue (native_p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "deleteFile", "(Ljava/lang/String;)V"), new JValue (native_p0));
			// Releases the Java copy of the file name after the call.
			JNIEnv.DeleteLocalRef (native_p0);
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector named by the Connection setter's Register attribute. The runtime calls it when
		/// Java calls to setConnection must be routed into managed code. The delegate is built once
		/// and held in a static field, so it stays referenced while Java may call through it.
		/// </summary>
		static Delegate GetSetConnection_Lcom_zebra_sdk_comm_Connection_Handler ()
		{
			// The cast to Action<IntPtr, IntPtr, IntPtr> matches the native callback shape: the
			// JNIEnv pointer, the Java this handle and one argument handle, with no result.
			if (cb_setConnection_Lcom_zebra_sdk_comm_Connection_ == null)
				cb_setConnection_Lcom_zebra_sdk_comm_Connection_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetConnection_Lcom_zebra_sdk_comm_Connection_);
			return cb_setConnection_Lcom_zebra_sdk_comm_Connection_;
		}

		/// <summary>
		/// Called from Java when setConnection runs on an instance with a managed override; every
		/// handle it receives is borrowed from the calling Java frame.
		/// </summary>
		static void n_SetConnection_Lcom_zebra_sdk_comm_Connection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer is used because the incoming references belong to Java's call frame;
			// taking ownership would free them a second time.
			global::Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The argument is wrapped without ownership for the same reason as the this handle.
			global::Com.Zebra.Sdk.Comm.IConnection p0 = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.IConnection> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The assignment goes through the virtual property, so a managed override runs. If
			// there is none, the base setter sees GetType() differ from ThresholdType and calls
			// Java nonvirtually, so control does not loop back into this callback.
			__this.Connection = p0;
		}

#pragma warning restore 0169
#pragma warning disable 0169
		/// <summary>
		/// Func&lt;IntPtr, IntPtr, IntPtr&gt; fits a getter: environment and this handle in, a JNI
		/// handle out.
		/// </summary>
		static Delegate GetGetCurrentStatusHandler ()
		{
			// Built on first request only; later requests return the cached delegate.
			if (cb_getCurrentStatus == null)
				cb_getCurrentStatus = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCurrentStatus);
			return cb_getCurrentStatus;
		}

		/// <summary>
		/// Java-to-managed entry for getCurrentStatus; its return value becomes the Java method's
		/// result.
		/// </summary>
		static IntPtr n_GetCurrentStatus (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle turns the managed PrinterStatus into a new local reference that
			// Java receives as the return value, so it is not deleted here.
			return JNIEnv.ToLocalJniHandle (__this.CurrentStatus);
		}

#pragma warning restore 0169
#pragma warning disable 0169
		/// <summary>
		/// Connector for the oddly named getGetCommunityName getter, cached the same way as the
		/// others.
		/// </summary>
		static Delegate GetGetGetCommunityNameHandler ()
		{
			if (cb_getGetCommunityName == null)
				cb_getGetCommunityName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetGetCommunityName);
			return cb_getGetCommunityName;
		}

		/// <summary>
		/// Returns a Java string handle built from the managed property value.
		/// </summary>
		static IntPtr n_GetGetCommunityName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString creates a local reference that is handed back to Java as the result, so
			// this method does not delete it.
			return JNIEnv.NewString (__this.GetCommunityName);
		}

#pragma warning restore 0169
#pragma warning disable 0169
		/// <summary>
		/// Connector for the community-name setter; its delegate takes one string argument handle.
		/// </summary>
		static Delegate GetSetGetCommunityName_Ljava_lang_String_Handler ()
		{
			if (cb_setGetCommunityName_Ljava_lang_String_ == null)
				cb_setGetCommunityName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetGetCommunityName_Ljava_lang_String_);
			return cb_setGetCommunityName_Ljava_lang_String_;
		}

		/// <summary>
		/// Java calls this with a borrowed string reference for the new name.
		/// </summary>
		static void n_SetGetCommunityName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetString with DoNotTransfer copies the Java string into a managed string without
			// freeing Java's argument reference.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Runs any managed override of the setter; otherwise the base setter calls Java
			// nonvirtually.
			__this.GetCommunityName = p0;
		}

#pragma warning restore 0169
#pragma warning disable 0169
		/// <summary>
		/// Connector for getPortStatus; the delegate returns a handle to a Java list.
		/// </summary>
		static Delegate GetGetPortStatusHandler ()
		{
			if (cb_getPortStatus == null)
				cb_getPortStatus = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPortStatus);
			return cb_getPortStatus;
		}

		/// <summary>
		/// Java-to-managed entry for getPortStatus.
		/// </summary>
		static IntPtr n_GetPortStatus (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed IList back into a local java.util.List reference for Java, the
			// reverse of the getter's FromJniHandle step.
			return global::Android.Runtime.JavaList<global::Com.Zebra.Sdk.Printer.TcpPortStatus>.ToLocalJniHandle (__this.PortStatus);
		}

#pragma warning restore 0169
#pragma warning disable 0169
		/// <summary>
		/// Connector for getPrinterControlLanguage, same caching as the other getters.
		/// </summary>
		static Delegate GetGetPrinterControlLanguageHandler ()
		{
			if (cb_getPrinterControlLanguage == null)
				cb_getPrinterControlLanguage = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPrinterControlLanguage);
			return cb_getPrinterControlLanguage;
		}

		/// <summary>
		/// Java-to-managed entry for getPrinterControlLanguage.
		/// </summary>
		static IntPtr n_GetPrinterControlLanguage (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed PrinterLanguage wrapper is returned to Java as a fresh local reference.
			return JNIEnv.ToLocalJniHandle (__this.PrinterControlLanguage);
		}

#pragma warning restore 0169
#pragma warning disable 0169
		/// <summary>
		/// Connector for getStorageInfo.
		/// </summary>
		static Delegate GetGetStorageInfoHandler ()
		{
			if (cb_getStorageInfo == null)
				cb_getStorageInfo = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetStorageInfo);
			return cb_getStorageInfo;
		}

		/// <summary>
		/// Java-to-managed entry for getStorageInfo.
		/// </summary>
		static IntPtr n_GetStorageInfo (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Same list conversion as n_GetPortStatus, with StorageInfo elements.
			return global::Android.Runtime.JavaList<global::Com.Zebra.Sdk.Printer.StorageInfo>.ToLocalJniHandle (__this.StorageInfo);
		}

#pragma warning restore 0169
#pragma warning disable 0169
		/// <summary>
		/// Action&lt;IntPtr, IntPtr&gt; fits calibrate: no arguments beyond the environment and
		/// this handle, and no result.
		/// </summary>
		static Delegate GetCalibrateHandler ()
		{
			if (cb_calibrate == null)
				cb_calibrate = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Calibrate);
			return cb_calibrate;
		}

		/// <summary>
		/// Java-to-managed entry for calibrate.
		/// </summary>
		static void n_Calibrate (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Dispatches to the virtual Calibrate, so a managed override runs; the base version
			// calls Java nonvirtually.
			__this.Calibrate ();
		}

#pragma warning restore 0169
#pragma warning disable 0169
		/// <summary>
		/// Connector for configureAlert; one argument handle, no result.
		/// </summary>
		static Delegate GetConfigureAlert_Lcom_zebra_sdk_printer_PrinterAlert_Handler ()
		{
			if (cb_configureAlert_Lcom_zebra_sdk_printer_PrinterAlert_ == null)
				cb_configureAlert_Lcom_zebra_sdk_printer_PrinterAlert_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ConfigureAlert_Lcom_zebra_sdk_printer_PrinterAlert_);
			return cb_configureAlert_Lcom_zebra_sdk_printer_PrinterAlert_;
		}

		/// <summary>
		/// Java-to-managed entry for configureAlert.
		/// </summary>
		static void n_ConfigureAlert_Lcom_zebra_sdk_printer_PrinterAlert_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The PrinterAlert argument is wrapped without taking ownership, since Java's frame
			// still owns it.
			global::Com.Zebra.Sdk.Printer.PrinterAlert p0 = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.PrinterAlert> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ConfigureAlert (p0);
		}

#pragma warning restore 0169
#pragma warning disable 0169
		/// <summary>
		/// Connector for configureAlerts.
		/// </summary>
		static Delegate GetConfigureAlerts_Ljava_util_List_Handler ()
		{
			if (cb_configureAlerts_Ljava_util_List_ == null)
				cb_configureAlerts_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ConfigureAlerts_Ljava_util_List_);
			return cb_configureAlerts_Ljava_util_List_;
		}

		/// <summary>
		/// Java-to-managed entry for configureAlerts.
		/// </summary>
		static void n_ConfigureAlerts_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// FromJniHandle with DoNotTransfer presents Java's list as an IList<PrinterAlert>
			// while Java keeps ownership of the reference.
			global::System.Collections.Generic.IList<global::Com.Zebra.Sdk.Printer.PrinterAlert> p0 = global::Android.Runtime.JavaList<global::Com.Zebra.Sdk.Printer.PrinterAlert>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ConfigureAlerts (p0);
		}

#pragma warning restore 0169
#pragma warning disable 0169
		/// <summary>
		/// Connector for createBackup.
		/// </summary>
		static Delegate GetCreateBackup_Ljava_lang_String_Handler ()
		{
			if (cb_createBackup_Ljava_lang_String_ == null)
				cb_createBackup_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_CreateBackup_Ljava_lang_String_);
			return cb_createBackup_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry for createBackup.
		/// </summary>
		static void n_CreateBackup_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java string argument; Java's reference is left for the JNI frame to free.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.CreateBackup (p0);
		}

#pragma warning restore 0169
#pragma warning disable 0169
		/// <summary>
		/// Connector for createProfile.
		/// </summary>
		static Delegate GetCreateProfile_Ljava_lang_String_Handler ()
		{
			if (cb_createProfile_Ljava_lang_String_ == null)
				cb_createProfile_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_CreateProfile_Ljava_lang_String_);
			return cb_createProfile_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry for createProfile.
		/// </summary>
		static void n_CreateProfile_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the profile name into a managed string without freeing Java's reference.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.CreateProfile (p0);
		}

#pragma warning restore 0169
#pragma warning disable 0169
		/// <summary>
		/// Connector for deleteFile, the last handler in this class.
		/// </summary>
		static Delegate GetDeleteFile_Ljava_lang_String_Handler ()
		{
			if (cb_deleteFile_Ljava_lang_String_ == null)
				cb_deleteFile_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DeleteFile_Ljava_lang_String_);
			return cb_deleteFile_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry for deleteFile.
		/// </summary>
		static void n_DeleteFile_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the file name without taking ownership of Java's argument reference.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Runs any managed override of DeleteFile; the base method calls Java's deleteFile
			// nonvirtually.
			__this.DeleteFile (p0);
		}
#pragma warning restore 0169
	}
}
