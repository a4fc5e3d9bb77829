/*
 * Exposes a Java class to managed code through JNI: managed code can create an instance and call
 * its getAttributes method, and Java can call back into a managed override of that method. The
 * Java class reference and the method IDs are looked up on first use and then kept in static
 * fields. The constructor creates either a plain instance of the bound Java class or a Java peer
 * for the actual managed subclass. GetAttributes makes a virtual Java call for the exact type and
 * a non-virtual call for subclasses. The non-virtual call stops a managed override from being
 * re-entered through n_GetAttributes_Lcom_zebra_sdk_comm_Connection_.
 */
using System;
using Android.Runtime;


namespace Com.Zebra.Sdk.Comm.Internal {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.sdk.comm.internal']/class[@name='ConnectionAttributeProvider']"
	[global::Android.Runtime.RegisterAttribute ("com/zebra/sdk/comm/internal/ConnectionAttributeProvider", DoNotGenerateAcw = true)]
	public class ConnectionAttributeProvider : global::Java.Lang.Object {


		/// <summary>
		/// Global reference to the Java class. It stays IntPtr.Zero until class_ref is first read.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				// Passing java_class_handle by ref lets FindClass do the lookup only once and hand
				// back the stored handle on later reads.
				return JNIEnv.FindClass ("com/zebra/sdk/comm/internal/ConnectionAttributeProvider", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType are the class and type that GetAttributes compares
		/// GetType() against to choose between virtual and non-virtual dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ConnectionAttributeProvider); }
		}

		/// <summary>
		/// Wraps a Java object that already exists, for example when GetObject resolves a handle
		/// passed in from Java. The transfer argument decides whether this wrapper owns the
		/// reference.
		/// </summary>
		protected ConnectionAttributeProvider (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Each static ID or delegate starts empty and is filled on first use, so later calls skip
		/// the JNI lookup.
		/// </summary>
		static IntPtr id_ctor;
		private static Delegate cb_getAttributes_Lcom_zebra_sdk_comm_Connection_;
		private static IntPtr id_getAttributes_Lcom_zebra_sdk_comm_Connection_;

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zebra.sdk.comm.internal']/class[@name='ConnectionAttributeProvider']/constructor[@name='ConnectionAttributeProvider' and count(parameter)=0]"
		[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
		public unsafe ConnectionAttributeProvider () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// When a Java peer is already attached, a second Java instance is not created.
			if (Handle != IntPtr.Zero)
				return;

			try {

				// A managed subclass needs its own Java peer type, so the instance is created from
				// GetType() and not from the bound class.
				if (GetType () != typeof (ConnectionAttributeProvider)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// TransferLocalRef makes this wrapper take ownership of the local reference that
				// comes back from allocation.
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				// Creation happens in two steps, allocation and then the constructor call, so the
				// handle is already set when the Java constructor runs.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}


		/// <summary>
		/// Supplies the delegate that Java uses to call a managed override of getAttributes. The
		/// delegate is built once and kept in a static field so it stays referenced.
		/// </summary>
		static Delegate GetGetAttributes_Lcom_zebra_sdk_comm_Connection_Handler ()
		{
			if (cb_getAttributes_Lcom_zebra_sdk_comm_Connection_ == null)
				cb_getAttributes_Lcom_zebra_sdk_comm_Connection_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetAttributes_Lcom_zebra_sdk_comm_Connection_);
			return cb_getAttributes_Lcom_zebra_sdk_comm_Connection_;
		}

		/// <summary>
		/// Called from Java. It resolves the wrapper for this and for the connection with
		/// DoNotTransfer, because Java still owns both references. It then calls the virtual
		/// GetAttributes and returns the result as a new local reference.
		/// </summary>
		static IntPtr n_GetAttributes_Lcom_zebra_sdk_comm_Connection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Zebra.Sdk.Comm.Internal.ConnectionAttributeProvider __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.Internal.ConnectionAttributeProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Zebra.Sdk.Comm.IConnection p0 = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.IConnection> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Zebra.Sdk.Comm.Internal.ConnectionAttributes __ret = __this.GetAttributes (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm.internal']/class[@name='ConnectionAttributeProvider']/method[@name='getAttributes' and count(parameter)=1 and parameter[1][@type='com.zebra.sdk.comm.Connection']]"
		[global::Android.Runtime.Register ("getAttributes", "(Lcom/zebra/sdk/comm/Connection;)Lcom/zebra/sdk/comm/internal/ConnectionAttributes;", "GetGetAttributes_Lcom_zebra_sdk_comm_Connection_Handler")]
		public virtual unsafe global::Com.Zebra.Sdk.Comm.Internal.ConnectionAttributes GetAttributes (global::Com.Zebra.Sdk.Comm.IConnection p0)
		{
			if (id_getAttributes_Lcom_zebra_sdk_comm_Connection_ == IntPtr.Zero)
				id_getAttributes_Lcom_zebra_sdk_comm_Connection_ = JNIEnv.GetMethodID (class_ref, "getAttributes", "(Lcom/zebra/sdk/comm/Connection;)Lcom/zebra/sdk/comm/internal/ConnectionAttributes;");
			try {
				// For a subclass, the Java implementation is called non-virtually through
				// ThresholdClass. A virtual call would reach the subclass's Java peer and come
				// back into the managed override. On that path the method ID is looked up on every
				// call.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.Internal.ConnectionAttributes> (JNIEnv.CallObjectMethod (Handle, id_getAttributes_Lcom_zebra_sdk_comm_Connection_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.Internal.ConnectionAttributes> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAttributes", "(Lcom/zebra/sdk/comm/Connection;)Lcom/zebra/sdk/comm/internal/ConnectionAttributes;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the connection wrapper reachable until the JNI call has finished, on
				// success and on failure.
				GC.KeepAlive (p0);
			}
		}

	}
}
