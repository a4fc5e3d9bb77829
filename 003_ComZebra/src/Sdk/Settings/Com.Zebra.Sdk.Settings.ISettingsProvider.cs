/*
 * Carries a member-less Java settings interface into managed code; the invoker wraps a Java object
 * given as that interface and holds its class by global reference.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Settings {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zebra.sdk.settings']/interface[@name='SettingsProvider']"
	[Register ("com/zebra/sdk/settings/SettingsProvider", "", "Com.Zebra.Sdk.Settings.ISettingsProviderInvoker")]
	public interface ISettingsProvider : global::Android.Runtime.IJavaObject, IDisposable {
	}

	[global::Android.Runtime.Register ("com/zebra/sdk/settings/SettingsProvider", DoNotGenerateAcw=true)]
	internal class ISettingsProviderInvoker : global::Java.Lang.Object, ISettingsProvider {

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ISettingsProviderInvoker); }
		}

		IntPtr class_ref;

		public ISettingsProviderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
			// Handle is read through a cast to Java.Lang.Object, the base that owns it, after the
			// base constructor has already stored the adopted reference.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
	}
}
