// Stand-in for Java.Interop.TypeManager of Mono.Android: the Java-package-to-managed-type lookups that bindings register.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Java.Interop
{
	public static class TypeManager
	{
		static readonly List<(string Package, Converter<string, Type> Lookup)> packages = new List<(string, Converter<string, Type>)> ();

		public static void RegisterPackages (string[] packages, Converter<string, Type>[] lookups)
		{
			lock (TypeManager.packages)
				TypeManager.packages.AddRange (packages.Select ((p, i) => (p, lookups [i])));
		}

		public static string LookupTypeMapping (string[] mappings, string javaType) =>
			mappings.Where (m => m.StartsWith (javaType + ":")).Select (m => m.Substring (javaType.Length + 1)).FirstOrDefault ();

		internal static Type Lookup (string javaType)
		{
			lock (packages)
				return packages.Where (p => javaType.StartsWith (p.Package + "/")).Select (p => p.Lookup (javaType)).FirstOrDefault (t => t != null);
		}
	}
}
