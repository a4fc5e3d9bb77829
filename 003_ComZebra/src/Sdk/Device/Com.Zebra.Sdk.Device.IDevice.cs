/*
 * Exposes the Java Device interface to managed code as IDevice, which declares no members of its
 * own. The Register attribute names IDeviceInvoker as the type the runtime uses to wrap any Java
 * object returned as this interface.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Device {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zebra.sdk.device']/interface[@name='Device']"
	[Register ("com/zebra/sdk/device/Device", "", "Com.Zebra.Sdk.Device.IDeviceInvoker")]
	public interface IDevice : global::Android.Runtime.IJavaObject, IDisposable {
	}

	[global::Android.Runtime.Register ("com/zebra/sdk/device/Device", DoNotGenerateAcw=true)]
	internal class IDeviceInvoker : global::Java.Lang.Object, IDevice {

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IDeviceInvoker); }
		}

		IntPtr class_ref;

		/// <summary>
		/// Holds a global reference to the object's runtime class, as the other invokers do,
		/// although this interface declares no methods that would use it.
		/// </summary>
		public IDeviceInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
	}
}
