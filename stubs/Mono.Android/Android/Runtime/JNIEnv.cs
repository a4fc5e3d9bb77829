// Stand-in for Android.Runtime.JNIEnv, JValue, RegisterAttribute and JNINativeWrapper of Mono.Android: the JNI
// calls of the binding code, served by the Java VM stand-in (Jvm.cs). Arguments are decoded by the signature.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Android.Runtime
{
	[StructLayout (LayoutKind.Explicit)]
	public struct JValue {
		[FieldOffset (0)] internal byte z;
		[FieldOffset (0)] internal sbyte b;
		[FieldOffset (0)] internal char c;
		[FieldOffset (0)] internal short s;
		[FieldOffset (0)] internal int i;
		[FieldOffset (0)] internal long j;
		[FieldOffset (0)] internal float f;
		[FieldOffset (0)] internal double d;
		[FieldOffset (0)] internal IntPtr l;
		/// <summary>
		/// Constructors exist here only for bool, char, int, long, IntPtr and IJavaObject; the
		/// JValue of Mono.Android also has sbyte, short, float and double constructors.
		/// </summary>
		public JValue (bool value) : this () { z = value ? (byte) 1 : (byte) 0; }
		public JValue (char value) : this () { c = value; }
		public JValue (int value) : this () { i = value; }
		public JValue (long value) : this () { j = value; }
		public JValue (IntPtr value) : this () { l = value; }
		public JValue (IJavaObject value) : this () { l = value == null ? IntPtr.Zero : value.Handle; }
	}

	public sealed class RegisterAttribute : Attribute {
		public RegisterAttribute (string name) { Name = name; }
		public RegisterAttribute (string name, string signature, string connector) { Name = name; Signature = signature; Connector = connector; }
		public string Name { get; }
		public string Signature { get; }
		public string Connector { get; }
		public bool DoNotGenerateAcw { get; set; }
	}

	[AttributeUsage (AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
	public sealed class GeneratedEnumAttribute : Attribute { }

	public static class JNINativeWrapper {
		/// <summary>
		/// Returns the delegate unchanged, so an exception thrown in an n_* handler reaches the
		/// managed caller directly; Mono.Android wraps the delegate and routes such exceptions to
		/// its unhandled-exception handling.
		/// </summary>
		public static Delegate CreateDelegate (Delegate dlg) => dlg;
	}

	public static unsafe class JNIEnv {
		static JClass Class (IntPtr c) => (JClass) Jvm.Deref (c);
		static JMember Id (IntPtr id) => (JMember) Jvm.Deref (id);
		static JValue[] Args (IntPtr id, JValue* p) => Enumerable.Range (0, Id (id).Args.Length).Select (i => p [i]).ToArray ();
		static JValue Call (IntPtr o, IntPtr id, JValue[] a) => Jvm.Invoke (Id (id), o, a ?? new JValue [0]);

		public static IntPtr FindClass (string name) => Jvm.Ref (Jvm.FindClass (name));
		public static IntPtr FindClass (string name, ref IntPtr cache) => cache != IntPtr.Zero ? cache : (cache = FindClass (name));
		public static IntPtr GetObjectClass (IntPtr o) => Jvm.Ref (Jvm.ClassOf (Jvm.Deref (o)));
		public static IntPtr GetMethodID (IntPtr c, string name, string sig) => Jvm.Ref (Jvm.Member (Class (c), name, sig, false, false));
		public static IntPtr GetStaticMethodID (IntPtr c, string name, string sig) => Jvm.Ref (Jvm.Member (Class (c), name, sig, true, false));
		public static IntPtr GetFieldID (IntPtr c, string name, string sig) => Jvm.Ref (Jvm.Member (Class (c), name, sig, false, true));
		public static IntPtr GetStaticFieldID (IntPtr c, string name, string sig) => Jvm.Ref (Jvm.Member (Class (c), name, sig, true, true));
		public static string GetJniName (Type type) => type.GetCustomAttribute<RegisterAttribute> (false)?.Name;

		public static IntPtr StartCreateInstance (IntPtr c, IntPtr ctor, params JValue[] args) => Call (IntPtr.Zero, ctor, args).l;
		public static IntPtr StartCreateInstance (IntPtr c, IntPtr ctor, JValue* args) => Call (IntPtr.Zero, ctor, Args (ctor, args)).l;
		/// <summary>
		/// Always throws here, while Mono.Android creates the Java peer of the managed subclass;
		/// the pointer overload below throws the same way.
		/// </summary>
		public static IntPtr StartCreateInstance (Type type, string sig, params JValue[] args) =>
			throw new NotSupportedException ($"{type} {sig}: a managed subclass of a bound class has no Java peer class here");
		public static IntPtr StartCreateInstance (Type type, string sig, JValue* args) => StartCreateInstance (type, sig);
		/// <summary>
		/// These do nothing, since StartCreateInstance has already run the Java constructor;
		/// Mono.Android may instead allocate the object in StartCreateInstance and run the
		/// constructor here.
		/// </summary>
		public static void FinishCreateInstance (IntPtr o, IntPtr c, IntPtr ctor, params JValue[] args) { }
		public static void FinishCreateInstance (IntPtr o, IntPtr c, IntPtr ctor, JValue* args) { }
		public static void FinishCreateInstance (IntPtr o, string sig, params JValue[] args) { }
		public static void FinishCreateInstance (IntPtr o, string sig, JValue* args) { }

		public static void CallVoidMethod (IntPtr o, IntPtr id, params JValue[] args) => Call (o, id, args);
		public static void CallVoidMethod (IntPtr o, IntPtr id, JValue* args) => Call (o, id, Args (id, args));
		public static IntPtr CallObjectMethod (IntPtr o, IntPtr id, params JValue[] args) => Call (o, id, args).l;
		public static IntPtr CallObjectMethod (IntPtr o, IntPtr id, JValue* args) => Call (o, id, Args (id, args)).l;
		public static bool CallBooleanMethod (IntPtr o, IntPtr id, params JValue[] args) => Call (o, id, args).z != 0;
		public static bool CallBooleanMethod (IntPtr o, IntPtr id, JValue* args) => Call (o, id, Args (id, args)).z != 0;
		public static int CallIntMethod (IntPtr o, IntPtr id, params JValue[] args) => Call (o, id, args).i;

		// The ID was looked up on the class given; only a managed subclass of a bound class (none has a Java peer here) could tell.
		public static void CallNonvirtualVoidMethod (IntPtr o, IntPtr c, IntPtr id, params JValue[] args) => Call (o, id, args);
		public static void CallNonvirtualVoidMethod (IntPtr o, IntPtr c, IntPtr id, JValue* args) => Call (o, id, Args (id, args));
		public static IntPtr CallNonvirtualObjectMethod (IntPtr o, IntPtr c, IntPtr id, params JValue[] args) => Call (o, id, args).l;
		public static bool CallNonvirtualBooleanMethod (IntPtr o, IntPtr c, IntPtr id, params JValue[] args) => Call (o, id, args).z != 0;
		public static int CallNonvirtualIntMethod (IntPtr o, IntPtr c, IntPtr id, params JValue[] args) => Call (o, id, args).i;

		public static void CallStaticVoidMethod (IntPtr c, IntPtr id, params JValue[] args) => Call (IntPtr.Zero, id, args);
		public static void CallStaticVoidMethod (IntPtr c, IntPtr id, JValue* args) => Call (IntPtr.Zero, id, Args (id, args));
		public static IntPtr CallStaticObjectMethod (IntPtr c, IntPtr id, params JValue[] args) => Call (IntPtr.Zero, id, args).l;
		public static IntPtr CallStaticObjectMethod (IntPtr c, IntPtr id, JValue* args) => Call (IntPtr.Zero, id, Args (id, args)).l;
		public static bool CallStaticBooleanMethod (IntPtr c, IntPtr id, params JValue[] args) => Call (IntPtr.Zero, id, args).z != 0;
		public static bool CallStaticBooleanMethod (IntPtr c, IntPtr id, JValue* args) => Call (IntPtr.Zero, id, Args (id, args)).z != 0;
		public static int CallStaticIntMethod (IntPtr c, IntPtr id, params JValue[] args) => Call (IntPtr.Zero, id, args).i;
		public static long CallStaticLongMethod (IntPtr c, IntPtr id, params JValue[] args) => Call (IntPtr.Zero, id, args).j;

		public static IntPtr GetObjectField (IntPtr o, IntPtr id) => Jvm.Ref (Jvm.Field (Id (id), o));
		public static bool GetBooleanField (IntPtr o, IntPtr id) => (bool) Jvm.Field (Id (id), o);
		public static IntPtr GetStaticObjectField (IntPtr c, IntPtr id) => Jvm.Ref (Jvm.Field (Id (id), IntPtr.Zero));
		public static void SetField (IntPtr o, IntPtr id, IntPtr value) => Jvm.Field (Id (id), o, Jvm.Deref (value));
		public static void SetField (IntPtr o, IntPtr id, bool value) => Jvm.Field (Id (id), o, value);
		public static void SetStaticField (IntPtr c, IntPtr id, IntPtr value) => Jvm.Field (Id (id), IntPtr.Zero, Jvm.Deref (value));

		public static IntPtr NewString (string text) => Jvm.Ref (text);
		public static string GetString (IntPtr h, JniHandleOwnership transfer) => (string) Jvm.Deref (h);
		public static IntPtr ToLocalJniHandle (IJavaObject value) => value == null ? IntPtr.Zero : value.Handle;
		/// <summary>
		/// Returns the same handle, and DeleteLocalRef does nothing, so handles never expire here;
		/// in JNI a global ref is a new reference, and a deleted local ref may not be used again.
		/// </summary>
		public static IntPtr NewGlobalRef (IntPtr h) => h;
		public static void DeleteLocalRef (IntPtr h) { }

		// Java arrays are copies: byte[] and string[] as such, arrays of objects as object[] of Java objects.
		public static IntPtr NewArray (byte[] array) => Jvm.Ref (array?.Clone ());
		public static IntPtr NewArray (string[] array) => Jvm.Ref (array?.Clone ());
		public static IntPtr NewArray<T> (T[] array) => array == null ? IntPtr.Zero : Jvm.Ref (array.Select (x => Jvm.ToJava (x)).ToArray ());
		public static T[] GetArray<T> (IntPtr h, JniHandleOwnership transfer) => (T[]) GetArray (h, transfer, typeof (T));
		public static Array GetArray (IntPtr h, JniHandleOwnership transfer, Type elementType)
		{
			if (!(Jvm.Deref (h) is Array src)) return null;
			var r = Array.CreateInstance (elementType, src.Length);
			CopyArray (h, r);
			return r;
		}
		public static void CopyArray (IntPtr src, Array dest)
		{
			var s = (Array) Jvm.Deref (src);
			if (s.GetType () == dest.GetType ()) Array.Copy (s, dest, dest.Length);
			else for (int i = 0; i < dest.Length; i++) dest.SetValue (Jvm.ToManaged (s.GetValue (i), dest.GetType ().GetElementType ()), i);
		}
		public static void CopyArray (Array src, IntPtr dest)
		{
			var d = (Array) Jvm.Deref (dest);
			if (d.GetType () == src.GetType ()) Array.Copy (src, d, src.Length);
			else for (int i = 0; i < src.Length; i++) d.SetValue (Jvm.ToJava (src.GetValue (i)), i);
		}
	}
}
