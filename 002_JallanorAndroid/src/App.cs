/*
 * Android application class that configures the process at startup and holds shared session state
 * (profile, user, API token, Mixpanel) for the rest of the app. OnCreate registers every
 * implementation of the assembly's interfaces in TinyIoC. It then builds an API HttpClient whose
 * user agent comes from the package version, hooks both unhandled-exception sources, and
 * initializes storage, Facebook, App Center, Google Analytics and Mixpanel. Both exception
 * handlers end in TrackErrorOnAppCenter, which tags the report with the user stored under
 * "UserData". An ease-out animation interpolator is also defined here.
 */
using Android.App;
using Android.Runtime;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using PerpetualEngine.Storage;
using Jallanor.Data;
using Jallanor.Data.Models;
using Xamarin.Facebook;
using Android.Graphics;
using Android.Content.PM;
using Android.Content;
using Android.Util;
using Newtonsoft.Json;
using Android.Views;
using Com.Mixpanel.Android.Mpmetrics;
using Jallanor.Data.Models.V2;
using System.Reflection;

namespace Jallanor.Android {
    [Application(Icon = "@drawable/ic_launcher", Label = "@string/ApplicationName", Debuggable = false)]
    public class App : Application {
        // Android bundle id can't be changed once uploaded to Play store
		public const string BuildIdentifier = "com.zenvolin.android";
        
        public static readonly string HelpUrl = ApplicationSettings.Url_Help;
		public static readonly string ScoringUrl = ApplicationSettings.Url_Scoring;

		public readonly string MixpanelToken = ApplicationSettings.Key_Mixpanel;

		public readonly string GoogleAnalyticsTrackingId = ApplicationSettings.Key_Google_Analytics_Droid;

		public Typeface Condensed = Typeface.Create("sans-serif-condensed", TypefaceStyle.Bold);

        // arbitrary data
        public IDictionary<string, object> Data = new Dictionary<string, object>();

        public string Platform = "Android";

        /// <summary>
        /// Constructor the Xamarin runtime uses when Android creates the application object from
        /// Java.
        /// </summary>
        public App (IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {}

        public UserProfile Profile { get; set; }

        public User User { get; set; }

        public string ApiAccessToken { get; set; }

        public MixpanelAPI Mixpanel { get; set; }

		public override void OnCreate () {
			base.OnCreate ();

            // ioc registration
            TinyIoC.TinyIoCContainer container = TinyIoC.TinyIoCContainer.Current;

			// Scans only the assembly that declares IDependency.
			Type[] types = typeof(IDependency).Assembly.GetTypes ();
            // For each interface except IDependency, every other type assignable to it is
            // registered as a singleton, one registration per match.
            foreach (Type type in types.Where(t => t.IsInterface && t != typeof(IDependency))) {
                foreach (Type target in types.Where(t => type.IsAssignableFrom(t) && t != type)) {
                    container.Register(type, target)
                        .AsSingleton();
                }
            }

			string versionString = PackageManager.GetPackageInfo (PackageName, PackageInfoFlags.MetaData).VersionName;
			// Drops "(Alpha)", then the first character, then trims; e.g. "v1.2.3 (Alpha)" becomes
			// "v1.2.3 ", then "1.2.3 ", then "1.2.3". An empty VersionName makes Substring throw.
			string versionNumber = versionString.Replace ("(Alpha)", "").Substring(1).Trim ();
            // For example "com.zenvolin.android/1.2.3".
            string userAgent = BuildIdentifier + "/" + versionNumber;

            // Registers this one client instance, so every resolution of HttpClient gets it.
            container.Register<System.Net.Http.HttpClient> (new JallanorApiClient (Platform, versionNumber, userAgent));

			// subscribe to crash handlers
			AppDomain.CurrentDomain.UnhandledException += CurrentDomainOnUnhandledException;
			// Covers exceptions raised through the Java side, while the AppDomain handler covers
			// managed ones.
			AndroidEnvironment.UnhandledExceptionRaiser += AndroidEnvironment_UnhandledExceptionRaiser;
			
			// simple storage
			SimpleStorage.SetContext (this);

			// facebook
			FacebookSdk.SdkInitialize (this);

			// App Center
			if (EnvironmentHelper.IsRunningInRealWorld) {
				AppCenter.Start (ApplicationSettings.Key_AppCenter_Droid, typeof (Analytics), typeof (Crashes));
			}

			// Google Analytics
			GoogleAnalyticsHelper.Instance.Initialize (this);

			// mixpanel
			Mixpanel = MixpanelAPI.GetInstance (this, MixpanelToken);
		}

		async void AndroidEnvironment_UnhandledExceptionRaiser (object sender, RaiseThrowableEventArgs e) {
			// Set before the first await, because an async void handler returns to the raiser at
			// that point.
			e.Handled = true;

			// Any failure in this reflection step is swallowed so the error is still reported.
			try {
				FieldInfo fi = typeof(System.Exception).GetField ("stack_trace", BindingFlags.Instance | BindingFlags.NonPublic);
				fi.SetValue (e.Exception, null);
				Log.Error ("ZenvoLin", fi.GetValue (e.Exception).ToString ());
			} catch {
			}

            // Runs after the handler has already returned to the caller.
            await TrackErrorOnAppCenter (e.Exception);
		}

		public override void OnLowMemory () {
			base.OnLowMemory ();
		}

		public override void OnTerminate () {
			base.OnTerminate ();
		}

		#region exception handling

		async void CurrentDomainOnUnhandledException (object sender, UnhandledExceptionEventArgs e) {
			// ExceptionObject need not be an Exception; then ex is null and is still passed on for
			// tracking.
			Exception ex = e.ExceptionObject as Exception;

			if (ex != null) {
				try {
					FieldInfo fi = typeof(System.Exception).GetField ("stack_trace", BindingFlags.Instance | BindingFlags.NonPublic);
					fi.SetValue (ex, null);
					Log.Error ("ZenvoLin", fi.GetValue (ex).ToString ());
				} catch {
				}
			}

			await TrackErrorOnAppCenter (ex);
		}

		/// <summary>
		/// Reports only when App Center Crashes is enabled; if no stored user JSON exists or it
		/// deserializes to null, the error is sent with an empty property set.
		/// </summary>
		async Task TrackErrorOnAppCenter (Exception ex) {
			if (await Crashes.IsEnabledAsync ()) {
				Dictionary<string, string> properties = new Dictionary<string, string> ();

                string userData = SimpleStorage.EditGroup ("JallanorData").Get("UserData");
                if (!string.IsNullOrEmpty(userData)) {
                    User user = JsonConvert.DeserializeObject<User>(userData);
                    if (user != null) {
                        // Formatting through string.Format turns the id into text whatever its
                        // type.
                        properties.Add("User Id", string.Format("{0}", user.UserId));
                        properties.Add("Username", user.Username);
                    }
                }

				Crashes.TrackError (ex, properties);
			}
		}

		#endregion
	}

    public class EaseOutInterpolator : Java.Lang.Object, global::Android.Views.Animations.IInterpolator {
		private float mFactor;

		public EaseOutInterpolator ()
		{
			mFactor = 1.0f;
		}

		public EaseOutInterpolator (float factor)
		{
			mFactor = factor;
		}

		/// <summary>
		/// With factor 1 this is 1-(1-x)^2, so 0.5 gives 0.75; otherwise 1-(1-x)^(2·factor), so
		/// factor 2 at 0.5 gives 1-0.0625 = 0.9375. Input 0 maps to 0 and 1 to 1 for a positive
		/// factor.
		/// </summary>
		public float GetInterpolation (float input)
		{
			if (mFactor == 1.0f)
			{
				return 1.0f - (1.0f - input) * (1.0f - input);
			}
			else
			{
				return (float)(1.0f - System.Math.Pow((1.0f - input), 2 * mFactor));
			}
		}
	}
}
