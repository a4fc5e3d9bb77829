/*
 * Hands TypeManager the package registrations and converts a Java type name to a managed Type
 * through a mapping table.
 */
using System;
using System.Linq;
using Android.Runtime;

namespace Java.Interop {
        class __TypeRegistrations {

		public static void RegisterPackages()
		{
			TypeManager.RegisterPackages (
					new string[]{
					},
					new System.Converter<string, System.Type>[]{
					}
			);
		}

		static Type Lookup (string[] mappings, string javaType)
		{
			string managedType = TypeManager.LookupTypeMapping (mappings, javaType);
			// An unmapped name returns null early.
			if (managedType == null)
				return null;
			return Type.GetType (managedType);
		}
	}
}
