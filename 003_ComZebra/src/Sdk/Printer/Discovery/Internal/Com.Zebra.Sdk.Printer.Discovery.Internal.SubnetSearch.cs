/*
 * Wraps a Java class that extends BroadcastA, so .NET can create instances from a string, or from
 * a string and an int, and can override setSocketOptions. Each constructor builds the Java object
 * in two steps and binds it to the new managed peer. The string argument is copied to a Java
 * string that is freed once the Java constructor has run. Java calls to setSocketOptions reach
 * managed code through a cached delegate and n_SetSocketOptions..., which finds the peer and calls
 * the virtual SetSocketOptions. SetSocketOptions in turn calls the Java method, choosing virtual
 * or nonvirtual dispatch by the runtime type.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Printer.Discovery.Internal {


	// Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='SubnetSearch']"
	[global::Android.Runtime.Register ("com/zebra/sdk/printer/discovery/internal/SubnetSearch", DoNotGenerateAcw=true)]
	public class SubnetSearch : global::Com.Zebra.Sdk.Printer.Discovery.Internal.BroadcastA {
		static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/zebra/sdk/printer/discovery/internal/SubnetSearch", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SubnetSearch); }
		}

		/// <summary>
		/// Wraps a Java object that already exists, taking its reference as transfer says.
		/// </summary>
		protected SubnetSearch (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Ljava_lang_String_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='SubnetSearch']/constructor[@name='SubnetSearch' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe SubnetSearch (string p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java object is already bound to this peer, the constructor stops here, so no
			// second Java instance is made.
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_p0 = JNIEnv.NewString (p0);
			// For a managed subclass, StartCreateInstance is given the runtime type and the
			// constructor signature rather than SubnetSearch's cached constructor ID.
			if (GetType () != typeof (SubnetSearch)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;)V", new JValue (native_p0)),
						JniHandleOwnership.TransferLocalRef);
				// SetHandle runs between the two steps, so the Java object is already tied to this
				// peer when FinishCreateInstance runs the Java constructor.
				JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;)V", new JValue (native_p0));
				// The Java string is not needed once the constructor has run, so it is deleted on
				// this path as well as on the exact-type path.
				JNIEnv.DeleteLocalRef (native_p0);
				return;
			}

			// On the exact-type path the constructor ID is looked up once and reused by every
			// later construction.
			if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
				id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_, new JValue (native_p0)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static IntPtr id_ctor_Ljava_lang_String_I;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='SubnetSearch']/constructor[@name='SubnetSearch' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[Register (".ctor", "(Ljava/lang/String;I)V", "")]
		public unsafe SubnetSearch (string p0, int p1)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Same two-step construction with a string and an int; p1 is passed by value, so only
			// native_p0 needs deleting.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			if (GetType () != typeof (SubnetSearch)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;I)V", new JValue (native_p0), new JValue (p1)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;I)V", new JValue (native_p0), new JValue (p1));
				JNIEnv.DeleteLocalRef (native_p0);
				return;
			}

			if (id_ctor_Ljava_lang_String_I == IntPtr.Zero)
				id_ctor_Ljava_lang_String_I = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;I)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_I, new JValue (native_p0), new JValue (p1)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_I, new JValue (native_p0), new JValue (p1));
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Created on first request and then reused; the handler below returns it and is named in
		/// the Register attribute on SetSocketOptions.
		/// </summary>
		static Delegate cb_setSocketOptions_Lcom_zebra_sdk_printer_discovery_internal_ZebraDiscoSocket_;
#pragma warning disable 0169
		static Delegate GetSetSocketOptions_Lcom_zebra_sdk_printer_discovery_internal_ZebraDiscoSocket_Handler ()
		{
			if (cb_setSocketOptions_Lcom_zebra_sdk_printer_discovery_internal_ZebraDiscoSocket_ == null)
				cb_setSocketOptions_Lcom_zebra_sdk_printer_discovery_internal_ZebraDiscoSocket_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSocketOptions_Lcom_zebra_sdk_printer_discovery_internal_ZebraDiscoSocket_);
			return cb_setSocketOptions_Lcom_zebra_sdk_printer_discovery_internal_ZebraDiscoSocket_;
		}

		/// <summary>
		/// Entry point for Java calls to setSocketOptions; DoNotTransfer leaves both references
		/// with the caller, since they are JNI arguments owned by the calling frame.
		/// </summary>
		static void n_SetSocketOptions_Lcom_zebra_sdk_printer_discovery_internal_ZebraDiscoSocket_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Zebra.Sdk.Printer.Discovery.Internal.SubnetSearch __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.Internal.SubnetSearch> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Zebra.Sdk.Printer.Discovery.Internal.IZebraDiscoSocket p0 = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.Internal.IZebraDiscoSocket> (native_p0, JniHandleOwnership.DoNotTransfer);
			// A virtual call, so an override in a managed subclass is the code that runs.
			__this.SetSocketOptions (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID, used only on the exact-type path below.
		/// </summary>
		static IntPtr id_setSocketOptions_Lcom_zebra_sdk_printer_discovery_internal_ZebraDiscoSocket_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/class[@name='SubnetSearch']/method[@name='setSocketOptions' and count(parameter)=1 and parameter[1][@type='com.zebra.sdk.printer.discovery.internal.ZebraDiscoSocket']]"
		[Register ("setSocketOptions", "(Lcom/zebra/sdk/printer/discovery/internal/ZebraDiscoSocket;)V", "GetSetSocketOptions_Lcom_zebra_sdk_printer_discovery_internal_ZebraDiscoSocket_Handler")]
		protected override unsafe void SetSocketOptions (global::Com.Zebra.Sdk.Printer.Discovery.Internal.IZebraDiscoSocket p0)
		{
			if (id_setSocketOptions_Lcom_zebra_sdk_printer_discovery_internal_ZebraDiscoSocket_ == IntPtr.Zero)
				id_setSocketOptions_Lcom_zebra_sdk_printer_discovery_internal_ZebraDiscoSocket_ = JNIEnv.GetMethodID (class_ref, "setSocketOptions", "(Lcom/zebra/sdk/printer/discovery/internal/ZebraDiscoSocket;)V");
			// When the object is exactly the bound type, a normal virtual Java call is made.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setSocketOptions_Lcom_zebra_sdk_printer_discovery_internal_ZebraDiscoSocket_, new JValue (p0));
			else {
				// A subclass instance calls the SubnetSearch Java implementation nonvirtually, so
				// base.SetSocketOptions from an override does not loop back into that override
				// through Java dispatch; on this path the method ID is looked up on every call.
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSocketOptions", "(Lcom/zebra/sdk/printer/discovery/internal/ZebraDiscoSocket;)V"), new JValue (p0));
				// Keeps the p0 wrapper alive until the Java call has returned, so its handle stays
				// valid for the whole call.
				GC.KeepAlive (p0);
			}
		}

	}
}
