/*
 * Receives Play Store install-referrer broadcasts and hands each one, unchanged, to Mixpanel's
 * InstallReferrerReceiver so the install's referrer data reaches Mixpanel.
 */
using System;

using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.Mixpanel.Android.Mpmetrics;

namespace Jallanor.Android.Receivers
{
	[BroadcastReceiver]
	[IntentFilter(new String[] {"com.android.vending.INSTALL_REFERRER"})]
	public class InstallTrackerReceiver : BroadcastReceiver
	{
		public override void OnReceive (Context context, Intent intent)
		{
			// Make sure you call the onReceive() method on the InstallReferrerReceiver
			var receiver = new InstallReferrerReceiver();
			receiver.OnReceive (context, intent);
		}
	}
}
