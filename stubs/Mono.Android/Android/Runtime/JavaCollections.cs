// Stand-in for the collection and stream helpers of Mono.Android (JavaList, JavaSet, JavaDictionary, the stream
// adapters): Java lists, sets and maps are List/HashSet/Dictionary of Java objects, Java streams are Streams;
// the helpers copy them to and from managed ones.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Android.Runtime
{
	public class JavaList : Java.Lang.Object
	{
		/// <summary>
		/// Returns a copy, as every FromJniHandle below does, so changes to the result never reach
		/// the Java collection; Mono.Android returns a JavaList that wraps the Java list and writes
		/// through to it.
		/// </summary>
		public static IList FromJniHandle (IntPtr h, JniHandleOwnership transfer) => Jvm.Deref (h) is IList l ? new ArrayList (l) : null;
		public static IntPtr ToLocalJniHandle (IList items) => items == null ? IntPtr.Zero : Jvm.Ref (items.Cast<object> ().Select (Jvm.ToJava).ToList ());
	}

	public class JavaList<T> : JavaList
	{
		public static new IList<T> FromJniHandle (IntPtr h, JniHandleOwnership transfer) =>
			Jvm.Deref (h) is IList l ? l.Cast<object> ().Select (x => (T) Jvm.ToManaged (x, typeof (T))).ToList () : null;
		public static IntPtr ToLocalJniHandle (IList<T> items) => items == null ? IntPtr.Zero : Jvm.Ref (items.Select (x => Jvm.ToJava (x)).ToList ());
	}

	public class JavaSet<T> : Java.Lang.Object
	{
		public static ICollection<T> FromJniHandle (IntPtr h, JniHandleOwnership transfer) =>
			Jvm.Deref (h) is IEnumerable s ? new HashSet<T> (s.Cast<object> ().Select (x => (T) Jvm.ToManaged (x, typeof (T)))) : null;
	}

	public class JavaDictionary<K, V> : Java.Lang.Object
	{
		public static IDictionary<K, V> FromJniHandle (IntPtr h, JniHandleOwnership transfer) =>
			Jvm.Deref (h) is IDictionary d ? d.Keys.Cast<object> ().ToDictionary (k => (K) Jvm.ToManaged (k, typeof (K)), k => (V) Jvm.ToManaged (d [k], typeof (V))) : null;
		public static IntPtr ToLocalJniHandle (IDictionary<K, V> items) =>
			items == null ? IntPtr.Zero : Jvm.Ref (items.ToDictionary (e => Jvm.ToJava (e.Key), e => Jvm.ToJava (e.Value)));
	}

	public static class InputStreamAdapter
	{
		public static IntPtr ToLocalJniHandle (Stream stream) => Jvm.Ref (stream);
	}

	public static class OutputStreamAdapter
	{
		public static IntPtr ToLocalJniHandle (Stream stream) => Jvm.Ref (stream);
	}

	public static class InputStreamInvoker
	{
		public static Stream FromJniHandle (IntPtr h, JniHandleOwnership transfer) => (Stream) Jvm.Deref (h);
	}
}
