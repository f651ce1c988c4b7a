/*
 * Connects the app to Google Cloud Messaging. GcmBroadcastReceiver declares which broadcasts are
 * routed to GcmService, and GcmService handles registration, unregistration and incoming messages.
 * Register asks GCM for a registration when either the client library's ID or the ID saved in the
 * JallanorData group is empty. OnRegistered sends the new ID to Mixpanel and to the backend
 * through RegisterClient, and saves it only once the backend accepts it. That means a failed
 * upload leaves no saved ID, and the next Register call registers again. OnMessage turns the
 * message extras into a notification that opens the splash screen or a deep link, then records the
 * event in Mixpanel.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Gcm.Client;
using Jallanor.Android.Activities;
using Android.Support.V4.App;
using Org.Json;
using Jallanor.Data;
using Android.Graphics;
using Jallanor.Android.Utilities;
using PerpetualEngine.Storage;
using Newtonsoft.Json;
using System;

namespace Jallanor.Android.Receivers
{
    /// <summary>
    /// Only senders holding the C2DM SEND permission may deliver these broadcasts. The filters
    /// cover boot, message receipt, registration and retry.
    /// </summary>
    [BroadcastReceiver(Permission = "com.google.android.c2dm.permission.SEND")]
    [IntentFilter(new[] { "android.intent.action.BOOT_COMPLETED" })]
    [IntentFilter(new[] { "com.google.android.c2dm.intent.RECEIVE" }, Categories = new[] { "@PACKAGE_NAME@" })]
    [IntentFilter(new[] { "com.google.android.c2dm.intent.REGISTRATION" }, Categories = new[] { "@PACKAGE_NAME@" })]
    [IntentFilter(new[] { "com.google.android.gcm.intent.RETRY" }, Categories = new[] { "@PACKAGE_NAME@" })]
    public class GcmBroadcastReceiver : GcmBroadcastReceiverBase<GcmService>
    {
        // The same IDs are passed to GcmClient.Register and to the GcmService base constructor.
        public static string[] SenderIds = new string[] { "YOUR_GCM_SENDER_ID" };
    }

    [Service] // Must use the service tag
    public class GcmService : GcmServiceBase
    {
        /// <summary>
        /// Casts the service's Application to the app class, which exposes the Mixpanel instance.
        /// </summary>
        public App JallanorApp { get { return (App)Application; } }

        public static void Register(Context context)
        {
            GcmClient.CheckDevice(context);
            GcmClient.CheckManifest(context);

            var currentRegistrationId = GcmClient.GetRegistrationId(context);
            var savedRegistrationId = SimpleStorage.EditGroup("JallanorData").Get("GCMRegistrationId");

            // Nothing happens when both IDs exist, even if they differ from each other.
            if (string.IsNullOrEmpty(currentRegistrationId) || string.IsNullOrEmpty(savedRegistrationId))
            {
                GcmClient.Register(context, GcmBroadcastReceiver.SenderIds);
            }
        }

        public GcmService()
            : base(GcmBroadcastReceiver.SenderIds) { }

        protected override async void OnRegistered(Context context, string registrationId)
        {
            var storage = SimpleStorage.EditGroup("JallanorData");

            // Skips all work when the saved ID already equals the new one. Otherwise Mixpanel
            // receives the ID at once, while storage is updated only after the backend reports
            // success.
            if (!storage.HasKey("GCMRegistrationId") || !storage.Get("GCMRegistrationId").Equals(registrationId))
            {
                JallanorApp.Mixpanel.People.SetPushRegistrationId(registrationId);

                var registerClient = new RegisterClient(this);
                var registered = await registerClient.RegisterAsync(registrationId, "gcm");
                if(registered)
                {
                    storage.Put("GCMRegistrationId", registrationId);
                }
            }
        }

        protected override async void OnUnRegistered(Context context, string registrationId)
        {
            var registerClient = new RegisterClient(this);
            await registerClient.UnregisterAsync(registrationId);

            // The saved ID is deleted once the backend call has finished, whatever its outcome,
            // because UnregisterAsync does not report failure.
            SimpleStorage.EditGroup("JallanorData").Delete("GCMRegistrationId");
        }

        protected override void OnMessage(Context context, Intent intent)
        {
            if (intent != null && intent.Extras != null)
            {
                Intent activityIntent = new Intent(context, typeof(SplashActivity));

                // Each message takes a request code of its own, so its notification keeps its own
                // pending intent and extras instead of sharing one with an earlier message.
                var pendingIntent = PendingIntent.GetActivity(context, (int)System.DateTime.Now.Ticks,
                    activityIntent, PendingIntentFlags.OneShot);
                
                string title = string.Empty;
                string message = string.Empty;
                string direct = string.Empty;

                // A push with mp_message and no message key gets a fixed title and opens the
                // splash screen. If the message key is present, it wins, and title and direct are
                // read from the extras, with direct defaulting to "profile" when absent.
                if (!intent.Extras.ContainsKey("message") && intent.Extras.ContainsKey("mp_message"))
                {
                    title = "Game Picks";
                    message = intent.Extras.GetString("mp_message");
                }
                else if (intent.Extras.ContainsKey("message"))
                {
                    title = intent.Extras.GetString("title");
                    message = intent.Extras.GetString("message");
                    direct = intent.Extras.GetString("direct", "profile");

                    if (!string.IsNullOrEmpty(direct))
                    {
                        // Replaces the splash intent with a view intent on the app's own scheme
                        // followed by direct, carrying title and message as extras. Targets
                        // starting with "external" also get ExternalUrl, falling back to a fixed
                        // site when the push has none.
                        var directString = "gamepicks://" + direct;
                        var directUri = global::Android.Net.Uri.Parse(directString);

                        activityIntent = new Intent(Intent.ActionView, directUri);
                        activityIntent.PutExtra("Title", title);
                        activityIntent.PutExtra("Message", message);

                        if (direct.StartsWith("external"))
                        {
                            var externalUrl = intent.Extras.GetString("externalUrl", "https://www.gamepicks.example");
                            activityIntent.PutExtra("ExternalUrl", externalUrl);
                        }

                        // A new pending intent is needed because the earlier one wraps the splash
                        // intent.
                        pendingIntent = PendingIntent.GetActivity(context, (int)System.DateTime.Now.Ticks,
                        activityIntent, PendingIntentFlags.OneShot);
                    }
                }

                // Lollipop and later get AppLogo as the small icon; earlier versions use
                // LargeIcon.
                int smallIcon = Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop ? Resource.Drawable.AppLogo : Resource.Drawable.LargeIcon;

                var notification = new NotificationCompat.Builder(context)
                    .SetSmallIcon(smallIcon)
                    .SetLargeIcon(BitmapFactory.DecodeResource(Resources, Resource.Drawable.LargeIcon))
                    .SetContentTitle(title)
                    .SetContentText(message)
                    .SetContentIntent(pendingIntent)
                    .SetStyle(new NotificationCompat.BigTextStyle().BigText(message))
                    .Build();

                // Flags is assigned rather than combined, so AutoCancel is the only flag set and
                // the notification is dismissed when tapped.
                notification.Defaults = NotificationDefaults.All;
                notification.Flags = NotificationFlags.AutoCancel;

                // Get the notification manager
                var nm = (NotificationManager)context.GetSystemService(Context.NotificationService);
                // The notification ID is the tick count modulo 1000, so it lies in 0–999. A later
                // message that lands on the ID of a notification still showing replaces it.
                nm.Notify((int)(System.DateTime.Now.Ticks % 1000L), notification);

                // Tracks the notification with its title, message and direct value, and for
                // external targets the same URL chosen above.
                if (JallanorApp != null && JallanorApp.Mixpanel != null)
                {
                    JSONObject receivedProperties = new JSONObject();
                    receivedProperties.Put("Title", title);
                    receivedProperties.Put("Message", message);
                    receivedProperties.Put("Direct", direct);
                    if (direct.StartsWith("external"))
                    {
                        var externalUrl = intent.Extras.GetString("externalUrl", "https://www.gamepicks.example");
                        receivedProperties.Put("Url", externalUrl);
                    }

                    JallanorApp.Mixpanel.Track("Received Notification", receivedProperties);
                }
            }
        }

        protected override bool OnRecoverableError(Context context, string errorId)
        {
            return true;
        }

        protected override void OnError(Context context, string errorId)
        {

        }
    }
}
