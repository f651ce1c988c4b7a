// Stand-in of Java.Interop's TypeManager and IJavaPeerable: Java package -> managed type lookups for the stand-in VM.
using System;
using System.Collections.Generic;

namespace Java.Interop {

	public partial interface IJavaPeerable : IDisposable {
	}

	public static class TypeManager {
		static readonly List<(string package, Converter<string, Type> lookup)> _packages = new List<(string, Converter<string, Type>)> ();

		public static void RegisterPackages (string[] packages, Converter<string, Type>[] lookups)
		{
			if (packages == null || lookups == null || packages.Length != lookups.Length)
				throw new ArgumentException ("packages and lookups must pair up.");
			lock (_packages) {
				for (int i = 0; i < packages.Length; i++)
					_packages.Add ((packages [i], lookups [i]));
			}
		}

		/// <summary>Finds "javaType:Managed.Type" among the mappings and answers the managed name, or null.</summary>
		public static string LookupTypeMapping (string[] mappings, string javaType)
		{
			foreach (var m in mappings) {
				int colon = m.IndexOf (':');
				if (colon > 0 && string.CompareOrdinal (m, 0, javaType, 0, colon) == 0 && javaType.Length == colon)
					return m.Substring (colon + 1);
			}
			return null;
		}

		internal static Type Lookup (string javaType)
		{
			(string package, Converter<string, Type> lookup)[] packages;
			lock (_packages) packages = _packages.ToArray ();
			foreach (var p in packages) {
				if (javaType.StartsWith (p.package + "/", StringComparison.Ordinal)) {
					var t = p.lookup (javaType);
					if (t != null)
						return t;
				}
			}
			return null;
		}
	}
}
