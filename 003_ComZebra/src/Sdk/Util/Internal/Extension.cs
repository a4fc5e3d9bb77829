#pragma warning disable 1591

using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Util.Internal
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='Extension']"
	[global::Android.Runtime.Register ("com/zebra/sdk/util/internal/Extension", DoNotGenerateAcw=true)]
	public sealed class Extension : global::Java.Lang.Enum {
		/// <summary>
		/// Cached JNI field ID for the Java static field ASC. IntPtr.Zero means it has not been
		/// looked up yet, so the first access of Asc fills it and later accesses reuse it.
		/// </summary>
		static IntPtr ASC_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='Extension']/field[@name='ASC']"
		[Register ("ASC")]
		public static global::Com.Zebra.Sdk.Util.Internal.Extension Asc {
			get {
				// Trace: the first read finds ASC_jfieldId at zero, resolves the ID by field name
				// and by the JNI type signature of this enum class, and stores it; a second read
				// skips straight to the field read. Name and signature must match the Java
				// declaration exactly or the lookup fails.
				if (ASC_jfieldId == IntPtr.Zero)
					ASC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ASC", "Lcom/zebra/sdk/util/internal/Extension;");
				// The value is read from Java on every call; nothing here keeps the returned
				// object, so each access crosses JNI again.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ASC_jfieldId);
				// GetStaticObjectField yields a local reference, and TransferLocalRef hands that
				// reference to the wrapper, which is why the getter never calls DeleteLocalRef
				// itself.
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Util.Internal.Extension> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// The setter shares ASC_jfieldId with the getter, so whichever accessor runs first
				// performs the lookup and the other reuses it.
				if (ASC_jfieldId == IntPtr.Zero)
					ASC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ASC", "Lcom/zebra/sdk/util/internal/Extension;");
				// The managed value becomes a temporary local reference, is stored into the Java
				// field, and only then is deleted. Deleting it earlier would pass a dead handle,
				// and skipping the delete would leave one local reference behind per assignment.
				IntPtr value_jnienv = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, ASC_jfieldId, value_jnienv); JNIEnv.DeleteLocalRef (value_jnienv);
			}
		}

		/// <summary>
		/// BAE repeats the ASC pattern with its own ID slot. IDs are per field, so pointing a
		/// property at another property's slot would read or write the wrong Java field.
		/// </summary>
		static IntPtr BAE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='Extension']/field[@name='BAE']"
		[Register ("BAE")]
		public static global::Com.Zebra.Sdk.Util.Internal.Extension Bae {
			get {
				// The field name is written out in both the getter and the setter literal, so a
				// rename on the Java side needs both changed.
				if (BAE_jfieldId == IntPtr.Zero)
					BAE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BAE", "Lcom/zebra/sdk/util/internal/Extension;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, BAE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Util.Internal.Extension> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (BAE_jfieldId == IntPtr.Zero)
					BAE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BAE", "Lcom/zebra/sdk/util/internal/Extension;");
				IntPtr value_jnienv = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, BAE_jfieldId, value_jnienv); JNIEnv.DeleteLocalRef (value_jnienv);
			}
		}

		/// <summary>
		/// Cached ID for BAS, resolved against class_ref like every field ID here, so it belongs to
		/// whichever Java class class_ref finds.
		/// </summary>
		static IntPtr BAS_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='Extension']/field[@name='BAS']"
		[Register ("BAS")]
		public static global::Com.Zebra.Sdk.Util.Internal.Extension Bas {
			get {
				if (BAS_jfieldId == IntPtr.Zero)
					BAS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BAS", "Lcom/zebra/sdk/util/internal/Extension;");
				// Same read as Asc: a fresh local reference per call, wrapped with
				// TransferLocalRef.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, BAS_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Util.Internal.Extension> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (BAS_jfieldId == IntPtr.Zero)
					BAS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BAS", "Lcom/zebra/sdk/util/internal/Extension;");
				IntPtr value_jnienv = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, BAS_jfieldId, value_jnienv); JNIEnv.DeleteLocalRef (value_jnienv);
			}
		}

		/// <summary>
		/// Field ID slot for BMP. Like the other slots it is static and never reset by this code,
		/// so one lookup serves every later caller.
		/// </summary>
		static IntPtr BMP_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='Extension']/field[@name='BMP']"
		[Register ("BMP")]
		public static global::Com.Zebra.Sdk.Util.Internal.Extension Bmp {
			get {
				if (BMP_jfieldId == IntPtr.Zero)
					BMP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BMP", "Lcom/zebra/sdk/util/internal/Extension;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, BMP_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Util.Internal.Extension> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (BMP_jfieldId == IntPtr.Zero)
					BMP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BMP", "Lcom/zebra/sdk/util/internal/Extension;");
				IntPtr value_jnienv = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, BMP_jfieldId, value_jnienv); JNIEnv.DeleteLocalRef (value_jnienv);
			}
		}

		/// <summary>
		/// Field ID slot for CSV. The signature passed with every field lookup names this enum
		/// class itself, because each of these fields holds an Extension instance.
		/// </summary>
		static IntPtr CSV_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='Extension']/field[@name='CSV']"
		[Register ("CSV")]
		public static global::Com.Zebra.Sdk.Util.Internal.Extension Csv {
			get {
				if (CSV_jfieldId == IntPtr.Zero)
					CSV_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CSV", "Lcom/zebra/sdk/util/internal/Extension;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CSV_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Util.Internal.Extension> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (CSV_jfieldId == IntPtr.Zero)
					CSV_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CSV", "Lcom/zebra/sdk/util/internal/Extension;");
				IntPtr value_jnienv = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, CSV_jfieldId, value_jnienv); JNIEnv.DeleteLocalRef (value_jnienv);
			}
		}

		/// <summary>
		/// Field ID slot for DBC; it stays IntPtr.Zero until Dbc is first read or written.
		/// </summary>
		static IntPtr DBC_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='Extension']/field[@name='DBC']"
		[Register ("DBC")]
		public static global::Com.Zebra.Sdk.Util.Internal.Extension Dbc {
			get {
				if (DBC_jfieldId == IntPtr.Zero)
					DBC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DBC", "Lcom/zebra/sdk/util/internal/Extension;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DBC_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Util.Internal.Extension> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (DBC_jfieldId == IntPtr.Zero)
					DBC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DBC", "Lcom/zebra/sdk/util/internal/Extension;");
				// Same create, set, delete order for the temporary local reference as in the Asc
				// setter.
				IntPtr value_jnienv = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, DBC_jfieldId, value_jnienv); JNIEnv.DeleteLocalRef (value_jnienv);
			}
		}

		/// <summary>
		/// Field ID slot for EPL, filled on first access by either accessor.
		/// </summary>
		static IntPtr EPL_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='Extension']/field[@name='EPL']"
		[Register ("EPL")]
		public static global::Com.Zebra.Sdk.Util.Internal.Extension Epl {
			get {
				if (EPL_jfieldId == IntPtr.Zero)
					EPL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EPL", "Lcom/zebra/sdk/util/internal/Extension;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, EPL_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Util.Internal.Extension> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (EPL_jfieldId == IntPtr.Zero)
					EPL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EPL", "Lcom/zebra/sdk/util/internal/Extension;");
				IntPtr value_jnienv = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, EPL_jfieldId, value_jnienv); JNIEnv.DeleteLocalRef (value_jnienv);
			}
		}

		/// <summary>
		/// Field ID slot for FNT; the getter and setter below differ from the others only in the
		/// field name literal and this slot.
		/// </summary>
		static IntPtr FNT_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='Extension']/field[@name='FNT']"
		[Register ("FNT")]
		public static global::Com.Zebra.Sdk.Util.Internal.Extension Fnt {
			get {
				if (FNT_jfieldId == IntPtr.Zero)
					FNT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FNT", "Lcom/zebra/sdk/util/internal/Extension;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FNT_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Util.Internal.Extension> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (FNT_jfieldId == IntPtr.Zero)
					FNT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FNT", "Lcom/zebra/sdk/util/internal/Extension;");
				IntPtr value_jnienv = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, FNT_jfieldId, value_jnienv); JNIEnv.DeleteLocalRef (value_jnienv);
			}
		}

		/// <summary>
		/// Field ID slot for GRF, looked up lazily like the rest.
		/// </summary>
		static IntPtr GRF_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='Extension']/field[@name='GRF']"
		[Register ("GRF")]
		public static global::Com.Zebra.Sdk.Util.Internal.Extension Grf {
			get {
				if (GRF_jfieldId == IntPtr.Zero)
					GRF_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GRF", "Lcom/zebra/sdk/util/internal/Extension;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, GRF_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Util.Internal.Extension> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (GRF_jfieldId == IntPtr.Zero)
					GRF_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GRF", "Lcom/zebra/sdk/util/internal/Extension;");
				IntPtr value_jnienv = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, GRF_jfieldId, value_jnienv); JNIEnv.DeleteLocalRef (value_jnienv);
			}
		}

		/// <summary>
		/// Field ID slot for HTM.
		/// </summary>
		static IntPtr HTM_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='Extension']/field[@name='HTM']"
		[Register ("HTM")]
		public static global::Com.Zebra.Sdk.Util.Internal.Extension Htm {
			get {
				if (HTM_jfieldId == IntPtr.Zero)
					HTM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "HTM", "Lcom/zebra/sdk/util/internal/Extension;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, HTM_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Util.Internal.Extension> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (HTM_jfieldId == IntPtr.Zero)
					HTM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "HTM", "Lcom/zebra/sdk/util/internal/Extension;");
				IntPtr value_jnienv = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, HTM_jfieldId, value_jnienv); JNIEnv.DeleteLocalRef (value_jnienv);
			}
		}

		/// <summary>
		/// Field ID slot for IMG.
		/// </summary>
		static IntPtr IMG_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='Extension']/field[@name='IMG']"
		[Register ("IMG")]
		public static global::Com.Zebra.Sdk.Util.Internal.Extension Img {
			get {
				if (IMG_jfieldId == IntPtr.Zero)
					IMG_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "IMG", "Lcom/zebra/sdk/util/internal/Extension;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, IMG_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Util.Internal.Extension> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (IMG_jfieldId == IntPtr.Zero)
					IMG_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "IMG", "Lcom/zebra/sdk/util/internal/Extension;");
				IntPtr value_jnienv = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, IMG_jfieldId, value_jnienv); JNIEnv.DeleteLocalRef (value_jnienv);
			}
		}

		/// <summary>
		/// Field ID slot for KEY; the managed property name Key is a separate identifier from the
		/// Java field name passed in the lookup, and only the latter must match Java.
		/// </summary>
		static IntPtr KEY_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='Extension']/field[@name='KEY']"
		[Register ("KEY")]
		public static global::Com.Zebra.Sdk.Util.Internal.Extension Key {
			get {
				if (KEY_jfieldId == IntPtr.Zero)
					KEY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "KEY", "Lcom/zebra/sdk/util/internal/Extension;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, KEY_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Util.Internal.Extension> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (KEY_jfieldId == IntPtr.Zero)
					KEY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "KEY", "Lcom/zebra/sdk/util/internal/Extension;");
				IntPtr value_jnienv = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, KEY_jfieldId, value_jnienv); JNIEnv.DeleteLocalRef (value_jnienv);
			}
		}

		/// <summary>
		/// Field ID slot for NRD.
		/// </summary>
		static IntPtr NRD_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='Extension']/field[@name='NRD']"
		[Register ("NRD")]
		public static global::Com.Zebra.Sdk.Util.Internal.Extension Nrd {
			get {
				if (NRD_jfieldId == IntPtr.Zero)
					NRD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NRD", "Lcom/zebra/sdk/util/internal/Extension;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NRD_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Util.Internal.Extension> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (NRD_jfieldId == IntPtr.Zero)
					NRD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NRD", "Lcom/zebra/sdk/util/internal/Extension;");
				IntPtr value_jnienv = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, NRD_jfieldId, value_jnienv); JNIEnv.DeleteLocalRef (value_jnienv);
			}
		}

		/// <summary>
		/// Field ID slot for PAC.
		/// </summary>
		static IntPtr PAC_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='Extension']/field[@name='PAC']"
		[Register ("PAC")]
		public static global::Com.Zebra.Sdk.Util.Internal.Extension Pac {
			get {
				if (PAC_jfieldId == IntPtr.Zero)
					PAC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PAC", "Lcom/zebra/sdk/util/internal/Extension;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PAC_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Util.Internal.Extension> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PAC_jfieldId == IntPtr.Zero)
					PAC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PAC", "Lcom/zebra/sdk/util/internal/Extension;");
				IntPtr value_jnienv = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, PAC_jfieldId, value_jnienv); JNIEnv.DeleteLocalRef (value_jnienv);
			}
		}

		/// <summary>
		/// Field ID slot for PCX.
		/// </summary>
		static IntPtr PCX_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='Extension']/field[@name='PCX']"
		[Register ("PCX")]
		public static global::Com.Zebra.Sdk.Util.Internal.Extension Pcx {
			get {
				if (PCX_jfieldId == IntPtr.Zero)
					PCX_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PCX", "Lcom/zebra/sdk/util/internal/Extension;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PCX_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Util.Internal.Extension> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PCX_jfieldId == IntPtr.Zero)
					PCX_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PCX", "Lcom/zebra/sdk/util/internal/Extension;");
				IntPtr value_jnienv = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, PCX_jfieldId, value_jnienv); JNIEnv.DeleteLocalRef (value_jnienv);
			}
		}

		/// <summary>
		/// Field ID slot for PNG.
		/// </summary>
		static IntPtr PNG_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='Extension']/field[@name='PNG']"
		[Register ("PNG")]
		public static global::Com.Zebra.Sdk.Util.Internal.Extension Png {
			get {
				if (PNG_jfieldId == IntPtr.Zero)
					PNG_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PNG", "Lcom/zebra/sdk/util/internal/Extension;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PNG_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Util.Internal.Extension> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PNG_jfieldId == IntPtr.Zero)
					PNG_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PNG", "Lcom/zebra/sdk/util/internal/Extension;");
				IntPtr value_jnienv = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, PNG_jfieldId, value_jnienv); JNIEnv.DeleteLocalRef (value_jnienv);
			}
		}

		/// <summary>
		/// Field ID slot for TTE.
		/// </summary>
		static IntPtr TTE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='Extension']/field[@name='TTE']"
		[Register ("TTE")]
		public static global::Com.Zebra.Sdk.Util.Internal.Extension Tte {
			get {
				if (TTE_jfieldId == IntPtr.Zero)
					TTE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TTE", "Lcom/zebra/sdk/util/internal/Extension;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TTE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Util.Internal.Extension> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (TTE_jfieldId == IntPtr.Zero)
					TTE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TTE", "Lcom/zebra/sdk/util/internal/Extension;");
				IntPtr value_jnienv = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, TTE_jfieldId, value_jnienv); JNIEnv.DeleteLocalRef (value_jnienv);
			}
		}

		/// <summary>
		/// Field ID slot for TTF; its Java field name differs from TTE's by one letter, so the
		/// literals in both accessors must be kept distinct.
		/// </summary>
		static IntPtr TTF_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='Extension']/field[@name='TTF']"
		[Register ("TTF")]
		public static global::Com.Zebra.Sdk.Util.Internal.Extension Ttf {
			get {
				if (TTF_jfieldId == IntPtr.Zero)
					TTF_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TTF", "Lcom/zebra/sdk/util/internal/Extension;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TTF_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Util.Internal.Extension> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (TTF_jfieldId == IntPtr.Zero)
					TTF_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TTF", "Lcom/zebra/sdk/util/internal/Extension;");
				IntPtr value_jnienv = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, TTF_jfieldId, value_jnienv); JNIEnv.DeleteLocalRef (value_jnienv);
			}
		}

		/// <summary>
		/// Field ID slot for TXT.
		/// </summary>
		static IntPtr TXT_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='Extension']/field[@name='TXT']"
		[Register ("TXT")]
		public static global::Com.Zebra.Sdk.Util.Internal.Extension Txt {
			get {
				if (TXT_jfieldId == IntPtr.Zero)
					TXT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TXT", "Lcom/zebra/sdk/util/internal/Extension;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TXT_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Util.Internal.Extension> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (TXT_jfieldId == IntPtr.Zero)
					TXT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TXT", "Lcom/zebra/sdk/util/internal/Extension;");
				IntPtr value_jnienv = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, TXT_jfieldId, value_jnienv); JNIEnv.DeleteLocalRef (value_jnienv);
			}
		}

		/// <summary>
		/// Field ID slot for WML.
		/// </summary>
		static IntPtr WML_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='Extension']/field[@name='WML']"
		[Register ("WML")]
		public static global::Com.Zebra.Sdk.Util.Internal.Extension Wml {
			get {
				if (WML_jfieldId == IntPtr.Zero)
					WML_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "WML", "Lcom/zebra/sdk/util/internal/Extension;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, WML_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Util.Internal.Extension> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (WML_jfieldId == IntPtr.Zero)
					WML_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "WML", "Lcom/zebra/sdk/util/internal/Extension;");
				IntPtr value_jnienv = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, WML_jfieldId, value_jnienv); JNIEnv.DeleteLocalRef (value_jnienv);
			}
		}

		/// <summary>
		/// Field ID slot for ZPL, the last of the static field bindings in this class.
		/// </summary>
		static IntPtr ZPL_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='Extension']/field[@name='ZPL']"
		[Register ("ZPL")]
		public static global::Com.Zebra.Sdk.Util.Internal.Extension Zpl {
			get {
				if (ZPL_jfieldId == IntPtr.Zero)
					ZPL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ZPL", "Lcom/zebra/sdk/util/internal/Extension;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ZPL_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Util.Internal.Extension> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (ZPL_jfieldId == IntPtr.Zero)
					ZPL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ZPL", "Lcom/zebra/sdk/util/internal/Extension;");
				IntPtr value_jnienv = JNIEnv.ToLocalJniHandle (value); JNIEnv.SetStaticField (class_ref, ZPL_jfieldId, value_jnienv); JNIEnv.DeleteLocalRef (value_jnienv);
			}
		}

		/// <summary>
		/// Holds the Java class reference that FindClass receives by ref, so the result of the
		/// class lookup is kept here between calls of class_ref.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// Every property, method and ID lookup in this class goes through this getter, so
				// all cached IDs belong to the class it returns.
				return JNIEnv.FindClass ("com/zebra/sdk/util/internal/Extension", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report this binding's Java class and managed type to
		/// the Java.Lang.Object base class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Extension); }
		}

		/// <summary>
		/// This is the only constructor and it is internal, so instances come from GetObject and
		/// GetArray wrapping references that already exist in Java. The transfer argument says
		/// whether the wrapper takes over the reference it is given.
		/// </summary>
		internal Extension (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Method ID cache for getType, filled on first read of Type.
		/// </summary>
		static IntPtr id_getType;
		/// <summary>
		/// Instance property: it calls getType on the Java object behind Handle, so it needs a
		/// wrapper around a live Java reference, unlike the static members above.
		/// </summary>
		public global::Com.Zebra.Sdk.Util.Internal.ObjectType Type {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='Extension']/method[@name='getType' and count(parameter)=0]"
			[Register ("getType", "()Lcom/zebra/sdk/util/internal/ObjectType;", "GetGetTypeHandler")]
			get {
				if (id_getType == IntPtr.Zero)
					id_getType = JNIEnv.GetMethodID (class_ref, "getType", "()Lcom/zebra/sdk/util/internal/ObjectType;");
				// CallObjectMethod returns a local reference, which TransferLocalRef hands to the
				// ObjectType wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Util.Internal.ObjectType> (JNIEnv.CallObjectMethod (Handle, id_getType), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Method ID cache for the static getTypeValue method.
		/// </summary>
		static IntPtr id_getTypeValue_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='Extension']/method[@name='getTypeValue' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getTypeValue", "(Ljava/lang/String;)I", "")]
		public static unsafe int GetTypeValue (string p0)
		{
			if (id_getTypeValue_Ljava_lang_String_ == IntPtr.Zero)
				id_getTypeValue_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "getTypeValue", "(Ljava/lang/String;)I");
			// The managed string is copied into a new Java string, and its local reference is
			// passed as the single argument.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			int __ret = JNIEnv.CallStaticIntMethod  (class_ref, id_getTypeValue_Ljava_lang_String_, new JValue (native_p0));
			// The Java string is deleted only after the call returns, because Java must still
			// reach it during the call. The int result needs no cleanup.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Method ID cache for the static valueOf method.
		/// </summary>
		static IntPtr id_valueOf_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='Extension']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/zebra/sdk/util/internal/Extension;", "")]
		public static unsafe global::Com.Zebra.Sdk.Util.Internal.Extension ValueOf (string p0)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/zebra/sdk/util/internal/Extension;");
			// valueOf receives a new Java string in the same way as getTypeValue.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Java enum valueOf matches the name exactly against the constant names and throws
			// when none matches. On success the returned local reference is given to a wrapper via
			// TransferLocalRef.
			global::Com.Zebra.Sdk.Util.Internal.Extension __ret = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Util.Internal.Extension> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			// The argument string is released after the result has been wrapped, matching the
			// order used in GetTypeValue.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Method ID cache for the static values method.
		/// </summary>
		static IntPtr id_values;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.util.internal']/class[@name='Extension']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/zebra/sdk/util/internal/Extension;", "")]
		public static unsafe global::Com.Zebra.Sdk.Util.Internal.Extension[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/zebra/sdk/util/internal/Extension;");
			// Java's values() returns a new array of all constants in declaration order. GetArray
			// converts it into a managed Extension array and takes over the array's local
			// reference.
			return (global::Com.Zebra.Sdk.Util.Internal.Extension[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Zebra.Sdk.Util.Internal.Extension));
		}

	}
}
