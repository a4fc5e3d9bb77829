/*
 * Exposes the Java ZebraImageI interface as IZebraImageI, which declares no members of its own.
 * IZebraImageIInvoker wraps Java objects seen through it, and IGraphicsUtil.PrintImage takes it as
 * its image argument.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Graphics {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zebra.sdk.graphics']/interface[@name='ZebraImageI']"
	[Register ("com/zebra/sdk/graphics/ZebraImageI", "", "Com.Zebra.Sdk.Graphics.IZebraImageIInvoker")]
	public interface IZebraImageI : global::Android.Runtime.IJavaObject, IDisposable {
	}

	[global::Android.Runtime.Register ("com/zebra/sdk/graphics/ZebraImageI", DoNotGenerateAcw=true)]
	internal class IZebraImageIInvoker : global::Java.Lang.Object, IZebraImageI {

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IZebraImageIInvoker); }
		}

		IntPtr class_ref;

		/// <summary>
		/// The runtime class is promoted to a global reference so it outlives this constructor's
		/// native frame. The local reference is freed at once.
		/// </summary>
		public IZebraImageIInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
	}
}
