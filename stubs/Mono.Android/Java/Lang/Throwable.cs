// Stand-in for Java.Lang.Throwable, Exception, NullPointerException, Enum, Integer and Class of Mono.Android: managed peers of those Java classes.
using System;
using Android.Runtime;

namespace Java.Lang
{
	public class Throwable : System.Exception, IJavaObject
	{
		IntPtr handle;
		readonly bool self;

		public Throwable (string message) : base (message) { self = true; }

		public Throwable (IntPtr handle, JniHandleOwnership transfer) { SetHandle (handle, transfer); }

		public IntPtr Handle => handle == IntPtr.Zero && self ? handle = Jvm.Register (this) : handle;

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			handle = value;
			if (value != IntPtr.Zero) Jvm.Bind (value, this);
		}

		protected virtual IntPtr ThresholdClass => JNIEnv.FindClass ("java/lang/Object");

		protected virtual Type ThresholdType => typeof (Throwable);

		/// <summary>
		/// Does nothing here; Mono.Android's Dispose releases the JNI reference behind the handle.
		/// </summary>
		public void Dispose () { }
	}

	public class Exception : Throwable
	{
		public Exception (string message) : base (message) { }

		public Exception (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	public class NullPointerException : Exception
	{
		public NullPointerException (string message) : base (message) { }
	}

	public abstract class Enum : Object
	{
		protected Enum (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	public sealed class Integer : Object
	{
		public Integer (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	public sealed class Class : Object
	{
		public Class (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		Class (System.Type type) { Type = type; }

		/// <summary>The managed class this Java class stands for (FromType).</summary>
		public System.Type Type { get; }

		/// <summary>
		/// Only wraps the managed type, with no Java class handle; Mono.Android looks up the
		/// matching Java class.
		/// </summary>
		public static Class FromType (System.Type type) => new Class (type);
	}
}
