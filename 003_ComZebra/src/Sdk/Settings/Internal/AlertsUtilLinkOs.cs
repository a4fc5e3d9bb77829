/*
 * Lets C# code drive a Java object built around the printer object p0, through its getAlerts,
 * setAlerts and removeAllAlerts methods, and also exposes a static setAlerts that takes a list and
 * a connection. After construction, Alerts and RemoveAllAlerts act on that one Java object through
 * its Handle. The n_* callbacks and their Get*Handler factories work in the other direction: they
 * let Java call into managed overrides when a C# subclass replaces these virtual members. The
 * static SetAlerts needs no instance and forwards its list and connection straight to the Java
 * static method.
 */
namespace Com.Zebra.Sdk.Settings.Internal {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Runtime.CompilerServices;
	using global::Android.Runtime;
	using Com.Zebra.Sdk.Comm;
	using Com.Zebra.Sdk.Printer;
	
	// Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.sdk.settings.internal']/class[@name='AlertsUtilLinkOs']"
	[global::Android.Runtime.Register ("com/zebra/sdk/settings/internal/AlertsUtilLinkOs", DoNotGenerateAcw=true)]
	public class AlertsUtilLinkOs : global::Java.Lang.Object {
		
		internal new static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/zebra/sdk/settings/internal/AlertsUtilLinkOs", ref java_class_handle);
			}
		}
		
		/// <summary>
		/// When a C# subclass is in use, GetType() differs from ThresholdType, and the members
		/// below then call this class's Java implementation directly through a nonvirtual call on
		/// ThresholdClass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}
		
		protected override global::System.Type ThresholdType {
			get { return typeof (AlertsUtilLinkOs); }
		}
		
		/// <summary>
		/// The runtime uses this constructor to build a managed peer for an existing Java object of
		/// this class or a subclass.
		/// </summary>
		protected AlertsUtilLinkOs (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		
		static IntPtr id_ctor_Lcom_zebra_sdk_printer_ZebraPrinterLinkOs_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zebra.sdk.settings.internal']/class[@name='AlertsUtilLinkOs']/constructor[@name='AlertsUtilLinkOs' and count(parameter)=1 and parameter[1][@type='com.zebra.sdk.printer.ZebraPrinterLinkOs']]"
		[Register (".ctor", "(Lcom/zebra/sdk/printer/ZebraPrinterLinkOs;)V", "")]
		public unsafe AlertsUtilLinkOs (global::Com.Zebra.Sdk.Printer.IZebraPrinterLinkOs p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means the Java object already exists, as when Java itself
			// constructed the object and the runtime is building its managed peer, so no second
			// Java instance is created.
			if (Handle != IntPtr.Zero)
				return;
			
			// For a C# subclass, the Java object must be an instance of that subclass's own Java
			// type, so creation goes by GetType() and the signature rather than by this class's
			// constructor ID.
			if (GetType () != typeof (AlertsUtilLinkOs)) {
				SetHandle (
					JNIEnv.StartCreateInstance (GetType (), "(Lcom/zebra/sdk/printer/ZebraPrinterLinkOs;)V", new JValue (p0)),
					JniHandleOwnership.TransferLocalRef);
				// Creation is split into two steps. Start allocates the Java object and SetHandle
				// binds it to this wrapper before Finish runs the Java constructor, so any
				// callback the constructor makes into managed code already finds this peer.
				JNIEnv.FinishCreateInstance (Handle, "(Lcom/zebra/sdk/printer/ZebraPrinterLinkOs;)V", new JValue (p0));
				return;
			}
			
			if (id_ctor_Lcom_zebra_sdk_printer_ZebraPrinterLinkOs_ == IntPtr.Zero)
				id_ctor_Lcom_zebra_sdk_printer_ZebraPrinterLinkOs_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/zebra/sdk/printer/ZebraPrinterLinkOs;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_zebra_sdk_printer_ZebraPrinterLinkOs_, new JValue (p0)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_zebra_sdk_printer_ZebraPrinterLinkOs_, new JValue (p0));
			// Keeps the managed printer wrapper reachable until the Java constructor has returned,
			// so its Java reference stays valid for the whole call.
			GC.KeepAlive (p0);
		}
		
		static Delegate cb_getAlerts;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on the Alerts getter names this method. It builds the JNI
		/// callback delegate once and reuses it afterwards.
		/// </summary>
		static Delegate GetGetAlertsHandler ()
		{
			if (cb_getAlerts == null)
				cb_getAlerts = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAlerts);
			return cb_getAlerts;
		}
		
		static IntPtr n_GetAlerts (IntPtr jnienv, IntPtr native__this)
		{
			// Uses DoNotTransfer because native__this belongs to the calling Java frame, and the
			// wrapper must not free it.
			global::Com.Zebra.Sdk.Settings.Internal.AlertsUtilLinkOs __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Settings.Internal.AlertsUtilLinkOs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed Alerts value, which may come from a C# override, is turned into a Java
			// list and returned to Java as a local reference.
			return global::Android.Runtime.JavaList<global::Com.Zebra.Sdk.Printer.PrinterAlert>.ToLocalJniHandle (__this.Alerts);
		}
#pragma warning restore 0169
		
		static Delegate cb_setAlerts_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetSetAlerts_Ljava_util_List_Handler ()
		{
			if (cb_setAlerts_Ljava_util_List_ == null)
				cb_setAlerts_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetAlerts_Ljava_util_List_);
			return cb_setAlerts_Ljava_util_List_;
		}
		
		static void n_SetAlerts_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Zebra.Sdk.Settings.Internal.AlertsUtilLinkOs __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Settings.Internal.AlertsUtilLinkOs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming Java list is wrapped without taking ownership of its reference, because
			// that reference also belongs to the Java caller.
			global::System.Collections.Generic.IList<global::Com.Zebra.Sdk.Printer.PrinterAlert> p0 = global::Android.Runtime.JavaList<global::Com.Zebra.Sdk.Printer.PrinterAlert>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Alerts = p0;
		}
#pragma warning restore 0169
		
		static IntPtr id_getAlerts;
		static IntPtr id_setAlerts_Ljava_util_List_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.settings.internal']/class[@name='AlertsUtilLinkOs']/method[@name='getAlerts' and count(parameter)=0]"
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.settings.internal']/class[@name='AlertsUtilLinkOs']/method[@name='setAlerts' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Zebra.Sdk.Printer.PrinterAlert> Alerts {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.settings.internal']/class[@name='AlertsUtilLinkOs']/method[@name='getAlerts' and count(parameter)=0]"
			[Register ("getAlerts", "()Ljava/util/List;", "GetGetAlertsHandler")]
			get {
				if (id_getAlerts == IntPtr.Zero)
					id_getAlerts = JNIEnv.GetMethodID (class_ref, "getAlerts", "()Ljava/util/List;");
				// When this object is exactly AlertsUtilLinkOs, a virtual call is enough. For a
				// subclass, a virtual call would reach the Java override that calls back into the
				// C# override, so the base Java getAlerts is called nonvirtually instead, with its
				// ID looked up on ThresholdClass on every call.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JavaList<global::Com.Zebra.Sdk.Printer.PrinterAlert>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getAlerts), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaList<global::Com.Zebra.Sdk.Printer.PrinterAlert>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAlerts", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.settings.internal']/class[@name='AlertsUtilLinkOs']/method[@name='setAlerts' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
			[Register ("setAlerts", "(Ljava/util/List;)V", "GetSetAlerts_Ljava_util_List_Handler")]
			set {
				if (id_setAlerts_Ljava_util_List_ == IntPtr.Zero)
					id_setAlerts_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "setAlerts", "(Ljava/util/List;)V");
			// The managed list is turned into a Java list local reference, which is released once
			// the call returns.
			IntPtr native_value = global::Android.Runtime.JavaList<global::Com.Zebra.Sdk.Printer.PrinterAlert>.ToLocalJniHandle (value);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setAlerts_Ljava_util_List_, new JValue (native_value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAlerts", "(Ljava/util/List;)V"), new JValue (native_value));
				JNIEnv.DeleteLocalRef (native_value);
				// Keeps value reachable until the Java call has finished with the list built from
				// it.
				GC.KeepAlive (value);
			}
		}
		
		static IntPtr id_removeAllAlerts;
		static Delegate cb_removeAllAlerts;
#pragma warning disable 0169
		static Delegate GetRemoveAllAlertsHandler ()
		{
			if (cb_removeAllAlerts == null)
				cb_removeAllAlerts = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_RemoveAllAlerts);
			return cb_removeAllAlerts;
		}
		
		static void n_RemoveAllAlerts (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zebra.Sdk.Settings.Internal.AlertsUtilLinkOs __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Settings.Internal.AlertsUtilLinkOs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java calls arrive here and reach the managed RemoveAllAlerts, which dispatches to
			// any C# override.
			__this.RemoveAllAlerts ();
		}
#pragma warning restore 0169
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.settings.internal']/class[@name='AlertsUtilLinkOs']/method[@name='removeAllAlerts' and count(parameter)=0]"
		[Register ("removeAllAlerts", "()V", "GetRemoveAllAlertsHandler")]
		public virtual unsafe void RemoveAllAlerts ()
		{
			if (id_removeAllAlerts == IntPtr.Zero)
				id_removeAllAlerts = JNIEnv.GetMethodID (class_ref, "removeAllAlerts", "()V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_removeAllAlerts);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removeAllAlerts", "()V"));
		}
		
		static IntPtr id_setAlerts_Ljava_util_List_Lcom_zebra_sdk_comm_Connection_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.settings.internal']/class[@name='AlertsUtilLinkOs']/method[@name='setAlerts' and count(parameter)=2 and parameter[1][@type='java.util.List'] and parameter[2][@type='com.zebra.sdk.comm.Connection']]"
		[Register ("setAlerts", "(Ljava/util/List;Lcom/zebra/sdk/comm/Connection;)V", "")]
		public static unsafe void SetAlerts (global::System.Collections.Generic.IList<global::Com.Zebra.Sdk.Printer.PrinterAlert> p0, global::Com.Zebra.Sdk.Comm.IConnection p1)
		{
			// Because the method is static, there is no Handle and no override dispatch: the ID is
			// looked up on class_ref once, and each call goes straight to Java.
			if (id_setAlerts_Ljava_util_List_Lcom_zebra_sdk_comm_Connection_ == IntPtr.Zero)
				id_setAlerts_Ljava_util_List_Lcom_zebra_sdk_comm_Connection_ = JNIEnv.GetStaticMethodID (class_ref, "setAlerts", "(Ljava/util/List;Lcom/zebra/sdk/comm/Connection;)V");
			IntPtr native_p0 = global::Android.Runtime.JavaList<global::Com.Zebra.Sdk.Printer.PrinterAlert>.ToLocalJniHandle (p0);
			JNIEnv.CallStaticVoidMethod  (class_ref, id_setAlerts_Ljava_util_List_Lcom_zebra_sdk_comm_Connection_, new JValue (native_p0), new JValue (p1));
			JNIEnv.DeleteLocalRef (native_p0);
			// Keeps both arguments reachable until the Java call has returned, so their Java
			// references stay valid throughout.
			GC.KeepAlive (p0);
			GC.KeepAlive (p1);
		}
		
	}
}
