// Stand-in of the AndroidQuery binding (AQuery and its cache utility) (no Android on this machine).
using Android.Content;

namespace AndroidQuery {
	public class AQuery : Java.Lang.Object {
		public AQuery (Context context) {}
	}
}

namespace Com.Androidquery.Util {
	public class AQUtility : Java.Lang.Object {
		// AQuery's file cache is not used on the stand-in, so there is nothing to clean.
		public static void CleanCacheAsync (Context context) {}
	}
}
