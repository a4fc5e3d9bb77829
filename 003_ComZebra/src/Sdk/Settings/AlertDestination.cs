/*
 * Exposes a Java enum of alert destinations to C# through JNI, and keeps no state of its own
 * beyond cached JNI handles. Every member follows the same pattern. It resolves the Java class
 * through class_ref, looks up a field or method ID on first use and keeps it in a static field,
 * makes the JNI call, and hands the returned local reference to a managed wrapper. The nine static
 * properties read or write the enum constants. CreateAlertDestination, ValueOf and Values call the
 * matching static Java methods, and DestinationAsSGDString calls an instance method on the wrapped
 * Java object.
 */
namespace Com.Zebra.Sdk.Settings {
	using System;
	using System.Runtime.CompilerServices;
	using global::Android.Runtime;
	using Com.Zebra.Sdk.Comm;
	using Com.Zebra.Sdk.Printer;
	
	// Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.sdk.settings']/class[@name='AlertDestination']"
	[global::Android.Runtime.Register ("com/zebra/sdk/settings/AlertDestination", DoNotGenerateAcw=true)]
	public sealed class AlertDestination : global::Java.Lang.Enum {
		
		/// <summary>
		/// Cache slot for the Java class reference. It starts as IntPtr.Zero and is filled by
		/// JNIEnv.FindClass on the first read of class_ref, so later reads reuse it instead of
		/// searching again.
		/// </summary>
		internal new static IntPtr java_class_handle;
		/// <summary>
		/// Every field and method lookup in this class goes through this property, so the Java
		/// class is resolved lazily on first use.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/zebra/sdk/settings/AlertDestination", ref java_class_handle);
			}
		}
		
		
		
		/// <summary>
		/// Field ID for the Java static EMAIL. It stays zero until the first get or set of Email
		/// looks it up, and both accessors reuse it after that; each other *_jfieldId below works
		/// the same way for its own constant.
		/// </summary>
		static IntPtr EMAIL_jfieldId;
		[global::Android.Runtime.Register ("EMAIL")]
		public static global::Com.Zebra.Sdk.Settings.AlertDestination Email {
			get {
				// The type signature must match the Java field's declared type exactly or the
				// lookup fails; here it names this same enum class.
				if (EMAIL_jfieldId == IntPtr.Zero)
					EMAIL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EMAIL", "Lcom/zebra/sdk/settings/AlertDestination;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, EMAIL_jfieldId);
			// TransferLocalRef hands the local reference from GetStaticObjectField to the wrapper,
			// which releases it, so no DeleteLocalRef is needed in the getter.
			return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Settings.AlertDestination> (__ret, JniHandleOwnership.TransferLocalRef);
			} 
			set {
				if (EMAIL_jfieldId == IntPtr.Zero)
					EMAIL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EMAIL", "Lcom/zebra/sdk/settings/AlertDestination;");
			// The setter creates its own local reference to the value's Java object, so it must
			// release that reference itself.
			IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetStaticField (class_ref, EMAIL_jfieldId, native_value);
				} finally {
					// Deleting in finally releases the local reference even when SetStaticField
					// throws, since local references are a limited resource per JNI frame.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		
		/// <summary>
		/// HTTP and every constant property after it repeat the Email pattern with only the field
		/// name changed, so a change to one accessor usually needs the same change in all nine.
		/// </summary>
		static IntPtr HTTP_jfieldId;
		[global::Android.Runtime.Register ("HTTP")]
		public static global::Com.Zebra.Sdk.Settings.AlertDestination Http {
			get {
				if (HTTP_jfieldId == IntPtr.Zero)
					HTTP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "HTTP", "Lcom/zebra/sdk/settings/AlertDestination;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, HTTP_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Settings.AlertDestination> (__ret, JniHandleOwnership.TransferLocalRef);
			} 
			set {
				if (HTTP_jfieldId == IntPtr.Zero)
					HTTP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "HTTP", "Lcom/zebra/sdk/settings/AlertDestination;");
			IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetStaticField (class_ref, HTTP_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		
		static IntPtr PARALLEL_jfieldId;
		[global::Android.Runtime.Register ("PARALLEL")]
		public static global::Com.Zebra.Sdk.Settings.AlertDestination Parallel {
			get {
				if (PARALLEL_jfieldId == IntPtr.Zero)
					PARALLEL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PARALLEL", "Lcom/zebra/sdk/settings/AlertDestination;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PARALLEL_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Settings.AlertDestination> (__ret, JniHandleOwnership.TransferLocalRef);
			} 
			set {
				if (PARALLEL_jfieldId == IntPtr.Zero)
					PARALLEL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PARALLEL", "Lcom/zebra/sdk/settings/AlertDestination;");
			IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetStaticField (class_ref, PARALLEL_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		
		static IntPtr SDK_jfieldId;
		[global::Android.Runtime.Register ("SDK")]
		public static global::Com.Zebra.Sdk.Settings.AlertDestination Sdk {
			get {
				if (SDK_jfieldId == IntPtr.Zero)
					SDK_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SDK", "Lcom/zebra/sdk/settings/AlertDestination;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SDK_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Settings.AlertDestination> (__ret, JniHandleOwnership.TransferLocalRef);
			} 
			set {
				if (SDK_jfieldId == IntPtr.Zero)
					SDK_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SDK", "Lcom/zebra/sdk/settings/AlertDestination;");
			IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetStaticField (class_ref, SDK_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		
		static IntPtr SERIAL_jfieldId;
		[global::Android.Runtime.Register ("SERIAL")]
		public static global::Com.Zebra.Sdk.Settings.AlertDestination Serial {
			get {
				if (SERIAL_jfieldId == IntPtr.Zero)
					SERIAL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SERIAL", "Lcom/zebra/sdk/settings/AlertDestination;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SERIAL_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Settings.AlertDestination> (__ret, JniHandleOwnership.TransferLocalRef);
			} 
			set {
				if (SERIAL_jfieldId == IntPtr.Zero)
					SERIAL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SERIAL", "Lcom/zebra/sdk/settings/AlertDestination;");
			IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetStaticField (class_ref, SERIAL_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		
		static IntPtr SNMP_jfieldId;
		[global::Android.Runtime.Register ("SNMP")]
		public static global::Com.Zebra.Sdk.Settings.AlertDestination Snmp {
			get {
				if (SNMP_jfieldId == IntPtr.Zero)
					SNMP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SNMP", "Lcom/zebra/sdk/settings/AlertDestination;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SNMP_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Settings.AlertDestination> (__ret, JniHandleOwnership.TransferLocalRef);
			} 
			set {
				if (SNMP_jfieldId == IntPtr.Zero)
					SNMP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SNMP", "Lcom/zebra/sdk/settings/AlertDestination;");
			IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetStaticField (class_ref, SNMP_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		
		static IntPtr TCP_jfieldId;
		[global::Android.Runtime.Register ("TCP")]
		public static global::Com.Zebra.Sdk.Settings.AlertDestination Tcp {
			get {
				if (TCP_jfieldId == IntPtr.Zero)
					TCP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TCP", "Lcom/zebra/sdk/settings/AlertDestination;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TCP_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Settings.AlertDestination> (__ret, JniHandleOwnership.TransferLocalRef);
			} 
			set {
				if (TCP_jfieldId == IntPtr.Zero)
					TCP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TCP", "Lcom/zebra/sdk/settings/AlertDestination;");
			IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetStaticField (class_ref, TCP_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		
		static IntPtr UDP_jfieldId;
		[global::Android.Runtime.Register ("UDP")]
		public static global::Com.Zebra.Sdk.Settings.AlertDestination Udp {
			get {
				if (UDP_jfieldId == IntPtr.Zero)
					UDP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UDP", "Lcom/zebra/sdk/settings/AlertDestination;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, UDP_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Settings.AlertDestination> (__ret, JniHandleOwnership.TransferLocalRef);
			} 
			set {
				if (UDP_jfieldId == IntPtr.Zero)
					UDP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UDP", "Lcom/zebra/sdk/settings/AlertDestination;");
			IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetStaticField (class_ref, UDP_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		
		static IntPtr USB_jfieldId;
		[global::Android.Runtime.Register ("USB")]
		public static global::Com.Zebra.Sdk.Settings.AlertDestination Usb {
			get {
				if (USB_jfieldId == IntPtr.Zero)
					USB_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "USB", "Lcom/zebra/sdk/settings/AlertDestination;");
			IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, USB_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Settings.AlertDestination> (__ret, JniHandleOwnership.TransferLocalRef);
			} 
			set {
				if (USB_jfieldId == IntPtr.Zero)
					USB_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "USB", "Lcom/zebra/sdk/settings/AlertDestination;");
			IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetStaticField (class_ref, USB_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		
		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// managed type this wrapper stands for; because the class is sealed, GetType() always
		/// equals ThresholdType.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}
		
		protected override global::System.Type ThresholdType {
			get { return typeof (AlertDestination); }
		}
		
		/// <summary>
		/// The runtime uses this constructor to wrap an existing Java object: javaReference is the
		/// JNI handle, and transfer says whether the wrapper now owns it. It is internal, so
		/// callers obtain instances only from the constant properties and the static methods below.
		/// </summary>
		internal AlertDestination (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		
		static IntPtr id_getDestinationAsSGDString;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.settings']/class[@name='AlertDestination']/method[@name='getDestinationAsSGDString' and count(parameter)=0]"
		public string DestinationAsSGDString {
			[global::Android.Runtime.Register ("getDestinationAsSGDString", "()Ljava/lang/String;", "GetGetDestinationAsSGDStringHandler")]
			get {
				if (id_getDestinationAsSGDString == IntPtr.Zero)
					id_getDestinationAsSGDString = JNIEnv.GetMethodID (class_ref, "getDestinationAsSGDString", "()Ljava/lang/String;");
				// Handle is this wrapper's own Java reference, so the call runs on the constant
				// this object stands for. GetString converts the returned Java string to a .NET
				// string and, through TransferLocalRef, releases the returned local reference.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDestinationAsSGDString), JniHandleOwnership.TransferLocalRef);
			}
		}
		
		static IntPtr id_createAlertDestination_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.settings']/class[@name='AlertDestination']/method[@name='createAlertDestination' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("createAlertDestination", "(Ljava/lang/String;)Lcom/zebra/sdk/settings/AlertDestination;", "")]
		public static unsafe global::Com.Zebra.Sdk.Settings.AlertDestination CreateAlertDestination (string p0)
		{
			// The JNI signature takes one java.lang.String and returns this enum type, and it must
			// match the Java method exactly for the lookup to succeed.
			if (id_createAlertDestination_Ljava_lang_String_ == IntPtr.Zero)
				id_createAlertDestination_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "createAlertDestination", "(Ljava/lang/String;)Lcom/zebra/sdk/settings/AlertDestination;");
			// The .NET string p0 becomes a new Java string whose local reference this method owns.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			global::Com.Zebra.Sdk.Settings.AlertDestination __ret = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Settings.AlertDestination> (JNIEnv.CallStaticObjectMethod  (class_ref, id_createAlertDestination_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			// The argument's reference is released only after the call has returned and its result
			// has been wrapped. The result's own reference was already handed to the wrapper
			// through TransferLocalRef.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}
		
		/// <summary>
		/// Binds the Java enum valueOf, which accepts only a constant's exact name, such as
		/// "EMAIL", and rejects other text with a Java exception.
		/// </summary>
		static IntPtr id_valueOf_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.settings']/class[@name='AlertDestination']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/zebra/sdk/settings/AlertDestination;", "")]
		public static unsafe global::Com.Zebra.Sdk.Settings.AlertDestination ValueOf (string p0)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/zebra/sdk/settings/AlertDestination;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			global::Com.Zebra.Sdk.Settings.AlertDestination __ret = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Settings.AlertDestination> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}
		
		/// <summary>
		/// Calls the Java enum's values(), which returns a new array of all the constants in their
		/// Java declaration order.
		/// </summary>
		static IntPtr id_values;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.settings']/class[@name='AlertDestination']/method[@name='values' and count(parameter)=0]"
		[global::Android.Runtime.Register ("values", "()[Lcom/zebra/sdk/settings/AlertDestination;", "")]
		public static unsafe global::Com.Zebra.Sdk.Settings.AlertDestination[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/zebra/sdk/settings/AlertDestination;");
			// GetArray turns the returned Java array into a managed array with each element
			// wrapped as AlertDestination, and TransferLocalRef lets it release the array's local
			// reference.
			return (global::Com.Zebra.Sdk.Settings.AlertDestination[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Zebra.Sdk.Settings.AlertDestination));
		}
		
	}
}
