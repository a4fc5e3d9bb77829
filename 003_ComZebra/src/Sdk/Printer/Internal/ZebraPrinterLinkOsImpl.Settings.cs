/*
 * Connects setting queries and the loading of backups and profiles on a Java printer object to
 * managed code, in both directions. Each public virtual method turns its arguments into JNI local
 * references and calls the Java method through a method ID that is looked up once and then cached.
 * It converts the returned reference into a managed value and frees the argument references. Each
 * static Get…Handler method lazily builds and caches a delegate to a matching static n_ method,
 * named in the method's Register attribute. Java calls that n_ method when the method is
 * overridden in managed code; it finds the managed instance, converts the Java arguments and calls
 * the virtual managed method, so any override runs.
 */
using System;
using System.Collections.Generic;

using Android.Runtime;

namespace Com.Zebra.Sdk.Printer.Internal
{
	public partial class ZebraPrinterLinkOsImpl
	{
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='ZebraPrinterLinkOsImpl']/method[@name='getSettingRange' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getSettingRange", "(Ljava/lang/String;)Ljava/lang/String;", "GetGetSettingRange_Ljava_lang_String_Handler")]
		public virtual unsafe string GetSettingRange (string p0)
		{
			const string __id = "getSettingRange.(Ljava/lang/String;)Ljava/lang/String;";
			// The ID is looked up against class_ref by name and JNI signature only on the first
			// call and kept afterwards. The signature must match the Java declaration exactly, or
			// GetMethodID cannot find the method.
			if (id_getSettingRange_Ljava_lang_String_ == IntPtr.Zero)
				id_getSettingRange_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getSettingRange", "(Ljava/lang/String;)Ljava/lang/String;");
			// Copies the managed string into a new Java string held as a JNI local reference. This
			// method owns that reference and frees it once the Java call returns.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			string __rm;
			// When the object is exactly this binding type, a normal virtual call through the
			// cached ID is used. A managed subclass has its own Java type, so a virtual call would
			// reach that type's Java override and come straight back into the managed override.
			// The nonvirtual call on ThresholdClass runs the Java implementation itself, which is
			// what a base call from a subclass needs.
			if (GetType () == ThresholdType)
				__rm = JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getSettingRange_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			else
				__rm = JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSettingRange", "(Ljava/lang/String;)Ljava/lang/String;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			// The argument is only needed during the call, so it is freed here. GetString has
			// already released the returned string's reference, because TransferLocalRef handed
			// ownership of it to the conversion.
			JNIEnv.DeleteLocalRef (native_p0);
			return __rm;
		}

		/// <summary>
		/// The runtime reads this method's name from the Register attribute on GetSettingValue. It
		/// uses the delegate returned here to route Java calls into
		/// n_GetSettingValue_Ljava_lang_String_.
		/// </summary>
		static Delegate GetGetSettingValue_Ljava_lang_String_Handler ()
		{
			// The delegate is created once and kept in a static field. Every registration gets the
			// same instance, and it stays reachable for as long as Java may call it.
			if (cb_getSettingValue_Ljava_lang_String_ == null)
				cb_getSettingValue_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetSettingValue_Ljava_lang_String_);
			return cb_getSettingValue_Ljava_lang_String_;
		}

		/// <summary>
		/// Java entry point for getSettingValue. It converts the raw handles into managed values
		/// and calls the virtual GetSettingValue, so a managed override is the code that answers.
		/// </summary>
		static IntPtr n_GetSettingValue_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer is used because the calling Java frame owns the reference to its own
			// object. The wrapper found here must not free it.
			var __this = global::Java.Lang.Object.GetObject<Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The string is copied without taking over native_p0, which stays owned by the Java
			// caller.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);

			// The managed result goes back to Java as a new local reference, which the Java side
			// takes over on return.
			var __ret = JNIEnv.NewString (__this.GetSettingValue (p0));
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='ZebraPrinterLinkOsImpl']/method[@name='getSettingValue' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getSettingValue", "(Ljava/lang/String;)Ljava/lang/String;", "GetGetSettingValue_Ljava_lang_String_Handler")]
		public virtual unsafe string GetSettingValue (string p0)
		{
			const string __id = "getSettingValue.(Ljava/lang/String;)Ljava/lang/String;";
			if (id_getSettingValue_Ljava_lang_String_ == IntPtr.Zero)
				id_getSettingValue_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getSettingValue", "(Ljava/lang/String;)Ljava/lang/String;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			string __rm;
			// This is the same split as in GetSettingRange. On a subclass instance the ID is
			// looked up on ThresholdClass on every call instead of coming from the cached field.
			if (GetType () == ThresholdType)
				__rm = JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getSettingValue_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			else
				__rm = JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSettingValue", "(Ljava/lang/String;)Ljava/lang/String;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __rm;
		}

		/// <summary>
		/// Handler for getSettingsValues. Its delegate receives the list as a raw handle and
		/// returns the map as a raw handle.
		/// </summary>
		static Delegate GetGetSettingsValues_Ljava_util_List_Handler ()
		{
			if (cb_getSettingsValues_Ljava_util_List_ == null)
				cb_getSettingsValues_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetSettingsValues_Ljava_util_List_);
			return cb_getSettingsValues_Ljava_util_List_;
		}

		/// <summary>
		/// Turns the incoming Java list into a managed IList and the managed dictionary result into
		/// a Java map, so Java callers reach a managed override.
		/// </summary>
		static IntPtr n_GetSettingsValues_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java list is wrapped with DoNotTransfer, so the caller's reference stays valid
			// after this method returns.
			IList<string> p0 = global::Android.Runtime.JavaList<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);

			// ToLocalJniHandle yields a local reference to a Java map built from the dictionary,
			// and the Java caller takes that reference over on return.
			var __ret = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.GetSettingsValues (p0));

			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='ZebraPrinterLinkOsImpl']/method[@name='getSettingsValues' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;java.lang.String&gt;']]"
		[Register ("getSettingsValues", "(Ljava/util/List;)Ljava/util/Map;", "GetGetSettingsValues_Ljava_util_List_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string> GetSettingsValues (global::System.Collections.Generic.IList<string> p0)
		{
			const string __id = "getSettingsValues.(Ljava/util/List;)Ljava/util/Map;";
			if (id_getSettingsValues_Ljava_util_List_ == IntPtr.Zero)
				id_getSettingsValues_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "getSettingsValues", "(Ljava/util/List;)Ljava/util/Map;");
			// The handle produced for the list is a local reference used only for this call and
			// deleted right after it.
			IntPtr native_p0 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p0);
			global::System.Collections.Generic.IDictionary<string, string> __rm;
			// The map returned by Java is wrapped as a managed IDictionary. TransferLocalRef gives
			// the wrapper ownership of the returned reference.
			if (GetType () == ThresholdType)
				__rm = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getSettingsValues_Ljava_util_List_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			else
				__rm = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSettingsValues", "(Ljava/util/List;)Ljava/util/Map;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			global::System.Collections.Generic.IDictionary<string, string> __ret = __rm;
			// Keeps p0 reachable until after the Java call has finished. Otherwise a managed list
			// whose handle was passed could be collected while Java is still reading it.
			GC.KeepAlive (p0);
			return __ret;
		}

		/// <summary>
		/// Handler for getVariableFields. The delegate returns a raw handle to a Java array.
		/// </summary>
		static Delegate GetGetVariableFields_Ljava_lang_String_Handler ()
		{
			if (cb_getVariableFields_Ljava_lang_String_ == null)
				cb_getVariableFields_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetVariableFields_Ljava_lang_String_);
			return cb_getVariableFields_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry point from Java that returns the managed FieldDescriptionData results as a Java
		/// object array.
		/// </summary>
		static IntPtr n_GetVariableFields_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);

			// NewArray creates a Java array holding the Java peers of the managed elements and
			// returns it as a local reference for the caller.
			var __ret = JNIEnv.NewArray<Com.Zebra.Sdk.Printer.FieldDescriptionData>(__this.GetVariableFields (p0));
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='ZebraPrinterLinkOsImpl']/method[@name='getVariableFields' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getVariableFields", "(Ljava/lang/String;)[Lcom/zebra/sdk/printer/FieldDescriptionData;", "GetGetVariableFields_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Zebra.Sdk.Printer.FieldDescriptionData[] GetVariableFields (string p0)
		{
			const string __id = "getVariableFields.(Ljava/lang/String;)[Lcom/zebra/sdk/printer/FieldDescriptionData;";
			if (id_getVariableFields_Ljava_lang_String_ == IntPtr.Zero)
				id_getVariableFields_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getVariableFields", "(Ljava/lang/String;)[Lcom/zebra/sdk/printer/FieldDescriptionData;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			global::Com.Zebra.Sdk.Printer.FieldDescriptionData[] __rm;
			// GetArray reads the returned Java array into a managed array whose element type is
			// the typeof argument. The cast is needed because GetArray returns a plain Array.
			if (GetType () == ThresholdType)
				__rm = (global::Com.Zebra.Sdk.Printer.FieldDescriptionData[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (Handle, id_getVariableFields_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Zebra.Sdk.Printer.FieldDescriptionData));
			else
				__rm = (global::Com.Zebra.Sdk.Printer.FieldDescriptionData[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getVariableFields", "(Ljava/lang/String;)[Lcom/zebra/sdk/printer/FieldDescriptionData;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Zebra.Sdk.Printer.FieldDescriptionData));
			JNIEnv.DeleteLocalRef (native_p0);
			return __rm;
		}

		/// <summary>
		/// Handler for isSettingReadOnly. A JNI boolean maps straight to bool, so the delegate's
		/// return type is bool.
		/// </summary>
		static Delegate GetIsSettingReadOnly_Ljava_lang_String_Handler ()
		{
			if (cb_isSettingReadOnly_Ljava_lang_String_ == null)
				cb_isSettingReadOnly_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_IsSettingReadOnly_Ljava_lang_String_);
			return cb_isSettingReadOnly_Ljava_lang_String_;
		}

		static bool n_IsSettingReadOnly_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);

			// The bool result needs no conversion and no reference handling on the way back to
			// Java.
			var __ret = __this.IsSettingReadOnly (p0);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='ZebraPrinterLinkOsImpl']/method[@name='isSettingReadOnly' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("isSettingReadOnly", "(Ljava/lang/String;)Z", "GetIsSettingReadOnly_Ljava_lang_String_Handler")]
		public virtual unsafe bool IsSettingReadOnly (string p0)
		{
			const string __id = "isSettingReadOnly.(Ljava/lang/String;)Z";
			if (id_isSettingReadOnly_Ljava_lang_String_ == IntPtr.Zero)
				id_isSettingReadOnly_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "isSettingReadOnly", "(Ljava/lang/String;)Z");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			bool __rm;
			// Boolean results come back by value from CallBooleanMethod, so the only reference to
			// clean up is the argument string.
			if (GetType () == ThresholdType)
				__rm = JNIEnv.CallBooleanMethod  (Handle, id_isSettingReadOnly_Ljava_lang_String_, new JValue (native_p0));
			else
				__rm = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isSettingReadOnly", "(Ljava/lang/String;)Z"), new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
			return __rm;
		}

		/// <summary>
		/// Handler for the two-string isSettingValid. The delegate takes one raw handle per string.
		/// </summary>
		static Delegate GetIsSettingValid_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_isSettingValid_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_isSettingValid_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_IsSettingValid_Ljava_lang_String_Ljava_lang_String_);
			return cb_isSettingValid_Ljava_lang_String_Ljava_lang_String_;
		}

		static bool n_IsSettingValid_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Both strings are converted in the order of the Java parameters: p0 is the first
			// argument and p1 the second.
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);

			var __ret = __this.IsSettingValid (p0, p1);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='ZebraPrinterLinkOsImpl']/method[@name='isSettingValid' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("isSettingValid", "(Ljava/lang/String;Ljava/lang/String;)Z", "GetIsSettingValid_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe bool IsSettingValid (string p0, string p1)
		{
			const string __id = "isSettingValid.(Ljava/lang/String;Ljava/lang/String;)Z";
			if (id_isSettingValid_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_isSettingValid_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "isSettingValid", "(Ljava/lang/String;Ljava/lang/String;)Z");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Each string gets its own local reference, and both are deleted after the call
			// whichever branch ran.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			bool __rm;
			if (GetType () == ThresholdType)
				__rm = JNIEnv.CallBooleanMethod  (Handle, id_isSettingValid_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1));
			else
				__rm = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isSettingValid", "(Ljava/lang/String;Ljava/lang/String;)Z"), new JValue (native_p0), new JValue (native_p1));
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __rm;
		}

		/// <summary>
		/// Handler for isSettingWriteOnly, built and cached in the same way as the other handlers.
		/// </summary>
		static Delegate GetIsSettingWriteOnly_Ljava_lang_String_Handler ()
		{
			if (cb_isSettingWriteOnly_Ljava_lang_String_ == null)
				cb_isSettingWriteOnly_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_IsSettingWriteOnly_Ljava_lang_String_);
			return cb_isSettingWriteOnly_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the name and calls the virtual IsSettingWriteOnly; the bool is returned as it
		/// is.
		/// </summary>
		static bool n_IsSettingWriteOnly_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);

			var __ret = __this.IsSettingWriteOnly (p0);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='ZebraPrinterLinkOsImpl']/method[@name='isSettingWriteOnly' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("isSettingWriteOnly", "(Ljava/lang/String;)Z", "GetIsSettingWriteOnly_Ljava_lang_String_Handler")]
		public virtual unsafe bool IsSettingWriteOnly (string p0)
		{
			const string __id = "isSettingWriteOnly.(Ljava/lang/String;)Z";
			if (id_isSettingWriteOnly_Ljava_lang_String_ == IntPtr.Zero)
				id_isSettingWriteOnly_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "isSettingWriteOnly", "(Ljava/lang/String;)Z");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			bool __rm;
			// This is the same exact-type versus subclass dispatch as the other methods, here for
			// a boolean result.
			if (GetType () == ThresholdType)
				__rm = JNIEnv.CallBooleanMethod  (Handle, id_isSettingWriteOnly_Ljava_lang_String_, new JValue (native_p0));
			else
				__rm = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isSettingWriteOnly", "(Ljava/lang/String;)Z"), new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
			return __rm;
		}

		/// <summary>
		/// Handler for the one-argument loadBackup. Because the Java method returns void, the
		/// delegate is an Action.
		/// </summary>
		static Delegate GetLoadBackup_Ljava_lang_String_Handler ()
		{
			if (cb_loadBackup_Ljava_lang_String_ == null)
				cb_loadBackup_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_LoadBackup_Ljava_lang_String_);
			return cb_loadBackup_Ljava_lang_String_;
		}

		/// <summary>
		/// Nothing is returned, so once LoadBackup has run there is no result to convert back for
		/// Java.
		/// </summary>
		static void n_LoadBackup_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);

			__this.LoadBackup (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='ZebraPrinterLinkOsImpl']/method[@name='loadBackup' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("loadBackup", "(Ljava/lang/String;)V", "GetLoadBackup_Ljava_lang_String_Handler")]
		public virtual unsafe void LoadBackup (string p0)
		{
			const string __id = "loadBackup.(Ljava/lang/String;)V";
			// This overload has its own cached ID. JNI identifies overloads by signature, so one
			// name has a separate method ID for each parameter list.
			if (id_loadBackup_Ljava_lang_String_ == IntPtr.Zero)
				id_loadBackup_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "loadBackup", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_loadBackup_Ljava_lang_String_, new JValue (native_p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "loadBackup", "(Ljava/lang/String;)V"), new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Handler for the loadBackup overload that takes a string and a boolean. It is kept apart
		/// from the one-argument handler by its signature-based name.
		/// </summary>
		static Delegate GetLoadBackup_Ljava_lang_String_ZHandler ()
		{
			if (cb_loadBackup_Ljava_lang_String_Z == null)
				cb_loadBackup_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool>) n_LoadBackup_Ljava_lang_String_Z);
			return cb_loadBackup_Ljava_lang_String_Z;
		}

		/// <summary>
		/// The boolean arrives as a bool and is passed on directly; only the string needs
		/// converting.
		/// </summary>
		static void n_LoadBackup_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);

			__this.LoadBackup (p0, p1);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='ZebraPrinterLinkOsImpl']/method[@name='loadBackup' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
		[Register ("loadBackup", "(Ljava/lang/String;Z)V", "GetLoadBackup_Ljava_lang_String_ZHandler")]
		public virtual unsafe void LoadBackup (string p0, bool p1)
		{
			const string __id = "loadBackup.(Ljava/lang/String;Z)V";
			if (id_loadBackup_Ljava_lang_String_Z == IntPtr.Zero)
				id_loadBackup_Ljava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "loadBackup", "(Ljava/lang/String;Z)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// p1 goes into a JValue by value, so the string is the only local reference this
			// overload has to free.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_loadBackup_Ljava_lang_String_Z, new JValue (native_p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "loadBackup", "(Ljava/lang/String;Z)V"), new JValue (native_p0), new JValue (p1));
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Handler for the one-argument loadProfile, cached in its own static delegate field.
		/// </summary>
		static Delegate GetLoadProfile_Ljava_lang_String_Handler ()
		{
			if (cb_loadProfile_Ljava_lang_String_ == null)
				cb_loadProfile_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_LoadProfile_Ljava_lang_String_);
			return cb_loadProfile_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the string and calls the virtual LoadProfile, so a managed override receives
		/// the call.
		/// </summary>
		static void n_LoadProfile_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);

			__this.LoadProfile (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zebra.sdk.printer.internal']/class[@name='ZebraPrinterLinkOsImpl']/method[@name='loadProfile' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("loadProfile", "(Ljava/lang/String;)V", "GetLoadProfile_Ljava_lang_String_Handler")]
		public virtual unsafe void LoadProfile (string p0)
		{
			const string __id = "loadProfile.(Ljava/lang/String;)V";
			if (id_loadProfile_Ljava_lang_String_ == IntPtr.Zero)
				id_loadProfile_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "loadProfile", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The same exact-type versus subclass dispatch applies to this void call, and no
			// result is converted.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_loadProfile_Ljava_lang_String_, new JValue (native_p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "loadProfile", "(Ljava/lang/String;)V"), new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Handler for the loadProfile overload taking a string, a FileDeletionOption and a
		/// boolean. Its delegate has one handle for each object argument.
		/// </summary>
		static Delegate GetLoadProfile_Ljava_lang_String_Lcom_zebra_sdk_printer_FileDeletionOption_ZHandler ()
		{
			if (cb_loadProfile_Ljava_lang_String_Lcom_zebra_sdk_printer_FileDeletionOption_Z == null)
				cb_loadProfile_Ljava_lang_String_Lcom_zebra_sdk_printer_FileDeletionOption_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_LoadProfile_Ljava_lang_String_Lcom_zebra_sdk_printer_FileDeletionOption_Z);
			return cb_loadProfile_Ljava_lang_String_Lcom_zebra_sdk_printer_FileDeletionOption_Z;
		}

		/// <summary>
		/// Entry point from Java for the three-argument loadProfile. Each object argument is mapped
		/// to managed form, and the boolean is passed through by value.
		/// </summary>
		static void n_LoadProfile_Ljava_lang_String_Lcom_zebra_sdk_printer_FileDeletionOption_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, bool p2)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Zebra.Sdk.Printer.Internal.ZebraPrinterLinkOsImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The option arrives as a Java object reference and is mapped to its managed wrapper
			// with DoNotTransfer, so the Java caller keeps ownership.
			var p1 = global::Java.Lang.Object.GetObject<Com.Zebra.Sdk.Printer.FileDeletionOption> (native_p1, JniHandleOwnership.DoNotTransfer);

			// Calls the three-argument LoadProfile overload on the managed instance with the
			// converted values.
			__this.LoadProfile (p0, p1, p2);
		}
	}
}
