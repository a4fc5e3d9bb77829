/*
 * Abstract managed peer of the Java class com/talvoto/app/Transaction that lets a C# subclass
 * implement its five Java methods a, a_, b, c and d. Each method has a Register attribute that
 * names a connector. When Java calls the method on a managed subclass, the runtime asks that
 * connector for a cached delegate. The delegate's static n_ method then finds the C# object behind
 * the Java reference and calls its override, and a_ passes its int result back to Java the same
 * way.
 */
using System;
using Android.Runtime;

namespace Com.Talvoto.App {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.talvoto.app']/class[@name='Transaction']"
	[global::Android.Runtime.Register ("com/talvoto/app/Transaction", DoNotGenerateAcw=true)]
	public abstract class Transaction : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/talvoto/app/Transaction", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Transaction); }
		}

		protected Transaction (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Created once by GetAHandler and reused for every later Java call; cb_a_, cb_b, cb_c and
		/// cb_d follow the same lazy pattern.
		/// </summary>
		static Delegate cb_a;
#pragma warning disable 0169
		static Delegate GetAHandler ()
		{
			if (cb_a == null)
				cb_a = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_A);
			return cb_a;
		}

		static void n_A (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves the JNI reference with its Java caller, so wrapping it here
			// neither takes nor frees ownership.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Talvoto.App.Transaction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.A ();
		}
#pragma warning restore 0169

		/// <summary>
		/// The third argument must match the connector method's name exactly, or the runtime cannot
		/// register the override for Java.
		/// </summary>
		[Register ("a", "()V", "GetAHandler")]
		public abstract void A ();

		static Delegate cb_a_;
#pragma warning disable 0169
		static Delegate GetA_Handler ()
		{
			if (cb_a_ == null)
				cb_a_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_A_);
			return cb_a_;
		}

		static int n_A_ (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Talvoto.App.Transaction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.A_ ();
		}
#pragma warning restore 0169

		[Register ("a_", "()I", "GetA_Handler")]
		public abstract int A_ ();

		static Delegate cb_b;
#pragma warning disable 0169
		static Delegate GetBHandler ()
		{
			if (cb_b == null)
				cb_b = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_B);
			return cb_b;
		}

		static void n_B (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Talvoto.App.Transaction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.B ();
		}
#pragma warning restore 0169

		[Register ("b", "()V", "GetBHandler")]
		public abstract void B ();

		static Delegate cb_c;
#pragma warning disable 0169
		static Delegate GetCHandler ()
		{
			if (cb_c == null)
				cb_c = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_C);
			return cb_c;
		}

		static void n_C (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Talvoto.App.Transaction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.C ();
		}
#pragma warning restore 0169

		[Register ("c", "()V", "GetCHandler")]
		public abstract void C ();

		static Delegate cb_d;
#pragma warning disable 0169
		static Delegate GetDHandler ()
		{
			if (cb_d == null)
				cb_d = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_D);
			return cb_d;
		}

		static void n_D (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Talvoto.App.Transaction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.D ();
		}
#pragma warning restore 0169

		[Register ("d", "()V", "GetDHandler")]
		public abstract void D ();
	}
}
