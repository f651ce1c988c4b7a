// Stand-in of the App Center SDK (Microsoft.AppCenter, .Analytics, .Crashes): records what the app hands it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Microsoft.AppCenter {
	public static class AppCenter {
		static readonly object _lock = new object ();

		/// <summary>The secret and services of the last Start, or null before one.</summary>
		public static string StartedAppSecret { get; private set; }
		public static IReadOnlyList<Type> StartedServices { get; private set; } = Array.Empty<Type> ();

		public static void Start (string appSecret, params Type[] services)
		{
			lock (_lock) {
				StartedAppSecret = appSecret ?? throw new ArgumentNullException (nameof (appSecret));
				StartedServices = (services ?? Array.Empty<Type> ()).ToArray ();
			}
		}
	}
}

namespace Microsoft.AppCenter.Analytics {
	public class Analytics {
		Analytics () {}
	}
}

namespace Microsoft.AppCenter.Crashes {
	public class Crashes {
		static readonly List<KeyValuePair<Exception, IDictionary<string, string>>> _errors = new List<KeyValuePair<Exception, IDictionary<string, string>>> ();

		Crashes () {}

		static bool Enabled => AppCenter.StartedServices.Contains (typeof (Crashes));

		/// <summary>On once App Center was started with the Crashes service.</summary>
		public static Task<bool> IsEnabledAsync () => Task.FromResult (Enabled);

		public static void TrackError (Exception exception, IDictionary<string, string> properties = null)
		{
			if (!Enabled)
				return;
			lock (_errors)
				_errors.Add (new KeyValuePair<Exception, IDictionary<string, string>> (exception, properties == null ? null : new Dictionary<string, string> (properties)));
		}
	}
}
