/*
 * Binds the Java class com/talvoto/webview/CritterJSInterface to a managed Java.Lang.Object and
 * lets Java call into managed code. Each Java method gets a static delegate field, a Get...Handler
 * method that builds that delegate on first request and then returns the cached one, and a static
 * n_ entry point that the delegate wraps. Every entry point takes the same route. It finds the
 * managed wrapper for the Java this-pointer, turns each JNI string handle into a .NET string,
 * passes numeric arguments through untouched, and calls the managed instance method of the
 * matching name. Only n_GetTransactionValue returns a value, an int that goes back to Java
 * unchanged.
 */
using System;
using System.Text;
using Android.Runtime;

namespace Com.Talvoto.Webview
{
	[global::Android.Runtime.RegisterAttribute ("com/talvoto/webview/CritterJSInterface", DoNotGenerateAcw=true)]
	public partial class CritterJSInterface : global::Java.Lang.Object {

		/// <summary>
		/// Cached JNI class handle, filled by FindClass through its ref argument when class_ref is
		/// first read.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/talvoto/webview/CritterJSInterface", ref java_class_handle);
			}
		}

		/// <summary>
		/// Report the Java class handle and managed type that this binding stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CritterJSInterface); }
		}

		/// <summary>
		/// Wraps an existing Java reference rather than creating a Java object; transfer says
		/// whether this wrapper takes over that reference.
		/// </summary>
		protected CritterJSInterface (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Holds the beginTransaction delegate once built; as a static field it stays reachable, so
		/// the delegate is not collected while Java may still call it.
		/// </summary>
		static Delegate cb_beginTransaction_Ljava_lang_String_;

		static IntPtr id_beginTransaction_Ljava_lang_String_;

		/// <summary>
		/// Builds the delegate on the first request only; the Action's three IntPtr slots are the
		/// JNI environment, the Java this-pointer and the string handle.
		/// </summary>
		static Delegate GetBeginTransaction_Ljava_lang_String_Handler ()
		{
			if (cb_beginTransaction_Ljava_lang_String_ == null)
				cb_beginTransaction_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action <IntPtr, IntPtr, IntPtr>) n_BeginTransaction_Ljava_lang_String_);
			return cb_beginTransaction_Ljava_lang_String_;
		}

		/// <summary>
		/// Java's beginTransaction(String) lands here; native__this is the Java object and
		/// native_transactionName the raw string reference.
		/// </summary>
		static void n_BeginTransaction_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_transactionName)
		{
			// GetObject returns the managed wrapper for the Java object; DoNotTransfer leaves the
			// reference with the caller, since JNI argument references belong to the call and must
			// not be released here.
			Com.Talvoto.Webview.CritterJSInterface __this = global::Java.Lang.Object.GetObject<Com.Talvoto.Webview.CritterJSInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetString copies the Java characters into a new .NET string; a zero handle gives
			// null, which is forwarded as is.
			string transactionName = JNIEnv.GetString (native_transactionName, JniHandleOwnership.DoNotTransfer);
			__this.BeginTransaction (transactionName);
		}

		/// <summary>
		/// cancelTransaction, endTransaction and failTransaction below each repeat the
		/// beginTransaction pattern: one string argument, an Action of three IntPtr values, and a
		/// call to the managed method of the same name.
		/// </summary>
		static Delegate cb_cancelTransaction_Ljava_lang_String_;

		static IntPtr id_cancelTransaction_Ljava_lang_String_;

		static Delegate GetCancelTransaction_Ljava_lang_String_Handler ()
		{
			if (cb_cancelTransaction_Ljava_lang_String_ == null)
				cb_cancelTransaction_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action <IntPtr, IntPtr, IntPtr>) n_CancelTransaction_Ljava_lang_String_);
			return cb_cancelTransaction_Ljava_lang_String_;
		}

		static void n_CancelTransaction_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name)
		{
			Com.Talvoto.Webview.CritterJSInterface __this = global::Java.Lang.Object.GetObject<Com.Talvoto.Webview.CritterJSInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			__this.CancelTransaction (name);
		}

		static Delegate cb_endTransaction_Ljava_lang_String_;

		static IntPtr id_endTransaction_Ljava_lang_String_;

		static Delegate GetEndTransaction_Ljava_lang_String_Handler ()
		{
			if (cb_endTransaction_Ljava_lang_String_ == null)
				cb_endTransaction_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action <IntPtr, IntPtr, IntPtr>) n_EndTransaction_Ljava_lang_String_);
			return cb_endTransaction_Ljava_lang_String_;
		}

		static void n_EndTransaction_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name)
		{
			Com.Talvoto.Webview.CritterJSInterface __this = global::Java.Lang.Object.GetObject<Com.Talvoto.Webview.CritterJSInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			__this.EndTransaction (name);
		}

		static Delegate cb_failTransaction_Ljava_lang_String_;

		static IntPtr id_failTransaction_Ljava_lang_String_;

		static Delegate GetFailTransaction_Ljava_lang_String_Handler ()
		{
			if (cb_failTransaction_Ljava_lang_String_ == null)
				cb_failTransaction_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action <IntPtr, IntPtr, IntPtr>) n_FailTransaction_Ljava_lang_String_);
			return cb_failTransaction_Ljava_lang_String_;
		}

		static void n_FailTransaction_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name)
		{
			Com.Talvoto.Webview.CritterJSInterface __this = global::Java.Lang.Object.GetObject<Com.Talvoto.Webview.CritterJSInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			__this.FailTransaction (name);
		}

		static Delegate cb_getTransactionValue_Ljava_lang_String_;

		static IntPtr id_getTransactionValue_Ljava_lang_String_;

		/// <summary>
		/// Built as a Func rather than an Action because the Java method returns an int; the last
		/// type argument is that return type.
		/// </summary>
		static Delegate GetGetTransactionValue_Ljava_lang_String_Handler ()
		{
			if (cb_getTransactionValue_Ljava_lang_String_ == null)
				cb_getTransactionValue_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func <IntPtr, IntPtr, IntPtr, int>) n_GetTransactionValue_Ljava_lang_String_);
			return cb_getTransactionValue_Ljava_lang_String_;
		}

		static int n_GetTransactionValue_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name)
		{
			Com.Talvoto.Webview.CritterJSInterface __this = global::Java.Lang.Object.GetObject<Com.Talvoto.Webview.CritterJSInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			// The int is a JNI primitive, so it goes back to Java unchanged with no reference to
			// create or release.
			int __ret = __this.GetTransactionValue (name);
			return __ret;
		}

		/// <summary>
		/// leaveBreadcrumb, setMetadata and setUsername further down also take one string and
		/// follow the same path as beginTransaction.
		/// </summary>
		static Delegate cb_leaveBreadcrumb_Ljava_lang_String_;

		static IntPtr id_leaveBreadcrumb_Ljava_lang_String_;

		static Delegate GetLeaveBreadcrumb_Ljava_lang_String_Handler ()
		{
			if (cb_leaveBreadcrumb_Ljava_lang_String_ == null)
				cb_leaveBreadcrumb_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action <IntPtr, IntPtr, IntPtr>) n_LeaveBreadcrumb_Ljava_lang_String_);
			return cb_leaveBreadcrumb_Ljava_lang_String_;
		}

		static void n_LeaveBreadcrumb_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_breadcrumb)
		{
			Com.Talvoto.Webview.CritterJSInterface __this = global::Java.Lang.Object.GetObject<Com.Talvoto.Webview.CritterJSInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string breadcrumb = JNIEnv.GetString (native_breadcrumb, JniHandleOwnership.DoNotTransfer);
			__this.LeaveBreadcrumb (breadcrumb);
		}

		static Delegate cb_logError_Ljava_lang_String_Ljava_lang_String_;

		static IntPtr id_logError_Ljava_lang_String_Ljava_lang_String_;

		/// <summary>
		/// The Action has four IntPtr slots: the JNI environment, the this-pointer, and two string
		/// handles for name and message.
		/// </summary>
		static Delegate GetLogError_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_logError_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_logError_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action <IntPtr, IntPtr, IntPtr, IntPtr>) n_LogError_Ljava_lang_String_Ljava_lang_String_);
			return cb_logError_Ljava_lang_String_Ljava_lang_String_;
		}

		static void n_LogError_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name, IntPtr native_message)
		{
			Com.Talvoto.Webview.CritterJSInterface __this = global::Java.Lang.Object.GetObject<Com.Talvoto.Webview.CritterJSInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Both strings are converted in parameter order, name then message, and each may
			// independently be null.
			string name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			string message = JNIEnv.GetString (native_message, JniHandleOwnership.DoNotTransfer);
			__this.LogError (name, message);
		}

		static Delegate cb_logHandledException_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;

		static IntPtr id_logHandledException_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;

		static Delegate GetLogHandledException_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			// Five IntPtr slots: the environment, the this-pointer and three string handles;
			// logUnhandledException further down uses the same shape.
			if (cb_logHandledException_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_logHandledException_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action <IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_LogHandledException_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
			return cb_logHandledException_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		}

		static void n_LogHandledException_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name, IntPtr native_message, IntPtr native_stackTrace)
		{
			Com.Talvoto.Webview.CritterJSInterface __this = global::Java.Lang.Object.GetObject<Com.Talvoto.Webview.CritterJSInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Each of name, message and stackTrace is converted on its own, so a null in one does
			// not affect the others.
			string name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			string message = JNIEnv.GetString (native_message, JniHandleOwnership.DoNotTransfer);
			string stackTrace = JNIEnv.GetString (native_stackTrace, JniHandleOwnership.DoNotTransfer);
			__this.LogHandledException (name, message, stackTrace);
		}

		static Delegate cb_logNetworkRequest_Ljava_lang_String_Ljava_lang_String_JJJII;

		static IntPtr id_logNetworkRequest_Ljava_lang_String_Ljava_lang_String_JJJII;

		static Delegate GetLogNetworkRequest_Ljava_lang_String_Ljava_lang_String_JJJIIHandler ()
		{
			// The delegate type mirrors the JJJII tail of the Java signature: after the two string
			// handles come three longs and then two ints, in that order.
			if (cb_logNetworkRequest_Ljava_lang_String_Ljava_lang_String_JJJII == null)
				cb_logNetworkRequest_Ljava_lang_String_Ljava_lang_String_JJJII = JNINativeWrapper.CreateDelegate ((Action <IntPtr, IntPtr, IntPtr, IntPtr, long, long, long, int, int>) n_LogNetworkRequest_Ljava_lang_String_Ljava_lang_String_JJJII);
			return cb_logNetworkRequest_Ljava_lang_String_Ljava_lang_String_JJJII;
		}

		/// <summary>
		/// The long and int parameters arrive as JNI primitives and need no conversion; only url
		/// and httpMethod are JNI references that must become .NET strings.
		/// </summary>
		static void n_LogNetworkRequest_Ljava_lang_String_Ljava_lang_String_JJJII (IntPtr jnienv, IntPtr native__this, IntPtr native_url, IntPtr native_httpMethod, long bytesRecieved, long requestLatency, long timeData, int statusCode, int exceptionCode)
		{
			Com.Talvoto.Webview.CritterJSInterface __this = global::Java.Lang.Object.GetObject<Com.Talvoto.Webview.CritterJSInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string url = JNIEnv.GetString (native_url, JniHandleOwnership.DoNotTransfer);
			string httpMethod = JNIEnv.GetString (native_httpMethod, JniHandleOwnership.DoNotTransfer);
			// Arguments keep the Java order, so swapping any of the three longs or the two ints
			// here would silently mix up the values.
			__this.LogNetworkRequest (url, httpMethod, bytesRecieved, requestLatency, timeData, statusCode, exceptionCode);
		}

		static Delegate cb_logUnhandledException_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;

		static IntPtr id_logUnhandledException_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;

		static Delegate GetLogUnhandledException_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_logUnhandledException_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_logUnhandledException_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action <IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_LogUnhandledException_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
			return cb_logUnhandledException_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Identical to n_LogHandledException except that it forwards to LogUnhandledException.
		/// </summary>
		static void n_LogUnhandledException_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name, IntPtr native_message, IntPtr native_stackTrace)
		{
			Com.Talvoto.Webview.CritterJSInterface __this = global::Java.Lang.Object.GetObject<Com.Talvoto.Webview.CritterJSInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			string message = JNIEnv.GetString (native_message, JniHandleOwnership.DoNotTransfer);
			string stackTrace = JNIEnv.GetString (native_stackTrace, JniHandleOwnership.DoNotTransfer);
			__this.LogUnhandledException (name, message, stackTrace);
		}

		static Delegate cb_setMetadata_Ljava_lang_String_;

		static IntPtr id_setMetadata_Ljava_lang_String_;

		static Delegate GetSetMetadata_Ljava_lang_String_Handler ()
		{
			if (cb_setMetadata_Ljava_lang_String_ == null)
				cb_setMetadata_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action <IntPtr, IntPtr, IntPtr>) n_SetMetadata_Ljava_lang_String_);
			return cb_setMetadata_Ljava_lang_String_;
		}

		/// <summary>
		/// Single-string entry point; a null metadata handle reaches SetMetadata as null.
		/// </summary>
		static void n_SetMetadata_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_metadata)
		{
			Com.Talvoto.Webview.CritterJSInterface __this = global::Java.Lang.Object.GetObject<Com.Talvoto.Webview.CritterJSInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string metadata = JNIEnv.GetString (native_metadata, JniHandleOwnership.DoNotTransfer);
			__this.SetMetadata (metadata);
		}

		static Delegate cb_setTransactionValue_Ljava_lang_String_I;

		static IntPtr id_setTransactionValue_Ljava_lang_String_I;

		static Delegate GetSetTransactionValue_Ljava_lang_String_IHandler ()
		{
			if (cb_setTransactionValue_Ljava_lang_String_I == null)
				cb_setTransactionValue_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((Action <IntPtr, IntPtr, IntPtr, int>) n_SetTransactionValue_Ljava_lang_String_I);
			return cb_setTransactionValue_Ljava_lang_String_I;
		}

		static void n_SetTransactionValue_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_name, int value)
		{
			Com.Talvoto.Webview.CritterJSInterface __this = global::Java.Lang.Object.GetObject<Com.Talvoto.Webview.CritterJSInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Only name is converted; value is already a 32-bit int from Java and is forwarded
			// directly.
			string name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			__this.SetTransactionValue (name, value);
		}

		static Delegate cb_setUsername_Ljava_lang_String_;

		static IntPtr id_setUsername_Ljava_lang_String_;

		static Delegate GetSetUsername_Ljava_lang_String_Handler ()
		{
			if (cb_setUsername_Ljava_lang_String_ == null)
				cb_setUsername_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action <IntPtr, IntPtr, IntPtr>) n_SetUsername_Ljava_lang_String_);
			return cb_setUsername_Ljava_lang_String_;
		}

		/// <summary>
		/// Same single-string path as the other entry points, ending in SetUsername.
		/// </summary>
		static void n_SetUsername_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_username)
		{
			Com.Talvoto.Webview.CritterJSInterface __this = global::Java.Lang.Object.GetObject<Com.Talvoto.Webview.CritterJSInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string username = JNIEnv.GetString (native_username, JniHandleOwnership.DoNotTransfer);
			__this.SetUsername (username);
		}

	}
}
