/*
 * Wraps a Java status class that extends the PrinterStatus binding, so .NET can create it with no
 * arguments and call getOldStatus, which takes a printer wrapper and returns another PrinterStatus
 * wrapper. Class and method handles are fetched through JNI on first use and cached in static
 * fields. GetOldStatus chooses a virtual or non-virtual Java call depending on whether the object
 * is a .NET subclass. The static handler pair routes calls made from Java back into a .NET
 * override of GetOldStatus.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Android.Printer.Internal {

	[global::Android.Runtime.Register ("com/zebra/android/printer/internal/PrinterStatusLegacy", DoNotGenerateAcw=true)]
	public class PrinterStatusLegacy : global::Com.Zebra.Android.Printer.PrinterStatus {

		internal static new IntPtr java_class_handle;
		/// <summary>
		/// The new modifier hides the base class's handle so this type resolves its own Java class;
		/// the handle is cached after the first lookup.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/zebra/android/printer/internal/PrinterStatusLegacy", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (PrinterStatusLegacy); }
		}

		/// <summary>
		/// Used to wrap a Java object that already exists; transfer says whether the wrapper takes
		/// over the reference.
		/// </summary>
		protected PrinterStatusLegacy (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zebra.android.printer.internal']/class[@name='PrinterStatusLegacy']/constructor[@name='PrinterStatusLegacy' and count(parameter)=0]"
		[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
		public unsafe PrinterStatusLegacy ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a base constructor already bound a Java object, no second one is created.
			if (Handle != IntPtr.Zero)
				return;

			try {

				// A .NET subclass must get a Java object of its own type, so creation goes by that
				// type with the no-argument signature and an empty argument array.
				if (((object) this).GetType () != typeof (PrinterStatusLegacy)) {
					SetHandle (
							JNIEnv.StartCreateInstance (((object) this).GetType (), "()V", new JValue [0]),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V", new JValue [0]);
					return;
				}

				// The no-argument constructor ID is fetched once and reused by later instances.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Built on the first request for the handler and reused after that.
		/// </summary>
		static Delegate cb_getOldStatus_Lcom_zebra_sdk_printer_ZebraPrinter_;
#pragma warning disable 0169
		static Delegate GetGetOldStatus_Lcom_zebra_sdk_printer_ZebraPrinter_Handler ()
		{
			if (cb_getOldStatus_Lcom_zebra_sdk_printer_ZebraPrinter_ == null)
				cb_getOldStatus_Lcom_zebra_sdk_printer_ZebraPrinter_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetOldStatus_Lcom_zebra_sdk_printer_ZebraPrinter_);
			return cb_getOldStatus_Lcom_zebra_sdk_printer_ZebraPrinter_;
		}

		/// <summary>
		/// Java calls this when getOldStatus is overridden in .NET: both this and the printer
		/// argument are wrapped without taking ownership, and the returned status goes back to Java
		/// as a local JNI reference.
		/// </summary>
		static IntPtr n_GetOldStatus_Lcom_zebra_sdk_printer_ZebraPrinter_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Zebra.Android.Printer.Internal.PrinterStatusLegacy __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Android.Printer.Internal.PrinterStatusLegacy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Zebra.Sdk.Printer.IZebraPrinter p0 = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.IZebraPrinter> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetOldStatus (p0));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_getOldStatus_Lcom_zebra_sdk_printer_ZebraPrinter_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.android.printer.internal']/class[@name='PrinterStatusLegacy']/method[@name='getOldStatus' and count(parameter)=1 and parameter[1][@type='com.zebra.sdk.printer.ZebraPrinter']]"
		[global::Android.Runtime.Register ("getOldStatus", "(Lcom/zebra/sdk/printer/ZebraPrinter;)Lcom/zebra/android/printer/PrinterStatus;", "GetGetOldStatus_Lcom_zebra_sdk_printer_ZebraPrinter_Handler")]
		public unsafe virtual global::Com.Zebra.Android.Printer.PrinterStatus GetOldStatus (global::Com.Zebra.Sdk.Printer.IZebraPrinter p0)
		{
			if (id_getOldStatus_Lcom_zebra_sdk_printer_ZebraPrinter_ == IntPtr.Zero)
				id_getOldStatus_Lcom_zebra_sdk_printer_ZebraPrinter_ = JNIEnv.GetMethodID (class_ref, "getOldStatus", "(Lcom/zebra/sdk/printer/ZebraPrinter;)Lcom/zebra/android/printer/PrinterStatus;");
			try {
				global::Com.Zebra.Android.Printer.PrinterStatus __ret;
				// The exact type gets a virtual call; a subclass calls non-virtually on
				// ThresholdClass, so base.GetOldStatus from a .NET override runs the Java method
				// rather than recursing.
				if (((object) this).GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Zebra.Android.Printer.PrinterStatus> (JNIEnv.CallObjectMethod  (Handle, id_getOldStatus_Lcom_zebra_sdk_printer_ZebraPrinter_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Zebra.Android.Printer.PrinterStatus> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getOldStatus", "(Lcom/zebra/sdk/printer/ZebraPrinter;)Lcom/zebra/android/printer/PrinterStatus;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
				// GetObject has already taken over the local reference the call returned, so only
				// the wrapper is handed back.
				return __ret;
			} finally {
				// Keeps p0's wrapper reachable until the JNI call returns, so its Java reference
				// stays valid for the call.
				global::System.GC.KeepAlive (p0);
			}
		}

	}
}
