/*
 * Wraps a Java class so managed code can call its printStoredFormatWithVarGraphics overloads
 * through JNI, and so Java can call back into managed overrides of them. Each public overload
 * looks up its Java method ID on first use and caches it, turns its string and dictionary
 * arguments into local JNI references, calls the Java method, and then frees those references. The
 * n_ static methods carry calls the other way: Java reaches them through delegates built by the
 * Get…Handler methods named in each Register attribute, and they unwrap the raw handles before
 * calling the virtual overload. All lookups share the class reference cached in java_class_handle,
 * and the constructor creates the Java peer that Handle refers to.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Zebra.Sdk.Printer.Internal {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FormatUtilLinkOsImpl']"
	[global::Android.Runtime.Register ("com/zebra/sdk/printer/internal/FormatUtilLinkOsImpl", DoNotGenerateAcw=true)]
	public class FormatUtilLinkOsImpl : global::Java.Lang.Object, global::Com.Zebra.Sdk.Printer.Internal.IFormatUtilLinkOs {

		/// <summary>
		/// Cached JNI class reference, IntPtr.Zero until class_ref is first read and then reused by
		/// every method ID lookup in this class.
		/// </summary>
		internal  static IntPtr java_class_handle;
		/// <summary>
		/// Passing the field by ref lets FindClass do the class search once and store the result,
		/// so later reads return the cached reference.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/zebra/sdk/printer/internal/FormatUtilLinkOsImpl", ref java_class_handle);
			}
		}

		/// <summary>
		/// The Java class whose methods count as this binding's own; overloads call into it
		/// non-virtually when the instance is a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Each overload compares GetType() with this; equality means the object is exactly this
		/// type, so an ordinary virtual Java call is enough.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (FormatUtilLinkOsImpl); }
		}

		/// <summary>
		/// Wraps an existing Java object; the transfer value tells the base class whether to take
		/// over the passed reference or make its own.
		/// </summary>
		protected FormatUtilLinkOsImpl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Constructor method ID, resolved on the first direct construction and shared by all later
		/// ones.
		/// </summary>
		static IntPtr id_ctor_Lcom_zebra_sdk_printer_ZebraPrinterLinkOs_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FormatUtilLinkOsImpl']/constructor[@name='FormatUtilLinkOsImpl' and count(parameter)=1 and parameter[1][@type='com.zebra.sdk.printer.ZebraPrinterLinkOs']]"
		[Register (".ctor", "(Lcom/zebra/sdk/printer/ZebraPrinterLinkOs;)V", "")]
		public FormatUtilLinkOsImpl (global::Com.Zebra.Sdk.Printer.IZebraPrinterLinkOs p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when the Java side created this object first, so no second
			// Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass the Java object is built from the subclass's own registered
			// Java type, found through GetType(), so that Java calls on overridden methods reach
			// the subclass; the cached base constructor ID is not used on this path.
			if (GetType () != typeof (FormatUtilLinkOsImpl)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Lcom/zebra/sdk/printer/ZebraPrinterLinkOs;)V", new JValue (p0)), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lcom/zebra/sdk/printer/ZebraPrinterLinkOs;)V", new JValue (p0));
				return;
			}

			// First direct construction resolves <init> with the one-argument signature; later
			// constructions reuse the stored ID.
			if (id_ctor_Lcom_zebra_sdk_printer_ZebraPrinterLinkOs_ == IntPtr.Zero)
				id_ctor_Lcom_zebra_sdk_printer_ZebraPrinterLinkOs_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/zebra/sdk/printer/ZebraPrinterLinkOs;)V");
			// StartCreateInstance allocates the Java object and returns a local reference that
			// SetHandle takes ownership of; FinishCreateInstance then runs the Java constructor on
			// it with the printer argument.
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_zebra_sdk_printer_ZebraPrinterLinkOs_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_zebra_sdk_printer_ZebraPrinterLinkOs_, new JValue (p0));
			// Keeps the managed printer argument reachable until the Java constructor returns, so
			// its wrapper is not collected while Java still uses the reference taken from it.
			GC.KeepAlive (p0);
		}

		/// <summary>
		/// Callback delegate for the three-argument overload that takes an image map; built once,
		/// then returned on every later request.
		/// </summary>
		static Delegate cb_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the matching Register attribute, so the runtime asks it for the delegate when a
		/// managed subclass's override is bound to Java; JNINativeWrapper builds the delegate on
		/// the first request.
		/// </summary>
		static Delegate GetPrintStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_Handler ()
		{
			if (cb_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_ == null)
				cb_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_PrintStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_);
			return cb_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_;
		}

		/// <summary>
		/// Java calls this on an overriding subclass: the JNI environment and the target object
		/// come first, then the three Java arguments as raw references.
		/// </summary>
		static void n_PrintStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			// DoNotTransfer because these references belong to the calling Java frame; the managed
			// wrappers must not delete them.
			global::Com.Zebra.Sdk.Printer.Internal.FormatUtilLinkOsImpl __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.FormatUtilLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Wraps the Java map as a managed dictionary keyed by Java Integer with image values,
			// matching the parameter type of the managed overload.
			global::System.Collections.Generic.IDictionary<global::Java.Lang.Integer, global::Com.Zebra.Sdk.Graphics.IZebraImageI> p1 = global::Android.Runtime.JavaDictionary<global::Java.Lang.Integer, global::Com.Zebra.Sdk.Graphics.IZebraImageI>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<global::Java.Lang.Integer, string> p2 = global::Android.Runtime.JavaDictionary<global::Java.Lang.Integer, string>.FromJniHandle (native_p2, JniHandleOwnership.DoNotTransfer);
			// Virtual call, so the subclass override runs; the base implementation calls Java
			// non-virtually, which keeps the call from looping back here.
			__this.PrintStoredFormatWithVarGraphics (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for the three-argument image overload; IntPtr.Zero means it has not been
		/// resolved yet.
		/// </summary>
		static IntPtr id_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FormatUtilLinkOsImpl']/method[@name='printStoredFormatWithVarGraphics' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map&lt;java.lang.Integer, com.zebra.sdk.graphics.ZebraImageI&gt;'] and parameter[3][@type='java.util.Map&lt;java.lang.Integer, java.lang.String&gt;']]"
		[Register ("printStoredFormatWithVarGraphics", "(Ljava/lang/String;Ljava/util/Map;Ljava/util/Map;)V", "GetPrintStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_Handler")]
		public virtual void PrintStoredFormatWithVarGraphics (string p0, global::System.Collections.Generic.IDictionary<global::Java.Lang.Integer, global::Com.Zebra.Sdk.Graphics.IZebraImageI> p1, global::System.Collections.Generic.IDictionary<global::Java.Lang.Integer, string> p2)
		{
			// One-time lookup against class_ref; the cached ID only serves the virtual-call branch
			// below.
			if (id_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_ == IntPtr.Zero)
				id_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "printStoredFormatWithVarGraphics", "(Ljava/lang/String;Ljava/util/Map;Ljava/util/Map;)V");

			// Each converted argument is a new local JNI reference that has to be released after
			// the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = global::Android.Runtime.JavaDictionary<global::Java.Lang.Integer, global::Com.Zebra.Sdk.Graphics.IZebraImageI>.ToLocalJniHandle (p1);
			IntPtr native_p2 = global::Android.Runtime.JavaDictionary<global::Java.Lang.Integer, string>.ToLocalJniHandle (p2);
			// Exact type: virtual call with the cached ID. Subclass: non-virtual call on
			// ThresholdClass so the Java base method runs instead of dispatching back to the
			// managed override, which would recurse; this branch looks up its method ID on every
			// call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_, new JValue (native_p0), new JValue (native_p1), new JValue (native_p2));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "printStoredFormatWithVarGraphics", "(Ljava/lang/String;Ljava/util/Map;Ljava/util/Map;)V"), new JValue (native_p0), new JValue (native_p1), new JValue (native_p2));
			// Releasing the local references made above stops repeated calls from filling the JNI
			// local reference table.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
			// Keeps the managed dictionaries reachable until the Java call has returned, since the
			// handles passed to Java were built from them.
			GC.KeepAlive (p1);
			GC.KeepAlive (p2);
		}

		/// <summary>
		/// Callback delegate for the four-argument overload, which adds a trailing string to the
		/// image overload.
		/// </summary>
		static Delegate cb_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetPrintStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_Ljava_lang_String_Handler ()
		{
			if (cb_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_Ljava_lang_String_ == null)
				cb_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_PrintStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_Ljava_lang_String_);
			return cb_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_Ljava_lang_String_;
		}

		/// <summary>
		/// Same unwrapping as the three-argument image callback, with native_p3 read as the added
		/// trailing string.
		/// </summary>
		static void n_PrintStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
		{
			global::Com.Zebra.Sdk.Printer.Internal.FormatUtilLinkOsImpl __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.FormatUtilLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<global::Java.Lang.Integer, global::Com.Zebra.Sdk.Graphics.IZebraImageI> p1 = global::Android.Runtime.JavaDictionary<global::Java.Lang.Integer, global::Com.Zebra.Sdk.Graphics.IZebraImageI>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<global::Java.Lang.Integer, string> p2 = global::Android.Runtime.JavaDictionary<global::Java.Lang.Integer, string>.FromJniHandle (native_p2, JniHandleOwnership.DoNotTransfer);
			string p3 = JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
			__this.PrintStoredFormatWithVarGraphics (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for the four-argument overload, zero until its first call resolves it.
		/// </summary>
		static IntPtr id_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FormatUtilLinkOsImpl']/method[@name='printStoredFormatWithVarGraphics' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map&lt;java.lang.Integer, com.zebra.sdk.graphics.ZebraImageI&gt;'] and parameter[3][@type='java.util.Map&lt;java.lang.Integer, java.lang.String&gt;'] and parameter[4][@type='java.lang.String']]"
		[Register ("printStoredFormatWithVarGraphics", "(Ljava/lang/String;Ljava/util/Map;Ljava/util/Map;Ljava/lang/String;)V", "GetPrintStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_Ljava_lang_String_Handler")]
		public virtual void PrintStoredFormatWithVarGraphics (string p0, global::System.Collections.Generic.IDictionary<global::Java.Lang.Integer, global::Com.Zebra.Sdk.Graphics.IZebraImageI> p1, global::System.Collections.Generic.IDictionary<global::Java.Lang.Integer, string> p2, string p3)
		{
			if (id_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_Ljava_lang_String_ == IntPtr.Zero)
				id_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "printStoredFormatWithVarGraphics", "(Ljava/lang/String;Ljava/util/Map;Ljava/util/Map;Ljava/lang/String;)V");

			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = global::Android.Runtime.JavaDictionary<global::Java.Lang.Integer, global::Com.Zebra.Sdk.Graphics.IZebraImageI>.ToLocalJniHandle (p1);
			IntPtr native_p2 = global::Android.Runtime.JavaDictionary<global::Java.Lang.Integer, string>.ToLocalJniHandle (p2);
			// The trailing string gets its own local reference, released with the others after the
			// call.
			IntPtr native_p3 = JNIEnv.NewString (p3);
			// Same dispatch rule as the other overloads; the subclass branch resolves the
			// four-argument signature on ThresholdClass each time.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1), new JValue (native_p2), new JValue (native_p3));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "printStoredFormatWithVarGraphics", "(Ljava/lang/String;Ljava/util/Map;Ljava/util/Map;Ljava/lang/String;)V"), new JValue (native_p0), new JValue (native_p1), new JValue (native_p2), new JValue (native_p3));
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
			JNIEnv.DeleteLocalRef (native_p3);
			// Only the dictionaries are kept alive; the two strings were already copied into new
			// Java strings before the call.
			GC.KeepAlive (p1);
			GC.KeepAlive (p2);
		}

		/// <summary>
		/// Callback delegate for the two-argument overload, which takes no image map.
		/// </summary>
		static Delegate cb_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetPrintStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_PrintStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_);
			return cb_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Java entry point for the two-argument overload: one string and one map from Java Integer
		/// to string.
		/// </summary>
		static void n_PrintStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Zebra.Sdk.Printer.Internal.FormatUtilLinkOsImpl __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.FormatUtilLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Only a string map comes across here, so the managed overload without image data is
			// the one called.
			global::System.Collections.Generic.IDictionary<global::Java.Lang.Integer, string> p1 = global::Android.Runtime.JavaDictionary<global::Java.Lang.Integer, string>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.PrintStoredFormatWithVarGraphics (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for the two-argument overload, zero until the first call resolves it.
		/// </summary>
		static IntPtr id_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FormatUtilLinkOsImpl']/method[@name='printStoredFormatWithVarGraphics' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map&lt;java.lang.Integer, java.lang.String&gt;']]"
		[Register ("printStoredFormatWithVarGraphics", "(Ljava/lang/String;Ljava/util/Map;)V", "GetPrintStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Handler")]
		public virtual void PrintStoredFormatWithVarGraphics (string p0, global::System.Collections.Generic.IDictionary<global::Java.Lang.Integer, string> p1)
		{
			if (id_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_ == IntPtr.Zero)
				id_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "printStoredFormatWithVarGraphics", "(Ljava/lang/String;Ljava/util/Map;)V");

			// Two local references are created here and both are deleted after the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = global::Android.Runtime.JavaDictionary<global::Java.Lang.Integer, string>.ToLocalJniHandle (p1);
			// Virtual call for the exact type, non-virtual call on ThresholdClass for a subclass,
			// as in the overloads above.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_, new JValue (native_p0), new JValue (native_p1));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "printStoredFormatWithVarGraphics", "(Ljava/lang/String;Ljava/util/Map;)V"), new JValue (native_p0), new JValue (native_p1));
			// Releases both local references once Java has returned.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			// Keeps the string dictionary reachable until after the Java call that used its
			// handle.
			GC.KeepAlive (p1);
		}

		/// <summary>
		/// Callback delegate for the overload taking a string map and a trailing string but no
		/// image map.
		/// </summary>
		static Delegate cb_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetPrintStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_Handler ()
		{
			if (cb_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_ == null)
				cb_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_PrintStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_);
			return cb_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_;
		}

		/// <summary>
		/// Java entry point for that overload: a string, a map from Java Integer to string, and a
		/// second string.
		/// </summary>
		static void n_PrintStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Zebra.Sdk.Printer.Internal.FormatUtilLinkOsImpl __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.FormatUtilLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<global::Java.Lang.Integer, string> p1 = global::Android.Runtime.JavaDictionary<global::Java.Lang.Integer, string>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			// The trailing string is read with DoNotTransfer as well, since its reference still
			// belongs to the Java caller.
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.PrintStoredFormatWithVarGraphics (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for the overload with a string map and trailing string; its three-argument
		/// signature differs from the image overload's by the last parameter type.
		/// </summary>
		static IntPtr id_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='FormatUtilLinkOsImpl']/method[@name='printStoredFormatWithVarGraphics' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map&lt;java.lang.Integer, java.lang.String&gt;'] and parameter[3][@type='java.lang.String']]"
		[Register ("printStoredFormatWithVarGraphics", "(Ljava/lang/String;Ljava/util/Map;Ljava/lang/String;)V", "GetPrintStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_Handler")]
		public virtual void PrintStoredFormatWithVarGraphics (string p0, global::System.Collections.Generic.IDictionary<global::Java.Lang.Integer, string> p1, string p2)
		{
			if (id_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_ == IntPtr.Zero)
				id_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "printStoredFormatWithVarGraphics", "(Ljava/lang/String;Ljava/util/Map;Ljava/lang/String;)V");

			// The first and last strings and the map each become a local reference, all released
			// below.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = global::Android.Runtime.JavaDictionary<global::Java.Lang.Integer, string>.ToLocalJniHandle (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			// Exact-type instances take the cached virtual path; subclasses resolve the method on
			// ThresholdClass and call it non-virtually.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_printStoredFormatWithVarGraphics_Ljava_lang_String_Ljava_util_Map_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1), new JValue (native_p2));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "printStoredFormatWithVarGraphics", "(Ljava/lang/String;Ljava/util/Map;Ljava/lang/String;)V"), new JValue (native_p0), new JValue (native_p1), new JValue (native_p2));
			// Frees the three local references in the order they were created.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
			// Only the dictionary needs keeping alive; both strings were passed as separate Java
			// strings.
			GC.KeepAlive (p1);
		}

	}
}
