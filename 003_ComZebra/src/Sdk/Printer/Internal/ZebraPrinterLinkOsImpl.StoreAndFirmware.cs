/*
 * Connects the managed printer wrapper to its Java counterpart for storing files and images on the
 * printer and for firmware updates. Each Java method has three parts. A handler getter builds and
 * caches a delegate. A static n_ callback, which Java invokes, turns JNI handles into managed
 * strings, arrays and wrapper objects and calls the virtual managed method. That managed method
 * turns its arguments back into JNI references and calls the Java implementation. It caches the
 * Java method ID on first use, picks virtual or nonvirtual dispatch by whether the instance is
 * exactly the bound type, and releases the local references it created once the Java call returns.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Printer.Internal
{
	public partial class ZebraPrinterLinkOsImpl : global::Java.Lang.Object, IZebraPrinterLinkOs, global::Com.Zebra.Sdk.Device.IDevice, global::Com.Zebra.Sdk.Settings.ISettingsProvider, global::Com.Zebra.Sdk.Device.IFileUtilLinkOs, IAlertProvider, IFirmwareUpdaterLinkOs, IFontUtil, IFormatUtilLinkOs, IProfileUtil, IToolsUtilLinkOs, global::Com.Zebra.Sdk.Printer.IZebraPrinter, global::Com.Zebra.Sdk.Device.IFileUtil, global::Com.Zebra.Sdk.Printer.IFormatUtil, global::Com.Zebra.Sdk.Printer.IGraphicsUtil, global::Com.Zebra.Sdk.Printer.IToolsUtil {
#pragma warning disable 0169
		/// <summary>
		/// Entry point Java calls for storeFileOnPrinter(byte[], String). It resolves the managed
		/// instance from the native this handle and forwards to the managed overload, so a managed
		/// override also runs for Java callers.
		/// </summary>
		static void n_StoreFileOnPrinter_arrayBLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = Java.Lang.Object.GetObject<Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer leaves the incoming JNI handles owned by the caller's frame; GetArray
			// copies the Java byte array into a new managed array.
			byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.StoreFileOnPrinter (p0, p1);
			// Because p0 is a managed copy, any changes the managed method made to the bytes are
			// written back into the Java array here; a null array has nothing to copy.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Binds this method to the Java name storeFileOnPrinter with JNI signature
		/// ([BLjava/lang/String;)V, a byte array and a String returning void. It also names the
		/// handler getter the runtime uses to wire up overrides.
		/// </summary>
		[global::Android.Runtime.Register ("storeFileOnPrinter", "([BLjava/lang/String;)V", "GetStoreFileOnPrinter_arrayBLjava_lang_String_Handler")]
		public virtual unsafe void StoreFileOnPrinter (byte[] p0, string p1)
		{
			// The method ID is looked up only while the field is still zero, then stored; later
			// calls reuse it.
			if (id_storeFileOnPrinter_arrayBLjava_lang_String_ == IntPtr.Zero)
				id_storeFileOnPrinter_arrayBLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "storeFileOnPrinter", "([BLjava/lang/String;)V");

			// NewArray copies the managed bytes into a fresh Java array, so the Java side works on
			// that copy, not on p0 itself.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// When the object is exactly the bound type, a normal virtual call is made. For a
			// managed subclass, a virtual call would dispatch back into the managed override and
			// recurse if that override calls base. So the Java implementation on ThresholdClass is
			// called nonvirtually instead, with its method ID looked up on every call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_storeFileOnPrinter_arrayBLjava_lang_String_, new JValue (native_p0), new JValue (native_p1));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "storeFileOnPrinter", "([BLjava/lang/String;)V"), new JValue (native_p0), new JValue (native_p1));
			// Copying native back into p0 lets the caller see any bytes the Java method changed.
			// The local reference is deleted only afterwards, because the copy reads from it; a
			// null p0 skips both steps.
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
			// Deleted only after the call, so the Java method had a valid string throughout;
			// releasing it keeps JNI local references from piling up across repeated calls.
			JNIEnv.DeleteLocalRef (native_p1);
			// Keeps the managed array reachable until the Java call and the copy-back have
			// finished.
			GC.KeepAlive (p0);
		}
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate wrapping n_StoreFileOnPrinter_Ljava_lang_String_ on the first
		/// request and caches it in a static field, so every later request returns the same
		/// delegate.
		/// </summary>
		static Delegate GetStoreFileOnPrinter_Ljava_lang_String_Handler () 
		{
			if (cb_storeFileOnPrinter_Ljava_lang_String_ == null)
				cb_storeFileOnPrinter_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_StoreFileOnPrinter_Ljava_lang_String_);
			return cb_storeFileOnPrinter_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-side entry for storeFileOnPrinter(String); it converts the string handle and
		/// forwards to the single-string managed overload.
		/// </summary>
		static void n_StoreFileOnPrinter_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = Java.Lang.Object.GetObject<Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.StoreFileOnPrinter (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Signature (Ljava/lang/String;)V: one String argument, void return.
		/// </summary>
		[Register ("storeFileOnPrinter", "(Ljava/lang/String;)V", "GetStoreFileOnPrinter_Ljava_lang_String_Handler")]
		public virtual unsafe void StoreFileOnPrinter (string p0)
		{
			if (id_storeFileOnPrinter_Ljava_lang_String_ == IntPtr.Zero)
				id_storeFileOnPrinter_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "storeFileOnPrinter", "(Ljava/lang/String;)V");

			IntPtr native_p0 = JNIEnv.NewString (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_storeFileOnPrinter_Ljava_lang_String_, new JValue (native_p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "storeFileOnPrinter", "(Ljava/lang/String;)V"), new JValue (native_p0));
			// The one local reference this call created is released after either dispatch branch.
			JNIEnv.DeleteLocalRef (native_p0);
		}
#pragma warning disable 0169
		/// <summary>
		/// Cached delegate getter for the two-string storeFileOnPrinter callback, built the same
		/// way as the single-string one.
		/// </summary>
		static Delegate GetStoreFileOnPrinter_Ljava_lang_String_Ljava_lang_String_Handler () 
		{
			if (cb_storeFileOnPrinter_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_storeFileOnPrinter_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_StoreFileOnPrinter_Ljava_lang_String_Ljava_lang_String_);
			return cb_storeFileOnPrinter_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts both string handles; p0 and p1 keep the order of the JNI signature.
		/// </summary>
		static void n_StoreFileOnPrinter_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = Java.Lang.Object.GetObject<Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.StoreFileOnPrinter (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Follows the same steps as the single-string overload, with two local string references
		/// to create and release.
		/// </summary>
		[Register ("storeFileOnPrinter", "(Ljava/lang/String;Ljava/lang/String;)V", "GetStoreFileOnPrinter_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void StoreFileOnPrinter (string p0, string p1)
		{
			if (id_storeFileOnPrinter_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_storeFileOnPrinter_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "storeFileOnPrinter", "(Ljava/lang/String;Ljava/lang/String;)V");

			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_storeFileOnPrinter_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "storeFileOnPrinter", "(Ljava/lang/String;Ljava/lang/String;)V"), new JValue (native_p0), new JValue (native_p1));
			// Both string references are released after the call, whichever dispatch branch ran.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
		}
#pragma warning disable 0169
		/// <summary>
		/// The delegate type Action&lt;IntPtr, IntPtr, IntPtr, IntPtr, int, int&gt; mirrors the
		/// callback's parameters. These are the JNI environment, this, the string and the image
		/// handle, then the two ints passed by value.
		/// </summary>
		static Delegate GetStoreImage_Ljava_lang_String_Lcom_zebra_sdk_graphics_ZebraImageI_IIHandler () 
		{
			if (cb_storeImage_Ljava_lang_String_Lcom_zebra_sdk_graphics_ZebraImageI_II == null)
				cb_storeImage_Ljava_lang_String_Lcom_zebra_sdk_graphics_ZebraImageI_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, int, int>) n_StoreImage_Ljava_lang_String_Lcom_zebra_sdk_graphics_ZebraImageI_II);
			return cb_storeImage_Ljava_lang_String_Lcom_zebra_sdk_graphics_ZebraImageI_II;
		}

		static void n_StoreImage_Ljava_lang_String_Lcom_zebra_sdk_graphics_ZebraImageI_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2, int p3)
		{
			var __this = Java.Lang.Object.GetObject<Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The image handle is wrapped as a managed IZebraImageI; the two ints need no
			// conversion, since JNI passes them as primitives.
			Com.Zebra.Sdk.Graphics.IZebraImageI p1 = Java.Lang.Object.GetObject<Com.Zebra.Sdk.Graphics.IZebraImageI> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.StoreImage (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		/// <summary>
		/// Signature (Ljava/lang/String;Lcom/zebra/sdk/graphics/ZebraImageI;II)V: a String, a
		/// ZebraImageI object and two ints, returning void.
		/// </summary>
		[Register ("storeImage", "(Ljava/lang/String;Lcom/zebra/sdk/graphics/ZebraImageI;II)V", "GetStoreImage_Ljava_lang_String_Lcom_zebra_sdk_graphics_ZebraImageI_IIHandler")]
		public virtual unsafe void StoreImage (string p0, global::Com.Zebra.Sdk.Graphics.IZebraImageI p1, int p2, int p3)
		{
			if (id_storeImage_Ljava_lang_String_Lcom_zebra_sdk_graphics_ZebraImageI_II == IntPtr.Zero)
				id_storeImage_Ljava_lang_String_Lcom_zebra_sdk_graphics_ZebraImageI_II = JNIEnv.GetMethodID (class_ref, "storeImage", "(Ljava/lang/String;Lcom/zebra/sdk/graphics/ZebraImageI;II)V");

			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Only the string needs a new local reference. The image goes through JValue from its
			// existing handle and the ints are passed directly, so only native_p0 is deleted
			// afterwards.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_storeImage_Ljava_lang_String_Lcom_zebra_sdk_graphics_ZebraImageI_II, new JValue (native_p0), new JValue (p1), new JValue (p2), new JValue (p3));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "storeImage", "(Ljava/lang/String;Lcom/zebra/sdk/graphics/ZebraImageI;II)V"), new JValue (native_p0), new JValue (p1), new JValue (p2), new JValue (p3));
			JNIEnv.DeleteLocalRef (native_p0);
			// Keeps the image wrapper alive until the Java call returns, so its Java handle stays
			// valid while Java uses it.
			GC.KeepAlive (p1);
		}
#pragma warning disable 0169
		/// <summary>
		/// Cached delegate getter for the storeImage overload whose second argument is a String
		/// rather than an image object.
		/// </summary>
		static Delegate GetStoreImage_Ljava_lang_String_Ljava_lang_String_IIHandler () 
		{
			if (cb_storeImage_Ljava_lang_String_Ljava_lang_String_II == null)
				cb_storeImage_Ljava_lang_String_Ljava_lang_String_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, int, int>) n_StoreImage_Ljava_lang_String_Ljava_lang_String_II);
			return cb_storeImage_Ljava_lang_String_Ljava_lang_String_II;
		}

		/// <summary>
		/// Like the image-object callback, except the second argument arrives as a Java String and
		/// is converted to a managed string.
		/// </summary>
		static void n_StoreImage_Ljava_lang_String_Ljava_lang_String_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2, int p3)
		{
			var __this = Java.Lang.Object.GetObject<Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.StoreImage (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		/// <summary>
		/// Both leading arguments are strings here, so two local references are created and both
		/// are released after the call.
		/// </summary>
		[Register ("storeImage", "(Ljava/lang/String;Ljava/lang/String;II)V", "GetStoreImage_Ljava_lang_String_Ljava_lang_String_IIHandler")]
		public virtual unsafe void StoreImage (string p0, string p1, int p2, int p3)
		{
			if (id_storeImage_Ljava_lang_String_Ljava_lang_String_II == IntPtr.Zero)
				id_storeImage_Ljava_lang_String_Ljava_lang_String_II = JNIEnv.GetMethodID (class_ref, "storeImage", "(Ljava/lang/String;Ljava/lang/String;II)V");

			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_storeImage_Ljava_lang_String_Ljava_lang_String_II, new JValue (native_p0), new JValue (native_p1), new JValue (p2), new JValue (p3));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "storeImage", "(Ljava/lang/String;Ljava/lang/String;II)V"), new JValue (native_p0), new JValue (native_p1), new JValue (p2), new JValue (p3));
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
		}
#pragma warning disable 0169
		/// <summary>
		/// Cached delegate getter for the updateFirmware(String, FirmwareUpdateHandler) callback.
		/// </summary>
		static Delegate GetUpdateFirmware_Ljava_lang_String_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_Handler () 
		{
			if (cb_updateFirmware_Ljava_lang_String_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_ == null)
				cb_updateFirmware_Ljava_lang_String_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_UpdateFirmware_Ljava_lang_String_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_);
			return cb_updateFirmware_Ljava_lang_String_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_;
		}

		static void n_UpdateFirmware_Ljava_lang_String_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = Java.Lang.Object.GetObject<Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The handler handle is wrapped as a managed IFirmwareUpdateHandler before being
			// passed on.
			global::Com.Zebra.Sdk.Printer.IFirmwareUpdateHandler p1 = Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.IFirmwareUpdateHandler> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.UpdateFirmware (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Signature (Ljava/lang/String;Lcom/zebra/sdk/printer/FirmwareUpdateHandler;)V: a String
		/// and a handler object, void return.
		/// </summary>
		[Register ("updateFirmware", "(Ljava/lang/String;Lcom/zebra/sdk/printer/FirmwareUpdateHandler;)V", "GetUpdateFirmware_Ljava_lang_String_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_Handler")]
		public virtual unsafe void UpdateFirmware (string p0, global::Com.Zebra.Sdk.Printer.IFirmwareUpdateHandler p1)
		{
			if (id_updateFirmware_Ljava_lang_String_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_ == IntPtr.Zero)
				id_updateFirmware_Ljava_lang_String_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_ = JNIEnv.GetMethodID (class_ref, "updateFirmware", "(Ljava/lang/String;Lcom/zebra/sdk/printer/FirmwareUpdateHandler;)V");

			IntPtr native_p0 = JNIEnv.NewString (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_updateFirmware_Ljava_lang_String_Lcom_zebra_sdk_printer_FirmwareUpdateHandler_, new JValue (native_p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "updateFirmware", "(Ljava/lang/String;Lcom/zebra/sdk/printer/FirmwareUpdateHandler;)V"), new JValue (native_p0), new JValue (p1));
			JNIEnv.DeleteLocalRef (native_p0);
			// Keeps the handler wrapper reachable for the whole Java call, since only its handle
			// was passed to Java.
			GC.KeepAlive (p1);
		}
#pragma warning disable 0169
		/// <summary>
		/// J is the JNI code for long. That is why the delegate type carries a long between the
		/// string handle and the handler handle.
		/// </summary>
		static Delegate GetUpdateFirmware_Ljava_lang_String_JLcom_zebra_sdk_printer_FirmwareUpdateHandler_Handler () 
		{
			if (cb_updateFirmware_Ljava_lang_String_JLcom_zebra_sdk_printer_FirmwareUpdateHandler_ == null)
				cb_updateFirmware_Ljava_lang_String_JLcom_zebra_sdk_printer_FirmwareUpdateHandler_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, long, IntPtr>) n_UpdateFirmware_Ljava_lang_String_JLcom_zebra_sdk_printer_FirmwareUpdateHandler_);
			return cb_updateFirmware_Ljava_lang_String_JLcom_zebra_sdk_printer_FirmwareUpdateHandler_;
		}

		/// <summary>
		/// The long arrives as a plain value and is forwarded unchanged as p1, between the string
		/// and the handler.
		/// </summary>
		static void n_UpdateFirmware_Ljava_lang_String_JLcom_zebra_sdk_printer_FirmwareUpdateHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, long p1, IntPtr native_p2)
		{
			var __this = Java.Lang.Object.GetObject<Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Zebra.Sdk.Printer.IFirmwareUpdateHandler p2 = Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Printer.IFirmwareUpdateHandler> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.UpdateFirmware (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Signature (Ljava/lang/String;JLcom/zebra/sdk/printer/FirmwareUpdateHandler;)V: a String,
		/// a long and a handler, void return.
		/// </summary>
		[Register ("updateFirmware", "(Ljava/lang/String;JLcom/zebra/sdk/printer/FirmwareUpdateHandler;)V", "GetUpdateFirmware_Ljava_lang_String_JLcom_zebra_sdk_printer_FirmwareUpdateHandler_Handler")]
		public virtual unsafe void UpdateFirmware (string p0, long p1, global::Com.Zebra.Sdk.Printer.IFirmwareUpdateHandler p2)
		{
			if (id_updateFirmware_Ljava_lang_String_JLcom_zebra_sdk_printer_FirmwareUpdateHandler_ == IntPtr.Zero)
				id_updateFirmware_Ljava_lang_String_JLcom_zebra_sdk_printer_FirmwareUpdateHandler_ = JNIEnv.GetMethodID (class_ref, "updateFirmware", "(Ljava/lang/String;JLcom/zebra/sdk/printer/FirmwareUpdateHandler;)V");

			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The arguments are packed in signature order: string reference, then long value, then
			// handler handle. Any other order would not match the method ID's signature.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_updateFirmware_Ljava_lang_String_JLcom_zebra_sdk_printer_FirmwareUpdateHandler_, new JValue (native_p0), new JValue (p1), new JValue (p2));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "updateFirmware", "(Ljava/lang/String;JLcom/zebra/sdk/printer/FirmwareUpdateHandler;)V"), new JValue (native_p0), new JValue (p1), new JValue (p2));
			JNIEnv.DeleteLocalRef (native_p0);
			// Same KeepAlive rule as the two-argument overload, applied to the handler in third
			// position.
			GC.KeepAlive (p2);
		}

	}
}
