/*
 * Wraps a Java class describing a found printer and exposes its connection as the virtual
 * Connection property. A managed read of the property calls the Java getter. A Java call on a
 * managed subclass comes back through n_GetConnection, which hands the managed value back as a new
 * local JNI reference.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Printer.Discovery {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.sdk.printer.discovery']/class[@name='DiscoveredPrinter']"
	[global::Android.Runtime.Register ("com/zebra/sdk/printer/discovery/DiscoveredPrinter", DoNotGenerateAcw=true)]
	public class DiscoveredPrinter : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/zebra/sdk/printer/discovery/DiscoveredPrinter", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DiscoveredPrinter); }
		}

		protected DiscoveredPrinter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_getConnection;
#pragma warning disable 0169
		static Delegate GetGetConnectionHandler ()
		{
			if (cb_getConnection == null)
				cb_getConnection = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetConnection);
			return cb_getConnection;
		}

		static IntPtr n_GetConnection (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.Discovery.DiscoveredPrinter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java expects an object reference back, so the managed connection is converted to a
			// local JNI handle that the Java caller then owns.
			return JNIEnv.ToLocalJniHandle (__this.Connection);
		}
#pragma warning restore 0169

		/// <summary>
		/// The method ID is static and cached, but it is only used on the branch where the object's
		/// type is exactly DiscoveredPrinter.
		/// </summary>
		static IntPtr id_getConnection;
		public virtual unsafe global::Com.Zebra.Sdk.Comm.IConnection Connection {
			[Register ("getConnection", "()Lcom/zebra/sdk/comm/Connection;", "GetGetConnectionHandler")]
			get {
				if (id_getConnection == IntPtr.Zero)
					id_getConnection = JNIEnv.GetMethodID (class_ref, "getConnection", "()Lcom/zebra/sdk/comm/Connection;");
				// For an object of exactly this type a normal virtual call is made. For a managed
				// subclass, the Java implementation of this class is called non-virtually, so a
				// subclass override that reads base.Connection does not loop back into itself.
				// That branch looks the method up again on every call.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.IConnection> (JNIEnv.CallObjectMethod (Handle, id_getConnection), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.IConnection> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getConnection", "()Lcom/zebra/sdk/comm/Connection;")), JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
