/*
 * Adds the Java enum's two standard lookups to DriveType: ValueOf maps a constant's name to its
 * value, and Values returns every constant as a managed array. Both reuse class_ref and the same
 * lazy ID caching as the properties; for example, ValueOf("RAM") yields the constant that the Ram
 * property reads, while a name that matches no constant makes Java's valueOf throw.
 */
using System;
using Android.Runtime;
using Com.Zebra.Sdk.Printer;

namespace Com.Zebra.Sdk.Printer {

	public partial class DriveType {

		static IntPtr id_valueOf_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer']/class[@name='DriveType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/zebra/sdk/printer/DriveType;", "")]
		public static unsafe global::Com.Zebra.Sdk.Printer.DriveType ValueOf (string p0)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/zebra/sdk/printer/DriveType;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			// The result is wrapped first, and the argument string's local reference is deleted
			// afterward, since it is no longer needed once the call has returned.
			global::Com.Zebra.Sdk.Printer.DriveType __retVal = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.DriveType> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __retVal;
		}

		static IntPtr id_values;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer']/class[@name='DriveType']/method[@name='values' and count(parameter)=0]"
		[global::Android.Runtime.Register ("values", "()[Lcom/zebra/sdk/printer/DriveType;", "")]
		public static unsafe global::Com.Zebra.Sdk.Printer.DriveType[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/zebra/sdk/printer/DriveType;");
			// GetArray builds a new managed DriveType array from the Java array, and
			// TransferLocalRef releases the local reference to that Java array.
			return (global::Com.Zebra.Sdk.Printer.DriveType[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Zebra.Sdk.Printer.DriveType));
		}

	}
}
