// Stand-in of PerpetualEngine.Storage.SimpleStorage: named groups of string keys, kept in memory for the process.
using System;
using System.Collections.Generic;
using Android.Content;

namespace PerpetualEngine.Storage {

	public abstract class SimpleStorage {
		static readonly Dictionary<string, Dictionary<string, string>> _groups = new Dictionary<string, Dictionary<string, string>> ();

		internal static Context Context { get; private set; }

		/// <summary>
		/// Only keeps the context; nothing here reads it, because every group lives in this
		/// process's memory, where the library's Android storage writes to shared preferences.
		/// </summary>
		public static void SetContext (Context context) { Context = context; }

		public static SimpleStorage EditGroup (string groupName) => new MemoryStorage (groupName ?? throw new ArgumentNullException (nameof (groupName)));

		/// <summary>Forgets every group, as uninstalling the app would (for the stand-in device).</summary>
		internal static void Reset ()
		{
			lock (_groups) _groups.Clear ();
		}

		public abstract string Get (string key);

		public abstract string Get (string key, string defaultValue);

		public abstract void Put (string key, string value);

		public abstract void Delete (string key);

		public abstract bool HasKey (string key);

		sealed class MemoryStorage : SimpleStorage {
			readonly string _group;

			public MemoryStorage (string group) { _group = group; }

			Dictionary<string, string> Group {
				get {
					if (!_groups.TryGetValue (_group, out var g))
						_groups [_group] = g = new Dictionary<string, string> ();
					return g;
				}
			}

			public override string Get (string key) => Get (key, null);

			public override string Get (string key, string defaultValue)
			{
				lock (_groups) return Group.TryGetValue (key, out var v) ? v : defaultValue;
			}

			public override void Put (string key, string value)
			{
				lock (_groups) Group [key] = value;
			}

			public override void Delete (string key)
			{
				lock (_groups) Group.Remove (key);
			}

			public override bool HasKey (string key)
			{
				lock (_groups) return Group.ContainsKey (key);
			}
		}
	}
}
