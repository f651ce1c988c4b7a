// Stand-in of Firebase.Analytics: records what it is given on the device (no Android on this machine).
using Android.App;
using Android.Content;
using Android.OS;

namespace Firebase.Analytics {
	public sealed class FirebaseAnalytics : Java.Lang.Object {
		FirebaseAnalytics () {}
		public static FirebaseAnalytics GetInstance (Context context) => new FirebaseAnalytics ();
		public void LogEvent (string name, Bundle @params) => Context.Phone.Analytics.Add ("firebase event " + name + " " + @params);
		public void SetCurrentScreen (Activity activity, string screenName, string screenClassOverride) => Context.Phone.Analytics.Add ("firebase screen " + screenName + " " + screenClassOverride);
	}
}
