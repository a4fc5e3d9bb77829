/*
 * Gives managed code the static members of a Java class: the static list field
 * implementingClasses, the static method addConnectionType that takes a Java Class, and the static
 * method build that turns a string into an IConnection. Every member goes straight to the Java
 * class reference, so no instance is needed and there is no virtual dispatch. The field ID and the
 * method IDs are looked up on first use and kept in static fields. The class can also be
 * instantiated through its parameterless constructor, which follows the usual JNI peer-creation
 * path.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;


namespace Com.Zebra.Sdk.Comm.Internal {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.sdk.comm.internal']/class[@name='ConnectionBuilderInternal']"
	[global::Android.Runtime.RegisterAttribute ("com/zebra/sdk/comm/internal/ConnectionBuilderInternal", DoNotGenerateAcw = true)]
	public class ConnectionBuilderInternal : global::Java.Lang.Object {
		/// <summary>
		/// Cached JNI field ID for implementingClasses. It is resolved by whichever accessor, get
		/// or set, runs first.
		/// </summary>
		static IntPtr implementingClasses_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.comm.internal']/class[@name='ConnectionBuilderInternal']/field[@name='implementingClasses']"
		[global::Android.Runtime.Register ("implementingClasses")]
		public static global::System.Collections.IList ImplementingClasses {
			// Each read fetches the current value of the Java static field, so replacing it
			// through the setter is seen by later reads. The local reference is handed to the
			// JavaList wrapper.
			get {
				if (implementingClasses_jfieldId == IntPtr.Zero)
					implementingClasses_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "implementingClasses", "Ljava/util/List;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, implementingClasses_jfieldId);
				return global::Android.Runtime.JavaList.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// The managed list is turned into a local JNI handle and stored in the static field.
			// The field then holds its own reference, so the local one can be deleted.
			set {
				if (implementingClasses_jfieldId == IntPtr.Zero)
					implementingClasses_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "implementingClasses", "Ljava/util/List;");
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, implementingClasses_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				// FindClass fills java_class_handle on the first read and reuses it after that.
				return JNIEnv.FindClass ("com/zebra/sdk/comm/internal/ConnectionBuilderInternal", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType identify the bound Java class and managed type, which
		/// is the same pattern as the other bound classes.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ConnectionBuilderInternal); }
		}

		/// <summary>
		/// Wraps an existing Java object handle, with ownership set by transfer.
		/// </summary>
		protected ConnectionBuilderInternal (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zebra.sdk.comm.internal']/class[@name='ConnectionBuilderInternal']/constructor[@name='ConnectionBuilderInternal' and count(parameter)=0]"
		[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
		public unsafe ConnectionBuilderInternal () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a Java peer is already attached.
			if (Handle != IntPtr.Zero)
				return;

			try {

				// A managed subclass gets a Java instance of its own peer type, built from
				// GetType().
				if (GetType () != typeof (ConnectionBuilderInternal)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// The wrapper takes ownership of the allocated local reference. The constructor
				// runs afterwards in FinishCreateInstance.
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		static IntPtr id_addConnectionType_Ljava_lang_Class_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm.internal']/class[@name='ConnectionBuilderInternal']/method[@name='addConnectionType' and count(parameter)=1 and parameter[1][@type='java.lang.Class']]"
		[global::Android.Runtime.Register ("addConnectionType", "(Ljava/lang/Class;)V", "")]
		public static unsafe void AddConnectionType (global::Java.Lang.Class p0)
		{
			// The static method ID is resolved once. Later calls reuse it.
			if (id_addConnectionType_Ljava_lang_Class_ == IntPtr.Zero)
				id_addConnectionType_Ljava_lang_Class_ = JNIEnv.GetStaticMethodID (class_ref, "addConnectionType", "(Ljava/lang/Class;)V");
			JNIEnv.CallStaticVoidMethod  (class_ref, id_addConnectionType_Ljava_lang_Class_, new JValue (p0));
			// Keeps the Class wrapper alive until the static call has returned.
			GC.KeepAlive (p0);
		}

		static IntPtr id_build_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.comm.internal']/class[@name='ConnectionBuilderInternal']/method[@name='build' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("build", "(Ljava/lang/String;)Lcom/zebra/sdk/comm/Connection;", "")]
		public static unsafe global::Com.Zebra.Sdk.Comm.IConnection Build (string p0)
		{
			if (id_build_Ljava_lang_String_ == IntPtr.Zero)
				id_build_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "build", "(Ljava/lang/String;)Lcom/zebra/sdk/comm/Connection;");
			// The managed string becomes a Java string local reference that lives only for this
			// call and is deleted once build returns.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The wrapper takes ownership of the returned connection reference through
			// TransferLocalRef.
			global::Com.Zebra.Sdk.Comm.IConnection __ret = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.IConnection> (JNIEnv.CallStaticObjectMethod  (class_ref, id_build_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

	}
}
