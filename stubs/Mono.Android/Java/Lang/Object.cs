// Stand-in for Java.Lang.Object of Mono.Android: the managed peer of a Java object. A wrapper holds the handle
// of a Java-side object; an object made in C# (parameterless constructor) is its own Java object, and gets its
// handle when it first crosses to the Java side.
using System;
using Android.Runtime;

namespace Java.Lang
{
	public class Object : IJavaObject, IDisposable
	{
		IntPtr handle;
		readonly bool self;

		public Object () { self = true; }

		public Object (IntPtr handle, JniHandleOwnership transfer) { SetHandle (handle, transfer); }

		public IntPtr Handle => handle == IntPtr.Zero && self ? handle = Jvm.Register (this) : handle;

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			handle = value;
			if (value != IntPtr.Zero) Jvm.Bind (value, this);
		}

		protected virtual IntPtr ThresholdClass => JNIEnv.FindClass ("java/lang/Object");

		protected virtual Type ThresholdType => typeof (Object);

		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => (T) Jvm.Wrap (handle, typeof (T));

		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => GetObject<T> (handle, transfer);

		public void Dispose () { Dispose (true); }

		/// <summary>A managed value on the Java side (Xamarin boxes primitives and wraps managed objects).</summary>
		internal static Object Wrap (object value) => value == null ? null : value as Object ?? new Boxed (value);

		public static implicit operator Object (int value) => Wrap (value);

		public static implicit operator Object (string value) => Wrap (value);

		public static explicit operator int (Object value) => (int) ((Boxed) value).Value;

		sealed class Boxed : Object
		{
			internal readonly object Value;
			internal Boxed (object value) { Value = value; }
			public override string ToString () => Value.ToString ();
		}

		protected virtual void Dispose (bool disposing) { }
	}
}
