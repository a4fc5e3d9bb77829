/*
 * Registers Java package type mappings with TypeManager, passing empty package and converter
 * lists, and resolves mapped Java type names to .NET types.
 */
using System;
using Java.Interop;

namespace Java.Interop {
	internal class __TypeRegistrations {
		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (
					new string [] {
					},
					new Converter<string, Type>[] {
					}
			);
		}

		static Type Lookup (string[] mappings, string javaType)
		{
			string   t  = TypeManager.LookupTypeMapping (mappings, javaType);
			// An unmapped Java type returns null without calling Type.GetType.
			return t == null ? null : Type.GetType (t);
		}
	}
}
