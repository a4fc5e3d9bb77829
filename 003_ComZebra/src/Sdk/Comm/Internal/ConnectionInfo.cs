/*
 * Exposes a Java class, built from a single string, through JNI. It has a read-write int property
 * ImplicitPriority and a read-only string property MyData. Each property getter or setter carries
 * a Register attribute that names a handler, and each handler supplies a cached delegate. Through
 * that delegate Java can reach a managed override via the matching n_ callback. Calls from managed
 * code look up and cache a method ID on first use. They call Java virtually when the object is
 * exactly ConnectionInfo, and call the ConnectionInfo implementation non-virtually when it is a
 * subclass. Construction creates and frees a temporary Java string around the constructor call.
 */
using System;
using System.Text;
using Android.Runtime;


namespace Com.Zebra.Sdk.Comm.Internal {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.sdk.comm.internal']/class[@name='ConnectionInfo']"
	[global::Android.Runtime.RegisterAttribute ("com/zebra/sdk/comm/internal/ConnectionInfo", DoNotGenerateAcw = true)]
	public class ConnectionInfo : global::Java.Lang.Object {


		/// <summary>
		/// Global class reference, filled by FindClass on the first read of class_ref.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/zebra/sdk/comm/internal/ConnectionInfo", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType are compared against GetType() in each property
		/// accessor to pick virtual or non-virtual dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ConnectionInfo); }
		}

		/// <summary>
		/// Wraps an existing Java object handle. The transfer argument decides ownership of that
		/// reference.
		/// </summary>
		protected ConnectionInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached ID of the constructor that takes one Java string.
		/// </summary>
		static IntPtr id_ctor_Ljava_lang_String_;

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zebra.sdk.comm.internal']/class[@name='ConnectionInfo']/constructor[@name='ConnectionInfo' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.RegisterAttribute (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe ConnectionInfo (string p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// When a Java peer is already attached, construction stops here.
			if (Handle != IntPtr.Zero)
				return;

			// The Java string is created before the try block so the finally block frees it on
			// every path, including the early return for subclasses.
			var native_p0 = JNIEnv.NewString (p0);
			try {

				// For a subclass, the Java instance is created from GetType() so the subclass's
				// own peer type is built, with the same string argument.
				if (GetType () != typeof (ConnectionInfo)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;)V", new JValue (native_p0)),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;)V", new JValue (native_p0));
					return;
				}

				if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;)V");
				// The wrapper takes ownership of the new local reference. The constructor with the
				// string argument then runs in FinishCreateInstance.
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_, new JValue (native_p0)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_, new JValue (native_p0));
			} finally {
				// The Java constructor has already received the string by now, so this call only
				// releases the local reference that was used to pass it.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate for the getImplicitPriority callback. It is created once and held in this field
		/// so it is not collected.
		/// </summary>
		private static Delegate cb_getImplicitPriority;

		static Delegate GetGetImplicitPriorityHandler ()
		{
			if (cb_getImplicitPriority == null)
				cb_getImplicitPriority = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetImplicitPriority);
			return cb_getImplicitPriority;
		}

		/// <summary>
		/// Called from Java. It resolves the managed wrapper without taking ownership and returns
		/// the managed property value, which may be an override. The int needs no conversion.
		/// </summary>
		static int n_GetImplicitPriority (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zebra.Sdk.Comm.Internal.ConnectionInfo __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.Internal.ConnectionInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ImplicitPriority;
		}
		private static Delegate cb_setImplicitPriority_I;

		/// <summary>
		/// Builds the setter callback delegate on first request and returns the cached one after
		/// that.
		/// </summary>
		static Delegate GetSetImplicitPriority_IHandler ()
		{
			if (cb_setImplicitPriority_I == null)
				cb_setImplicitPriority_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetImplicitPriority_I);
			return cb_setImplicitPriority_I;
		}

		/// <summary>
		/// Called from Java to set the property on the managed wrapper, so a managed override of
		/// the setter runs.
		/// </summary>
		static void n_SetImplicitPriority_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Zebra.Sdk.Comm.Internal.ConnectionInfo __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.Internal.ConnectionInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ImplicitPriority = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method IDs for the getter and setter, filled on first use by the matching accessor.
		/// </summary>
		static IntPtr id_getImplicitPriority;
		static IntPtr id_setImplicitPriority_I;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm.internal']/class[@name='ConnectionInfo']/method[@name='getImplicitPriority' and count(parameter)=0]"
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm.internal']/class[@name='ConnectionInfo']/method[@name='setImplicitPriority' and count(parameter)=1 and parameter[1][@type='int']]"
		public virtual unsafe int ImplicitPriority {
			// The third Register argument names the handler that supplies the callback for a
			// managed override of this getter.
			[global::Android.Runtime.Register ("getImplicitPriority", "()I", "GetGetImplicitPriorityHandler")]
			get {
				if (id_getImplicitPriority == IntPtr.Zero)
					id_getImplicitPriority = JNIEnv.GetMethodID (class_ref, "getImplicitPriority", "()I");
				// For a subclass, the getter calls the ConnectionInfo getter non-virtually, which
				// avoids calling back into the managed override. On that path the method ID is
				// looked up on every call.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod (Handle, id_getImplicitPriority);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getImplicitPriority", "()I"));
			}
			[global::Android.Runtime.Register ("setImplicitPriority", "(I)V", "GetSetImplicitPriority_IHandler")]
			set {
				if (id_setImplicitPriority_I == IntPtr.Zero)
					id_setImplicitPriority_I = JNIEnv.GetMethodID (class_ref, "setImplicitPriority", "(I)V");
				// The setter uses the same dispatch rule as the getter and passes the int as a
				// JValue.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setImplicitPriority_I, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setImplicitPriority", "(I)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Cached delegate for the getMyData callback.
		/// </summary>
		private static Delegate cb_getMyData;

		static Delegate GetGetMyDataHandler ()
		{
			if (cb_getMyData == null)
				cb_getMyData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMyData);
			return cb_getMyData;
		}

		/// <summary>
		/// Called from Java. It reads the managed MyData and returns it to Java as a newly created
		/// Java string local reference.
		/// </summary>
		static IntPtr n_GetMyData (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zebra.Sdk.Comm.Internal.ConnectionInfo __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.Internal.ConnectionInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.MyData);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getMyData, resolved on the first read of MyData.
		/// </summary>
		static IntPtr id_getMyData;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm.internal']/class[@name='ConnectionInfo']/method[@name='getMyData' and count(parameter)=0]"
		public virtual unsafe string MyData {
			[global::Android.Runtime.Register ("getMyData", "()Ljava/lang/String;", "GetGetMyDataHandler")]
			get {
				if (id_getMyData == IntPtr.Zero)
					id_getMyData = JNIEnv.GetMethodID (class_ref, "getMyData", "()Ljava/lang/String;");
				// GetString converts the returned Java string to a managed string and takes
				// ownership of the local reference through TransferLocalRef.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getMyData), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMyData", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

	}
}
