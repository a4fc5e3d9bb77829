/*
 * Wraps a Java object that implements the reader interface, so .NET code can create it from a
 * printer wrapper and call its read method through JNI. Read passes an int to Java and turns the
 * returned Java string array into a string[]. Class and method handles are looked up once and
 * cached in static fields. The static handler pair lets Java reach a Read override written in a
 * .NET subclass.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Android.Printer.Internal {

	[global::Android.Runtime.Register ("com/zebra/android/printer/internal/MagCardReaderLegacy", DoNotGenerateAcw=true)]
	public class MagCardReaderLegacy : global::Java.Lang.Object, global::Com.Zebra.Android.Printer.IMagCardReader {

		internal static new IntPtr java_class_handle;
		/// <summary>
		/// Looks the Java class up on first use and stores it in java_class_handle, so later reads
		/// reuse the same handle.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/zebra/android/printer/internal/MagCardReaderLegacy", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType name the Java class and .NET type this wrapper binds;
		/// Read compares the runtime type with ThresholdType to choose how to call Java.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (MagCardReaderLegacy); }
		}

		/// <summary>
		/// Used to wrap a Java object that already exists; transfer says whether this wrapper takes
		/// over the given reference.
		/// </summary>
		protected MagCardReaderLegacy (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Lcom_zebra_sdk_printer_ZebraPrinter_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zebra.android.printer.internal']/class[@name='MagCardReaderLegacy']/constructor[@name='MagCardReaderLegacy' and count(parameter)=1 and parameter[1][@type='com.zebra.sdk.printer.ZebraPrinter']]"
		[global::Android.Runtime.RegisterAttribute (".ctor", "(Lcom/zebra/sdk/printer/ZebraPrinter;)V", "")]
		public unsafe MagCardReaderLegacy (global::Com.Zebra.Sdk.Printer.IZebraPrinter p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A base constructor may already have bound a Java object, in which case nothing more
			// is created.
			if (Handle != IntPtr.Zero)
				return;

			try {

				// A .NET subclass needs a Java object of its own matching type, so creation goes
				// by that type and the signature string instead of the cached constructor ID.
				if (((object) this).GetType () != typeof (MagCardReaderLegacy)) {
					SetHandle (
							JNIEnv.StartCreateInstance (((object) this).GetType (), "(Lcom/zebra/sdk/printer/ZebraPrinter;)V", new JValue (p0)),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Lcom/zebra/sdk/printer/ZebraPrinter;)V", new JValue (p0));
					return;
				}

				// The constructor method ID is fetched once and kept in the static field for later
				// instances.
				if (id_ctor_Lcom_zebra_sdk_printer_ZebraPrinter_ == IntPtr.Zero)
					id_ctor_Lcom_zebra_sdk_printer_ZebraPrinter_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/zebra/sdk/printer/ZebraPrinter;)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_zebra_sdk_printer_ZebraPrinter_, new JValue (p0)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_zebra_sdk_printer_ZebraPrinter_, new JValue (p0));
			} finally {
				// Keeps p0's wrapper reachable until the JNI calls finish, so its Java reference
				// is not released mid-call.
				global::System.GC.KeepAlive (p0);
			}
		}

		static Delegate cb_read_I;
#pragma warning disable 0169
		static Delegate GetRead_IHandler ()
		{
			if (cb_read_I == null)
				cb_read_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_Read_I);
			return cb_read_I;
		}

		/// <summary>
		/// Java calls this when read is overridden in .NET: it wraps the native this without taking
		/// ownership, runs Read, and returns the strings as a new Java array.
		/// </summary>
		static IntPtr n_Read_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Zebra.Android.Printer.Internal.MagCardReaderLegacy __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Android.Printer.Internal.MagCardReaderLegacy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.Read (p0));
		}
#pragma warning restore 0169

		static IntPtr id_read_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.android.printer.internal']/class[@name='MagCardReaderLegacy']/method[@name='read' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("read", "(I)[Ljava/lang/String;", "GetRead_IHandler")]
		public unsafe virtual string[] Read (int p0)
		{
			if (id_read_I == IntPtr.Zero)
				id_read_I = JNIEnv.GetMethodID (class_ref, "read", "(I)[Ljava/lang/String;");
			try {
				// The exact type gets a normal virtual call; a subclass calls non-virtually on
				// ThresholdClass, so a .NET override that calls base.Read reaches the Java method
				// instead of looping back into itself.
				if (((object) this).GetType () == ThresholdType)
					return (string[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_read_I, new JValue (p0)), JniHandleOwnership.TransferLocalRef, typeof (string));
				else
					return (string[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "read", "(I)[Ljava/lang/String;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef, typeof (string));
			} finally {
			}
		}

	}
}
