/*
 * Wraps an abstract Java class whose status refresh, UpdateStatus, has to be supplied by a managed
 * subclass. Java invokes that method through n_UpdateStatus, which finds the managed peer and
 * calls its override. The Java class handle is looked up by name on first use and cached.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Printer {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.sdk.printer']/class[@name='PrinterStatus']"
	[global::Android.Runtime.Register ("com/zebra/sdk/printer/PrinterStatus", DoNotGenerateAcw=true)]
	public abstract class PrinterStatus : global::Java.Lang.Object {

		/// <summary>
		/// Holds the cached Java class handle. class_ref fills it through FindClass on the first
		/// read and returns the stored value after that.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/zebra/sdk/printer/PrinterStatus", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (PrinterStatus); }
		}

		protected PrinterStatus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_updateStatus;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on UpdateStatus names this factory. It creates the native
		/// callback delegate on first use only.
		/// </summary>
		static Delegate GetUpdateStatusHandler ()
		{
			if (cb_updateStatus == null)
				cb_updateStatus = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_UpdateStatus);
			return cb_updateStatus;
		}

		static void n_UpdateStatus (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves the reference with the Java caller, and the result is the
			// existing managed subclass instance bound to that Java object.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.PrinterStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.UpdateStatus ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Abstract with no Java fallback, so any concrete managed subclass has to implement it.
		/// </summary>
		[Register ("updateStatus", "()V", "GetUpdateStatusHandler")]
		protected abstract void UpdateStatus ();
	}
}
