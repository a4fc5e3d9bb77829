/*
 * Exposes a Java socket interface with no members to .NET. Its invoker wraps Java objects that
 * implement it, such as the argument passed to BroadcastA.SetSocketOptions, and records their
 * runtime class as a global reference.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Printer.Discovery.Internal {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zebra.sdk.printer.discovery.internal']/interface[@name='ZebraDiscoSocket']"
	[Register ("com/zebra/sdk/printer/discovery/internal/ZebraDiscoSocket", "", "Com.Zebra.Sdk.Printer.Discovery.Internal.IZebraDiscoSocketInvoker")]
	public interface IZebraDiscoSocket : global::Android.Runtime.IJavaObject, IDisposable {
	}

	[global::Android.Runtime.Register ("com/zebra/sdk/printer/discovery/internal/ZebraDiscoSocket", DoNotGenerateAcw=true)]
	internal class IZebraDiscoSocketInvoker : global::Java.Lang.Object, IZebraDiscoSocket {

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IZebraDiscoSocketInvoker); }
		}

		IntPtr class_ref;

		public IZebraDiscoSocketInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
			// The local class reference is turned into a global one and then released, leaving
			// class_ref valid for the life of the wrapper.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
	}
}
