/*
 * Lets managed code call a Java printer object's stored-format printing, alert removal and reset
 * methods, and lets Java call back into managed overrides of them. Each operation has three
 * members that work together. A static getter builds a delegate once and caches it in a cb_ field.
 * A static n_ callback turns the raw JNI handles from Java into managed objects and calls the
 * virtual method. The virtual method caches a JNI method ID in an id_ field, turns its arguments
 * into JNI references, calls the Java method, then frees what it created.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Com.Zebra.Sdk.Settings;
using Com.Zebra.Sdk.Printer.Discovery;
using Android.Graphics;

namespace Com.Zebra.Sdk.Printer.Internal
{
	public partial class ZebraPrinterLinkOsImpl : Java.Lang.Object, IZebraPrinterLinkOs, Zebra.Sdk.Device.IDevice, ISettingsProvider, Zebra.Sdk.Device.IFileUtilLinkOs, IAlertProvider, IFirmwareUpdaterLinkOs, IFontUtil, IFormatUtilLinkOs, IProfileUtil, IToolsUtilLinkOs, IZebraPrinter, Zebra.Sdk.Device.IFileUtil, Zebra.Sdk.Printer.IFormatUtil, IGraphicsUtil, IToolsUtil, global::Android.Runtime.IJavaObject, IDisposable
	{
		/// <summary>
		/// The Register attribute names this getter, and the runtime calls it to get the native
		/// entry point for printStoredFormat. The cast's five IntPtr parameters must match
		/// n_PrintStoredFormat exactly: the JNI environment, the Java this, and three arguments.
		/// </summary>
		static Delegate GetPrintStoredFormat_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_Handler ()
		{
			if (cb_printStoredFormat_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_ == null)
				cb_printStoredFormat_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_PrintStoredFormat_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_);
			// The delegate is held in a static field, so it stays reachable for as long as Java
			// may call through it.
			return cb_printStoredFormat_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_;
		}

		/// <summary>
		/// Java reaches this entry point when printStoredFormat is called on the Java side of a
		/// managed object. DoNotTransfer means the Java caller keeps ownership of every handle, so
		/// none of them is deleted here.
		/// </summary>
		static void n_PrintStoredFormat_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			// Finds the managed object that wraps the Java this handle, so the call goes to
			// whatever override that object's type has.
			var __this = Java.Lang.Object.GetObject<ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Converts the java.util.Map handle into the dictionary type the managed method
			// declares, with Java Integer keys and string values.
			var p1 = JavaDictionary<Java.Lang.Integer, string>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			var p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			// A virtual call, so a managed override runs first. If that override calls base, the
			// method below forwards to Java.
			__this.PrintStoredFormat (p0, p1, p2);
		}

		/// <summary>
		/// The JNI signature is (String, Map, String) returning void. Generics are erased, so the
		/// map's key and value types are known only from the managed parameter.
		/// </summary>
		[Register("printStoredFormat", "(Ljava/lang/String;Ljava/util/Map;Ljava/lang/String;)V", "GetPrintStoredFormat_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_Handler")]
		public virtual void PrintStoredFormat(string p0, System.Collections.Generic.IDictionary<Java.Lang.Integer, string> p1, string p2)
		{
			// The method ID is looked up against class_ref on first use and reused afterwards,
			// which avoids a JNI lookup on every print.
			if (id_printStoredFormat_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_ == IntPtr.Zero)
				id_printStoredFormat_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "printStoredFormat", "(Ljava/lang/String;Ljava/util/Map;Ljava/lang/String;)V");
			// Each argument becomes a JNI local reference. These are released explicitly after the
			// call rather than left to build up until control returns to Java.
			var native_p0 = JNIEnv.NewString (p0);
			var native_p1 = JavaDictionary<Java.Lang.Integer, string>.ToLocalJniHandle (p1);
			var native_p2 = JNIEnv.NewString (p2);
			// The exact runtime type decides how to dispatch. When it equals ThresholdType, an
			// ordinary virtual Java call with the cached ID is enough. Take a managed subclass
			// that overrides PrintStoredFormat and calls base: a virtual Java call would come back
			// through n_PrintStoredFormat into that override and loop forever. So the else branch
			// calls ThresholdClass's implementation non-virtually, looking up its ID on every
			// call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_printStoredFormat_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1), new JValue (native_p2));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "printStoredFormat", "(Ljava/lang/String;Ljava/util/Map;Ljava/lang/String;)V"), new JValue (native_p0), new JValue (native_p1), new JValue (native_p2));
			// The Java call has returned, so the three local references can be freed. If the call
			// throws, these deletions are skipped, because nothing wraps them in try/finally.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
			// Keeps the managed dictionary reachable until the Java call is over, so finalization
			// cannot release the Java object its handle may point to mid-call. The strings need no
			// such guard, because NewString created separate Java strings.
			GC.KeepAlive (p1);
		}

		/// <summary>
		/// Handler for the overload that takes two maps, images first and text second. Its JNI
		/// signature (String, Map, Map) is what separates it from the (String, Map, String)
		/// overload further down.
		/// </summary>
		static Delegate GetPrintStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_Handler ()
		{
			if (cb_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_ == null)
				cb_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_PrintStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_);
			return cb_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_;
		}

		static void n_PrintStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			var __this = Java.Lang.Object.GetObject<ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The first map carries IZebraImageI values and the second carries strings. Both are
			// raw Map in the signature, so only this parameter order decides which map becomes
			// which managed type.
			var p1 = JavaDictionary<Java.Lang.Integer, Zebra.Sdk.Graphics.IZebraImageI>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			var p2 = JavaDictionary<Java.Lang.Integer, string>.FromJniHandle (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.PrintStoredFormatWithVarGraphics (p0, p1, p2);
		}

		/// <summary>
		/// Java maps this registration to the method below by name plus signature. Changing either
		/// string without changing the Java side breaks the link.
		/// </summary>
		[Register("printStoredFormatWithVarGraphics", "(Ljava/lang/String;Ljava/util/Map;Ljava/util/Map;)V", "GetPrintStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_Handler")]
		public virtual void PrintStoredFormatWithVarGraphics(string p0, System.Collections.Generic.IDictionary<Java.Lang.Integer, Zebra.Sdk.Graphics.IZebraImageI> p1, System.Collections.Generic.IDictionary<Java.Lang.Integer, string> p2)
		{
			if (id_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_ == IntPtr.Zero)
				id_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "printStoredFormatWithVarGraphics", "(Ljava/lang/String;Ljava/util/Map;Ljava/util/Map;)V");
			var native_p0 = JNIEnv.NewString (p0);
			// Both maps are converted with their own element types. The image map goes first to
			// match the JNI signature order.
			var native_p1 = JavaDictionary<Java.Lang.Integer, Zebra.Sdk.Graphics.IZebraImageI>.ToLocalJniHandle (p1);
			var native_p2 = JavaDictionary<Java.Lang.Integer, string>.ToLocalJniHandle (p2);
			// Same dispatch rule as printStoredFormat: a virtual call for ThresholdType itself, a
			// non-virtual call on ThresholdClass for any other runtime type.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_, new JValue (native_p0), new JValue (native_p1), new JValue (native_p2));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "printStoredFormatWithVarGraphics", "(Ljava/lang/String;Ljava/util/Map;Ljava/util/Map;)V"), new JValue (native_p0), new JValue (native_p1), new JValue (native_p2));
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
			// Both maps are kept alive here, one KeepAlive each, because either converted handle
			// may belong to a managed dictionary's Java peer.
			GC.KeepAlive (p1);
			GC.KeepAlive (p2);
		}

		/// <summary>
		/// Four-argument variant: the same two maps plus a trailing string, so the delegate takes
		/// six IntPtr values (environment, this, and four arguments).
		/// </summary>
		static Delegate GetPrintStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_Ljava_lang_String_Handler ()
		{
			if (cb_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_Ljava_lang_String_ == null)
				cb_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_PrintStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_Ljava_lang_String_);
			return cb_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_Ljava_lang_String_;
		}

		static void n_PrintStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
		{
			var __this = Java.Lang.Object.GetObject<ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// As in the three-argument overload, the image map comes first and the text map
			// second, ahead of the final string.
			var p1 = JavaDictionary<Java.Lang.Integer, Zebra.Sdk.Graphics.IZebraImageI>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			var p2 = JavaDictionary<Java.Lang.Integer, string>.FromJniHandle (native_p2, JniHandleOwnership.DoNotTransfer);
			var p3 = JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
			__this.PrintStoredFormatWithVarGraphics (p0, p1, p2, p3);
		}

		/// <summary>
		/// The extra trailing String in this signature is all that tells Java this overload apart
		/// from the (String, Map, Map) one.
		/// </summary>
		[Register("printStoredFormatWithVarGraphics", "(Ljava/lang/String;Ljava/util/Map;Ljava/util/Map;Ljava/lang/String;)V", "GetPrintStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_Ljava_lang_String_Handler")]
		public virtual void PrintStoredFormatWithVarGraphics(string p0, System.Collections.Generic.IDictionary<Java.Lang.Integer, Zebra.Sdk.Graphics.IZebraImageI> p1, System.Collections.Generic.IDictionary<Java.Lang.Integer, string> p2, string p3)
		{
			if (id_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_Ljava_lang_String_ == IntPtr.Zero)
				id_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "printStoredFormatWithVarGraphics", "(Ljava/lang/String;Ljava/util/Map;Ljava/util/Map;Ljava/lang/String;)V");
			// Four local references are created here, and all four are freed after the call.
			var native_p0 = JNIEnv.NewString (p0);
			var native_p1 = JavaDictionary<Java.Lang.Integer, Zebra.Sdk.Graphics.IZebraImageI>.ToLocalJniHandle (p1);
			var native_p2 = JavaDictionary<Java.Lang.Integer, string>.ToLocalJniHandle (p2);
			var native_p3 = JNIEnv.NewString (p3);
			// Same dispatch choice as above, passing four JValues in parameter order.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1), new JValue (native_p2), new JValue (native_p3));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "printStoredFormatWithVarGraphics", "(Ljava/lang/String;Ljava/util/Map;Ljava/util/Map;Ljava/lang/String;)V"), new JValue (native_p0), new JValue (native_p1), new JValue (native_p2), new JValue (native_p3));
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
			JNIEnv.DeleteLocalRef (native_p3);
			// Only the two maps are kept alive; the two strings were created as new Java strings
			// just above.
			GC.KeepAlive (p1);
			GC.KeepAlive (p2);
		}

		/// <summary>
		/// Handler for the two-argument overload (String, Map). Its delegate is Action with four
		/// IntPtr values: environment, this, and the two arguments.
		/// </summary>
		static Delegate GetPrintStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_PrintStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_);
			return cb_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_;
		}

		static void n_PrintStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = Java.Lang.Object.GetObject<ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// This overload carries no image map. The only map is read with string values.
			var p1 = JavaDictionary<Java.Lang.Integer, string>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.PrintStoredFormatWithVarGraphics (p0, p1);
		}

		/// <summary>
		/// Nothing in the signature tells Java the map's element types; the managed side fixes them
		/// as Java Integer keys and string values.
		/// </summary>
		[Register("printStoredFormatWithVarGraphics", "(Ljava/lang/String;Ljava/util/Map;)V", "GetPrintStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Handler")]
		public virtual void PrintStoredFormatWithVarGraphics(string p0, System.Collections.Generic.IDictionary<Java.Lang.Integer, string> p1)
		{
			if (id_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_ == IntPtr.Zero)
				id_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "printStoredFormatWithVarGraphics", "(Ljava/lang/String;Ljava/util/Map;)V");
			var native_p0 = JNIEnv.NewString (p0);
			var native_p1 = JavaDictionary<Java.Lang.Integer, string>.ToLocalJniHandle (p1);
			// With two arguments there are two JValues in each branch, in the same order as the
			// signature.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_,  new JValue (native_p0), new JValue (native_p1));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "printStoredFormatWithVarGraphics", "(Ljava/lang/String;Ljava/util/Map;)V"), new JValue (native_p0), new JValue (native_p1));
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			// Only the map needs KeepAlive; the single string was created by NewString.
			GC.KeepAlive (p1);
		}

		/// <summary>
		/// Handler for (String, Map, String). Its JNI signature is identical to
		/// printStoredFormat's, so only the Java method name and the WithVarGraphics part of the
		/// field and handler names keep the two apart.
		/// </summary>
		static Delegate GetPrintStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_Handler ()
		{
			if (cb_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_ == null)
				cb_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_PrintStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_);
			return cb_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_;
		}

		static void n_PrintStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			var __this = Java.Lang.Object.GetObject<ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The map again has string values only, as in the two-argument overload, followed by a
			// trailing string.
			var p1 = JavaDictionary<Java.Lang.Integer, string>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			var p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.PrintStoredFormatWithVarGraphics (p0, p1, p2);
		}

		[Register("printStoredFormatWithVarGraphics", "(Ljava/lang/String;Ljava/util/Map;Ljava/lang/String;)V", "GetPrintStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_Handler")]
		public virtual void PrintStoredFormatWithVarGraphics(string p0, System.Collections.Generic.IDictionary<Java.Lang.Integer, string> p1, string p2)
		{
			// Caches the ID for printStoredFormatWithVarGraphics, not printStoredFormat, even
			// though the argument shapes are identical. Mixing up the two cached fields would
			// silently call the other Java method.
			if (id_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_ == IntPtr.Zero)
				id_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "printStoredFormatWithVarGraphics", "(Ljava/lang/String;Ljava/util/Map;Ljava/lang/String;)V");
			var native_p0 = JNIEnv.NewString (p0);
			var native_p1 = JavaDictionary<Java.Lang.Integer, string>.ToLocalJniHandle (p1);
			var native_p2 = JNIEnv.NewString (p2);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1), new JValue (native_p2));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "printStoredFormatWithVarGraphics", "(Ljava/lang/String;Ljava/util/Map;Ljava/lang/String;)V"), new JValue (native_p0), new JValue (native_p1), new JValue (native_p2));
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
			// Of the three arguments, only the map is kept alive, matching printStoredFormat's
			// handling of the same shapes.
			GC.KeepAlive (p1);
		}

		/// <summary>
		/// Handler for removeAlert. Its single argument is a PrinterAlert object rather than a
		/// string or map, so the delegate takes three IntPtr values.
		/// </summary>
		static Delegate GetRemoveAlert_Lcom_zebra_sdk_printer_PrinterAlert_Handler ()
		{
			if (cb_removeAlert_Lcom_zebra_sdk_printer_PrinterAlert_ == null)
				cb_removeAlert_Lcom_zebra_sdk_printer_PrinterAlert_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveAlert_Lcom_zebra_sdk_printer_PrinterAlert_);
			return cb_removeAlert_Lcom_zebra_sdk_printer_PrinterAlert_;
		}

		static void n_RemoveAlert_Lcom_zebra_sdk_printer_PrinterAlert_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = Java.Lang.Object.GetObject<ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetObject returns the managed PrinterAlert bound to the Java handle instead of
			// converting it to a value. The handle still belongs to the Java caller.
			var p0 = Java.Lang.Object.GetObject<Com.Zebra.Sdk.Printer.PrinterAlert> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RemoveAlert (p0);
		}

		[Register("removeAlert", "(Lcom/zebra/sdk/printer/PrinterAlert;)V", "GetRemoveAlert_Lcom_zebra_sdk_printer_PrinterAlert_Handler")]
		public virtual void RemoveAlert(Com.Zebra.Sdk.Printer.PrinterAlert p0)
		{
			// The alert parameter is the only argument, so nothing is converted before the ID
			// lookup.
			if (id_removeAlert_Lcom_zebra_sdk_printer_PrinterAlert_ == IntPtr.Zero)
				id_removeAlert_Lcom_zebra_sdk_printer_PrinterAlert_ = JNIEnv.GetMethodID (class_ref, "removeAlert", "(Lcom/zebra/sdk/printer/PrinterAlert;)V");
			// The PrinterAlert is passed as a JValue built from the object itself, so no local
			// reference is created and none is deleted afterwards.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_removeAlert_Lcom_zebra_sdk_printer_PrinterAlert_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removeAlert", "(Lcom/zebra/sdk/printer/PrinterAlert;)V"), new JValue (p0));
			// Stops the alert's wrapper from being finalized, and its Java reference released,
			// before the Java call has finished.
			GC.KeepAlive (p0);
		}

		/// <summary>
		/// Handlers for methods with no arguments take only the environment and this, hence
		/// Action&lt;IntPtr, IntPtr&gt;.
		/// </summary>
		static Delegate GetRemoveAllAlertsHandler ()
		{
			if (cb_removeAllAlerts == null)
				cb_removeAllAlerts = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_RemoveAllAlerts);
			return cb_removeAllAlerts;
		}

		static void n_RemoveAllAlerts (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// There are no arguments to convert, so the callback only resolves the managed
			// instance and calls its virtual method.
			__this.RemoveAllAlerts ();
		}

		[Register("removeAllAlerts", "()V", "GetRemoveAllAlertsHandler")]
		public virtual void RemoveAllAlerts()
		{
			if (id_removeAllAlerts == IntPtr.Zero)
				id_removeAllAlerts = JNIEnv.GetMethodID (class_ref, "removeAllAlerts", "()V");
			// With no arguments, there is nothing to delete or keep alive. The method is just the
			// ID lookup plus the choice of dispatch.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_removeAllAlerts);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removeAllAlerts", "()V"));
		}

		/// <summary>
		/// Handler for reset, with the same argumentless shape as removeAllAlerts.
		/// </summary>
		static Delegate GetResetHandler ()
		{
			if (cb_reset == null)
				cb_reset = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Reset);
			return cb_reset;
		}

		static void n_Reset (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Reset ();
		}

		[Register("reset", "()V", "GetResetHandler")]
		public virtual void Reset()
		{
			if (id_reset == IntPtr.Zero)
				id_reset = JNIEnv.GetMethodID (class_ref, "reset", "()V");
			// Take a managed subclass that overrides Reset and calls base.Reset(). Its runtime
			// type differs from ThresholdType, so the else branch calls ThresholdClass's reset
			// non-virtually instead of re-entering the override through n_Reset.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_reset);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "reset", "()V"));
		}

		/// <summary>
		/// Handler getter for resetNetwork. Like the other argumentless handlers, it wraps a
		/// two-IntPtr callback once and caches it in cb_resetNetwork.
		/// </summary>
		static Delegate GetResetNetworkHandler ()
		{
			if (cb_resetNetwork == null)
				cb_resetNetwork = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ResetNetwork);
			return cb_resetNetwork;
		}

	}
}
