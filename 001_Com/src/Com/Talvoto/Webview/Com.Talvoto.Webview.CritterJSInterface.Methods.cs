/*
 * Calls from C# into the Java CritterJSInterface methods named for transactions, breadcrumbs,
 * error and exception logging, network requests, metadata and the username. Every wrapper follows
 * the same steps. It looks up the Java method ID on first use and caches it, turns each string
 * argument into a JNI local reference, calls the method, then deletes those references. The method
 * IDs are kept in fields, so later calls skip the lookup. Primitive arguments go into JValue
 * directly and need no cleanup.
 */
using System;
using Android.Runtime;

namespace Com.Talvoto.Webview {

	public partial class CritterJSInterface {

		[Register ("beginTransaction", "(Ljava/lang/String;)V", "GetBeginTransaction_Ljava_lang_String_Handler")]
		public virtual unsafe void BeginTransaction (string transactionName)
		{
			// The method ID is looked up against class_ref only while the cached field is still
			// IntPtr.Zero; after that, every call reuses it.
			if (id_beginTransaction_Ljava_lang_String_ == IntPtr.Zero)
				id_beginTransaction_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "beginTransaction", "(Ljava/lang/String;)V");
			IntPtr native_transactionName = JNIEnv.NewString (transactionName);
			// When the object is exactly CritterJSInterface, a normal virtual call runs. For a
			// managed subclass, the call goes non-virtually to ThresholdClass, so the Java method
			// runs instead of re-entering the C# override. That branch looks the method ID up
			// again on each call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_beginTransaction_Ljava_lang_String_, new JValue (native_transactionName));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "beginTransaction", "(Ljava/lang/String;)V"), new JValue (native_transactionName));
			// The local reference is released only after the Java call returns, because Java reads
			// the string during the call.
			JNIEnv.DeleteLocalRef (native_transactionName);
		}

		/// <summary>
		/// Same steps as BeginTransaction, bound to the Java method cancelTransaction; the
		/// descriptor (Ljava/lang/String;)V means one string argument and no result.
		/// </summary>
		[Register ("cancelTransaction", "(Ljava/lang/String;)V", "GetCancelTransaction_Ljava_lang_String_Handler")]
		public virtual unsafe void CancelTransaction (string name)
		{
			if (id_cancelTransaction_Ljava_lang_String_ == IntPtr.Zero)
				id_cancelTransaction_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "cancelTransaction", "(Ljava/lang/String;)V");
			IntPtr native_name = JNIEnv.NewString (name);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_cancelTransaction_Ljava_lang_String_, new JValue (native_name));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "cancelTransaction", "(Ljava/lang/String;)V"), new JValue (native_name));
			// Deleted after either branch, since both branches pass the same native_name
			// reference.
			JNIEnv.DeleteLocalRef (native_name);
		}

		/// <summary>
		/// Binds endTransaction with the same one-string, void descriptor; the name string is the
		/// only reference created, so a single DeleteLocalRef balances it.
		/// </summary>
		[Register ("endTransaction", "(Ljava/lang/String;)V", "GetEndTransaction_Ljava_lang_String_Handler")]
		public virtual unsafe void EndTransaction (string name)
		{
			if (id_endTransaction_Ljava_lang_String_ == IntPtr.Zero)
				id_endTransaction_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "endTransaction", "(Ljava/lang/String;)V");
			IntPtr native_name = JNIEnv.NewString (name);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_endTransaction_Ljava_lang_String_, new JValue (native_name));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "endTransaction", "(Ljava/lang/String;)V"), new JValue (native_name));
			JNIEnv.DeleteLocalRef (native_name);
		}

		/// <summary>
		/// Binds failTransaction; the literal name and descriptor given to GetMethodID in both
		/// branches must match the Register attribute and the Java method exactly.
		/// </summary>
		[Register ("failTransaction", "(Ljava/lang/String;)V", "GetFailTransaction_Ljava_lang_String_Handler")]
		public virtual unsafe void FailTransaction (string name)
		{
			if (id_failTransaction_Ljava_lang_String_ == IntPtr.Zero)
				id_failTransaction_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "failTransaction", "(Ljava/lang/String;)V");
			IntPtr native_name = JNIEnv.NewString (name);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_failTransaction_Ljava_lang_String_, new JValue (native_name));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "failTransaction", "(Ljava/lang/String;)V"), new JValue (native_name));
			JNIEnv.DeleteLocalRef (native_name);
		}

		[Register ("getTransactionValue", "(Ljava/lang/String;)I", "GetGetTransactionValue_Ljava_lang_String_Handler")]
		public virtual unsafe int GetTransactionValue (string name)
		{
			if (id_getTransactionValue_Ljava_lang_String_ == IntPtr.Zero)
				id_getTransactionValue_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getTransactionValue", "(Ljava/lang/String;)I");
			IntPtr native_name = JNIEnv.NewString (name);
			// The result is held in __ret so the string reference can be deleted before returning.
			int __ret;
			// The same virtual or non-virtual choice as in the void wrappers applies here, and
			// both branches assign __ret.
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallIntMethod (Handle, id_getTransactionValue_Ljava_lang_String_, new JValue (native_name));
			else
				__ret = JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTransactionValue", "(Ljava/lang/String;)I"), new JValue (native_name));
			JNIEnv.DeleteLocalRef (native_name);
			return __ret;
		}

		/// <summary>
		/// Binds leaveBreadcrumb with one string; the breadcrumb text becomes a new Java string for
		/// the duration of the call.
		/// </summary>
		[Register ("leaveBreadcrumb", "(Ljava/lang/String;)V", "GetLeaveBreadcrumb_Ljava_lang_String_Handler")]
		public virtual unsafe void LeaveBreadcrumb (string breadcrumb)
		{
			if (id_leaveBreadcrumb_Ljava_lang_String_ == IntPtr.Zero)
				id_leaveBreadcrumb_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "leaveBreadcrumb", "(Ljava/lang/String;)V");
			IntPtr native_breadcrumb = JNIEnv.NewString (breadcrumb);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_leaveBreadcrumb_Ljava_lang_String_, new JValue (native_breadcrumb));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "leaveBreadcrumb", "(Ljava/lang/String;)V"), new JValue (native_breadcrumb));
			JNIEnv.DeleteLocalRef (native_breadcrumb);
		}

		/// <summary>
		/// Takes two string arguments, so two local references are created and both are deleted.
		/// The JValue order must follow the descriptor: name, then message.
		/// </summary>
		[Register ("logError", "(Ljava/lang/String;Ljava/lang/String;)V", "GetLogError_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void LogError (string name, string message)
		{
			if (id_logError_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_logError_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "logError", "(Ljava/lang/String;Ljava/lang/String;)V");
			IntPtr native_name = JNIEnv.NewString (name);
			// native_message is created after native_name, and both stay alive until after the
			// call, since JNI needs every argument to be valid at call time.
			IntPtr native_message = JNIEnv.NewString (message);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_logError_Ljava_lang_String_Ljava_lang_String_, new JValue (native_name), new JValue (native_message));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "logError", "(Ljava/lang/String;Ljava/lang/String;)V"), new JValue (native_name), new JValue (native_message));
			JNIEnv.DeleteLocalRef (native_name);
			JNIEnv.DeleteLocalRef (native_message);
		}

		/// <summary>
		/// Takes three strings in the order name, message, stackTrace, matching the three
		/// Ljava/lang/String; entries in the descriptor.
		/// </summary>
		[Register ("logHandledException", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetLogHandledException_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void LogHandledException (string name, string message, string stackTrace)
		{
			if (id_logHandledException_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_logHandledException_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "logHandledException", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
			IntPtr native_name = JNIEnv.NewString (name);
			IntPtr native_message = JNIEnv.NewString (message);
			IntPtr native_stackTrace = JNIEnv.NewString (stackTrace);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_logHandledException_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_, new JValue (native_name), new JValue (native_message), new JValue (native_stackTrace));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "logHandledException", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V"), new JValue (native_name), new JValue (native_message), new JValue (native_stackTrace));
			// Each of the three local references is released here rather than left to accumulate.
			JNIEnv.DeleteLocalRef (native_name);
			JNIEnv.DeleteLocalRef (native_message);
			JNIEnv.DeleteLocalRef (native_stackTrace);
		}

		/// <summary>
		/// The descriptor (Ljava/lang/String;Ljava/lang/String;JJJII)V reads as two strings, three
		/// longs (J) and two ints (I), returning void. url, httpMethod, bytesRecieved,
		/// requestLatency, timeData, statusCode and exceptionCode map to these one to one, so
		/// reordering the C# parameters would mismatch the Java types.
		/// </summary>
		[Register ("logNetworkRequest", "(Ljava/lang/String;Ljava/lang/String;JJJII)V", "GetLogNetworkRequest_Ljava_lang_String_Ljava_lang_String_JJJIIHandler")]
		public virtual unsafe void LogNetworkRequest (string url, string httpMethod, long bytesRecieved, long requestLatency, long timeData, int statusCode, int exceptionCode)
		{
			if (id_logNetworkRequest_Ljava_lang_String_Ljava_lang_String_JJJII == IntPtr.Zero)
				id_logNetworkRequest_Ljava_lang_String_Ljava_lang_String_JJJII = JNIEnv.GetMethodID (class_ref, "logNetworkRequest", "(Ljava/lang/String;Ljava/lang/String;JJJII)V");
			IntPtr native_url = JNIEnv.NewString (url);
			IntPtr native_httpMethod = JNIEnv.NewString (httpMethod);
			// Only the two strings need local references; the long and int values are passed by
			// value in JValue and need no cleanup.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_logNetworkRequest_Ljava_lang_String_Ljava_lang_String_JJJII, new JValue (native_url), new JValue (native_httpMethod), new JValue (bytesRecieved), new JValue (requestLatency), new JValue (timeData), new JValue (statusCode), new JValue (exceptionCode));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "logNetworkRequest", "(Ljava/lang/String;Ljava/lang/String;JJJII)V"), new JValue (native_url), new JValue (native_httpMethod), new JValue (bytesRecieved), new JValue (requestLatency), new JValue (timeData), new JValue (statusCode), new JValue (exceptionCode));
			JNIEnv.DeleteLocalRef (native_url);
			JNIEnv.DeleteLocalRef (native_httpMethod);
		}

		/// <summary>
		/// Same three-string shape as LogHandledException, but bound to the Java method
		/// logUnhandledException.
		/// </summary>
		[Register ("logUnhandledException", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetLogUnhandledException_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void LogUnhandledException (string name, string message, string stackTrace)
		{
			if (id_logUnhandledException_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_logUnhandledException_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "logUnhandledException", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
			IntPtr native_name = JNIEnv.NewString (name);
			IntPtr native_message = JNIEnv.NewString (message);
			IntPtr native_stackTrace = JNIEnv.NewString (stackTrace);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_logUnhandledException_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_, new JValue (native_name), new JValue (native_message), new JValue (native_stackTrace));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "logUnhandledException", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V"), new JValue (native_name), new JValue (native_message), new JValue (native_stackTrace));
			JNIEnv.DeleteLocalRef (native_name);
			JNIEnv.DeleteLocalRef (native_message);
			JNIEnv.DeleteLocalRef (native_stackTrace);
		}

		/// <summary>
		/// Passes metadata as one Java string; this wrapper does not inspect or split its content.
		/// </summary>
		[Register ("setMetadata", "(Ljava/lang/String;)V", "GetSetMetadata_Ljava_lang_String_Handler")]
		public virtual unsafe void SetMetadata (string metadata)
		{
			if (id_setMetadata_Ljava_lang_String_ == IntPtr.Zero)
				id_setMetadata_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setMetadata", "(Ljava/lang/String;)V");
			IntPtr native_metadata = JNIEnv.NewString (metadata);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setMetadata_Ljava_lang_String_, new JValue (native_metadata));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMetadata", "(Ljava/lang/String;)V"), new JValue (native_metadata));
			JNIEnv.DeleteLocalRef (native_metadata);
		}

		/// <summary>
		/// The descriptor (Ljava/lang/String;I)V takes a string and an int. value goes straight
		/// into a JValue, so only name needs a local reference and cleanup.
		/// </summary>
		[Register ("setTransactionValue", "(Ljava/lang/String;I)V", "GetSetTransactionValue_Ljava_lang_String_IHandler")]
		public virtual unsafe void SetTransactionValue (string name, int value)
		{
			if (id_setTransactionValue_Ljava_lang_String_I == IntPtr.Zero)
				id_setTransactionValue_Ljava_lang_String_I = JNIEnv.GetMethodID (class_ref, "setTransactionValue", "(Ljava/lang/String;I)V");
			IntPtr native_name = JNIEnv.NewString (name);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setTransactionValue_Ljava_lang_String_I, new JValue (native_name), new JValue (value));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTransactionValue", "(Ljava/lang/String;I)V"), new JValue (native_name), new JValue (value));
			JNIEnv.DeleteLocalRef (native_name);
		}

		/// <summary>
		/// Instance method bound to Java setUsername; unlike the static Crittercism.SetUserName, it
		/// calls through this object's Handle.
		/// </summary>
		[Register ("setUsername", "(Ljava/lang/String;)V", "GetSetUsername_Ljava_lang_String_Handler")]
		public virtual unsafe void SetUsername (string username)
		{
			if (id_setUsername_Ljava_lang_String_ == IntPtr.Zero)
				id_setUsername_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setUsername", "(Ljava/lang/String;)V");
			IntPtr native_username = JNIEnv.NewString (username);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setUsername_Ljava_lang_String_, new JValue (native_username));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setUsername", "(Ljava/lang/String;)V"), new JValue (native_username));
			JNIEnv.DeleteLocalRef (native_username);
		}
	}
}
