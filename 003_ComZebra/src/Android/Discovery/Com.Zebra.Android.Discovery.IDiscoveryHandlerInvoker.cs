/*
 * Bridges the Java DiscoveryHandler interface to managed code in both directions. Calling
 * DiscoveryError, DiscoveryFinished or FoundPrinter on this object looks up the Java method once,
 * caches its ID, and calls it through JNI on the wrapped Java object. The other direction goes
 * through a static delegate made once by each Get…Handler method, which the Register attributes
 * name. Its n_… target turns the raw JNI handles back into a managed IDiscoveryHandler and its
 * arguments, then calls the matching method.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Android.Discovery {

	[global::Android.Runtime.Register ("com/zebra/android/discovery/DiscoveryHandler", DoNotGenerateAcw=true)]
	internal class IDiscoveryHandlerInvoker : global::Java.Lang.Object, IDiscoveryHandler {

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IDiscoveryHandlerInvoker); }
		}

		/// <summary>
		/// A global reference to the runtime class of the wrapped object, used for the method ID
		/// lookups; filled in by the constructor.
		/// </summary>
		IntPtr class_ref;

		public IDiscoveryHandlerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
			// GetObjectClass returns a local reference, valid only for the current JNI call, so it
			// is promoted to a global one and the local one is freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_discoveryError_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetDiscoveryError_Ljava_lang_String_Handler ()
		{
			if (cb_discoveryError_Ljava_lang_String_ == null)
				cb_discoveryError_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DiscoveryError_Ljava_lang_String_);
			return cb_discoveryError_Ljava_lang_String_;
		}

		static void n_DiscoveryError_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer: the handles belong to the Java caller, so the wrappers made here take
			// no ownership of them.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Android.Discovery.IDiscoveryHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DiscoveryError (p0);
		}
#pragma warning restore 0169

		IntPtr id_discoveryError_Ljava_lang_String_;
		/// <summary>
		/// The JNI signature (Ljava/lang/String;)V means one String argument and no return value.
		/// </summary>
		[Register ("discoveryError", "(Ljava/lang/String;)V", "GetDiscoveryError_Ljava_lang_String_Handler")]
		public unsafe void DiscoveryError (string p0)
		{
			// IntPtr.Zero marks a method ID not yet looked up; each instance looks it up once and
			// reuses it.
			if (id_discoveryError_Ljava_lang_String_ == IntPtr.Zero)
				id_discoveryError_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "discoveryError", "(Ljava/lang/String;)V");
			// The .NET string is copied into a new Java string held as a local reference, which is
			// deleted right after the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_discoveryError_Ljava_lang_String_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_discoveryFinished;
#pragma warning disable 0169
		static Delegate GetDiscoveryFinishedHandler ()
		{
			if (cb_discoveryFinished == null)
				cb_discoveryFinished = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_DiscoveryFinished);
			return cb_discoveryFinished;
		}

		static void n_DiscoveryFinished (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Android.Discovery.IDiscoveryHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DiscoveryFinished ();
		}
#pragma warning restore 0169

		IntPtr id_discoveryFinished;
		/// <summary>
		/// The JNI signature ()V means no arguments and no return value.
		/// </summary>
		[Register ("discoveryFinished", "()V", "GetDiscoveryFinishedHandler")]
		public unsafe void DiscoveryFinished ()
		{
			if (id_discoveryFinished == IntPtr.Zero)
				id_discoveryFinished = JNIEnv.GetMethodID (class_ref, "discoveryFinished", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_discoveryFinished);
		}

		static Delegate cb_foundPrinter_Lcom_zebra_android_discovery_DiscoveredPrinter_;
#pragma warning disable 0169
		static Delegate GetFoundPrinter_Lcom_zebra_android_discovery_DiscoveredPrinter_Handler ()
		{
			if (cb_foundPrinter_Lcom_zebra_android_discovery_DiscoveredPrinter_ == null)
				cb_foundPrinter_Lcom_zebra_android_discovery_DiscoveredPrinter_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_FoundPrinter_Lcom_zebra_android_discovery_DiscoveredPrinter_);
			return cb_foundPrinter_Lcom_zebra_android_discovery_DiscoveredPrinter_;
		}

		static void n_FoundPrinter_Lcom_zebra_android_discovery_DiscoveredPrinter_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Android.Discovery.IDiscoveryHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The printer handle is wrapped as a managed DiscoveredPrinter before being handed on.
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Zebra.Android.Discovery.DiscoveredPrinter> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.FoundPrinter (p0);
		}
#pragma warning restore 0169

		IntPtr id_foundPrinter_Lcom_zebra_android_discovery_DiscoveredPrinter_;
		[Register ("foundPrinter", "(Lcom/zebra/android/discovery/DiscoveredPrinter;)V", "GetFoundPrinter_Lcom_zebra_android_discovery_DiscoveredPrinter_Handler")]
		public unsafe void FoundPrinter (global::Com.Zebra.Android.Discovery.DiscoveredPrinter p0)
		{
			if (id_foundPrinter_Lcom_zebra_android_discovery_DiscoveredPrinter_ == IntPtr.Zero)
				id_foundPrinter_Lcom_zebra_android_discovery_DiscoveredPrinter_ = JNIEnv.GetMethodID (class_ref, "foundPrinter", "(Lcom/zebra/android/discovery/DiscoveredPrinter;)V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_foundPrinter_Lcom_zebra_android_discovery_DiscoveredPrinter_, new JValue (p0));
			// Keeps p0 reachable until the JNI call returns, so its Java reference can't be
			// released during the call.
			GC.KeepAlive (p0);
		}
	}
}
