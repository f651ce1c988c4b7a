// Stand-in of the phone and its OS: the main looper, the app's start, the activity stack, outside intents, the app's resources, and the user's touch for tests and the console (no Android on this machine).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Webkit;
using Android.Widget;
using DK.Ostebaronen.Droid.ViewPagerIndicator;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Uri = Android.Net.Uri;

namespace Android.App {
	// The phone. Start it with the app's assembly; then act as the user and read the screen.
	// Every action runs on the main thread and returns when the device is idle again (see WaitIdle).
	public sealed class Device {
		// The app's data folder: kept from one start of the app to the next, as a phone keeps it.
		static readonly string DataDir = System.IO.Path.Combine (System.IO.Path.GetTempPath (), $"jallanor-device-{Environment.ProcessId}");
		readonly MainLooper _looper;
		readonly List<object> _stack = new List<object> ();
		readonly Dictionary<System.Type, Service> _services = new Dictionary<System.Type, Service> ();
		readonly NotificationManager _notifications = new NotificationManager ();
		readonly InputMethodManager _keyboard = new InputMethodManager ();
		int _toastsShown, _errorsShown;
		bool _traversal;

		internal readonly AppPackage Package;
		internal readonly HashSet<string> WebCache = new HashSet<string> ();
		internal readonly ContentResolver Resolver = new DeviceContentResolver ();
		internal readonly PackageManager Packages = new DevicePackageManager ();
		internal readonly IWindowManager Windows = new WindowManager ();

		Device (Assembly app)
		{
			Package = new AppPackage (app);
			_looper = new MainLooper (this);
		}

		public static Device Current { get; private set; }

		public Assembly AppAssembly => Package.Assembly;
		public string AppDirectory => Package.Directory;
		public Application Application { get; private set; }
		public IReadOnlyList<Activity> Activities => _stack.OfType<Activity> ().ToList ();
		public Activity CurrentActivity => _stack.OfType<Activity> ().LastOrDefault ();
		// Another app's screen on top of the app (browser, share chooser, image picker), or null.
		public Intent OutsideOnTop => (_stack.LastOrDefault () as Outside)?.Intent;
		// Everything the app asked another app to do, in order.
		public List<Intent> OutsideIntents { get; } = new List<Intent> ();
		public List<Notification> Notifications { get; } = new List<Notification> ();
		// The pending intents the system keeps for the app (PendingIntent.GetActivity).
		internal List<PendingIntent> PendingIntents { get; } = new List<PendingIntent> ();
		public List<string> Toasts { get; } = new List<string> ();
		public List<string> Analytics { get; } = new List<string> ();
		public List<string> Logcat { get; } = new List<string> ();
		// Exceptions the app let escape (offered to AndroidEnvironment.UnhandledExceptionRaiser first).
		public List<Exception> Errors { get; } = new List<Exception> ();
		// True once an exception was not marked handled: on a phone the app would have died.
		public bool Crashed { get; private set; }
		// Web pages whose URL starts with one of these ("*": all) fail to load.
		public List<string> FailingUrls { get; } = new List<string> ();
		// The phone's network: offline, connectivity checks, web views and the app's HTTP calls fail.
		static bool _online = true;
		public bool Online { get => _online; set => _online = value; }
		static readonly System.Net.IWebProxy Network = new PhoneNetwork ();
		// While offline, requests go to a proxy that is not there, and fail as they would without network.
		sealed class PhoneNetwork : System.Net.IWebProxy {
			public System.Net.ICredentials Credentials { get; set; }
			public System.Uri GetProxy (System.Uri destination) => new System.Uri ("http://127.0.0.1:0/");
			public bool IsBypassed (System.Uri host) => _online;
		}
		// The other apps installed, which take shared items.
		public List<(string Package, string Activity, string Label)> SharingApps { get; } = new List<(string, string, string)> {
			("com.google.android.gm", "com.google.android.gm.ComposeActivityGmail", "Gmail"),
			("com.twitter.android", "com.twitter.composer.ComposerActivity", "Twitter"),
			("com.facebook.katana", "com.facebook.composer.shareintent.ImplicitShareIntentHandler", "Facebook"),
		};
		// URI schemes that no app on the phone handles (e.g. "tel" on a tablet without a dialer): starting an
		// intent for one throws ActivityNotFoundException, as Android does.
		public HashSet<string> UnhandledSchemes { get; } = new HashSet<string> ();
		// The GCM client keeps its registration id in the app's data, so it outlives a restart.
		static string _gcmRegistrationId;
		public string GcmRegistrationId { get => _gcmRegistrationId; internal set => _gcmRegistrationId = value; }
		public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds (30);

		// Starts the app in a new process: its Application (OnCreate), then its main launcher activity, or the activity
		// the launch intent (e.g. a deep link) names. clearData forgets what an earlier run stored.
		public static Device Start (Assembly app, Intent launch = null, bool clearData = true)
		{
			Current?.Stop ();
			// The HTTP calls of the app's process go through the phone's network (see Online).
			System.Net.Http.HttpClient.DefaultProxy = Network;
			if (clearData) {
				if (Directory.Exists (DataDir))
					Directory.Delete (DataDir, true);
				PerpetualEngine.Storage.SimpleStorage.Reset ();
				_online = true;
				Xamarin.Facebook.AccessToken.CurrentAccessToken = null;
				_gcmRegistrationId = null;
			}
			var device = new Device (app ?? throw new ArgumentNullException (nameof (app)));
			Current = device;
			device.OnMain (() => device.Boot (launch));
			device.WaitIdle ();
			return device;
		}

		// Starts the app from its assembly file (default: Jallanor.Android.dll beside this program) or its directory.
		public static Device Start (string appPath, Intent launch = null, bool clearData = true)
		{
			var path = System.IO.Path.GetFullPath (appPath ?? System.IO.Path.Combine (AppContext.BaseDirectory, "Jallanor.Android.dll"));
			if (Directory.Exists (path))
				path = System.IO.Path.Combine (path, "Jallanor.Android.dll");
			if (!File.Exists (path))
				throw new FileNotFoundException ("The app's assembly was not found.", path);
			var loaded = AppDomain.CurrentDomain.GetAssemblies ().FirstOrDefault (a => !a.IsDynamic && string.Equals (a.Location, path, StringComparison.OrdinalIgnoreCase));
			return Start (loaded ?? Assembly.LoadFrom (path), launch, clearData);
		}

		public void Stop ()
		{
			_looper.Quit ();
			if (Current == this)
				Current = null;
		}

		void Boot (Intent launch)
		{
			NewProcess ();
			var main = Package.Activities.FirstOrDefault (t => t.GetCustomAttribute<ActivityAttribute> ()?.MainLauncher == true)
				?? throw new InvalidOperationException ("The app has no activity with [Activity (MainLauncher = true)].");
			launch = launch ?? new Intent (Intent.ActionMain).AddCategory (Intent.CategoryLauncher);
			Launch (Resolve (launch) ?? main, launch, null, -1);
		}

		void NewProcess ()
		{
			FreshStatics ();
			TinyIoC.TinyIoCContainer.Current.Reset ();
			var appType = Package.Assembly.GetTypes ().FirstOrDefault (t => t.IsDefined (typeof (ApplicationAttribute), false) && typeof (Application).IsAssignableFrom (t));
			Application = appType == null ? new Application () : (Application) Activator.CreateInstance (appType,
				BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
				new object[] { Java.Interop.JavaVM.NewObject ("android/app/Application"), JniHandleOwnership.DoNotTransfer }, null);
			Guard (Application.OnCreate);
		}

		// A new process starts the app's own code afresh: the statics of the app and of the unsigned assemblies it
		// references (NuGet packages are signed; the platform stays) go back to their initial values.
		void FreshStatics ()
		{
			var own = Package.Assembly.GetReferencedAssemblies ()
				.Where (n => (n.GetPublicKeyToken ()?.Length ?? 0) == 0 && n.Name != typeof (Device).Assembly.GetName ().Name)
				.Select (Assembly.Load).Prepend (Package.Assembly).ToList ();
			var types = own.SelectMany (a => a.GetTypes ()).SelectMany (t => new[] { t, t.BaseType })
				.Where (t => t != null && !t.ContainsGenericParameters && own.Contains (t.Assembly)).Distinct ();
			foreach (var type in types) {
				foreach (var f in type.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly)
						f.SetValue (null, f.FieldType.IsValueType ? Activator.CreateInstance (f.FieldType) : null);
				if (type.TypeInitializer != null)
					unsafe { ((delegate*<void>) type.TypeInitializer.MethodHandle.GetFunctionPointer ()) (); } // reflection would not run it twice
			}
		}

		// The OS kills the app's process while it is away, and the user comes back: the shown activity saves its
		// state, the app object is created anew, and a new instance of the activity is created from the saved state.
		public Activity Recreate ()
		{
			Activity activity = null;
			Act (() => {
				var old = Front ();
				var saved = new Bundle ();
				if (old.State == Life.Resumed)
					Guard (old.Pause);
				Guard (() => old.SaveState (saved));
				Guard (old.Quit);
				Guard (old.Destroy);
				old.Dialogs.Clear ();
				NewProcess ();
				activity = (Activity) Activator.CreateInstance (old.GetType ());
				activity.BaseContext = Application;
				activity.Intent = old.Intent;
				activity.Caller = old.Caller;
				activity.RequestCode = old.RequestCode;
				activity.Title = old.Title;
				_stack [_stack.IndexOf (old)] = activity;
				if (Guard (() => activity.Create (saved)) && Guard (activity.Start))
					Guard (activity.Resume);
			});
			return activity;
		}

		// ---- The user's touch --------------------------------------------------------------

		public void Tap (string idName, int index = 0) => Tap (FindShown (idName, index));

		public void Tap (View view)
		{
			Reveal (view);
			Act (() => {
				if (!view.OnScreen)
					throw new InvalidOperationException (NameOf (view) + " is not on the screen.");
				// A touch on a view with no click handler goes to the nearest parent that has one, as on a phone.
				if (view.Enabled)
					Guard (() => { for (var v = view; v != null && !v.PerformClick (); v = v.ParentGroup) {} });
			});
		}

		// Types into a text field (replacing its text), or turns a number picker to a value or label.
		public void Type (string idName, string text, int index = 0)
		{
			var view = FindShown (idName, index);
			Reveal (view);
			Act (() => {
				if (!view.Enabled)
					return;
				switch (view) {
				case NumberPicker picker:
					var labels = picker.GetDisplayedValues ();
					var at = labels == null ? -1 : Array.IndexOf (labels, text);
					var value = at >= 0 ? picker.MinValue + at : int.Parse (text, CultureInfo.InvariantCulture);
					Guard (() => picker.Turn (value));
					break;
				case EditText field:
					Guard (() => { field.RequestFocus (); field.Text = text; });
					break;
				default:
					throw new InvalidOperationException (NameOf (view) + " does not take typing.");
				}
			});
		}

		// Taps a list's row at this position (headers count, as in Android), or turns a pager or tab indicator to a page.
		public void Item (string idName, int position, int index = 0)
		{
			var view = FindShown (idName, index);
			Reveal (view);
			Act (() => {
				switch (view) {
				case com.refractored.components.stickylistheaders.StickyListHeadersListView sticky:
					Row (sticky.List, position);
					break;
				case AdapterView list:
					Row (list, position);
					break;
				case ViewPager pager:
					Guard (() => pager.SetCurrentItem (position, true));
					break;
				case TabPageIndicator tabs:
					var tab = tabs.Tab (position) ?? throw new ArgumentOutOfRangeException (nameof (position), NameOf (view) + " has no tab " + position);
					Guard (() => tab.PerformClick ());
					break;
				default:
					throw new InvalidOperationException (NameOf (view) + " is not a list or a pager.");
				}
			});
		}

		void Row (AdapterView list, int position)
		{
			if (position < 0 || position >= list.ChildCount)
				throw new ArgumentOutOfRangeException (nameof (position), $"{NameOf (list)} has {list.ChildCount} rows.");
			Guard (() => list.Click (position));
		}

		// Picks an options-menu item of the current activity ("home" is the app bar's up/home button).
		public void Menu (string idName) => Menu (string.Equals (idName, "home", StringComparison.OrdinalIgnoreCase) ? Resource.Id.Home : Package.Id ("Id", idName));

		public void Menu (int id)
		{
			Act (() => {
				var activity = Front ();
				if (activity.Dialogs.Count > 0)
					throw new InvalidOperationException ("A dialog covers the menu.");
				Guard (() => activity.SelectMenuItem (new MenuItem (id)));
			});
		}

		public void Back ()
		{
			Act (() => {
				switch (_stack.LastOrDefault ()) {
				case Outside outside:
					Uncover (outside, Result.Canceled, null);
					break;
				case Activity activity when _keyboard.Shown:
					_keyboard.Shown = false;
					break;
				case Activity activity when activity.Dialogs.Count > 0:
					var dialog = activity.Dialogs.Last ();
					if (dialog.IsCancelable)
						Guard (dialog.Cancel);
					break;
				case Activity activity:
					Guard (activity.OnBackPressed);
					break;
				default:
					throw new InvalidOperationException ("The app shows nothing.");
				}
			});
		}

		// Presses a button of the dialog on top: "positive", "negative", "neutral" or the button's text.
		public void DialogButton (string button)
		{
			Act (() => {
				var dialog = Front ().Dialogs.LastOrDefault () ?? throw new InvalidOperationException ("No dialog is showing.");
				var which = string.Equals (button, "positive", StringComparison.OrdinalIgnoreCase) ? -1
					: string.Equals (button, "negative", StringComparison.OrdinalIgnoreCase) ? -2
					: string.Equals (button, "neutral", StringComparison.OrdinalIgnoreCase) ? -3
					: dialog.Buttons.FirstOrDefault (b => string.Equals (b.Text, button, StringComparison.OrdinalIgnoreCase)).Which;
				if (!dialog.Buttons.Any (b => b.Which == which))
					throw new InvalidOperationException ($"The dialog has no button '{button}' (it has {string.Join (", ", dialog.Buttons.Select (b => "'" + b.Text + "'"))}).");
				Guard (() => dialog.Press (which));
			});
		}

		// Pulls a swipe-refresh layout down.
		public void Refresh (string idName)
		{
			var view = FindShown (idName, 0) as SwipeRefreshLayout ?? throw new InvalidOperationException ($"'{idName}' is not a SwipeRefreshLayout.");
			Act (() => Guard (view.Pull));
		}

		// Follows a link shown in a web view.
		public void Link (string idName, string url)
		{
			var view = FindShown (idName, 0) as WebView ?? throw new InvalidOperationException ($"'{idName}' is not a WebView.");
			Act (() => Guard (() => view.Follow (url)));
		}

		// Delivers a push message (a JSON object of data fields, as GCM sends them) to the app's GCM receiver.
		public void Push (string json)
		{
			var data = new Bundle ();
			foreach (var p in JObject.Parse (json).Properties ())
				data.PutString (p.Name, p.Value.Type == JTokenType.String ? (string) p.Value : p.Value.ToString (Formatting.None));
			Push (data);
		}

		public void Push (Bundle data)
		{
			var intent = new Intent (Gcm.Client.GcmClient.Receive).PutExtras (data);
			Act (() => Deliver (intent, null));
		}

		// Sends a broadcast to the app's receivers whose intent filter takes its action, or to one receiver class.
		public void Broadcast (Intent intent, System.Type receiverType = null) => Act (() => Deliver (intent, receiverType));

		// Opens a URI as a link tapped in another app would (e.g. a deep link into the app).
		public void Open (string uri) => Act (() => StartIntent (null, new Intent (Intent.ActionView, Uri.Parse (uri)).AddFlags (ActivityFlags.NewTask), -1, null));

		// Taps a notification (the last one by default).
		public void OpenNotification (int index = -1)
		{
			Act (() => {
				var n = Notifications [index < 0 ? Notifications.Count + index : index];
				if ((n.Flags & NotificationFlags.AutoCancel) != 0)
					Notifications.Remove (n);
				n.ContentIntent?.Send ();
			});
		}

		// Answers the image picker on top with this file.
		public void Pick (string path)
		{
			var full = System.IO.Path.GetFullPath (path);
			if (!File.Exists (full))
				throw new FileNotFoundException ("No file to pick.", full);
			Act (() => {
				var outside = _stack.LastOrDefault () as Outside;
				var target = outside == null ? null : Target (outside.Intent);
				if (target?.Action != Intent.ActionGetContent && target?.Action != Intent.ActionPick)
					throw new InvalidOperationException ("No image picker is open.");
				Uncover (outside, Result.Ok, new Intent ().SetData (Uri.FromFile (new Java.IO.File (full))));
			});
		}

		// Waits until the main thread has nothing queued and no async void method of the app is still running.
		public bool WaitIdle (TimeSpan? timeout = null)
		{
			if (_looper.IsCurrent)
				throw new InvalidOperationException ("WaitIdle cannot be called on the main thread.");
			var end = DateTime.UtcNow + (timeout ?? Timeout);
			for (var quiet = 0; DateTime.UtcNow < end; Thread.Sleep (10))
				if (!_looper.Idle)
					quiet = 0;
				else if (++quiet >= 3)
					return true;
			return false;
		}

		// Waits until the condition (evaluated on the main thread) holds.
		public bool WaitFor (Func<bool> condition, TimeSpan? timeout = null)
		{
			var end = DateTime.UtcNow + (timeout ?? Timeout);
			while (true) {
				try {
					if (Run (condition))
						return true;
				} catch (Exception) when (DateTime.UtcNow < end) {
				}
				if (DateTime.UtcNow >= end)
					return false;
				Thread.Sleep (20);
			}
		}

		public T Run<T> (Func<T> func)
		{
			var result = default (T);
			OnMain (() => result = func ());
			return result;
		}

		public void Run (Action action) => OnMain (action);

		// The shown view with this id name (the index-th of several), in the dialog on top or else the activity.
		public View FindView (string idName, int index = 0) => Run (() => Shown (idName).ElementAtOrDefault (index));

		// The screen as text: the activity, its views as a tree (type, #id, state), dialogs, and what happened since the last look.
		public string Screen ()
		{
			return Run (() => {
				var sb = new StringBuilder ();
				var top = _stack.LastOrDefault ();
				if (top is Outside outside)
					sb.AppendLine ("[another app] " + Describe (outside.Intent));
				var activity = CurrentActivity;
				if (activity == null)
					sb.AppendLine ("[home screen]");
				else {
					sb.Append ("== ").Append (activity.GetType ().Name);
					var title = (activity as Android.Support.V7.App.AppCompatActivity)?.SupportActionBar.Title ?? activity.Title;
					if (title != null)
						sb.Append (" \"").Append (title).Append ('"');
					if (activity.State != Life.Resumed)
						sb.Append (" (").Append (activity.State.ToString ().ToLowerInvariant ()).Append (')');
					sb.AppendLine ();
					foreach (var c in activity.Window.Content.Children.ToList ())
						Dump (c, sb, 1, null);
					foreach (var d in activity.Dialogs.ToList ()) {
						sb.Append ("-- dialog");
						if (d.TitleText != null)
							sb.Append (" \"").Append (d.TitleText).Append ('"');
						if (d.MessageText != null)
							sb.Append (": ").Append (d.MessageText);
						foreach (var b in d.Buttons.OrderBy (b => b.Which))
							sb.Append (" [").Append (b.Text).Append (']');
						sb.AppendLine ();
						foreach (var c in d.DialogWindow.Content.Children.ToList ())
							Dump (c, sb, 2, null);
					}
				}
				foreach (var t in Toasts.Skip (_toastsShown))
					sb.AppendLine ("toast: " + t);
				_toastsShown = Toasts.Count;
				foreach (var n in Notifications)
					sb.AppendLine ("notification: " + n);
				foreach (var e in Errors.Skip (_errorsShown))
					sb.AppendLine ("error: " + e.GetType ().Name + ": " + e.Message);
				_errorsShown = Errors.Count;
				return sb.ToString ();
			});
		}

		void Dump (View v, StringBuilder sb, int depth, string prefix)
		{
			if (v.Visibility == ViewStates.Gone)
				return;
			var id = v.Id > 0 ? Package.NameOf ("Id", v.Id) : null;
			var details = v.Describe ();
			var group = v as ViewGroup;
			var line = prefix != null || id != null || details != null || group == null || v is AdapterView;
			if (line) {
				sb.Append (' ', depth * 2).Append (prefix).Append (v.GetType ().Name);
				if (id != null)
					sb.Append (" #").Append (id);
				if (!string.IsNullOrEmpty (details))
					sb.Append (' ').Append (details);
				if (v.Visibility == ViewStates.Invisible)
					sb.Append (" (invisible)");
				if (!v.Enabled)
					sb.Append (" (disabled)");
				if (v.IsFocused)
					sb.Append (" (focused)");
				sb.AppendLine ();
			}
			if (group == null || v.Visibility != ViewStates.Visible || v is NumberPicker)
				return;
			var rows = v is AdapterView;
			var children = group.Children.ToList ();
			for (var i = 0; i < children.Count; i++)
				if (group.ShowsChild (children [i]))
					Dump (children [i], sb, line ? depth + 1 : depth, rows ? $"[{i}] " : null);
				else if (v is DrawerLayout)
					sb.Append (' ', (depth + 1) * 2).AppendLine ("(closed drawer)");
		}

		// ---- What the rest of the stand-in asks of the phone ---------------------------------

		internal void Post (Action action) => _looper.Enqueue (action);
		internal void RunOnMain (Action action) { if (_looper.IsCurrent) action (); else Post (action); }

		internal static DisplayMetrics Metrics () => new DisplayMetrics {
			Density = 3, DensityDpi = DisplayMetricsDensity.Xxhdpi, ScaledDensity = 3, WidthPixels = 1080, HeightPixels = 1920, Xdpi = 480, Ydpi = 480,
		};

		internal Java.IO.File Dir (string name)
		{
			var path = System.IO.Path.Combine (DataDir, name);
			Directory.CreateDirectory (path);
			return new Java.IO.File (path);
		}

		internal Java.Lang.Object SystemService (string name, Context context)
		{
			switch (name) {
			case Context.ConnectivityService: return new ConnectivityManager ();
			case Context.InputMethodService: return _keyboard;
			case Context.NotificationService: return _notifications;
			case Context.WindowService: return (Java.Lang.Object) Windows;
			case Context.LayoutInflaterService: return LayoutInflater.From (context);
			default: return null;
			}
		}

		internal T Service<T> () where T : Service
		{
			if (!_services.TryGetValue (typeof (T), out var service)) {
				service = (Service) Activator.CreateInstance (typeof (T));
				service.BaseContext = Application;
				_services [typeof (T)] = service;
				service.OnCreate ();
			}
			return (T) service;
		}

		internal void Notify (int id, Notification notification)
		{
			notification.Id = id;
			Notifications.RemoveAll (n => n.Id == id);
			Notifications.Add (notification);
		}

		internal void ShowDialog (Dialog dialog)
		{
			dialog.Owner?.Dialogs.Add (dialog);
			RequestTraversal ();
		}

		internal void HideDialog (Dialog dialog) => dialog.Owner?.Dialogs.Remove (dialog);

		// Runs app code; what escapes it goes where Android sends it (AndroidEnvironment) and is recorded.
		internal bool Guard (Action action)
		{
			try {
				action ();
				return true;
			} catch (Exception e) {
				Crash (e);
				return false;
			}
		}

		internal void Crash (Exception e)
		{
			while (e is TargetInvocationException t && t.InnerException != null)
				e = t.InnerException;
			lock (Errors)
				Errors.Add (e);
			bool handled;
			try {
				handled = AndroidEnvironment.RaiseUnhandled (e);
			} catch (Exception) {
				handled = false;
			}
			if (!handled)
				Crashed = true;
		}

		// A layout pass (coalesced, on the next turn of the main looper): adapter views take their rows, then every view is placed.
		internal void RequestTraversal ()
		{
			if (_traversal)
				return;
			_traversal = true;
			Post (Traverse);
		}

		void Traverse ()
		{
			var roots = _stack.OfType<Activity> ().Where (a => a.State != Life.Destroyed)
				.SelectMany (a => new View[] { a.Window.DecorView }.Concat (a.Dialogs.Select (d => d.Window.DecorView))).ToList ();
			for (var pass = 0; pass < 10; pass++) {
				var dirty = roots.SelectMany (Tree).OfType<IRows> ().Where (r => r.Dirty).ToList ();
				if (dirty.Count == 0)
					break;
				foreach (var rows in dirty)
					Guard (rows.Populate);
			}
			var metrics = Metrics ();
			foreach (var root in roots)
				root.Place (0, 0, metrics.WidthPixels, metrics.HeightPixels);
			_traversal = false;
		}

		static IEnumerable<View> Tree (View v)
		{
			yield return v;
			if (v is ViewGroup g)
				foreach (var c in g.Children.ToList ())
					foreach (var d in Tree (c))
						yield return d;
		}

		// ---- The activity stack --------------------------------------------------------------

		internal void StartIntent (Context from, Intent intent, int requestCode, Activity caller)
		{
			if (intent == null)
				throw new ArgumentNullException (nameof (intent));
			if (from != null && !(from is Activity) && (intent.Flags & ActivityFlags.NewTask) == 0)
				throw new InvalidOperationException ("Calling startActivity() from outside of an Activity context requires the FLAG_ACTIVITY_NEW_TASK flag.");
			var type = Resolve (intent);
			if (type != null) {
				Post (() => Launch (type, intent, caller, requestCode));
				return;
			}
			if (intent.Data?.Scheme != null && UnhandledSchemes.Contains (intent.Data.Scheme))
				throw new ActivityNotFoundException ("No Activity found to handle Intent { " + Describe (intent) + " }");
			OutsideIntents.Add (intent);
			var outside = new Outside { Intent = intent, Caller = caller, RequestCode = requestCode };
			Post (() => Cover (outside));
			if (intent.Action == Xamarin.Facebook.Login.LoginManager.LoginAction)
				Post (() => Uncover (outside, Result.Ok, new Intent ()));
		}

		// The app's activity an intent names, or null when it is for another app.
		System.Type Resolve (Intent intent)
		{
			if (intent.TargetType != null)
				return intent.TargetType;
			if (intent.Component != null)
				return intent.Component.PackageName == Package.Name ? Package.ActivityNamed (intent.Component.ClassName) : null;
			if (intent.Action == null || intent.Package != null && intent.Package != Package.Name)
				return null;
			return Package.Activities.FirstOrDefault (t => t.GetCustomAttributes<IntentFilterAttribute> ().Any (f => Matches (f, intent)));
		}

		static bool Matches (IntentFilterAttribute f, Intent intent)
		{
			if (f.Actions?.Contains (intent.Action) != true)
				return false;
			if (f.DataScheme == null)
				return intent.Data == null;
			var data = intent.Data;
			return data != null && data.Scheme == f.DataScheme && (f.DataHost == null || f.DataHost == data.Host)
				&& (f.DataPathPrefix == null || data.Path?.StartsWith (f.DataPathPrefix) == true);
		}

		void Launch (System.Type type, Intent intent, Activity caller, int requestCode)
		{
			if ((intent.Flags & ActivityFlags.ClearTop) != 0) {
				var index = _stack.FindLastIndex (x => x.GetType () == type);
				for (var i = _stack.Count - 1; index >= 0 && i >= index; i--)
					if (_stack [i] is Activity a)
						End (a);
					else
						_stack.RemoveAt (i);
			}
			var below = _stack.LastOrDefault () as Activity;
			if (below?.State == Life.Resumed)
				Guard (below.Pause);
			Activity activity;
			try {
				activity = (Activity) Activator.CreateInstance (type);
			} catch (Exception e) {
				Crash (e);
				return;
			}
			var label = type.GetCustomAttribute<ActivityAttribute> ()?.Label;
			activity.BaseContext = Application;
			activity.Intent = intent;
			activity.Caller = caller;
			activity.RequestCode = requestCode;
			activity.Title = label != null && label.StartsWith ("@string/") ? Package.TryString (label.Substring (8)) : label;
			_stack.Add (activity);
			if (Guard (activity.Create) && Guard (activity.Start))
				Guard (activity.Resume);
			if (below != null && below.IsFinishing)
				End (below);
			else if (below != null && below.State == Life.Paused)
				Guard (below.Stop);
		}

		internal void FinishActivity (Activity activity)
		{
			if (!_stack.Contains (activity))
				return;
			var top = _stack.Last () == activity;
			End (activity);
			if (top)
				ResumeTop ();
		}

		// Takes an activity off the stack: paused, its result handed to the activity that started it, destroyed.
		void End (Activity activity)
		{
			if (activity.State == Life.Resumed)
				Guard (activity.Pause);
			_stack.Remove (activity);
			if (activity.RequestCode >= 0 && activity.Caller != null && activity.Caller.State != Life.Destroyed)
				Guard (() => activity.Caller.DeliverResult (activity.RequestCode, activity.ResultCode, activity.ResultData));
			if (activity.State == Life.Paused)
				Guard (activity.Quit);
			Guard (activity.Destroy);
			activity.Dialogs.Clear ();
		}

		void ResumeTop ()
		{
			if (_stack.LastOrDefault () is Activity top && top.State != Life.Resumed && !top.IsFinishing) {
				if (top.State == Life.Stopped)
					Guard (top.Start);
				Guard (top.Resume);
			}
		}

		// Another app comes on top of the app; it goes away with Back (canceled) or an answer (e.g. Pick).
		sealed class Outside {
			public Intent Intent;
			public Activity Caller;
			public int RequestCode;
		}

		void Cover (Outside outside)
		{
			var top = _stack.LastOrDefault () as Activity;
			if (top?.State == Life.Resumed)
				Guard (top.Pause);
			_stack.Add (outside);
			if (top?.State == Life.Paused)
				Guard (top.Stop);
		}

		void Uncover (Outside outside, Result result, Intent data)
		{
			if (!_stack.Remove (outside))
				return;
			if (outside.RequestCode >= 0 && outside.Caller != null && outside.Caller.State != Life.Destroyed)
				Guard (() => outside.Caller.DeliverResult (outside.RequestCode, result, data));
			ResumeTop ();
		}

		internal void Deliver (Intent intent, System.Type receiverType)
		{
			var receivers = receiverType != null ? new[] { receiverType }
				: Package.Receivers.Where (t => t.GetCustomAttributes<IntentFilterAttribute> ().Any (f => f.Actions?.Contains (intent.Action) == true)).ToArray ();
			foreach (var t in receivers)
				Guard (() => ((BroadcastReceiver) Activator.CreateInstance (t)).OnReceive (Application, intent));
		}

		// ---- Helpers of the touch actions ----------------------------------------------------

		void Act (Action action)
		{
			OnMain (action);
			WaitIdle ();
		}

		void OnMain (Action action) => _looper.Invoke (action);

		// The current activity, checking that nothing of another app covers it.
		Activity Front ()
		{
			if (_stack.LastOrDefault () is Outside outside)
				throw new InvalidOperationException ("Another app covers the screen: " + Describe (outside.Intent) + " (Back, or Pick for an image picker).");
			return CurrentActivity ?? throw new InvalidOperationException ("The app shows no activity.");
		}

		// The views with this id that the user sees: in the dialog on top if one shows, else in the activity
		// (views behind a closed drawer count: the device opens the drawer before touching them).
		IEnumerable<View> Shown (string idName)
		{
			var id = Package.Id ("Id", idName);
			var activity = Front ();
			var root = activity.Dialogs.Count > 0 ? activity.Dialogs.Last ().Window.DecorView : activity.Window.DecorView;
			return Tree (root).Where (v => v.Id == id && v.IsShown && (Blocker (v) == null || Blocker (v) is DrawerLayout));
		}

		View FindShown (string idName, int index) =>
			Run (() => Shown (idName).ElementAtOrDefault (index)) ?? throw new InvalidOperationException (
				$"No view '{idName}'{(index > 0 ? " #" + index : "")} is shown on {Run (() => CurrentActivity?.GetType ().Name)}{(Run (() => CurrentActivity?.Dialogs.Count) > 0 ? " (a dialog is on top)" : "")}.");

		// The first ancestor that keeps this view off the screen (a closed drawer, another pager page).
		static ViewGroup Blocker (View v)
		{
			for (; v.ParentGroup != null; v = v.ParentGroup)
				if (!v.ParentGroup.ShowsChild (v))
					return v.ParentGroup;
			return null;
		}

		// Opens the drawers a view sits in, as the user would swipe them open.
		void Reveal (View view)
		{
			while (Run (() => Blocker (view)) is DrawerLayout drawers) {
				var drawer = Run (() => { var v = view; while (v.ParentGroup != drawers) v = v.ParentGroup; return v; });
				Act (() => Guard (() => drawers.OpenDrawer (drawer)));
			}
		}

		string NameOf (View v) => v.GetType ().Name + (v.Id > 0 ? " #" + Package.NameOf ("Id", v.Id) : "");

		static Intent Target (Intent intent) => intent.Action == Intent.ActionChooser ? intent.RawExtras.Value (Intent.ExtraIntent) as Intent ?? intent : intent;

		// An intent for the screen: what it asks, with its data and extras.
		static string Describe (Intent intent)
		{
			if (intent.Action == Intent.ActionChooser) {
				var apps = (intent.RawExtras.Value (Intent.ExtraInitialIntents) as IParcelable[])?.OfType<LabeledIntent> ().Select (i => i.NonLocalizedLabel).ToList ();
				return $"chooser \"{intent.GetStringExtra (Intent.ExtraTitle)}\" for " + Describe (Target (intent)) + (apps?.Count > 0 ? " (also " + string.Join (", ", apps) + ")" : "");
			}
			var sb = new StringBuilder (intent.Action?.Replace ("android.intent.action.", "") ?? "(no action)");
			if (intent.Data != null) sb.Append (' ').Append (intent.Data);
			if (intent.Type != null) sb.Append (" type=").Append (intent.Type);
			if (intent.Component != null) sb.Append (" to ").Append (intent.Component.FlattenToString ());
			else if (intent.Package != null) sb.Append (" to ").Append (intent.Package);
			if (intent.Extras != null)
				foreach (var e in intent.RawExtras.Entries)
					if (!(e.Value is Intent))
						sb.Append (' ').Append (e.Key.Replace ("android.intent.extra.", "").ToLowerInvariant ()).Append ('=')
							.Append (e.Value is string s ? "\"" + s + "\"" : e.Value is Array a ? a.Length + " items" : e.Value);
			return sb.ToString ();
		}

		// The main thread: runs posted work in order, and is the SynchronizationContext of the app's code on it,
		// so await continuations come back to it. Counts async void methods in flight, for WaitIdle.
		sealed class MainLooper : SynchronizationContext {
			readonly BlockingCollection<Action> _queue = new BlockingCollection<Action> ();
			readonly Device _device;
			readonly Thread _thread;
			int _pending, _operations;

			public MainLooper (Device device)
			{
				_device = device;
				_thread = new Thread (Loop) { IsBackground = true, Name = "main" };
				_thread.Start ();
			}

			public bool IsCurrent => Thread.CurrentThread == _thread;
			public bool Idle => Volatile.Read (ref _pending) == 0 && Volatile.Read (ref _operations) == 0;

			public void Enqueue (Action action)
			{
				Interlocked.Increment (ref _pending);
				try {
					_queue.Add (action);
				} catch (InvalidOperationException) {
					Interlocked.Decrement (ref _pending);
				}
			}

			public override void Post (SendOrPostCallback d, object state) => Enqueue (() => d (state));
			public override void Send (SendOrPostCallback d, object state) => Invoke (() => d (state));
			public override void OperationStarted () => Interlocked.Increment (ref _operations);
			public override void OperationCompleted () => Interlocked.Decrement (ref _operations);
			public override SynchronizationContext CreateCopy () => this;

			// Runs the action on the main thread and waits for it; its exception comes back to the caller.
			public void Invoke (Action action)
			{
				if (IsCurrent) {
					action ();
					return;
				}
				ExceptionDispatchInfo error = null;
				using (var done = new ManualResetEventSlim ()) {
					Enqueue (() => {
						try {
							action ();
						} catch (Exception e) {
							error = ExceptionDispatchInfo.Capture (e);
						} finally {
							done.Set ();
						}
					});
					if (!done.Wait (_device.Timeout))
						throw new TimeoutException ("The main thread did not get to the action in time.");
				}
				error?.Throw ();
			}

			public void Quit () => _queue.CompleteAdding ();

			void Loop ()
			{
				SetSynchronizationContext (this);
				foreach (var action in _queue.GetConsumingEnumerable ()) {
					try {
						action ();
					} catch (Exception e) {
						_device.Crash (e);
					} finally {
						Interlocked.Decrement (ref _pending);
					}
				}
			}
		}
	}

	// The app as installed: its assembly, its Resource class (ids by name and names by id), its resource
	// files and assets beside the assembly, and its manifest.
	internal sealed class AppPackage {
		readonly Dictionary<string, Dictionary<string, int>> _ids = new Dictionary<string, Dictionary<string, int>> ();
		readonly Dictionary<string, Dictionary<int, string>> _names = new Dictionary<string, Dictionary<int, string>> ();
		readonly Dictionary<string, XElement> _layouts = new Dictionary<string, XElement> ();
		Dictionary<string, string> _values;

		public AppPackage (Assembly assembly)
		{
			Assembly = assembly;
			var dir = string.IsNullOrEmpty (assembly.Location) ? null : System.IO.Path.GetDirectoryName (assembly.Location);
			Directory = dir != null && System.IO.Directory.Exists (System.IO.Path.Combine (dir, "Resources")) ? dir : AppContext.BaseDirectory;
			var resource = assembly.GetTypes ().Where (t => t.Name == "Resource" && !t.IsNested && t.GetNestedTypes ().Length > 0)
				.OrderBy (t => t.Namespace?.Length ?? 0).FirstOrDefault ();
			foreach (var kind in resource?.GetNestedTypes () ?? new System.Type [0]) {
				var ids = _ids [kind.Name] = new Dictionary<string, int> ();
				var names = _names [kind.Name] = new Dictionary<int, string> ();
				foreach (var f in kind.GetFields (BindingFlags.Public | BindingFlags.Static).Where (f => f.FieldType == typeof (int))) {
					var value = (int) f.GetValue (null);
					ids [f.Name] = value;
					if (!names.ContainsKey (value))
						names [value] = f.Name;
				}
			}
			var manifest = System.IO.Path.Combine (Directory, "Properties", "AndroidManifest.xml");
			Name = assembly.GetName ().Name.ToLowerInvariant ();
			if (File.Exists (manifest)) {
				XNamespace android = AttributeSet.AndroidNs;
				var root = XDocument.Load (manifest).Root;
				Name = (string) root.Attribute ("package") ?? Name;
				VersionName = (string) root.Attribute (android + "versionName");
				VersionCode = int.TryParse ((string) root.Attribute (android + "versionCode"), out var code) ? code : 0;
				foreach (var p in root.Descendants ("provider"))
					foreach (var a in ((string) p.Attribute (android + "authorities") ?? "").Split (';'))
						Providers.Add (a.Trim ().Replace ("${applicationId}", Name));
			}
			Resources = new Resources (this);
			Assets = new AssetManager (System.IO.Path.Combine (Directory, "Assets"));
		}

		public Assembly Assembly { get; }
		public string Directory { get; }
		public string Name { get; }
		public string VersionName { get; }
		public int VersionCode { get; }
		public HashSet<string> Providers { get; } = new HashSet<string> ();
		public Resources Resources { get; }
		public AssetManager Assets { get; }

		public IEnumerable<System.Type> Activities => Assembly.GetTypes ().Where (t => !t.IsAbstract && typeof (Activity).IsAssignableFrom (t));
		public IEnumerable<System.Type> Receivers => Assembly.GetTypes ().Where (t => !t.IsAbstract && typeof (BroadcastReceiver).IsAssignableFrom (t));

		public System.Type ActivityNamed (string className) => Activities.FirstOrDefault (t => string.Equals (t.FullName, className, StringComparison.OrdinalIgnoreCase)
			|| t.GetCustomAttribute<ActivityAttribute> ()?.Name == className);

		public bool TryId (string kind, string name, out int id)
		{
			id = 0;
			return name != null && _ids.TryGetValue (kind, out var ids) && ids.TryGetValue (name, out id);
		}

		public int Id (string kind, string name, string layout = null) => TryId (kind, name, out var id) ? id
			: throw new InvalidOperationException ((layout != null ? "Layout " + layout + ": " : "") + $"'{name}' is not in Resource.{kind}.");

		public string NameOf (string kind, int id) => _names.TryGetValue (kind, out var names) && names.TryGetValue (id, out var name) ? name : null;

		public XElement Layout (string name)
		{
			if (_layouts.TryGetValue (name, out var xml))
				return xml;
			var dir = System.IO.Path.Combine (Directory, "Resources", "layout");
			var path = new[] { ".axml", ".xml" }.Select (e => System.IO.Path.Combine (dir, name + e)).FirstOrDefault (File.Exists)
				?? throw new FileNotFoundException ($"Layout file Resources/layout/{name}.axml is not beside the app.", System.IO.Path.Combine (dir, name + ".axml"));
			return _layouts [name] = XDocument.Load (path).Root;
		}

		// "kind/name" to the raw text of Resources/values/*.xml entries.
		string Value (string kind, string name)
		{
			if (_values == null) {
				_values = new Dictionary<string, string> ();
				var dir = System.IO.Path.Combine (Directory, "Resources", "values");
				foreach (var file in System.IO.Directory.Exists (dir) ? System.IO.Directory.GetFiles (dir, "*.xml") : new string [0])
					foreach (var e in XDocument.Load (file).Root.Elements ())
						if (e.Attribute ("name") != null)
							_values [(e.Name.LocalName == "item" ? (string) e.Attribute ("type") : e.Name.LocalName) + "/" + (string) e.Attribute ("name")] = e.Value.Trim ();
			}
			if (!_values.TryGetValue (kind + "/" + name, out var value))
				throw new InvalidOperationException ($"Resource @{kind}/{name} is not in Resources/values.");
			return value.StartsWith ("@" + kind + "/") ? Value (kind, value.Substring (kind.Length + 2)) : value;
		}

		public string String (string name) => Value ("string", name).Replace ("\\n", "\n").Replace ("\\'", "'").Replace ("\\\"", "\"");
		public string TryString (string name) { try { return String (name); } catch (InvalidOperationException) { return "@string/" + name; } }
		public float Dimension (string name) => Pixels (Value ("dimen", name));

		public Color Color (string name)
		{
			var v = Value ("color", name);
			if (v.StartsWith ("@android:color/"))
				return Android.Graphics.Color.ParseColor (v.Substring (15));
			if (v.Length == 4 || v.Length == 5)
				v = "#" + string.Concat (v.Substring (1).Select (c => new string (c, 2)));
			return Android.Graphics.Color.ParseColor (v);
		}

		public string DrawableFile (int id)
		{
			var name = NameOf ("Drawable", id);
			var res = System.IO.Path.Combine (Directory, "Resources");
			return name == null || !System.IO.Directory.Exists (res) ? null : System.IO.Directory.GetDirectories (res, "drawable*")
				.SelectMany (d => System.IO.Directory.GetFiles (d, name + ".*")).FirstOrDefault ();
		}

		// A dimension ("12dp", "14sp", "3px") in pixels of the stand-in screen.
		public static float Pixels (string value)
		{
			var m = System.Text.RegularExpressions.Regex.Match (value ?? "", @"^\s*(-?[0-9.]+)\s*([a-z]*)\s*$");
			if (!m.Success)
				throw new InvalidOperationException ($"'{value}' is not a dimension.");
			var number = float.Parse (m.Groups [1].Value, CultureInfo.InvariantCulture);
			var unit = m.Groups [2].Value;
			return TypedValue.ApplyDimension (unit == "dp" || unit == "dip" ? ComplexUnitType.Dip : unit == "sp" ? ComplexUnitType.Sp : unit == "pt" ? ComplexUnitType.Pt
				: unit == "in" ? ComplexUnitType.In : unit == "mm" ? ComplexUnitType.Mm : ComplexUnitType.Px, number, Device.Metrics ());
		}
	}
}
