/*
 * Binds a Java printer interface that adds nothing beyond the image-printing method it inherits
 * from IGraphicsUtil. When Java hands over such an object, IZebraPrinterInvoker wraps it. A
 * managed call to PrintImage looks up the Java method once and then calls it through JNI. A Java
 * call into a managed implementation arrives at n_PrintImage through the delegate that the
 * Register attribute names.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Printer {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zebra.sdk.printer']/interface[@name='ZebraPrinter']"
	[Register ("com/zebra/sdk/printer/ZebraPrinter", "", "Com.Zebra.Sdk.Printer.IZebraPrinterInvoker")]
	public interface IZebraPrinter : global::Com.Zebra.Sdk.Printer.IGraphicsUtil, global::Android.Runtime.IJavaObject, IDisposable {
	}

	[global::Android.Runtime.Register ("com/zebra/sdk/printer/ZebraPrinter", DoNotGenerateAcw=true)]
	internal class IZebraPrinterInvoker : global::Java.Lang.Object, IZebraPrinter {

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IZebraPrinterInvoker); }
		}

		IntPtr class_ref;

		public IZebraPrinterInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
			// The wrapped object's own runtime class, not the interface, is kept as a global
			// reference, so PrintImage can look up its method on it in any later call.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_printImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZ;
#pragma warning disable 0169
		/// <summary>
		/// This factory is reached by the name given in the Register attribute below. It builds the
		/// native callback on the first request and returns the same delegate afterwards.
		/// </summary>
		static Delegate GetPrintImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZHandler ()
		{
			if (cb_printImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZ == null)
				cb_printImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int, int, int, bool>) n_PrintImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZ);
			return cb_printImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZ;
		}

		static void n_PrintImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2, int p3, int p4, bool p5)
		{
			// DoNotTransfer leaves both JNI references owned by the Java caller. The peer is
			// resolved as IGraphicsUtil because that is the interface declaring PrintImage.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.IGraphicsUtil> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Graphics.IZebraImageI> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.PrintImage (p0, p1, p2, p3, p4, p5);
		}
#pragma warning restore 0169

		IntPtr id_printImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZ;
		[Register ("printImage", "(Lcom/zebra/sdk/graphics/ZebraImageI;IIIIZ)V", "GetPrintImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZHandler")]
		public unsafe void PrintImage (global::Com.Zebra.Sdk.Graphics.IZebraImageI p0, int p1, int p2, int p3, int p4, bool p5)
		{
			// A zero ID means the method has not been looked up yet, so the lookup runs once per
			// invoker instance and the ID is reused after that.
			if (id_printImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZ == IntPtr.Zero)
				id_printImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZ = JNIEnv.GetMethodID (class_ref, "printImage", "(Lcom/zebra/sdk/graphics/ZebraImageI;IIIIZ)V");
			// The five value arguments are packed as JValue in declaration order, which must match
			// the (ZebraImageI;IIIIZ) signature.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_printImage_Lcom_zebra_sdk_graphics_ZebraImageI_IIIIZ, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5));
			// Keeps the image wrapper reachable until the Java call returns, so its handle cannot
			// be released while Java is still using it.
			GC.KeepAlive (p0);
		}
	}
}
