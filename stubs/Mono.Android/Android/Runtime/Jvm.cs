// Stand-in for the Java VM behind Mono.Android's JNI: a handle table, Java classes (the C# types of the Java
// side marked [Java]), their members looked up by Java name and signature, and calls into managed peers
// through the bindings' own connectors (the n_* handlers named by [Register]).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Java.Interop;

namespace Android.Runtime
{
	/// <summary>Java name of a Java-side type, or Java name and signature of one of its members ("&lt;init&gt;" for constructors).</summary>
	[AttributeUsage (AttributeTargets.All)]
	public sealed class JavaAttribute : Attribute {
		public JavaAttribute (string name, string signature = null) { Name = name; Signature = signature; }
		public string Name { get; }
		public string Signature { get; }
	}

	sealed class JClass {
		public string Name; public Type Type; public bool Peer;
		public readonly Dictionary<string, JMember> Members = new Dictionary<string, JMember> ();
	}

	sealed class JMember {
		public JClass Class; public string Name, Sig; public bool Static; public MemberInfo Info; public Delegate Handler;
		public char[] Args; public char Ret;
	}

	static class Jvm {
		const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
		static readonly object gate = new object ();
		static readonly Dictionary<IntPtr, object> objects = new Dictionary<IntPtr, object> ();
		static readonly Dictionary<object, IntPtr> handles = new Dictionary<object, IntPtr> (ReferenceEqualityComparer.Instance);
		static readonly Dictionary<IntPtr, WeakReference> peers = new Dictionary<IntPtr, WeakReference> ();
		static readonly Dictionary<string, JClass> classes = new Dictionary<string, JClass> ();
		static readonly Dictionary<Type, JClass> peerClasses = new Dictionary<Type, JClass> ();
		static Dictionary<string, List<Type>> bound;
		static int boundAssemblies;
		static long next = 0x1000;

		public static IntPtr Ref (object o) => o == null ? IntPtr.Zero : o is IJavaObject j ? j.Handle : Register (o);

		// A new Java object, or one already held: one handle per object.
		public static IntPtr Register (object o)
		{
			lock (gate) {
				if (!handles.TryGetValue (o, out var h)) {
					// Entries are never removed from these tables, so each registered object stays
					// reachable for the life of the process and keeps its one handle; JNI instead
					// hands out local references per call, and they expire when the native frame
					// returns.
					h = new IntPtr (++next);
					handles [o] = h;
					objects [h] = o;
				}
				return h;
			}
		}

		public static object Deref (IntPtr h)
		{
			if (h == IntPtr.Zero) return null;
			lock (gate)
				return objects.TryGetValue (h, out var o) ? o : throw new ArgumentException ($"JNI handle 0x{h:x} is not a live reference");
		}

		public static void Bind (IntPtr h, object peer)
		{
			lock (gate) peers [h] = new WeakReference (peer);
		}

		public static JClass FindClass (string name)
		{
			lock (gate) {
				if (classes.TryGetValue (name, out var c)) return c;
				var t = name == "java/lang/Object" ? typeof (object) : name == "java/lang/String" ? typeof (string)
					: Types ().FirstOrDefault (x => x.GetCustomAttribute<JavaAttribute> (false)?.Name == name)
					?? throw new TypeLoadException ($"Java class {name} is not registered on the Java side");
				return classes [name] = new JClass { Name = name, Type = t };
			}
		}

		public static JClass ClassOf (object o)
		{
			if (o is IJavaObject) {
				lock (gate) {
					if (!peerClasses.TryGetValue (o.GetType (), out var c))
						peerClasses [o.GetType ()] = c = new JClass { Name = JNIEnv.GetJniName (o.GetType ()) ?? o.GetType ().FullName, Type = o.GetType (), Peer = true };
					return c;
				}
			}
			return FindClass (JavaNames (o).FirstOrDefault () ?? "java/lang/Object");
		}

		public static JMember Member (JClass c, string name, string sig, bool isStatic, bool field)
		{
			lock (gate) {
				string key = (isStatic ? "s:" : "i:") + (field ? "f:" : "m:") + name + sig;
				if (c.Members.TryGetValue (key, out var m)) return m;
				m = new JMember { Class = c, Name = name, Sig = sig, Static = isStatic };
				// A toString with no [Java] member falls back to the managed ToString, whose text
				// need not match the Java default of class name, '@' and hash code.
				if (c.Peer && !field)
					m.Handler = Connector (c.Type, name, sig);
				else
					m.Info = (name == "<init>" ? new [] { c.Type } : Hierarchy (c.Type))
						.SelectMany (t => t.GetMembers (All))
						.FirstOrDefault (x => x.GetCustomAttribute<JavaAttribute> (false) is JavaAttribute a && a.Name == name && a.Signature == sig
							&& field == (x is FieldInfo) && IsStatic (x) == isStatic)
						?? (name == "toString" && sig == "()Ljava/lang/String;" ? typeof (object).GetMethod ("ToString") : null);
				// A missing member throws MissingMemberException here; with Mono.Android the JNI
				// lookup fails with Java.Lang.NoSuchMethodError or Java.Lang.NoSuchFieldError.
				if (m.Info == null && m.Handler == null)
					throw new MissingMemberException ($"Java member {c.Name}.{name}{sig}{(isStatic ? " (static)" : "")} is not registered on the Java side");
				int close = sig.IndexOf (')');
				m.Args = Kinds (field ? "" : sig.Substring (1, close - 1));
				m.Ret = Kinds (field ? sig : sig.Substring (close + 1)).FirstOrDefault ();
				return c.Members [key] = m;
			}
		}

		static bool IsStatic (MemberInfo x) => x is FieldInfo f ? f.IsStatic : x is MethodBase b && b.IsStatic && !b.IsConstructor;

		static IEnumerable<Type> Hierarchy (Type t)
		{
			for (var b = t; b != null; b = b.BaseType) yield return b;
			foreach (var i in t.GetInterfaces ()) yield return i;
		}

		static char[] Kinds (string sig)
		{
			var k = new List<char> ();
			for (int i = 0; i < sig.Length; i++) {
				int start = i;
				while (sig [i] == '[') i++;
				if (sig [i] == 'L') i = sig.IndexOf (';', i);
				k.Add (sig [start] == '[' ? 'L' : sig [start]);
			}
			return k.ToArray ();
		}

		// Java's call into a managed peer: the [Register] connector of the peer's method hands out the n_* delegate.
		static Delegate Connector (Type peer, string name, string sig)
		{
			foreach (var t in Hierarchy (peer))
				foreach (var x in t.GetMethods (All)) {
					var r = x.GetCustomAttribute<RegisterAttribute> (false);
					if (r == null || r.Name != name || r.Signature != sig || string.IsNullOrEmpty (r.Connector))
						continue;
					var parts = r.Connector.Split (new [] { ':' }, 2);
					var owner = parts.Length == 1 ? t : Type.GetType (parts [1], true);
					return (Delegate) owner.GetMethod (parts [0], All).Invoke (null, null);
				}
			return null;
		}

		public static JValue Invoke (JMember m, IntPtr self, JValue[] a)
		{
			object target = m.Static || m.Info is ConstructorInfo ? null : Deref (self) ?? throw new NullReferenceException ($"{m.Class.Name}.{m.Name}{m.Sig} called on null");
			if (target is IJavaObject && m.Handler == null)
				m = Member (ClassOf (target), m.Name, m.Sig, false, false);
			try {
				if (m.Handler != null) {
					var args = new object [a.Length + 2];
					// The first argument of the handler is always IntPtr.Zero here, where
					// Mono.Android passes the JNIEnv pointer.
					args [0] = IntPtr.Zero; args [1] = self;
					for (int i = 0; i < a.Length; i++) args [i + 2] = m.Args [i] == 'L' ? a [i].l : Decode (m.Args [i], a [i]);
					var r = m.Handler.DynamicInvoke (args);
					return m.Ret == 'L' ? new JValue ((IntPtr) r) : Encode (m.Ret, r);
				} else {
					var args = new object [a.Length];
					for (int i = 0; i < a.Length; i++) args [i] = Decode (m.Args [i], a [i]);
					var r = m.Info is ConstructorInfo c ? c.Invoke (args) : ((MethodInfo) m.Info).Invoke (target, args);
					return Encode (m.Info is ConstructorInfo ? 'L' : m.Ret, r);
				}
			} catch (TargetInvocationException e) {
				// The managed exception itself reaches the JNIEnv caller, with its stack trace
				// kept; with Mono.Android, a Java exception from a JNI call arrives as a
				// Java.Lang.Throwable subclass.
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
		}

		public static object Call (object target, string name, string sig, params object[] args)
		{
			var m = Member (ClassOf (target), name, sig, false, false);
			var r = Invoke (m, Ref (target), args.Select ((x, i) => Encode (m.Args [i], x)).ToArray ());
			return m.Ret == 'V' ? null : Decode (m.Ret, r);
		}

		static object Decode (char k, JValue v) => k switch {
			'Z' => v.z != 0, 'B' => v.b, 'C' => v.c, 'S' => v.s, 'I' => v.i, 'J' => v.j, 'F' => v.f, 'D' => v.d, 'V' => null, _ => Deref (v.l) };

		static JValue Encode (char k, object r) => k switch {
			'V' => default, 'Z' => new JValue ((bool) r), 'B' => new JValue { b = (sbyte) r }, 'C' => new JValue ((char) r), 'S' => new JValue { s = (short) r },
			'I' => new JValue ((int) r), 'J' => new JValue ((long) r), 'F' => new JValue { f = (float) r }, 'D' => new JValue { d = (double) r }, _ => new JValue (Ref (r)) };

		public static object Field (JMember m, IntPtr self) => ((FieldInfo) m.Info).GetValue (m.Static ? null : Deref (self));

		public static void Field (JMember m, IntPtr self, object value) => ((FieldInfo) m.Info).SetValue (m.Static ? null : Deref (self), value);

		// A managed value as a Java object, and back.
		public static object ToJava (object o) => o is IJavaObject j ? Deref (j.Handle) : o;

		public static object ToManaged (object j, Type t) =>
			typeof (IJavaObject).IsAssignableFrom (t) ? Wrap (Ref (j), t) : j == null || t.IsInstanceOfType (j) ? j : Convert.ChangeType (j, t);

		// The managed wrapper of a Java object: its peer, the registered type of its class, or the invoker of t.
		public static object Wrap (IntPtr h, Type t)
		{
			if (h == IntPtr.Zero) return null;
			lock (gate) {
				if (peers.TryGetValue (h, out var w) && w.Target is object p && t.IsInstanceOfType (p)) return p;
				var o = Deref (h);
				if (o is IJavaObject && t.IsInstanceOfType (o)) return o;
				var type = JavaNames (o).SelectMany (Bound).FirstOrDefault (x => t.IsAssignableFrom (x) && !x.IsAbstract && !x.IsInterface && !x.Name.EndsWith ("Invoker"));
				if (type == null && !t.IsAbstract && !t.IsInterface) type = t;
				type ??= t.Assembly.GetType (t.IsInterface ? t.GetCustomAttribute<RegisterAttribute> ()?.Connector ?? "" : t.FullName + "Invoker")
					?? throw new InvalidCastException ($"No managed type for Java class {ClassOf (o).Name} as {t}");
				return Activator.CreateInstance (type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object [] { h, JniHandleOwnership.DoNotTransfer }, null);
			}
		}

		static IEnumerable<string> JavaNames (object o)
		{
			if (o is string) yield return "java/lang/String";
			foreach (var t in Hierarchy (o.GetType ()))
				if (t.GetCustomAttribute<JavaAttribute> (false) is JavaAttribute a) yield return a.Name;
		}

		static List<Type> Bound (string javaName)
		{
			lock (gate) {
				var asms = AppDomain.CurrentDomain.GetAssemblies ();
				if (bound == null || boundAssemblies != asms.Length) {
					boundAssemblies = asms.Length;
					bound = Types ().Where (t => t.GetCustomAttribute<RegisterAttribute> (false) != null)
						.GroupBy (t => t.GetCustomAttribute<RegisterAttribute> (false).Name).ToDictionary (g => g.Key, g => g.ToList ());
				}
				var found = TypeManager.Lookup (javaName);
				var list = bound.TryGetValue (javaName, out var l) ? l : new List<Type> ();
				return found == null ? list : list.Prepend (found).ToList ();
			}
		}

		// Types of the assemblies built on this stand-in (Mono.Android, the bindings, the app, the tests).
		static IEnumerable<Type> Types () => AppDomain.CurrentDomain.GetAssemblies ()
			.Where (a => !a.IsDynamic && (a == typeof (Jvm).Assembly || a.GetReferencedAssemblies ().Any (r => r.Name == "Mono.Android")))
			.SelectMany (a => { try { return a.GetTypes (); } catch (ReflectionTypeLoadException e) { return e.Types.Where (t => t != null); } });
	}
}
