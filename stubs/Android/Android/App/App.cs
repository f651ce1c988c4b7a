// Stand-in of Mono.Android's Android.App: activities, the application, services, dialogs and notifications, driven by the stand-in device (no Android on this machine).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App {
	public enum Result {
		Canceled = 0,
		Ok = -1,
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute {
		public string Icon { get; set; }
		public string Label { get; set; }
		public bool MainLauncher { get; set; }
		public string Name { get; set; }
		public ScreenOrientation ScreenOrientation { get; set; }
		public string Theme { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ApplicationAttribute : Attribute {
		public bool Debuggable { get; set; }
		public string Icon { get; set; }
		public string Label { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class IntentFilterAttribute : Attribute {
		public IntentFilterAttribute (string[] actions) { Actions = actions; }
		public string[] Actions { get; }
		public string[] Categories { get; set; }
		public string DataHost { get; set; }
		public string DataPathPrefix { get; set; }
		public string DataScheme { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class MetaDataAttribute : Attribute {
		public MetaDataAttribute (string name) { Name = name; }
		public string Name { get; }
		public string Value { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ServiceAttribute : Attribute {
	}

	public class Application : ContextWrapper {
		public Application () {}
		public Application (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		public virtual void OnCreate () {}
		public virtual void OnLowMemory () {}
		public virtual void OnTerminate () {}
	}

	public abstract class Service : ContextWrapper {
		protected Service () {}
		public Application Application => Phone.Application;
		public virtual void OnCreate () {}
	}

	internal enum Life { New, Created, Started, Resumed, Paused, Stopped, Destroyed }

	public class Activity : ContextThemeWrapper {
		internal Life State;
		internal Activity Caller;
		internal int RequestCode = -1;
		internal Result ResultCode = Result.Canceled;
		internal Intent ResultData;
		internal readonly List<Dialog> Dialogs = new List<Dialog> ();
		Window _window;
		LayoutInflater _inflater;

		public Activity () {}
		protected Activity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public Application Application => Phone.Application;
		public virtual Intent Intent { get; set; }
		public bool IsFinishing { get; private set; }
		public virtual bool IsTaskRoot => Phone.Activities.FirstOrDefault () == this;
		public virtual LayoutInflater LayoutInflater => _inflater ?? (_inflater = new Inflater (this));
		public virtual IWindowManager WindowManager => Phone.Windows;
		public virtual Window Window => _window ?? (_window = new PhoneWindow (this));
		public string Title { get; set; }

		public View FindViewById (int id) => Window.DecorView.FindViewById (id);
		public T FindViewById<T> (int id) where T : View => (T) FindViewById (id);

		public virtual void SetContentView (int layoutResID)
		{
			Window.Content.RemoveAllViews ();
			LayoutInflater.Inflate (layoutResID, Window.Content, true);
		}

		public virtual void Finish ()
		{
			if (IsFinishing)
				return;
			IsFinishing = true;
			Phone.Post (() => Phone.FinishActivity (this));
		}

		/// <summary>
		/// This stub does nothing here, whereas on Android the options menu is rebuilt through
		/// onCreateOptionsMenu and onPrepareOptionsMenu.
		/// </summary>
		public virtual void InvalidateOptionsMenu () {}
		public void RunOnUiThread (Action action) => Phone.RunOnMain (action);
		/// <summary>
		/// This stub shows nothing, whereas Android toggles the window's indeterminate progress
		/// indicator.
		/// </summary>
		public void SetProgressBarIndeterminateVisibility (bool visible) {}
		public void SetResult (Result resultCode) => SetResult (resultCode, null);
		public void SetResult (Result resultCode, Intent data) { ResultCode = resultCode; ResultData = data; }
		public virtual void StartActivityForResult (Intent intent, int requestCode) => Phone.StartIntent (this, intent, requestCode, this);
		public override void StartActivity (Intent intent) => Phone.StartIntent (this, intent, -1, this);

		/// <summary>
		/// Overrides here need not call the base method, whereas Android throws
		/// SuperNotCalledException when an override of a lifecycle method skips the super call.
		/// </summary>
		protected virtual void OnCreate (Bundle savedInstanceState) {}
		protected virtual void OnPostCreate (Bundle savedInstanceState) {}
		protected virtual void OnStart () {}
		protected virtual void OnRestart () {}
		protected virtual void OnResume () {}
		protected virtual void OnPostResume () {}
		protected virtual void OnPause () {}
		protected virtual void OnStop () {}
		protected virtual void OnDestroy () {}
		protected virtual void OnSaveInstanceState (Bundle outState) {}
		protected virtual void OnActivityResult (int requestCode, Result resultCode, Intent data) {}
		/// <summary>
		/// This stub always finishes the activity, whereas Android's default first pops the
		/// fragment back stack when it has entries.
		/// </summary>
		public virtual void OnBackPressed () => Finish ();
		public virtual bool OnOptionsItemSelected (IMenuItem item) => false;
		public virtual void OnConfigurationChanged (Configuration newConfig) {}

		// The device drives the lifecycle through these.
		internal void Create () => Create (null);
		internal void Create (Bundle saved) { State = Life.Created; OnCreate (saved); OnPostCreate (saved); }
		internal void Start () { if (State == Life.Stopped) OnRestart (); State = Life.Started; OnStart (); }
		internal void Resume () { State = Life.Resumed; OnResume (); OnPostResume (); Resumed (); }
		internal virtual void Resumed () {}
		internal void Pause () { State = Life.Paused; OnPause (); }
		internal void Stop () { OnSaveInstanceState (new Bundle ()); Quit (); }
		internal void SaveState (Bundle outState) => OnSaveInstanceState (outState);
		internal void Quit () { State = Life.Stopped; OnStop (); }
		internal void Destroy () { State = Life.Destroyed; OnDestroy (); }
		internal virtual void DeliverResult (int requestCode, Result resultCode, Intent data) => OnActivityResult (requestCode, resultCode, data);
		internal virtual bool SelectMenuItem (IMenuItem item) => OnOptionsItemSelected (item);
	}

	public class Dialog : Java.Lang.Object {
		internal readonly PhoneWindow DialogWindow;
		internal readonly Activity Owner;
		internal string TitleText, MessageText;
		internal readonly List<(int Which, string Text, EventHandler<DialogClickEventArgs> Handler)> Buttons = new List<(int, string, EventHandler<DialogClickEventArgs>)> ();
		internal bool IsCancelable = true;
		internal Action Dismissed;

		public Dialog (Context context) : this (context, 0) {}
		public Dialog (Context context, int themeResId)
		{
			Context = context;
			// With a non-activity context the dialog attaches to the current activity here,
			// whereas Android throws BadTokenException when such a dialog is shown.
			Owner = context as Activity ?? Context.Phone.CurrentActivity;
			DialogWindow = new PhoneWindow (context);
		}

		public Context Context { get; }
		public Window Window => DialogWindow;
		public bool IsShowing { get; private set; }
		public event EventHandler CancelEvent;
		public event EventHandler DismissEvent;

		public void SetCancelable (bool flag) => IsCancelable = flag;
		public virtual void SetTitle (string title) => TitleText = title;
		public void SetContentView (View view) { DialogWindow.Content.RemoveAllViews (); DialogWindow.Content.AddView (view); }

		public void Show ()
		{
			if (IsShowing)
				return;
			IsShowing = true;
			Context.Phone.ShowDialog (this);
		}

		public void Dismiss ()
		{
			if (!IsShowing)
				return;
			IsShowing = false;
			Context.Phone.HideDialog (this);
			DismissEvent?.Invoke (this, EventArgs.Empty);
			Dismissed?.Invoke ();
		}

		public void Cancel ()
		{
			CancelEvent?.Invoke (this, EventArgs.Empty);
			Dismiss ();
		}

		internal void SetButton (int which, string text, EventHandler<DialogClickEventArgs> handler)
		{
			Buttons.RemoveAll (b => b.Which == which);
			Buttons.Add ((which, text, handler));
		}

		// The user presses a button: its handler runs and the dialog goes away.
		internal void Press (int which)
		{
			var button = Buttons.First (b => b.Which == which);
			button.Handler?.Invoke (this, new DialogClickEventArgs (which));
			Dismiss ();
		}
	}

	public class AlertDialog : Dialog {
		protected AlertDialog (Context context) : base (context) {}
		protected AlertDialog (Context context, int themeResId) : base (context, themeResId) {}
		public void SetButton (string text, EventHandler<DialogClickEventArgs> handler) => SetButton (-1, text, handler);
		public void SetMessage (string message) => MessageText = message;
	}

	public class ProgressDialog : AlertDialog {
		public ProgressDialog (Context context, int theme) : base (context, theme) {}
		public bool Indeterminate { get; set; }
	}

	[Flags]
	public enum NotificationDefaults {
		All = -1,
	}

	[Flags]
	public enum NotificationFlags {
		AutoCancel = 16,
	}

	public class Notification : Java.Lang.Object {
		internal int Id;
		public NotificationDefaults Defaults { get; set; }
		public NotificationFlags Flags { get; set; }
		public PendingIntent ContentIntent { get; set; }
		public string Title { get; internal set; }
		public string Text { get; internal set; }
		public string BigText { get; internal set; }
		public int SmallIcon { get; internal set; }
		public Bitmap LargeIcon { get; internal set; }
		public override string ToString () => Title + ": " + (BigText ?? Text);
	}

	public class NotificationManager : Java.Lang.Object {
		public void Notify (int id, Notification notification) => Context.Phone.Notify (id, notification);
	}

	[Flags]
	public enum PendingIntentFlags {
		OneShot = 1073741824,
	}

	public sealed class PendingIntent : Java.Lang.Object {
		readonly int _requestCode;
		readonly PendingIntentFlags _flags;
		bool _canceled;
		PendingIntent (Context context, int requestCode, Intent intent, PendingIntentFlags flags) { Context = context; _requestCode = requestCode; Intent = intent; _flags = flags; }
		internal Context Context { get; }
		public Intent Intent { get; }
		// As the system does, the phone keeps one pending intent per request code and intent (extras aside): asking
		// again hands back the kept one with its first extras, until a one-shot one is sent.
		public static PendingIntent GetActivity (Context context, int requestCode, Intent intent, PendingIntentFlags flags)
		{
			var kept = Context.Phone.PendingIntents;
			var pending = kept.Find (p => p._requestCode == requestCode && p.Intent.FilterEquals (intent));
			if (pending == null)
				kept.Add (pending = new PendingIntent (context, requestCode, new Intent (intent), flags));
			return pending;
		}
		// A one-shot one is canceled once sent; a canceled one starts nothing (its notification's tap does nothing).
		public void Send ()
		{
			// A cancelled intent returns quietly here, whereas Android's send throws
			// PendingIntent.CanceledException.
			if (_canceled)
				return;
			if ((_flags & PendingIntentFlags.OneShot) != 0) {
				_canceled = true;
				Context.Phone.PendingIntents.Remove (this);
			}
			Context.Phone.StartIntent (null, new Intent (Intent).AddFlags (ActivityFlags.NewTask), -1, null);
		}
	}
}
