/*
 * Binds an abstract Java graphics helper to .NET in both directions. PrintImage and StoreImage
 * resolve their Java method IDs once, cache them in static fields and call the Java object behind
 * Handle. Java calls aimed at a managed subclass come back through the static n_ callbacks,
 * reached via delegates the Get...Handler methods create once. The class reference, method IDs and
 * delegates are static, so every instance shares them.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Printer.Internal {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='GraphicsUtilA']"
	[global::Android.Runtime.Register ("com/zebra/sdk/printer/internal/GraphicsUtilA", DoNotGenerateAcw=true)]
	public abstract class GraphicsUtilA : global::Java.Lang.Object, global::Com.Zebra.Sdk.Printer.IGraphicsUtil {

		/// <summary>
		/// Filled by JNIEnv.FindClass on the first read of class_ref; later reads reuse it instead
		/// of searching by name again.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/zebra/sdk/printer/internal/GraphicsUtilA", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (GraphicsUtilA); }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer says whether this wrapper takes over the given
		/// JNI reference or leaves it with the caller.
		/// </summary>
		protected GraphicsUtilA (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_printImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZ;
#pragma warning disable 0169
		/// <summary>
		/// Creates the JNI-callable delegate for n_PrintImage on first request and returns the same
		/// instance afterwards, as named by the Register attribute on PrintImage.
		/// </summary>
		static Delegate GetPrintImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZHandler ()
		{
			if (cb_printImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZ == null)
				cb_printImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int, int, int, bool>) n_PrintImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZ);
			return cb_printImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZ;
		}

		static void n_PrintImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2, int p3, int p4, bool p5)
		{
			// Finds the managed peer for the Java this pointer; DoNotTransfer leaves the incoming
			// JNI reference owned by the Java caller.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.GraphicsUtilA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Graphics.IZebraImageI> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.PrintImage (p0, p1, p2, p3, p4, p5);
		}
#pragma warning restore 0169

		static IntPtr id_printImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZ;
		[Register ("printImage", "(Lcom/zebra/sdk/graphics/ZebraImageI;IIIIZ)V", "GetPrintImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZHandler")]
		public virtual unsafe void PrintImage (global::Com.Zebra.Sdk.Graphics.IZebraImageI p0, int p1, int p2, int p3, int p4, bool p5)
		{
			// A zero ID means printImage has not been resolved yet; the lookup runs once and later
			// calls reuse the cached ID.
			if (id_printImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZ == IntPtr.Zero)
				id_printImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZ = JNIEnv.GetMethodID (class_ref, "printImage", "(Lcom/zebra/sdk/graphics/ZebraImageI;IIIIZ)V");
			// For a managed subclass the non-virtual branch calls Java's own printImage on
			// ThresholdClass, so an override that calls this base method does not loop back into
			// itself.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_printImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZ, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "printImage", "(Lcom/zebra/sdk/graphics/ZebraImageI;IIIIZ)V"), new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5));
			// Keeps the managed image wrapper reachable until the JNI call finishes, since only
			// its handle went inside the JValue.
			GC.KeepAlive (p0);
		}

		static Delegate cb_storeImage_Ljava_lang_String_Lcom_zebra_sdk_graphics_ZebraImageI_II;
#pragma warning disable 0169
		static Delegate GetStoreImage_Ljava_lang_String_Lcom_zebra_sdk_graphics_ZebraImageI_IIHandler ()
		{
			if (cb_storeImage_Ljava_lang_String_Lcom_zebra_sdk_graphics_ZebraImageI_II == null)
				cb_storeImage_Ljava_lang_String_Lcom_zebra_sdk_graphics_ZebraImageI_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, int, int>) n_StoreImage_Ljava_lang_String_Lcom_zebra_sdk_graphics_ZebraImageI_II);
			return cb_storeImage_Ljava_lang_String_Lcom_zebra_sdk_graphics_ZebraImageI_II;
		}

		static void n_StoreImage_Ljava_lang_String_Lcom_zebra_sdk_graphics_ZebraImageI_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2, int p3)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Internal.GraphicsUtilA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java string into a managed string; the JNI reference stays with the
			// caller.
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			var p1 = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Graphics.IZebraImageI> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.StoreImage (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		static IntPtr id_storeImage_Ljava_lang_String_Lcom_zebra_sdk_graphics_ZebraImageI_II;
		[Register ("storeImage", "(Ljava/lang/String;Lcom/zebra/sdk/graphics/ZebraImageI;II)V", "GetStoreImage_Ljava_lang_String_Lcom_zebra_sdk_graphics_ZebraImageI_IIHandler")]
		public virtual unsafe void StoreImage (string p0, global::Com.Zebra.Sdk.Graphics.IZebraImageI p1, int p2, int p3)
		{
			if (id_storeImage_Ljava_lang_String_Lcom_zebra_sdk_graphics_ZebraImageI_II == IntPtr.Zero)
				id_storeImage_Ljava_lang_String_Lcom_zebra_sdk_graphics_ZebraImageI_II = JNIEnv.GetMethodID (class_ref, "storeImage", "(Ljava/lang/String;Lcom/zebra/sdk/graphics/ZebraImageI;II)V");
			// The managed string is copied into a new Java string held as a local reference,
			// deleted right after the call to free that slot.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_storeImage_Ljava_lang_String_Lcom_zebra_sdk_graphics_ZebraImageI_II, new JValue (native_p0), new JValue (p1), new JValue (p2), new JValue (p3));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "storeImage", "(Ljava/lang/String;Lcom/zebra/sdk/graphics/ZebraImageI;II)V"), new JValue (native_p0), new JValue (p1), new JValue (p2), new JValue (p3));
			JNIEnv.DeleteLocalRef (native_p0);
			// Only p1 needs keeping alive; p0 was already converted to native_p0, which this
			// method created and has freed.
			GC.KeepAlive (p1);
		}
	}
}
