/*
 * Presents the four constants of a Java enum as static C# properties. Each property resolves its
 * Java static field ID on first use and caches it. Every get reads the field again and wraps the
 * returned reference as a DriveType, and every set writes a managed value back into the Java
 * static field.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Printer
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.sdk.printer']/class[@name='DriveType']"
	[global::Android.Runtime.Register ("com/zebra/sdk/printer/DriveType", DoNotGenerateAcw=true)]
	public sealed partial class DriveType : global::Java.Lang.Enum {


		/// <summary>
		/// Cached JNI field ID for FLASH. It stays zero until the first get or set resolves it by
		/// name and type signature.
		/// </summary>
		static IntPtr FLASH_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.printer']/class[@name='DriveType']/field[@name='FLASH']"
		[global::Android.Runtime.Register ("FLASH")]
		public static global::Com.Zebra.Sdk.Printer.DriveType Flash {
			get {
				if (FLASH_jfieldId == IntPtr.Zero)
					FLASH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FLASH", "Lcom/zebra/sdk/printer/DriveType;");
				// Each read goes back to Java rather than caching the object. GetObject receives
				// the local reference with TransferLocalRef, so the wrapper takes it over and
				// nothing here deletes it.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FLASH_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.DriveType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (FLASH_jfieldId == IntPtr.Zero)
					FLASH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FLASH", "Lcom/zebra/sdk/printer/DriveType;");
				// Makes a temporary local reference for the value, stores it in the Java field,
				// then deletes the temporary. The field keeps its own reference, so deleting the
				// local one does not clear the field.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);JNIEnv.SetStaticField (class_ref, FLASH_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// MASS_STORAGE, RAM and UNKNOWN follow the same pattern as FLASH: a lazy field ID, a fresh
		/// read and wrap on each get, and a temporary reference on each set, each with its own
		/// cached ID.
		/// </summary>
		static IntPtr MASS_STORAGE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.printer']/class[@name='DriveType']/field[@name='MASS_STORAGE']"
		[global::Android.Runtime.Register ("MASS_STORAGE")]
		public static global::Com.Zebra.Sdk.Printer.DriveType MassStorage {
			get {
				if (MASS_STORAGE_jfieldId == IntPtr.Zero)
					MASS_STORAGE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MASS_STORAGE", "Lcom/zebra/sdk/printer/DriveType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MASS_STORAGE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.DriveType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (MASS_STORAGE_jfieldId == IntPtr.Zero)
					MASS_STORAGE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MASS_STORAGE", "Lcom/zebra/sdk/printer/DriveType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);JNIEnv.SetStaticField (class_ref, MASS_STORAGE_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		static IntPtr RAM_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.printer']/class[@name='DriveType']/field[@name='RAM']"
		[global::Android.Runtime.Register ("RAM")]
		public static global::Com.Zebra.Sdk.Printer.DriveType Ram {
			get {
				if (RAM_jfieldId == IntPtr.Zero)
					RAM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RAM", "Lcom/zebra/sdk/printer/DriveType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, RAM_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.DriveType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (RAM_jfieldId == IntPtr.Zero)
					RAM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RAM", "Lcom/zebra/sdk/printer/DriveType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);JNIEnv.SetStaticField (class_ref, RAM_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		static IntPtr UNKNOWN_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.printer']/class[@name='DriveType']/field[@name='UNKNOWN']"
		[global::Android.Runtime.Register ("UNKNOWN")]
		public static global::Com.Zebra.Sdk.Printer.DriveType Unknown {
			get {
				if (UNKNOWN_jfieldId == IntPtr.Zero)
					UNKNOWN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UNKNOWN", "Lcom/zebra/sdk/printer/DriveType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, UNKNOWN_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.DriveType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (UNKNOWN_jfieldId == IntPtr.Zero)
					UNKNOWN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UNKNOWN", "Lcom/zebra/sdk/printer/DriveType;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);JNIEnv.SetStaticField (class_ref, UNKNOWN_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// class_ref is shared by all four properties and by the methods in the other part of this
		/// partial class. FindClass resolves it once into java_class_handle.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/zebra/sdk/printer/DriveType", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DriveType); }
		}

		/// <summary>
		/// Because this constructor is internal, code outside this assembly cannot construct a
		/// DriveType. It gets instances through the static properties, ValueOf or Values.
		/// </summary>
		internal DriveType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
