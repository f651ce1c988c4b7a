// Stand-in of the Xamarin Android support libraries (Android.Support.V4/V7, Constraints): fragments and their transactions, view pagers, drawers, refresh layouts, the app bar and dialogs (no Android on this machine).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Interop;

namespace Android.Support.V4.App {
	using View = Android.Views.View;

	public class Fragment : Java.Lang.Object {
		internal int State;
		internal FragmentManagerImpl Manager;
		internal int ContainerId;
		internal string FragmentTag;
		internal bool Added, Detached;
		FragmentManagerImpl _children;
		Bundle _arguments;

		public Fragment () {}
		protected Fragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public FragmentActivity Activity => Manager?.Host;
		public Context Context => Activity;
		public Bundle Arguments {
			get => _arguments;
			set { if (State > 0) throw new InvalidOperationException ("Fragment already active"); _arguments = value; }
		}
		public FragmentManager ChildFragmentManager => _children ?? (_children = new FragmentManagerImpl (null, this));
		internal FragmentManagerImpl Children => _children;
		public View View { get; internal set; }
		public bool IsAdded => Manager != null && Added;
		public bool IsResumed => State == 4;
		public bool IsVisible => IsAdded && View != null && View.IsAttachedToWindow && View.Visibility == ViewStates.Visible;
		public virtual bool HasOptionsMenu { get; set; }
		public Resources Resources => Attached.Resources;
		FragmentActivity Attached => Activity ?? throw new InvalidOperationException ($"Fragment {GetType ().Name} not attached to Activity");

		public virtual void StartActivity (Intent intent) => Attached.StartActivity (intent);
		public virtual void StartActivityForResult (Intent intent, int requestCode) => Attached.StartActivityFromFragment (this, intent, requestCode);

		public virtual void OnAttach (Android.App.Activity activity) {}
		public virtual void OnCreate (Bundle savedInstanceState) {}
		public virtual View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
		public virtual void OnViewCreated (View view, Bundle savedInstanceState) {}
		public virtual void OnActivityCreated (Bundle savedInstanceState) {}
		public virtual void OnStart () {}
		public virtual void OnResume () {}
		public virtual void OnPause () {}
		public virtual void OnStop () {}
		public virtual void OnDestroyView () {}
		public virtual void OnDestroy () {}
		public virtual void OnDetach () {}
		public virtual void OnActivityResult (int requestCode, Result resultCode, Intent data) {}
		public virtual bool OnOptionsItemSelected (IMenuItem item) => false;

		// Steps of the lifecycle a DialogFragment adds its dialog to.
		internal virtual void BeforeView () {}
		internal virtual void AfterView (View view) {}
		internal virtual void Started () {}
		internal virtual void ViewDestroyed () {}
	}

	public class DialogFragment : Fragment {
		bool _cancelable = true, _dismissing;

		public DialogFragment () {}

		public Dialog Dialog { get; private set; }
		public bool Cancelable { get => _cancelable; set { _cancelable = value; Dialog?.SetCancelable (value); } }
		public bool ShowsDialog { get; set; } = true;
		public virtual Dialog OnCreateDialog (Bundle savedInstanceState) => new Dialog (Activity, 0);
		public virtual void Show (FragmentManager manager, string tag) => manager.BeginTransaction ().Add (this, tag).Commit ();
		public virtual void Dismiss () => Close ();

		void Close ()
		{
			if (_dismissing)
				return;
			_dismissing = true;
			Dialog?.Dismiss ();
			Manager?.BeginTransaction ().Remove (this).CommitAllowingStateLoss ();
		}

		internal override void BeforeView ()
		{
			if (!ShowsDialog)
				return;
			_dismissing = false;
			Dialog = OnCreateDialog (null);
			Dialog.SetCancelable (_cancelable);
			Dialog.Dismissed = Close;
		}
		internal override void AfterView (View view) => Dialog?.SetContentView (view);
		internal override void Started () => Dialog?.Show ();
		internal override void ViewDestroyed ()
		{
			_dismissing = true;
			Dialog?.Dismiss ();
			Dialog = null;
		}
	}

	public class FragmentActivity : Android.App.Activity {
		FragmentManagerImpl _fragments;
		readonly List<Fragment> _requesters = new List<Fragment> ();

		public FragmentActivity () {}

		internal FragmentManagerImpl Fragments => _fragments ?? (_fragments = new FragmentManagerImpl (this, null));
		public virtual FragmentManager SupportFragmentManager => Fragments;

		protected override void OnCreate (Bundle savedInstanceState) { base.OnCreate (savedInstanceState); Fragments.Restore (savedInstanceState); Fragments.Dispatch (1); }
		protected override void OnSaveInstanceState (Bundle outState) { base.OnSaveInstanceState (outState); Fragments.Save (outState); }
		protected override void OnStart ()
		{
			base.OnStart ();
			Fragments.Dispatch (2);
			Fragments.Dispatch (3);
			Fragments.ExecutePendingTransactions ();
		}
		internal override void Resumed () { Fragments.Dispatch (4); Fragments.ExecutePendingTransactions (); }
		protected override void OnPause () { base.OnPause (); Fragments.Dispatch (3); }
		protected override void OnStop () { base.OnStop (); Fragments.Dispatch (2); }
		protected override void OnDestroy () { base.OnDestroy (); Fragments.Dispatch (0); }
		public override void OnBackPressed () { if (!Fragments.PopBackStackImmediate ()) base.OnBackPressed (); }

		// A fragment's request carries the fragment's index in its upper 16 bits, as in the support library.
		protected override void OnActivityResult (int requestCode, Result resultCode, Intent data)
		{
			var index = (requestCode >> 16) - 1;
			if (index < 0)
				base.OnActivityResult (requestCode, resultCode, data);
			else if (index < _requesters.Count)
				_requesters [index].OnActivityResult (requestCode & 0xffff, resultCode, data);
		}

		internal void StartActivityFromFragment (Fragment fragment, Intent intent, int requestCode)
		{
			if (requestCode == -1) {
				StartActivity (intent);
				return;
			}
			if ((requestCode & 0xffff0000) != 0)
				throw new ArgumentException ("Can only use lower 16 bits for requestCode");
			if (!_requesters.Contains (fragment))
				_requesters.Add (fragment);
			StartActivityForResult (intent, ((_requesters.IndexOf (fragment) + 1) << 16) + requestCode);
		}

		internal override bool SelectMenuItem (IMenuItem item) =>
			base.SelectMenuItem (item) || Fragments.Added.ToList ().Any (f => f.HasOptionsMenu && f.OnOptionsItemSelected (item));
	}

	public abstract class FragmentManager : Java.Lang.Object {
		public abstract FragmentTransaction BeginTransaction ();
		public abstract Fragment FindFragmentById (int id);
		public abstract Fragment FindFragmentByTag (string tag);
		public abstract bool ExecutePendingTransactions ();
		public abstract bool PopBackStackImmediate ();
	}

	// Moves fragments through their lifecycle with their host (an activity or a parent fragment).
	internal sealed class FragmentManagerImpl : FragmentManager {
		readonly FragmentActivity _activity;
		internal readonly Fragment Parent;
		internal int State;
		internal readonly List<Fragment> Added = new List<Fragment> ();
		readonly List<Fragment> _known = new List<Fragment> ();
		readonly List<Transaction> _pending = new List<Transaction> (), _stack = new List<Transaction> ();
		bool _posted;

		public FragmentManagerImpl (FragmentActivity activity, Fragment parent) { _activity = activity; Parent = parent; }

		internal FragmentActivity Host => _activity ?? Parent?.Activity;

		public override FragmentTransaction BeginTransaction () => new Transaction (this);
		public override Fragment FindFragmentById (int id) => Added.LastOrDefault (f => f.ContainerId == id) ?? _known.LastOrDefault (f => f.ContainerId == id);
		public override Fragment FindFragmentByTag (string tag) => tag == null ? null : Added.LastOrDefault (f => f.FragmentTag == tag) ?? _known.LastOrDefault (f => f.FragmentTag == tag);

		public override bool PopBackStackImmediate ()
		{
			ExecutePendingTransactions ();
			if (_stack.Count == 0)
				return false;
			var t = _stack [_stack.Count - 1];
			_stack.RemoveAt (_stack.Count - 1);
			t.Run (true);
			return true;
		}

		public override bool ExecutePendingTransactions ()
		{
			_posted = false;
			var any = _pending.Count > 0;
			while (_pending.Count > 0) {
				var t = _pending [0];
				_pending.RemoveAt (0);
				Run (t);
			}
			return any;
		}

		internal int Enqueue (Transaction t, bool now)
		{
			if (now) {
				Run (t);
				return -1;
			}
			_pending.Add (t);
			if (!_posted) {
				_posted = true;
				Context.Phone.Post (() => { if (_posted) ExecutePendingTransactions (); });
			}
			return t.BackStack ? _stack.Count + _pending.Count (p => p.BackStack) - 1 : -1;
		}

		void Run (Transaction t)
		{
			t.Run (false);
			if (t.BackStack)
				_stack.Add (t);
		}

		// The added fragments go into the activity's saved state: class, arguments, container and tag.
		internal void Save (Bundle outState) =>
			outState.Put ("android:support:fragments", Added.Select (f => (f.GetType (), f.Arguments, f.ContainerId, f.FragmentTag)).ToList ());

		// The system recreates saved fragments through their public empty constructor and gives them their arguments back.
		internal void Restore (Bundle saved)
		{
			if (!(saved?.Value ("android:support:fragments") is List<(System.Type, Bundle, int, string)> fragments))
				return;
			foreach (var (type, arguments, container, tag) in fragments) {
				if (type.GetConstructor (System.Type.EmptyTypes) == null)
					throw new InvalidOperationException ($"Fragment$InstantiationException: Unable to instantiate fragment {type.FullName}: make sure class name exists, is public, and has an empty constructor that is public");
				var f = (Fragment) Activator.CreateInstance (type);
				f.Arguments = arguments;
				Add (f, container, tag);
			}
		}

		internal void Dispatch (int state)
		{
			State = state;
			foreach (var f in Added.ToList ())
				Move (f, state);
		}

		internal void Add (Fragment f, int container, string tag)
		{
			if (Added.Contains (f))
				throw new InvalidOperationException ("Fragment already added: " + f.GetType ().Name);
			if (f.Manager != null && f.Manager != this)
				throw new InvalidOperationException ("Fragment " + f.GetType ().Name + " is already in another FragmentManager");
			f.Manager = this;
			f.ContainerId = container;
			f.FragmentTag = tag ?? f.FragmentTag;
			f.Added = true;
			f.Detached = false;
			Added.Add (f);
			if (!_known.Contains (f))
				_known.Add (f);
			Move (f, State);
		}

		// A fragment removed for the back stack keeps its state (created); otherwise it is destroyed.
		internal void Remove (Fragment f, bool keep)
		{
			Added.Remove (f);
			f.Added = false;
			Move (f, keep ? Math.Min (1, f.State) : 0);
			if (!keep) {
				_known.Remove (f);
				f.Manager = null;
			}
		}

		internal void Detach (Fragment f)
		{
			f.Detached = true;
			f.Added = false;
			Added.Remove (f);
			Move (f, Math.Min (1, f.State));
		}

		internal void Attach (Fragment f)
		{
			if (!f.Detached)
				return;
			f.Detached = false;
			f.Added = true;
			Added.Add (f);
			Move (f, State);
		}

		internal void Move (Fragment f, int target)
		{
			while (f.State < target) {
				switch (f.State) {
				// Each fragment gets a null saved state here, and so do the OnCreateView,
				// OnViewCreated and OnActivityCreated calls, even when it was restored; the
				// support library passes the fragment's own saved state bundle back on recreation.
				case 0: f.Manager = this; f.OnAttach (Host); f.OnCreate (null); break;
				case 1: CreateView (f); break;
				case 2: f.OnStart (); f.Started (); break;
				case 3: f.State++; f.OnResume (); f.State--; break; // resumed while its OnResume runs, as on Android
				}
				f.State++;
				f.Children?.Dispatch (f.State);
			}
			while (f.State > target) {
				f.Children?.Dispatch (f.State - 1);
				switch (f.State) {
				case 4: f.OnPause (); break;
				case 3: f.OnStop (); break;
				case 2:
					f.OnDestroyView ();
					f.ViewDestroyed ();
					f.View?.ParentGroup?.RemoveView (f.View);
					f.View = null;
					break;
				case 1: f.OnDestroy (); f.OnDetach (); f.Manager = null; break; // a detached fragment has no Activity
				}
				f.State--;
			}
		}

		void CreateView (Fragment f)
		{
			ViewGroup container = null;
			if (f.ContainerId != 0) {
				var root = Parent != null ? Parent.View : Host?.Window.DecorView;
				container = root?.FindViewById (f.ContainerId) as ViewGroup ?? throw new InvalidOperationException (
					$"No view found for id 0x{f.ContainerId:x} ({Context.Phone.Package.NameOf ("Id", f.ContainerId)}) for fragment {f.GetType ().Name}");
			}
			f.BeforeView ();
			var view = f.OnCreateView (Host.LayoutInflater, container, null);
			f.View = view;
			if (view != null) {
				container?.AddView (view);
				f.AfterView (view);
				f.OnViewCreated (view, null);
			}
			f.OnActivityCreated (null);
		}
	}

	public abstract class FragmentTransaction : Java.Lang.Object {
		public const int TransitFragmentOpen = 4097;

		public abstract FragmentTransaction Add (int containerViewId, Fragment fragment);
		public abstract FragmentTransaction Add (int containerViewId, Fragment fragment, string tag);
		public abstract FragmentTransaction Add (Fragment fragment, string tag);
		public abstract FragmentTransaction Replace (int containerViewId, Fragment fragment);
		public abstract FragmentTransaction Remove (Fragment fragment);
		public abstract FragmentTransaction Attach (Fragment fragment);
		public abstract FragmentTransaction Detach (Fragment fragment);
		public abstract FragmentTransaction AddToBackStack (string name);
		public abstract FragmentTransaction SetTransition (int transit);
		public abstract int Commit ();
		public abstract int CommitAllowingStateLoss ();
		public abstract void CommitNowAllowingStateLoss ();
	}

	internal sealed class Transaction : FragmentTransaction {
		readonly FragmentManagerImpl _fm;
		readonly List<(char Op, int Container, Fragment Fragment, string Tag)> _ops = new List<(char, int, Fragment, string)> ();
		readonly List<List<Fragment>> _replaced = new List<List<Fragment>> ();
		internal bool BackStack;
		bool _committed;

		public Transaction (FragmentManagerImpl fm) { _fm = fm; }

		FragmentTransaction Op (char op, int container, Fragment fragment, string tag)
		{
			_ops.Add ((op, container, fragment ?? throw new ArgumentNullException (nameof (fragment)), tag));
			return this;
		}

		public override FragmentTransaction Add (int containerViewId, Fragment fragment) => Op ('a', containerViewId, fragment, null);
		public override FragmentTransaction Add (int containerViewId, Fragment fragment, string tag) => Op ('a', containerViewId, fragment, tag);
		public override FragmentTransaction Add (Fragment fragment, string tag) => Op ('a', 0, fragment, tag);
		public override FragmentTransaction Replace (int containerViewId, Fragment fragment) => Op ('r', containerViewId, fragment, null);
		public override FragmentTransaction Remove (Fragment fragment) => Op ('d', 0, fragment, null);
		public override FragmentTransaction Attach (Fragment fragment) => Op ('t', 0, fragment, null);
		public override FragmentTransaction Detach (Fragment fragment) => Op ('x', 0, fragment, null);
		/// <summary>
		/// The name is ignored, and popping always takes the last entry, so no back stack entry can
		/// be found by name.
		/// </summary>
		public override FragmentTransaction AddToBackStack (string name) { BackStack = true; return this; }
		/// <summary>
		/// The transition is ignored, so no animation runs.
		/// </summary>
		public override FragmentTransaction SetTransition (int transit) => this;
		/// <summary>
		/// No check on whether the activity's state has been saved, so Commit behaves like
		/// CommitAllowingStateLoss; the support library throws when Commit runs after
		/// OnSaveInstanceState.
		/// </summary>
		public override int Commit () => Commit (false);
		public override int CommitAllowingStateLoss () => Commit (false);
		public override void CommitNowAllowingStateLoss () => Commit (true);

		int Commit (bool now)
		{
			if (_committed)
				throw new InvalidOperationException ("commit already called");
			_committed = true;
			return _fm.Enqueue (this, now);
		}

		internal void Run (bool reverse)
		{
			if (!reverse) {
				_replaced.Clear ();
				foreach (var (op, container, f, tag) in _ops) {
					var removed = new List<Fragment> ();
					switch (op) {
					case 'a': _fm.Add (f, container, tag); break;
					case 'r':
						removed = _fm.Added.Where (x => x.ContainerId == container && x != f).ToList ();
						foreach (var x in removed)
							_fm.Remove (x, BackStack);
						if (!_fm.Added.Contains (f))
							_fm.Add (f, container, tag);
						break;
					case 'd': _fm.Remove (f, BackStack); break;
					case 't': _fm.Attach (f); break;
					case 'x': _fm.Detach (f); break;
					}
					_replaced.Add (removed);
				}
				return;
			}
			for (var i = _ops.Count - 1; i >= 0; i--) {
				var (op, container, f, tag) = _ops [i];
				switch (op) {
				case 'a': _fm.Remove (f, false); break;
				case 'r':
					_fm.Remove (f, false);
					foreach (var x in _replaced [i])
						_fm.Add (x, container, x.FragmentTag);
					break;
				case 'd': _fm.Add (f, f.ContainerId, f.FragmentTag); break;
				case 't': _fm.Detach (f); break;
				case 'x': _fm.Attach (f); break;
				}
			}
		}
	}

	public abstract class FragmentPagerAdapter : Android.Support.V4.View.PagerAdapter {
		readonly FragmentManager _fm;
		FragmentTransaction _tx;

		protected FragmentPagerAdapter (FragmentManager fm) { _fm = fm; }

		public abstract Fragment GetItem (int position);
		public virtual long GetItemId (int position) => position;

		public override void StartUpdate (ViewGroup container)
		{
			if (container.Id == -1)
				throw new InvalidOperationException ("ViewPager with adapter " + GetType ().Name + " requires a view id");
		}

		public override Java.Lang.Object InstantiateItem (ViewGroup container, int position)
		{
			_tx = _tx ?? _fm.BeginTransaction ();
			var name = "android:switcher:" + container.Id + ":" + GetItemId (position);
			var f = _fm.FindFragmentByTag (name);
			if (f != null)
				_tx.Attach (f);
			else {
				f = GetItem (position);
				_tx.Add (container.Id, f, name);
			}
			return f;
		}

		public override void DestroyItem (ViewGroup container, int position, Java.Lang.Object @object)
		{
			_tx = _tx ?? _fm.BeginTransaction ();
			_tx.Detach ((Fragment) @object);
		}

		public override void FinishUpdate (ViewGroup container)
		{
			_tx?.CommitNowAllowingStateLoss ();
			_tx = null;
		}

		public override bool IsViewFromObject (View view, Java.Lang.Object @object) => ((Fragment) @object).View == view;
	}

	public class NotificationCompat : Java.Lang.Object {
		public abstract class Style : Java.Lang.Object {
		}

		public class BigTextStyle : Style {
			internal string Text;
			public BigTextStyle () {}
			public BigTextStyle BigText (string cs) { Text = cs; return this; }
		}

		public class Builder : Java.Lang.Object {
			readonly Notification _n = new Notification ();
			public Builder (Context context) {}
			public Builder SetSmallIcon (int icon) { _n.SmallIcon = icon; return this; }
			public Builder SetLargeIcon (Bitmap icon) { _n.LargeIcon = icon; return this; }
			public Builder SetContentTitle (string title) { _n.Title = title; return this; }
			public Builder SetContentText (string text) { _n.Text = text; return this; }
			public Builder SetContentIntent (PendingIntent intent) { _n.ContentIntent = intent; return this; }
			public Builder SetStyle (Style style) { _n.BigText = (style as BigTextStyle)?.Text; return this; }
			public Notification Build () => new Notification {
				SmallIcon = _n.SmallIcon, LargeIcon = _n.LargeIcon, Title = _n.Title, Text = _n.Text, ContentIntent = _n.ContentIntent, BigText = _n.BigText, Flags = _n.Flags,
			};
		}
	}
}

namespace Android.Support.V4.Content {
	public class FileProvider : ContentProvider {
		// A content:// URI for a file, for an authority the manifest declares a provider for.
		public static Android.Net.Uri GetUriForFile (Context context, string authority, Java.IO.File file)
		{
			if (!Context.Phone.Package.Providers.Contains (authority))
				throw new ArgumentException ("Couldn't find meta-data for provider with authority " + authority);
			// The path is just the file's name under a fixed files segment, so two files with one
			// name in different folders map to one URI; the support library builds the path from
			// the roots configured for the provider and throws for a file outside them.
			var uri = Android.Net.Uri.Parse ("content://" + authority + "/files/" + Uri.EscapeDataString (System.IO.Path.GetFileName (file.Path)));
			context.ContentResolver.Files [uri.ToString ()] = file.AbsolutePath;
			return uri;
		}
	}
}

namespace Android.Support.V4.View {
	public abstract class PagerAdapter : Java.Lang.Object {
		public const int PositionUnchanged = -1;
		public const int PositionNone = -2;
		internal event Action Changed;

		protected PagerAdapter () {}

		public abstract int Count { get; }
		public abstract bool IsViewFromObject (Android.Views.View view, Java.Lang.Object @object);
		public virtual Java.Lang.Object InstantiateItem (ViewGroup container, int position) => throw new NotSupportedException ("Required method instantiateItem was not overridden");
		public virtual void DestroyItem (ViewGroup container, int position, Java.Lang.Object @object) => throw new NotSupportedException ("Required method destroyItem was not overridden");
		public virtual void StartUpdate (ViewGroup container) {}
		public virtual void FinishUpdate (ViewGroup container) {}
		public virtual void SetPrimaryItem (ViewGroup container, int position, Java.Lang.Object @object) {}
		public virtual int GetItemPosition (Java.Lang.Object @object) => PositionUnchanged;
		public virtual Java.Lang.ICharSequence GetPageTitleFormatted (int position) => null;
		public string GetPageTitle (int position) => GetPageTitleFormatted (position)?.ToString ();
		public virtual void NotifyDataSetChanged () => Changed?.Invoke ();
	}

	public class ViewPager : ViewGroup, Android.Widget.IRows {
		PagerAdapter _adapter;
		int _current;
		bool _dirty;
		readonly Dictionary<int, Java.Lang.Object> _items = new Dictionary<int, Java.Lang.Object> ();
		readonly List<IOnPageChangeListener> _listeners = new List<IOnPageChangeListener> ();

		public ViewPager (Context context, IAttributeSet attrs) : base (context, attrs) {}
		protected ViewPager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public event EventHandler<PageSelectedEventArgs> PageSelected;
		/// <summary>
		/// A value below 1 is kept as given, unlike ViewPager, which raises it to 1.
		/// </summary>
		public int OffscreenPageLimit { get; set; } = 1;

		public virtual PagerAdapter Adapter {
			get => _adapter;
			set {
				if (_adapter != null) {
					_adapter.Changed -= Changed;
					_adapter.StartUpdate (this);
					foreach (var item in _items)
						_adapter.DestroyItem (this, item.Key, item.Value);
					_adapter.FinishUpdate (this);
					_items.Clear ();
				}
				_adapter = value;
				_current = 0;
				if (value != null)
					value.Changed += Changed;
				Changed ();
			}
		}

		public virtual int CurrentItem { get => _current; set => SetCurrentItem (value, true); }

		/// <summary>
		/// The smoothScroll flag is ignored and the page changes at once, unlike ViewPager, which
		/// animates a smooth scroll.
		/// </summary>
		public virtual void SetCurrentItem (int item, bool smoothScroll)
		{
			var count = _adapter?.Count ?? 0;
			item = Math.Max (0, Math.Min (count - 1, item));
			if (count == 0 || item == _current)
				return;
			_current = item;
			Changed ();
			foreach (var l in _listeners.ToList ())
				l.OnPageSelected (item);
			PageSelected?.Invoke (this, new PageSelectedEventArgs (item));
		}

		void Changed () { _dirty = true; RequestLayout (); }

		bool Android.Widget.IRows.Dirty => _dirty;

		// Creates the current page and its neighbours, and lets go of the others, as ViewPager does.
		void Android.Widget.IRows.Populate ()
		{
			_dirty = false;
			if (_adapter == null)
				return;
			var count = _adapter.Count;
			_current = Math.Max (0, Math.Min (_current, count - 1));
			int low = _current - OffscreenPageLimit, high = _current + OffscreenPageLimit;
			_adapter.StartUpdate (this);
			foreach (var item in _items.ToList ())
				if (item.Key < low || item.Key > high || item.Key >= count || _adapter.GetItemPosition (item.Value) == PagerAdapter.PositionNone) {
					_adapter.DestroyItem (this, item.Key, item.Value);
					_items.Remove (item.Key);
				}
			for (var p = Math.Max (0, low); p <= Math.Min (count - 1, high); p++)
				if (!_items.ContainsKey (p))
					_items [p] = _adapter.InstantiateItem (this, p);
			if (_items.TryGetValue (_current, out var primary))
				_adapter.SetPrimaryItem (this, _current, primary);
			_adapter.FinishUpdate (this);
		}

		internal override bool ShowsChild (Android.Views.View child) => _adapter != null && _items.TryGetValue (_current, out var o) && _adapter.IsViewFromObject (child, o);
		internal override string Describe () => _adapter == null ? null : _adapter.Count == 0 ? "no pages" : $"page {_current + 1}/{_adapter.Count}";

		public interface IOnPageChangeListener : IJavaObject, IJavaPeerable {
			void OnPageSelected (int position);
		}

		public class PageSelectedEventArgs : EventArgs {
			public PageSelectedEventArgs (int position) { Position = position; }
			public int Position { get; }
		}
	}
}

namespace Android.Support.V4.Widget {
	using View = Android.Views.View;

	public class DrawerLayout : ViewGroup {
		readonly List<IDrawerListener> _listeners = new List<IDrawerListener> ();
		readonly HashSet<View> _open = new HashSet<View> ();

		public DrawerLayout (Context context, IAttributeSet attrs) : base (context, attrs) {}
		protected DrawerLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// The first child is the content; the others are drawers.
		internal View FirstDrawer => GetChildAt (1);

		public virtual void SetDrawerListener (IDrawerListener listener) { _listeners.Clear (); if (listener != null) _listeners.Add (listener); }
		/// <summary>
		/// Does nothing here; on Android this sets the color that shades the content behind an open
		/// drawer.
		/// </summary>
		public virtual void SetScrimColor (int color) {}
		public virtual bool IsDrawerOpen (View drawer) => drawer != null && _open.Contains (drawer);

		// The drawer settles on the next turn of the main looper; then the listeners hear of it.
		public virtual void OpenDrawer (View drawerView)
		{
			// Any view is accepted, unlike DrawerLayout, which throws when the view is not a
			// sliding drawer.
			if (drawerView == null || !_open.Add (drawerView))
				return;
			RequestLayout ();
			// Only OnDrawerOpened and OnDrawerClosed are ever called here; OnDrawerSlide and
			// OnDrawerStateChanged, which DrawerLayout calls as a drawer moves, are never called.
			Context.Phone.Post (() => { foreach (var l in _listeners.ToList ()) l.OnDrawerOpened (drawerView); });
		}

		public virtual void CloseDrawer (View drawerView)
		{
			if (drawerView == null || !_open.Remove (drawerView))
				return;
			RequestLayout ();
			Context.Phone.Post (() => { foreach (var l in _listeners.ToList ()) l.OnDrawerClosed (drawerView); });
		}

		internal override bool ShowsChild (View child) => IndexOfChild (child) == 0 || _open.Contains (child);

		public interface IDrawerListener : IJavaObject, IJavaPeerable {
			void OnDrawerClosed (View drawerView);
			void OnDrawerOpened (View drawerView);
			void OnDrawerSlide (View drawerView, float slideOffset);
			void OnDrawerStateChanged (int newState);
		}
	}

	public class SwipeRefreshLayout : ViewGroup {
		IOnRefreshListener _listener;

		public SwipeRefreshLayout (Context context) : base (context) {}
		public SwipeRefreshLayout (Context context, IAttributeSet attrs) : base (context, attrs) {}
		protected SwipeRefreshLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public event EventHandler Refresh;
		public virtual bool Refreshing { get; set; }
		public virtual void SetOnRefreshListener (IOnRefreshListener listener) => _listener = listener;
		public virtual bool CanChildScrollUp () => ChildCount > 0 && GetChildAt (0).ScrollY > 0;

		// The user pulls the content down: a refresh starts unless the content can still scroll up.
		internal void Pull ()
		{
			if (CanChildScrollUp ())
				return;
			Refreshing = true;
			_listener?.OnRefresh ();
			Refresh?.Invoke (this, EventArgs.Empty);
		}

		internal override string Describe () => Refreshing ? "refreshing" : null;

		public interface IOnRefreshListener : IJavaObject, IJavaPeerable {
			void OnRefresh ();
		}
	}
}

namespace Android.Support.V7.Widget {
	public class Toolbar : ViewGroup {
		string _title;
		public Toolbar (Context context, IAttributeSet attrs) : base (context, attrs) {}
		protected Toolbar (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		public string Title { get => _title; set { _title = value; RequestLayout (); } }
		internal bool ShowTitle = true;
		internal override string Describe () => ShowTitle && _title != null ? "\"" + _title + "\"" : null;
	}
}

namespace Android.Support.V7.App {
	using Toolbar = Android.Support.V7.Widget.Toolbar;

	public abstract class ActionBar : Java.Lang.Object {
		public abstract string Title { get; set; }
		public abstract void SetCustomView (View view, LayoutParams layoutParams);
		public abstract void SetDisplayHomeAsUpEnabled (bool showHomeAsUp);
		public abstract void SetDisplayShowCustomEnabled (bool showCustom);
		public abstract void SetDisplayShowHomeEnabled (bool showHome);
		public abstract void SetDisplayShowTitleEnabled (bool showTitle);
		public abstract void SetDisplayUseLogoEnabled (bool useLogo);

		public class LayoutParams : ViewGroup.MarginLayoutParams {
			public LayoutParams (int width, int height) : base (width, height) {}
		}
	}

	// The app bar: the activity's toolbar when it set one, otherwise the window's own bar.
	internal sealed class AppBar : ActionBar {
		readonly Android.App.Activity _activity;
		readonly Toolbar _toolbar;
		View _custom;
		bool _showCustom;

		public AppBar (Android.App.Activity activity, Toolbar toolbar) { _activity = activity; _toolbar = toolbar; }

		public override string Title {
			get => _toolbar?.Title ?? _activity.Title;
			set { _activity.Title = value; if (_toolbar != null) _toolbar.Title = value; }
		}
		public override void SetCustomView (View view, LayoutParams layoutParams)
		{
			if (_custom != null)
				_toolbar?.RemoveView (_custom);
			_custom = view;
			if (view != null && _toolbar != null) {
				view.ParentGroup?.RemoveView (view);
				_toolbar.AddView (view, layoutParams);
			}
			SetDisplayShowCustomEnabled (_showCustom);
		}
		public override void SetDisplayShowCustomEnabled (bool showCustom)
		{
			_showCustom = showCustom;
			if (_custom != null)
				_custom.Visibility = showCustom ? ViewStates.Visible : ViewStates.Gone;
		}
		public override void SetDisplayShowTitleEnabled (bool showTitle) { if (_toolbar != null) _toolbar.ShowTitle = showTitle; }
		/// <summary>
		/// These three do nothing here, so no up arrow, home icon or logo is shown, unlike the
		/// support library's action bar.
		/// </summary>
		public override void SetDisplayHomeAsUpEnabled (bool showHomeAsUp) {}
		public override void SetDisplayShowHomeEnabled (bool showHome) {}
		public override void SetDisplayUseLogoEnabled (bool useLogo) {}
	}

	public class AppCompatActivity : Android.Support.V4.App.FragmentActivity {
		AppBar _bar;
		public AppCompatActivity () {}
		public virtual void SetSupportActionBar (Toolbar toolbar) => _bar = new AppBar (this, toolbar);
		public virtual ActionBar SupportActionBar => _bar ?? (_bar = new AppBar (this, null));
	}

	public class ActionBarDrawerToggle : Java.Lang.Object, Android.Support.V4.Widget.DrawerLayout.IDrawerListener {
		readonly Android.Support.V4.Widget.DrawerLayout _drawer;

		/// <summary>
		/// Only the layout is kept; the activity and the description resources are ignored.
		/// </summary>
		public ActionBarDrawerToggle (Android.App.Activity activity, Android.Support.V4.Widget.DrawerLayout drawerLayout, int openDrawerContentDescRes, int closeDrawerContentDescRes)
		{
			_drawer = drawerLayout;
		}
		/// <summary>
		/// The toolbar is ignored, so its navigation button does not toggle the drawer as the
		/// support library's toggle makes it do.
		/// </summary>
		public ActionBarDrawerToggle (Android.App.Activity activity, Android.Support.V4.Widget.DrawerLayout drawerLayout, Toolbar toolbar, int openDrawerContentDescRes, int closeDrawerContentDescRes)
			: this (activity, drawerLayout, openDrawerContentDescRes, closeDrawerContentDescRes) {}

		public bool DrawerIndicatorEnabled { get; set; } = true;
		/// <summary>
		/// Does nothing here; the support library's SyncState updates the drawer indicator to match
		/// whether the drawer is open.
		/// </summary>
		public virtual void SyncState () {}
		public virtual void OnConfigurationChanged (Configuration newConfig) {}

		// The home button opens or closes the drawer.
		public virtual bool OnOptionsItemSelected (IMenuItem item)
		{
			if (item == null || item.ItemId != Android.Resource.Id.Home || !DrawerIndicatorEnabled)
				return false;
			// The drawer toggled is the layout's second child, unlike the support library, which
			// toggles the drawer at the start edge.
			var drawer = _drawer.FirstDrawer;
			if (_drawer.IsDrawerOpen (drawer))
				_drawer.CloseDrawer (drawer);
			else
				_drawer.OpenDrawer (drawer);
			return true;
		}

		public virtual void OnDrawerClosed (View drawerView) {}
		public virtual void OnDrawerOpened (View drawerView) {}
		public virtual void OnDrawerSlide (View drawerView, float slideOffset) {}
		public virtual void OnDrawerStateChanged (int newState) {}
	}

	public class AlertDialog : Android.App.Dialog {
		protected internal AlertDialog (Context context) : base (context) {}
		public void SetMessage (string message) => MessageText = message;
		public void SetButton (int whichButton, string text, EventHandler<DialogClickEventArgs> handler) => base.SetButton (whichButton, text, handler);

		public class Builder : Java.Lang.Object {
			readonly Context _context;
			readonly List<(int Which, string Text, EventHandler<DialogClickEventArgs> Handler)> _buttons = new List<(int, string, EventHandler<DialogClickEventArgs>)> ();
			string _title, _message;
			bool _cancelable = true;
			View _view;

			public Builder (Context context) { _context = context; }

			public virtual Builder SetTitle (string title) { _title = title; return this; }
			public virtual Builder SetMessage (string message) { _message = message; return this; }
			public virtual Builder SetCancelable (bool cancelable) { _cancelable = cancelable; return this; }
			public virtual Builder SetPositiveButton (string text, EventHandler<DialogClickEventArgs> handler) { _buttons.Add ((-1, text, handler)); return this; }
			public virtual Builder SetNegativeButton (string text, EventHandler<DialogClickEventArgs> handler) { _buttons.Add ((-2, text, handler)); return this; }

			public virtual AlertDialog Create ()
			{
				var d = new AlertDialog (_context);
				d.SetTitle (_title);
				d.SetMessage (_message);
				d.SetCancelable (_cancelable);
				foreach (var b in _buttons)
					d.SetButton (b.Which, b.Text, b.Handler);
				if (_view != null)
					d.SetContentView (_view);
				return d;
			}

			public virtual AlertDialog Show ()
			{
				var d = Create ();
				d.Show ();
				return d;
			}
		}
	}
}

namespace Android.Support.Constraints {
	public class ConstraintLayout : ViewGroup {
		public ConstraintLayout (Context context, IAttributeSet attrs) : base (context, attrs) {}
		protected ConstraintLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
