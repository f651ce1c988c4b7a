/*
 * Caches the display metrics and status bar height in static fields, so once a read succeeds,
 * later calls return it without touching the activity.
 */
using Android.App;
using Android.Util;

namespace Jallanor.Android
{
	public static class DisplayHelper
	{
		public static DisplayMetrics _displayMetrics = null;
		public static int _statusBarHeight = -1;

		public static DisplayMetrics GetDisplayMetrics(Activity context)
		{
			// The cache is process-wide: metrics from the first successful call are reused for any
			// later activity or orientation.
			if (_displayMetrics != null)
				return _displayMetrics;

			try
			{
				_displayMetrics = new DisplayMetrics();
				context.WindowManager.DefaultDisplay.GetMetrics(_displayMetrics);
				return _displayMetrics;
			}
			catch
			{
				// This approach sometimes leads to an exception, if publishing with Xamarin Studio than visibly the application crashes
				_displayMetrics = null;
			}

			return null;
		}

		public static int GetStatusBarHeight(Activity context)
		{
			// -1 means not yet read. A failed or missing lookup returns 0 but leaves -1, so the
			// next call tries again.
			if (_statusBarHeight != -1)
				return _statusBarHeight;

			try
			{
				int resourceId = context.Resources.GetIdentifier("status_bar_height", "dimen", "android");
				if (resourceId > 0)
				{
					_statusBarHeight = context.Resources.GetDimensionPixelSize(resourceId);
					return _statusBarHeight;
				}
			}
			catch { }

			return 0;
		}
	}
}
