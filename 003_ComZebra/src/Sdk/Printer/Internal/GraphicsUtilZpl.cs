/*
 * Exposes a Java graphics helper class to managed code: it builds the helper around a connection,
 * gets or sets its connection field, and forwards printImage and storeImage through JNI. Class,
 * field and method IDs are fetched when first needed and kept in statics that all instances share.
 * Outgoing calls use JNIEnv, and the handler methods named in the Register attributes supply
 * delegates that bring Java calls back into managed overrides. Handle must be set by a constructor
 * first, since every member sends it to JNI.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Printer.Internal {


	/**
	 * Java type: com.zebra.sdk.printer.internal.GraphicsUtilZpl
	 */
	[global::Android.Runtime.RegisterAttribute ("com/zebra/sdk/printer/internal/GraphicsUtilZpl", DoNotGenerateAcw=true)]
	public class GraphicsUtilZpl : global::Com.Zebra.Sdk.Printer.Internal.GraphicsUtilA {

		/// <summary>
		/// Static field ID for printerConnection, filled on first use by the getter or setter;
		/// while it is zero, no lookup has happened.
		/// </summary>
		static IntPtr printerConnection_jfieldId;

		[global::Android.Runtime.Register ("printerConnection")]
		protected global::Com.Zebra.Sdk.Comm.IConnection PrinterConnection {
			get {
				if (printerConnection_jfieldId == IntPtr.Zero)
					printerConnection_jfieldId = JNIEnv.GetFieldID (class_ref, "printerConnection", "Lcom/zebra/sdk/comm/Connection;");
				// The result is a local reference, and TransferLocalRef makes the wrapper
				// responsible for releasing it.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, printerConnection_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.IConnection> (__ret, JniHandleOwnership.TransferLocalRef);
			} set {
				if (printerConnection_jfieldId == IntPtr.Zero)
					printerConnection_jfieldId = JNIEnv.GetFieldID (class_ref, "printerConnection", "Lcom/zebra/sdk/comm/Connection;");
				// Creates a local reference to the value's Java peer just for the SetField call;
				// once the field is set, it holds its own reference.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetField (Handle, printerConnection_jfieldId, native_value);
				// Freeing the local reference right away stops repeated sets from exhausting the
				// local reference table.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// FindClass fills this through its ref argument, so later class_ref reads reuse the same
		/// class reference without searching again.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/zebra/sdk/printer/internal/GraphicsUtilZpl", ref java_class_handle);
			}
		}

		/// <summary>
		/// These identify this exact binding type, and the call methods below test GetType()
		/// against ThresholdType to choose how to dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (GraphicsUtilZpl); }
		}

		/// <summary>
		/// The runtime wraps an already existing Java object through this constructor, and transfer
		/// tells the wrapper whether it now owns javaReference.
		/// </summary>
		protected GraphicsUtilZpl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Lcom_zebra_sdk_comm_Connection_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='GraphicsUtilZpl']/constructor[@name='GraphicsUtilZpl' and count(parameter)=1 and parameter[1][@type='com.zebra.sdk.comm.Connection']]"
		[Register (".ctor", "(Lcom/zebra/sdk/comm/Connection;)V", "")]
		public unsafe GraphicsUtilZpl (global::Com.Zebra.Sdk.Comm.IConnection p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A Java peer is already attached when Handle is nonzero, so the constructor stops
			// rather than creating a second one.
			if (Handle != IntPtr.Zero)
				return;

			// A managed subclass gets its Java object from its own registered Java type, so Java
			// can call into its overrides; the constructor ID cached below applies only to this
			// exact class.
			if (GetType () != typeof (GraphicsUtilZpl)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Lcom/zebra/sdk/comm/Connection;)V", new JValue (p0)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lcom/zebra/sdk/comm/Connection;)V", new JValue (p0));
				return;
			}

			// On the exact-type path the constructor ID is fetched once; SetHandle records the
			// handle from StartCreateInstance before FinishCreateInstance runs the Java
			// constructor.
			if (id_ctor_Lcom_zebra_sdk_comm_Connection_ == IntPtr.Zero)
				id_ctor_Lcom_zebra_sdk_comm_Connection_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/zebra/sdk/comm/Connection;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_zebra_sdk_comm_Connection_, new JValue (p0)),
					JniHandleOwnership.TransferLocalRef);

			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_zebra_sdk_comm_Connection_, new JValue (p0));
			// Prevents p0's wrapper from being collected until the JNI calls that used its Java
			// peer have returned.
			GC.KeepAlive (p0);
		}

		/// <summary>
		/// A delegate created on first request, which the runtime binds as the native body of
		/// printImage for calls coming from Java.
		/// </summary>
		static Delegate cb_printImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZ;
#pragma warning disable 0169
		/// <summary>
		/// C# never calls this directly; the runtime reaches it through the handler name in
		/// PrintImage's Register attribute.
		/// </summary>
		static Delegate GetPrintImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZHandler ()
		{
			if (cb_printImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZ == null)
				cb_printImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int, int, int, bool>) n_PrintImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZ);
			return cb_printImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZ;
		}

		/// <summary>
		/// Java calls to printImage arrive here: the native pointers are turned into managed
		/// wrappers and passed to the virtual PrintImage, so a managed override runs.
		/// </summary>
		static void n_PrintImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2, int p3, int p4, bool p5)
		{
			// DoNotTransfer leaves these references owned by the JNI call that is running.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.GraphicsUtilZpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Graphics.IZebraImageI> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.PrintImage (p0, p1, p2, p3, p4, p5);
		}
#pragma warning restore 0169

		static IntPtr id_printImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZ;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='GraphicsUtilZpl']/method[@name='printImage' and count(parameter)=6 and parameter[1][@type='com.zebra.sdk.graphics.ZebraImageI'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='boolean']]"
		[Register ("printImage", "(Lcom/zebra/sdk/graphics/ZebraImageI;IIIIZ)V", "GetPrintImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZHandler")]
		public override unsafe void PrintImage (global::Com.Zebra.Sdk.Graphics.IZebraImageI p0, int p1, int p2, int p3, int p4, bool p5)
		{
			// Fetched once, then reused only by the exact-type branch.
			if (id_printImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZ == IntPtr.Zero)
				id_printImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZ = JNIEnv.GetMethodID (class_ref, "printImage", "(Lcom/zebra/sdk/graphics/ZebraImageI;IIIIZ)V");

			// The exact type dispatches virtually in Java. A subclass calls ThresholdClass's
			// implementation non-virtually, so base.PrintImage from an override reaches Java code
			// rather than looping back through n_PrintImage; this branch fetches its method ID
			// each time.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_printImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZ, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "printImage", "(Lcom/zebra/sdk/graphics/ZebraImageI;IIIIZ)V"), new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5));
			// Keeps p0 reachable until the Java call is finished.
			GC.KeepAlive (p0);
		}

		static Delegate cb_storeImage_Ljava_lang_String_Lcom_zebra_sdk_graphics_ZebraImageI_II;
#pragma warning disable 0169
		/// <summary>
		/// Creates the storeImage delegate on the first request and hands back that same delegate
		/// afterwards.
		/// </summary>
		static Delegate GetStoreImage_Ljava_lang_String_Lcom_zebra_sdk_graphics_ZebraImageI_IIHandler ()
		{
			if (cb_storeImage_Ljava_lang_String_Lcom_zebra_sdk_graphics_ZebraImageI_II == null)
				cb_storeImage_Ljava_lang_String_Lcom_zebra_sdk_graphics_ZebraImageI_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, int, int>) n_StoreImage_Ljava_lang_String_Lcom_zebra_sdk_graphics_ZebraImageI_II);
			return cb_storeImage_Ljava_lang_String_Lcom_zebra_sdk_graphics_ZebraImageI_II;
		}

		static void n_StoreImage_Ljava_lang_String_Lcom_zebra_sdk_graphics_ZebraImageI_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2, int p3)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.GraphicsUtilZpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java string is copied into a managed string, and the native reference remains
			// owned by the JNI call.
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			var p1 = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Graphics.IZebraImageI> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.StoreImage (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		static IntPtr id_storeImage_Ljava_lang_String_Lcom_zebra_sdk_graphics_ZebraImageI_II;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='GraphicsUtilZpl']/method[@name='storeImage' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.zebra.sdk.graphics.ZebraImageI'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("storeImage", "(Ljava/lang/String;Lcom/zebra/sdk/graphics/ZebraImageI;II)V", "GetStoreImage_Ljava_lang_String_Lcom_zebra_sdk_graphics_ZebraImageI_IIHandler")]
		public override unsafe void StoreImage (string p0, global::Com.Zebra.Sdk.Graphics.IZebraImageI p1, int p2, int p3)
		{
			if (id_storeImage_Ljava_lang_String_Lcom_zebra_sdk_graphics_ZebraImageI_II == IntPtr.Zero)
				id_storeImage_Ljava_lang_String_Lcom_zebra_sdk_graphics_ZebraImageI_II = JNIEnv.GetMethodID (class_ref, "storeImage", "(Ljava/lang/String;Lcom/zebra/sdk/graphics/ZebraImageI;II)V");
			// Only handles can go into a JValue, so p0 becomes a local Java string reference
			// first.
			IntPtr native_p0 = JNIEnv.NewString (p0);

			// This makes the same dispatch choice as PrintImage, for the same reason of not
			// re-entering a managed override.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_storeImage_Ljava_lang_String_Lcom_zebra_sdk_graphics_ZebraImageI_II, new JValue (native_p0), new JValue (p1), new JValue (p2), new JValue (p3));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "storeImage", "(Ljava/lang/String;Lcom/zebra/sdk/graphics/ZebraImageI;II)V"), new JValue (native_p0), new JValue (p1), new JValue (p2), new JValue (p3));
			// Frees the string's local reference, which no wrapper will release.
			JNIEnv.DeleteLocalRef (native_p0);
			// Holds the image wrapper alive through the call; the string is covered by native_p0
			// until it is freed above.
			GC.KeepAlive (p1);
		}

	}
}
