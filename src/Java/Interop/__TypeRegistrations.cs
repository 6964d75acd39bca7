/*
 * Registers no Java package mappings, passing empty arrays to TypeManager. Lookup maps a Java type
 * name to a managed Type, or returns null when no mapping exists.
 */
using System;
using Android.Runtime;

namespace Java.Interop {
	internal class __TypeRegistrations {

		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (
					new string [0],
					new Converter<string,Type> [0]
			);
		}

		static Type Lookup (string[] mappings, string javaType)
		{
			var n = TypeManager.LookupTypeMapping (mappings, javaType);
			if (n == null)
				return null;
			return Type.GetType (n);
		}
	}
}
