// Stand-in of the Google Cloud Messaging client: registration hands an id to the app's GcmServiceBase, and pushes the device is told to deliver reach its OnMessage (no Android on this machine).
using System;
using System.Linq;
using Android.App;
using Android.Content;

namespace Gcm.Client {
	public class GcmClient {
		internal const string Registration = "com.google.android.c2dm.intent.REGISTRATION";
		internal const string Receive = "com.google.android.c2dm.intent.RECEIVE";

		/// <summary>
		/// Empty here, whereas the GCM client library's CheckDevice throws when the device cannot
		/// use GCM.
		/// </summary>
		public static void CheckDevice (Context context) {}

		public static void CheckManifest (Context context)
		{
			var receivers = Context.Phone.Package.Assembly.GetTypes ().Where (t => !t.IsAbstract && t.BaseType?.IsGenericType == true
				&& t.BaseType.GetGenericTypeDefinition () == typeof (GcmBroadcastReceiverBase<>));
			if (!receivers.Any ())
				throw new InvalidOperationException ("No receiver for the GCM broadcasts: derive one from GcmBroadcastReceiverBase<TIntentService>.");
		}

		public static string GetRegistrationId (Context context) => Context.Phone.GcmRegistrationId ?? "";

		public static void Register (Context context, params string[] senderIds)
		{
			var device = Context.Phone;
			// The id is made on the device and kept for later calls, not requested from Google's
			// servers as the GCM library does.
			device.GcmRegistrationId = device.GcmRegistrationId ?? "gcm-" + Guid.NewGuid ().ToString ("N");
			device.Post (() => device.Deliver (new Intent (Registration).PutExtra ("registration_id", device.GcmRegistrationId), null));
		}
	}

	public abstract class GcmBroadcastReceiverBase<TIntentService> : BroadcastReceiver where TIntentService : GcmServiceBase {
		protected GcmBroadcastReceiverBase () {}
		public override void OnReceive (Context context, Intent intent) => Context.Phone.Service<TIntentService> ().Handle (intent);
	}

	public abstract class GcmServiceBase : Service {
		internal readonly string[] SenderIds;

		protected GcmServiceBase (params string[] senderIds) { SenderIds = senderIds; }

		protected abstract void OnError (Context context, string errorId);
		protected abstract void OnMessage (Context context, Intent intent);
		protected virtual bool OnRecoverableError (Context context, string errorId) => true;
		protected abstract void OnRegistered (Context context, string registrationId);
		protected abstract void OnUnRegistered (Context context, string registrationId);

		internal void Handle (Intent intent)
		{
			var context = ApplicationContext;
			if (intent.Action == GcmClient.Receive)
				OnMessage (context, intent);
			else if (intent.GetStringExtra ("registration_id") is string id)
				OnRegistered (context, id);
			else if (intent.GetStringExtra ("unregistered") is string old)
				OnUnRegistered (context, old);
			else if (intent.GetStringExtra ("error") is string error && (error != "SERVICE_NOT_AVAILABLE" || !OnRecoverableError (context, error)))
				OnError (context, error);
		}
	}
}
