/*
 * Wraps a Java instance of com/talvoto/app/Transaction so managed code can call its methods
 * through JNI. Each override looks up its Java method ID once, keeps it in a static field, and
 * then calls that method on the wrapped Handle.
 */
using System;
using Android.Runtime;

namespace Com.Talvoto.App
{
	[global::Android.Runtime.RegisterAttribute ("com/talvoto/app/Transaction", DoNotGenerateAcw=true)]
	internal class TransactionInvoker : global::Com.Talvoto.App.Transaction {

		/// <summary>
		/// Cached JNI method IDs shared by all instances; IntPtr.Zero means the lookup has not
		/// happened yet.
		/// </summary>
		static IntPtr id_a;
		static IntPtr id_a_I;
		static IntPtr id_a_;
		static IntPtr id_b;
		static IntPtr id_c;
		static IntPtr id_d;


		public TransactionInvoker (IntPtr handle, JniHandleOwnership transfer) : 
			base (handle, transfer)
		{
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (TransactionInvoker); }
		}
		[Register ("a", "()V", "GetAHandler")]
		public override unsafe void A ()
		{
			// The ID is fetched on the first call only and reused by every later call.
			if (id_a == IntPtr.Zero) {
				id_a = JNIEnv.GetMethodID (Transaction.class_ref, "a", "()V");
			}
			try {
				// CallVoidMethod dispatches virtually on the Java object's runtime class.
				JNIEnv.CallVoidMethod (Handle, id_a);
			} finally {
			}
		}

		[Register ("a_", "()I", "GetA_Handler")]
		public override unsafe int A_ ()
		{
			if (id_a_ == IntPtr.Zero) {
				id_a_ = JNIEnv.GetMethodID (Transaction.class_ref, "a_", "()I");
			}
			try {
				return JNIEnv.CallIntMethod (Handle, id_a_);
			} finally {
			}
		}

		[Register ("b", "()V", "GetBHandler")]
		public override unsafe void B ()
		{
			if (id_b == IntPtr.Zero) {
				id_b = JNIEnv.GetMethodID (Transaction.class_ref, "b", "()V");
			}
			try {
				JNIEnv.CallVoidMethod (Handle, id_b);
			} finally {
			}
		}

		[Register ("c", "()V", "GetCHandler")]
		public override unsafe void C ()
		{
			if (id_c == IntPtr.Zero) {
				id_c = JNIEnv.GetMethodID (Transaction.class_ref, "c", "()V");
			}
			try {
				JNIEnv.CallVoidMethod (Handle, id_c);
			} finally {
			}
		}

		[Register ("d", "()V", "GetDHandler")]
		public override unsafe void D ()
		{
			if (id_d == IntPtr.Zero) {
				id_d = JNIEnv.GetMethodID (Transaction.class_ref, "d", "()V");
			}
			try {
				JNIEnv.CallVoidMethod (Handle, id_d);
			} finally {
			}
		}

	}
}
