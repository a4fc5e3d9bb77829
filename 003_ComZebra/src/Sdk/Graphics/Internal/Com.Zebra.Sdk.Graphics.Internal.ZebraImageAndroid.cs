/*
 * Wraps the Java ZebraImageAndroid class, which implements IZebraImageI, and adds a constructor
 * that builds a new Java instance from an Android Bitmap. That constructor either adopts a handle
 * that is already set, creates the Java object for a managed subclass by signature, or uses a
 * cached constructor ID for this exact type. Creation runs in two steps so the managed wrapper is
 * tied to the Java object before the Java constructor finishes.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Graphics.Internal {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.sdk.graphics.internal']/class[@name='ZebraImageAndroid']"
	[global::Android.Runtime.Register ("com/zebra/sdk/graphics/internal/ZebraImageAndroid", DoNotGenerateAcw=true)]
	public class ZebraImageAndroid : global::Java.Lang.Object, global::Com.Zebra.Sdk.Graphics.IZebraImageI {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/zebra/sdk/graphics/internal/ZebraImageAndroid", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ZebraImageAndroid); }
		}

		protected ZebraImageAndroid (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Static, so every instance of this exact type reuses one constructor lookup.
		/// </summary>
		static IntPtr id_ctor_Landroid_graphics_Bitmap_;
		[Register (".ctor", "(Landroid/graphics/Bitmap;)V", "")]
		public unsafe ZebraImageAndroid (global::Android.Graphics.Bitmap p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call leaves Handle at zero. A non-zero value means the managed object was
			// already attached to a Java object, so creating a second one must be skipped.
			if (Handle != IntPtr.Zero)
				return;

			// A managed subclass has its own Java counterpart, so the instance is created from
			// that type by signature rather than from this class's constructor ID.
			if (GetType () != typeof (ZebraImageAndroid)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Landroid/graphics/Bitmap;)V", new JValue (p0)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Landroid/graphics/Bitmap;)V", new JValue (p0));
				// Keeps the Bitmap wrapper alive until the Java constructor has taken its own
				// reference to the bitmap.
				GC.KeepAlive (p0);
				return;
			}

			// The constructor ID is looked up under the special name "<init>" the first time and
			// then reused.
			if (id_ctor_Landroid_graphics_Bitmap_ == IntPtr.Zero)
				id_ctor_Landroid_graphics_Bitmap_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/graphics/Bitmap;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_graphics_Bitmap_, new JValue (p0)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_graphics_Bitmap_, new JValue (p0));
			GC.KeepAlive (p0);
		}
	}
}
