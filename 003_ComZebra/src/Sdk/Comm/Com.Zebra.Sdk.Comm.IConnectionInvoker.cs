/*
 * Lets managed code call a Java connection object through IConnection, and lets Java call into a
 * managed IConnection implementation. Outward calls take the wrapped object's handle, look up the
 * Java method ID against that object's runtime class the first time, and invoke it through JNIEnv,
 * turning Java arrays and strings into managed ones. Inward calls reach the static n_ methods
 * through the handler names in each Register attribute; these find the managed object for the Java
 * this pointer and forward the call. Byte arrays are copied both ways, so changes made by the
 * callee appear in the caller's array when the call returns.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Comm {

	[global::Android.Runtime.Register ("com/zebra/sdk/comm/Connection", DoNotGenerateAcw=true)]
	internal class IConnectionInvoker : global::Java.Lang.Object, IConnection {

		/// <summary>
		/// Returns the runtime class of the wrapped object rather than the interface, so the base
		/// type pairs this wrapper with the class that really implements the methods.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IConnectionInvoker); }
		}

		/// <summary>
		/// Global reference to the wrapped object's runtime class. Each method ID below is looked
		/// up against it, which works because that class implements every interface method.
		/// </summary>
		IntPtr class_ref;

		public IConnectionInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
			// GetObjectClass hands back a local reference that is valid only in the current native
			// frame. It is promoted to a global reference so it can be kept in a field across
			// calls, and the local one is then deleted so local references do not pile up.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Static and built on first request, so every instance shares one delegate per Java
		/// method.
		/// </summary>
		static Delegate cb_bytesAvailable;
#pragma warning disable 0169
		/// <summary>
		/// Reached by name from the handler string in the Register attribute below, not by any
		/// direct call in this class.
		/// </summary>
		static Delegate GetBytesAvailableHandler ()
		{
			if (cb_bytesAvailable == null)
				cb_bytesAvailable = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_BytesAvailable);
			return cb_bytesAvailable;
		}

		/// <summary>
		/// DoNotTransfer is used because the Java caller still owns native__this. The wrapper only
		/// borrows the reference to find or create the managed peer.
		/// </summary>
		static int n_BytesAvailable (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.IConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.BytesAvailable ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method IDs are instance fields, so each wrapper does its own lookup once. IntPtr.Zero
		/// marks "not looked up yet".
		/// </summary>
		IntPtr id_bytesAvailable;
		[Register ("bytesAvailable", "()I", "GetBytesAvailableHandler")]
		public unsafe int BytesAvailable ()
		{
			// The lookup is lazy, so a method that is never called never costs a GetMethodID. The
			// ID then stays valid while class_ref is held.
			if (id_bytesAvailable == IntPtr.Zero)
				id_bytesAvailable = JNIEnv.GetMethodID (class_ref, "bytesAvailable", "()I");
			return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_bytesAvailable);
		}

		static Delegate cb_close;
#pragma warning disable 0169
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
			return cb_close;
		}

		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.IConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Close ();
		}
#pragma warning restore 0169

		IntPtr id_close;
		/// <summary>
		/// The "()V" signature matches a Java method with no arguments and no return value.
		/// CallVoidMethod throws any Java exception back into managed code.
		/// </summary>
		[Register ("close", "()V", "GetCloseHandler")]
		public unsafe void Close ()
		{
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_close);
		}

		static Delegate cb_isConnected;
#pragma warning disable 0169
		static Delegate GetIsConnectedHandler ()
		{
			if (cb_isConnected == null)
				cb_isConnected = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsConnected);
			return cb_isConnected;
		}

		/// <summary>
		/// Reads the managed property, so a managed implementation answers Java's isConnected call
		/// with its own getter.
		/// </summary>
		static bool n_IsConnected (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.IConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsConnected;
		}
#pragma warning restore 0169

		IntPtr id_isConnected;
		public unsafe bool IsConnected {
			// Register sits on the get accessor because the Java side is a plain getter method
			// with signature ()Z, which returns a boolean.
			[Register ("isConnected", "()Z", "GetIsConnectedHandler")]
			get {
				if (id_isConnected == IntPtr.Zero)
					id_isConnected = JNIEnv.GetMethodID (class_ref, "isConnected", "()Z");
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isConnected);
			}
		}

		static Delegate cb_getMaxTimeoutForRead;
#pragma warning disable 0169
		static Delegate GetGetMaxTimeoutForReadHandler ()
		{
			if (cb_getMaxTimeoutForRead == null)
				cb_getMaxTimeoutForRead = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMaxTimeoutForRead);
			return cb_getMaxTimeoutForRead;
		}

		static int n_GetMaxTimeoutForRead (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.IConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MaxTimeoutForRead;
		}
#pragma warning restore 0169

		IntPtr id_getMaxTimeoutForRead;
		/// <summary>
		/// Maps to the Java getter getMaxTimeoutForRead. The int is passed through unchanged and no
		/// unit is applied here.
		/// </summary>
		public unsafe int MaxTimeoutForRead {
			[Register ("getMaxTimeoutForRead", "()I", "GetGetMaxTimeoutForReadHandler")]
			get {
				if (id_getMaxTimeoutForRead == IntPtr.Zero)
					id_getMaxTimeoutForRead = JNIEnv.GetMethodID (class_ref, "getMaxTimeoutForRead", "()I");
				return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getMaxTimeoutForRead);
			}
		}

		static Delegate cb_getTimeToWaitForMoreData;
#pragma warning disable 0169
		static Delegate GetGetTimeToWaitForMoreDataHandler ()
		{
			if (cb_getTimeToWaitForMoreData == null)
				cb_getTimeToWaitForMoreData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetTimeToWaitForMoreData);
			return cb_getTimeToWaitForMoreData;
		}

		static int n_GetTimeToWaitForMoreData (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.IConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.TimeToWaitForMoreData;
		}
#pragma warning restore 0169

		IntPtr id_getTimeToWaitForMoreData;
		/// <summary>
		/// Maps to getTimeToWaitForMoreData in the same way, returning the Java int unchanged.
		/// </summary>
		public unsafe int TimeToWaitForMoreData {
			[Register ("getTimeToWaitForMoreData", "()I", "GetGetTimeToWaitForMoreDataHandler")]
			get {
				if (id_getTimeToWaitForMoreData == IntPtr.Zero)
					id_getTimeToWaitForMoreData = JNIEnv.GetMethodID (class_ref, "getTimeToWaitForMoreData", "()I");
				return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getTimeToWaitForMoreData);
			}
		}

		static Delegate cb_open;
#pragma warning disable 0169
		static Delegate GetOpenHandler ()
		{
			if (cb_open == null)
				cb_open = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Open);
			return cb_open;
		}

		static void n_Open (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.IConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Open ();
		}
#pragma warning restore 0169

		IntPtr id_open;
		[Register ("open", "()V", "GetOpenHandler")]
		public unsafe void Open ()
		{
			if (id_open == IntPtr.Zero)
				id_open = JNIEnv.GetMethodID (class_ref, "open", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_open);
		}

		static Delegate cb_read;
#pragma warning disable 0169
		static Delegate GetReadHandler ()
		{
			if (cb_read == null)
				cb_read = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Read);
			return cb_read;
		}

		static IntPtr n_Read (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.IConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewArray copies the managed result into a new Java byte array, and its reference
			// becomes the return value seen by the Java caller.
			return JNIEnv.NewArray (__this.Read ());
		}
#pragma warning restore 0169

		IntPtr id_read;
		[Register ("read", "()[B", "GetReadHandler")]
		public unsafe byte[] Read ()
		{
			if (id_read == IntPtr.Zero)
				id_read = JNIEnv.GetMethodID (class_ref, "read", "()[B");
			// CallObjectMethod yields a local reference. GetArray with TransferLocalRef copies it
			// into a new byte[] and takes over, and so frees, that local reference.
			return (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_read), JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

		static Delegate cb_sendAndWaitForResponse_arrayBIILjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSendAndWaitForResponse_arrayBIILjava_lang_String_Handler ()
		{
			if (cb_sendAndWaitForResponse_arrayBIILjava_lang_String_ == null)
				cb_sendAndWaitForResponse_arrayBIILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, int, IntPtr, IntPtr>) n_SendAndWaitForResponse_arrayBIILjava_lang_String_);
			return cb_sendAndWaitForResponse_arrayBIILjava_lang_String_;
		}

		/// <summary>
		/// Unwraps the Java arguments into managed ones (array copied, string read, ints passed as
		/// they are), calls the managed method, and returns its result as a new Java array.
		/// </summary>
		static IntPtr n_SendAndWaitForResponse_arrayBIILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2, IntPtr native_p3)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.IConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			var p3 = JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
			// The result is converted before the copy-back below, so the returned array does not
			// depend on later changes to p0.
			var __ret = JNIEnv.NewArray (__this.SendAndWaitForResponse (p0, p1, p2, p3));
			// Copies the managed array back into the caller's Java array, so any bytes the managed
			// implementation changed are seen by Java. A null array skips this step.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_sendAndWaitForResponse_arrayBIILjava_lang_String_;
		[Register ("sendAndWaitForResponse", "([BIILjava/lang/String;)[B", "GetSendAndWaitForResponse_arrayBIILjava_lang_String_Handler")]
		public unsafe byte[] SendAndWaitForResponse (byte[] p0, int p1, int p2, string p3)
		{
			if (id_sendAndWaitForResponse_arrayBIILjava_lang_String_ == IntPtr.Zero)
				id_sendAndWaitForResponse_arrayBIILjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "sendAndWaitForResponse", "([BIILjava/lang/String;)[B");
			// The Java method works on a copy. For p0 = {1, 2, 3}, Java receives a new
			// three-element array, and any bytes it writes there reach p0 through the copy-back
			// below.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			IntPtr native_p3 = JNIEnv.NewString (p3);
			byte[] __ret;
			__ret = (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_sendAndWaitForResponse_arrayBIILjava_lang_String_, new JValue (native_p0), new JValue (p1), new JValue (p2), new JValue (native_p3)), JniHandleOwnership.TransferLocalRef, typeof (byte));
			// The copy-back and delete happen only for a non-null array, because a null p0
			// produces no Java array to read or free.
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
			// The string's local reference is freed in every case once the call returns.
			JNIEnv.DeleteLocalRef (native_p3);
			return __ret;
		}

		static Delegate cb_sendAndWaitForValidResponse_arrayBIILcom_zebra_sdk_comm_ResponseValidator_;
#pragma warning disable 0169
		static Delegate GetSendAndWaitForValidResponse_arrayBIILcom_zebra_sdk_comm_ResponseValidator_Handler ()
		{
			if (cb_sendAndWaitForValidResponse_arrayBIILcom_zebra_sdk_comm_ResponseValidator_ == null)
				cb_sendAndWaitForValidResponse_arrayBIILcom_zebra_sdk_comm_ResponseValidator_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, int, IntPtr, IntPtr>) n_SendAndWaitForValidResponse_arrayBIILcom_zebra_sdk_comm_ResponseValidator_);
			return cb_sendAndWaitForValidResponse_arrayBIILcom_zebra_sdk_comm_ResponseValidator_;
		}

		static IntPtr n_SendAndWaitForValidResponse_arrayBIILcom_zebra_sdk_comm_ResponseValidator_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2, IntPtr native_p3)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.IConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// The validator is unwrapped to its managed peer, not copied, so the managed call sees
			// the same object the Java caller passed.
			var p3 = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.IResponseValidator> (native_p3, JniHandleOwnership.DoNotTransfer);
			var __ret = JNIEnv.NewArray (__this.SendAndWaitForValidResponse (p0, p1, p2, p3));
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_sendAndWaitForValidResponse_arrayBIILcom_zebra_sdk_comm_ResponseValidator_;
		[Register ("sendAndWaitForValidResponse", "([BIILcom/zebra/sdk/comm/ResponseValidator;)[B", "GetSendAndWaitForValidResponse_arrayBIILcom_zebra_sdk_comm_ResponseValidator_Handler")]
		public unsafe byte[] SendAndWaitForValidResponse (byte[] p0, int p1, int p2, global::Com.Zebra.Sdk.Comm.IResponseValidator p3)
		{
			if (id_sendAndWaitForValidResponse_arrayBIILcom_zebra_sdk_comm_ResponseValidator_ == IntPtr.Zero)
				id_sendAndWaitForValidResponse_arrayBIILcom_zebra_sdk_comm_ResponseValidator_ = JNIEnv.GetMethodID (class_ref, "sendAndWaitForValidResponse", "([BIILcom/zebra/sdk/comm/ResponseValidator;)[B");
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			byte[] __ret;
			// p3 goes across as its Java object handle. Unlike the byte array, nothing is copied
			// and no local reference is made for it.
			__ret = (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_sendAndWaitForValidResponse_arrayBIILcom_zebra_sdk_comm_ResponseValidator_, new JValue (native_p0), new JValue (p1), new JValue (p2), new JValue (p3)), JniHandleOwnership.TransferLocalRef, typeof (byte));
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
			// Keeps the managed validator reachable until the Java call returns, so its Java peer
			// is not released while Java may still be using it.
			GC.KeepAlive (p3);
			return __ret;
		}

		static Delegate cb_toString;
#pragma warning disable 0169
		static Delegate GetToStringHandler ()
		{
			if (cb_toString == null)
				cb_toString = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToString);
			return cb_toString;
		}

		static IntPtr n_ToString (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.IConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed ToString result becomes a new Java string returned to the Java caller.
			return JNIEnv.NewString (__this.ToString ());
		}
#pragma warning restore 0169

		IntPtr id_toString;
		[Register ("toString", "()Ljava/lang/String;", "GetToStringHandler")]
		public override unsafe string ToString ()
		{
			if (id_toString == IntPtr.Zero)
				id_toString = JNIEnv.GetMethodID (class_ref, "toString", "()Ljava/lang/String;");
			// Overrides the managed ToString, so printing this wrapper shows the text from the
			// Java object's own toString. TransferLocalRef frees the returned string reference
			// after it is read.
			return JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_toString), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_waitForData_I;
#pragma warning disable 0169
		static Delegate GetWaitForData_IHandler ()
		{
			if (cb_waitForData_I == null)
				cb_waitForData_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_WaitForData_I);
			return cb_waitForData_I;
		}

		static void n_WaitForData_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.IConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.WaitForData (p0);
		}
#pragma warning restore 0169

		IntPtr id_waitForData_I;
		[Register ("waitForData", "(I)V", "GetWaitForData_IHandler")]
		public unsafe void WaitForData (int p0)
		{
			if (id_waitForData_I == IntPtr.Zero)
				id_waitForData_I = JNIEnv.GetMethodID (class_ref, "waitForData", "(I)V");
			// The int argument is packed into a JValue as it is. No range is checked here, so any
			// value reaches the Java method unchanged.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_waitForData_I, new JValue (p0));
		}

		static Delegate cb_write_arrayB;
#pragma warning disable 0169
		static Delegate GetWrite_arrayBHandler ()
		{
			if (cb_write_arrayB == null)
				cb_write_arrayB = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Write_arrayB);
			return cb_write_arrayB;
		}

		static void n_Write_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.IConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// Write returns nothing, so the only data going back to Java is the array copied back
			// below.
			__this.Write (p0);
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}
#pragma warning restore 0169

		IntPtr id_write_arrayB;
		[Register ("write", "([B)V", "GetWrite_arrayBHandler")]
		public unsafe void Write (byte[] p0)
		{
			if (id_write_arrayB == IntPtr.Zero)
				id_write_arrayB = JNIEnv.GetMethodID (class_ref, "write", "([B)V");
			// As in the other array calls, Java gets a copy. The copy-back keeps p0 in step if the
			// Java write changes the buffer it was given.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_write_arrayB, new JValue (native_p0));
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_write_arrayBII;
#pragma warning disable 0169
		static Delegate GetWrite_arrayBIIHandler ()
		{
			if (cb_write_arrayBII == null)
				cb_write_arrayBII = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int>) n_Write_arrayBII);
			return cb_write_arrayBII;
		}

		static void n_Write_arrayBII (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zebra.Sdk.Comm.IConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// p1 and p2 are forwarded unchanged. Any bounds checking against p0's length is left
			// to the managed implementation.
			__this.Write (p0, p1, p2);
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}
#pragma warning restore 0169

		IntPtr id_write_arrayBII;
		[Register ("write", "([BII)V", "GetWrite_arrayBIIHandler")]
		public unsafe void Write (byte[] p0, int p1, int p2)
		{
			if (id_write_arrayBII == IntPtr.Zero)
				id_write_arrayBII = JNIEnv.GetMethodID (class_ref, "write", "([BII)V");
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			// p1 and p2 travel as plain ints beside the array copy. This wrapper does nothing to
			// make sure they fit inside p0.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_write_arrayBII, new JValue (native_p0), new JValue (p1), new JValue (p2));
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
