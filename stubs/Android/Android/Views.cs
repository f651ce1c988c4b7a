// Stand-in of Mono.Android's Android.Views (views, view groups, windows, layout inflation), Android.Views.Animations and Android.Views.InputMethods (no Android on this machine).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views.Animations;
using Android.Widget;
using Java.Interop;

namespace Android.Views {
	/// <summary>
	/// Imitates Android's view tree in memory. Inflation reads layout XML and builds view objects
	/// through reflection, and views nest through parent links held by view groups. Layout is a
	/// simple pass: each view is placed at a width and reports its height, with frames laying
	/// children over each other and columns stacking them. A window owns a root view that holds the
	/// content frame. Focus and the soft keyboard are kept as recorded flags, and animations jump
	/// to their end on the next post.
	/// </summary>
	public enum ViewStates {
		Visible = 0,
		Invisible = 4,
		Gone = 8,
	}

	[Flags]
	public enum GravityFlags {
		Left = 3,
		Center = 17,
	}

	public enum LayerType {
		Software = 1,
	}

	public enum MeasureSpecMode {
		Unspecified = 0,
		AtMost = int.MinValue,
	}

	[Flags]
	public enum SoftInput {
		StateHidden = 2,
	}

	public interface IViewParent : IJavaObject, IJavaPeerable {
		IViewParent Parent { get; }
	}

	public interface IMenu : IJavaObject, IJavaPeerable {
	}

	public interface IMenuItem : IJavaObject, IJavaPeerable {
		int ItemId { get; }
	}

	internal sealed class MenuItem : Java.Lang.Object, IMenuItem {
		public MenuItem (int id) { ItemId = id; }
		public int ItemId { get; }
	}

	public abstract class ActionMode : Java.Lang.Object {
		public interface ICallback : IJavaObject, IJavaPeerable {
			bool OnActionItemClicked (ActionMode mode, IMenuItem item);
			bool OnCreateActionMode (ActionMode mode, IMenu menu);
			void OnDestroyActionMode (ActionMode mode);
			bool OnPrepareActionMode (ActionMode mode, IMenu menu);
		}
	}

	public class ContextThemeWrapper : ContextWrapper {
		public ContextThemeWrapper () {}
		protected ContextThemeWrapper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		public override void SetTheme (int resid) { base.SetTheme (resid); }
	}

	public sealed class Display : Java.Lang.Object {
		public void GetMetrics (DisplayMetrics outMetrics) => outMetrics.SetTo (Device.Metrics ());
	}

	public interface IWindowManager : IJavaObject, IJavaPeerable {
		Display DefaultDisplay { get; }
	}

	internal sealed class WindowManager : Java.Lang.Object, IWindowManager {
		public Display DefaultDisplay { get; } = new Display ();
	}

	public abstract class Window : Java.Lang.Object {
		internal readonly DecorView Decor;
		internal readonly FrameLayout Content;
		internal readonly IBinder Token = new Android.OS.Binder ();
		internal SoftInput SoftInputMode;

		internal Window (Context context)
		{
			Decor = new DecorView (context, this);
			Decor.SetParams (new ViewGroup.LayoutParams (-1, -1));
			Content = new FrameLayout (context) { Id = Resource.Id.Content, LayoutParameters = new ViewGroup.LayoutParams (-1, -1) };
			Decor.AddView (Content);
		}

		public virtual View DecorView => Decor;
		public virtual void SetSoftInputMode (SoftInput mode) { SoftInputMode = mode; }
	}

	internal sealed class PhoneWindow : Window {
		public PhoneWindow (Context context) : base (context) {}
	}

	// The window's root: the whole screen, with the content below the status bar.
	internal sealed class DecorView : FrameLayout {
		/// <summary>
		/// The content is pushed down by a fixed 72-pixel status bar in this stub, whereas on
		/// Android the inset comes from the system.
		/// </summary>
		internal const int StatusBar = 72;
		internal View Focused;
		public DecorView (Context context, Window window) : base (context) { Owner = window; }
		internal override int Arrange (int width, int height)
		{
			foreach (var c in Children)
				c.Place (0, StatusBar, width, height - StatusBar);
			return height;
		}
	}

	public class View : Java.Lang.Object {
		ViewStates _visibility;
		ViewGroup.LayoutParams _params;
		IOnClickListener _clickListener;
		internal ViewGroup ParentGroup;
		internal Window Owner;

		public View (Context context) { Context = context; }
		public View (Context context, IAttributeSet attrs) : this (context, attrs, 0) {}
		public View (Context context, IAttributeSet attrs, int defStyleAttr) : this (context, attrs, defStyleAttr, 0) {}
		/// <summary>
		/// The defStyleAttr and defStyleRes arguments are ignored here, whereas Android applies the
		/// theme and style defaults they name.
		/// </summary>
		public View (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
		{
			Context = context;
			if (attrs is AttributeSet a)
				ReadAttributes (a);
		}
		protected View (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		internal virtual void ReadAttributes (AttributeSet a)
		{
			if (a.Android ("id") is string id)
				Id = Layouts.IdOf (id, a.Layout);
			var visibility = a.Android ("visibility");
			_visibility = visibility == "gone" ? ViewStates.Gone : visibility == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
			Enabled = a.Android ("enabled") != "false";
			if (a.Android ("tag") is string tag)
				Tag = Layouts.Text (tag);
		}

		public virtual int Id { get; set; } = -1;
		public Context Context { get; private set; }
		public virtual ViewStates Visibility {
			get => _visibility;
			set { if (_visibility != value) { _visibility = value; RequestLayout (); } }
		}
		public virtual bool Enabled { get; set; } = true;
		public virtual Java.Lang.Object Tag { get; set; }
		public IViewParent Parent => ParentGroup;
		public virtual View RootView { get { var v = this; while (v.ParentGroup != null) v = v.ParentGroup; return v; } }
		public virtual ViewGroup.LayoutParams LayoutParameters { get => _params; set { _params = value; RequestLayout (); } }
		internal void SetParams (ViewGroup.LayoutParams p) => _params = p;

		public int Left { get; internal set; }
		public int Top { get; internal set; }
		public int Width { get; internal set; }
		public int Height { get; internal set; }
		public int Bottom => Top + Height;
		public int MeasuredWidth { get; internal set; }
		public int MeasuredHeight { get; internal set; }
		public int ScrollY { get; set; }
		public int PaddingLeft { get; private set; }
		public int PaddingTop { get; private set; }
		public int PaddingRight { get; private set; }
		public int PaddingBottom { get; private set; }
		public virtual Drawable Background { get; set; }
		public virtual bool DrawingCacheEnabled { get; set; }
		public LayerType LayerType { get; private set; }
		public Animation Animation { get; internal set; }
		public bool IsFocused => RootView is DecorView d && d.Focused == this;

		// Where Picasso last loaded an image into this view (stand-in record for tests and the console).
		public string ImageUrl { get; internal set; }

		public bool IsAttachedToWindow => RootView.Owner != null;
		public bool IsShown {
			get {
				for (var v = this; v != null; v = v.ParentGroup)
					if (v.Visibility != ViewStates.Visible)
						return false;
				return IsAttachedToWindow;
			}
		}
		// Shown and not behind a closed drawer or on another pager page: what the user can touch.
		internal bool OnScreen {
			get {
				for (var v = this; v.ParentGroup != null; v = v.ParentGroup)
					if (!v.ParentGroup.ShowsChild (v))
						return false;
				return IsShown;
			}
		}
		public virtual IBinder WindowToken => RootView.Owner?.Token;

		public event EventHandler Click;
		public virtual void SetOnClickListener (IOnClickListener l) => _clickListener = l;
		/// <summary>
		/// The listener and the Click handlers are kept apart here, so both run. In Mono.Android
		/// the Click event is carried by the single click listener, so SetOnClickListener replaces
		/// it.
		/// </summary>
		public virtual bool PerformClick ()
		{
			var handled = _clickListener != null || Click != null;
			_clickListener?.OnClick (this);
			Click?.Invoke (this, EventArgs.Empty);
			return handled;
		}

		public View FindViewById (int id) => id == -1 ? null : Find (v => v.Id == id);
		public T FindViewById<T> (int id) where T : View => (T) FindViewById (id);
		public View FindViewWithTag (Java.Lang.Object tag) => Find (v => SameTag (v.Tag, tag));
		internal virtual View Find (Func<View, bool> match) => match (this) ? this : null;
		static bool SameTag (Java.Lang.Object a, Java.Lang.Object b) =>
			Equals (a, b) || a != null && b != null && a.GetType () == b.GetType () && (a is Java.Lang.String || a is Java.Lang.Integer) && a.ToString () == b.ToString ();

		/// <summary>
		/// This stub returns a new blank bitmap of the view's size, whereas Android draws the
		/// view's content into the cache.
		/// </summary>
		public virtual Bitmap GetDrawingCache (bool autoScale) => DrawingCacheEnabled && Width > 0 && Height > 0 ? Bitmap.CreateBitmap (Width, Height, Bitmap.Config.Argb8888) : null;
		/// <summary>
		/// This does nothing in this stub, whereas Android schedules a redraw of the view.
		/// </summary>
		public virtual void Invalidate () {}
		public virtual void RequestLayout () => Device.Current?.RequestTraversal ();
		public bool Post (Action action) { Context.Phone.Post (action); return true; }

		/// <summary>
		/// Both measure specs are ignored here. The width is taken from the view, else its parent,
		/// else the screen, and the height is laid out unbounded, whereas Android honours the
		/// specs' sizes and modes.
		/// </summary>
		public void Measure (int widthMeasureSpec, int heightMeasureSpec)
		{
			var width = Width > 0 ? Width : (ParentGroup?.Width > 0 ? ParentGroup.Width : Device.Metrics ().WidthPixels);
			MeasuredWidth = width;
			MeasuredHeight = Arrange (width, -1);
		}

		/// <summary>
		/// The view is recorded as focused whether or not it is focusable or shown, and the method
		/// returns false only afterwards. Android refuses such views and leaves focus where it was.
		/// </summary>
		public bool RequestFocus ()
		{
			var decor = RootView as DecorView;
			if (decor != null)
				decor.Focused = this;
			return decor != null && IsShown;
		}
		public bool RequestFocusFromTouch () => RequestFocus ();

		public virtual void SetBackgroundColor (Color color) => Background = new ColorDrawable (color);
		/// <summary>
		/// No resource is loaded here: the background becomes a transparent colour that only
		/// carries the id, whereas Android loads the drawable.
		/// </summary>
		public virtual void SetBackgroundResource (int resid) => Background = new ColorDrawable (Color.Transparent) { ResourceId = resid };
		public virtual void SetLayerType (LayerType layerType, Paint paint) => LayerType = layerType;
		public virtual void SetPadding (int left, int top, int right, int bottom) { PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom; }

		public virtual void StartAnimation (Animation animation)
		{
			Animation = animation;
			Context.Phone.Post (() => animation.Run (this));
		}

		protected virtual void OnFinishInflate () {}
		internal void FinishInflate () => OnFinishInflate ();

		// Lays this view out at (left, top) with the given width; avail is the height it may take (-1: unbounded).
		internal void Place (int left, int top, int width, int avail)
		{
			Left = left; Top = top; Width = width;
			var want = _params?.Height ?? ViewGroup.LayoutParams.WrapContent;
			var height = want >= 0 ? want : want == ViewGroup.LayoutParams.MatchParent && avail >= 0 ? avail : -1;
			var content = Arrange (width, height);
			Height = height >= 0 ? height : content;
			MeasuredWidth = Width; MeasuredHeight = Height;
		}

		// Lays out the content in the given size and answers its natural height.
		internal virtual int Arrange (int width, int height) => 48;

		// What the screen dump shows after the type and id.
		internal virtual string Describe () => null;

		public interface IOnClickListener : IJavaObject, IJavaPeerable {
			void OnClick (View v);
		}

		public sealed class MeasureSpec : Java.Lang.Object {
			public static int MakeMeasureSpec (int size, MeasureSpecMode mode) => (size & 0x3fffffff) | (int) mode;
		}
	}

	public abstract class ViewGroup : View, IViewParent {
		internal readonly List<View> Children = new List<View> ();

		protected ViewGroup (Context context) : base (context) {}
		protected ViewGroup (Context context, IAttributeSet attrs) : base (context, attrs) {}
		protected ViewGroup (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) {}
		protected ViewGroup (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes) {}
		protected ViewGroup (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public int ChildCount => Children.Count;
		public virtual View GetChildAt (int index) => index >= 0 && index < Children.Count ? Children [index] : null;
		public int IndexOfChild (View child) => Children.IndexOf (child);

		public virtual void AddView (View child) => AddView (child, -1);
		public virtual void AddView (View child, int index) => AddView (child, index, child?.LayoutParameters ?? GenerateDefaultLayoutParams ());
		public virtual void AddView (View child, LayoutParams @params) => AddView (child, -1, @params);
		public virtual void AddView (View child, int index, LayoutParams @params) => AddChild (child, index, @params);

		internal void AddChild (View child, int index, LayoutParams p)
		{
			// These errors come out as .NET exceptions here, whereas Mono.Android surfaces Java's
			// IllegalArgumentException and IllegalStateException.
			if (child == null)
				throw new ArgumentNullException (nameof (child), "Cannot add a null child view to a ViewGroup");
			if (child.ParentGroup != null)
				throw new InvalidOperationException ("The specified child already has a parent. You must call removeView() on the child's parent first.");
			child.SetParams (p ?? GenerateDefaultLayoutParams ());
			child.ParentGroup = this;
			if (index < 0 || index > Children.Count)
				Children.Add (child);
			else
				Children.Insert (index, child);
			RequestLayout ();
		}

		public virtual void RemoveView (View view)
		{
			if (view != null && Children.Remove (view)) {
				view.ParentGroup = null;
				RequestLayout ();
			}
		}
		public virtual void RemoveAllViews ()
		{
			foreach (var c in Children)
				c.ParentGroup = null;
			Children.Clear ();
			RequestLayout ();
		}

		protected virtual LayoutParams GenerateDefaultLayoutParams () => NewParams (LayoutParams.WrapContent, LayoutParams.WrapContent);
		internal virtual LayoutParams NewParams (int width, int height) => new MarginLayoutParams (width, height);
		internal virtual bool ShowsChild (View child) => true;

		internal override View Find (Func<View, bool> match)
		{
			if (match (this))
				return this;
			foreach (var c in Children.ToList ())
				if (c.Find (match) is View found)
					return found;
			return null;
		}

		internal static int ChildWidth (View c, int width)
		{
			var w = c.LayoutParameters?.Width ?? LayoutParams.MatchParent;
			return w >= 0 ? Math.Min (w, width) : width;
		}

		// Children on top of each other (a frame).
		internal override int Arrange (int width, int height)
		{
			var max = 0;
			foreach (var c in Children)
				if (c.Visibility != ViewStates.Gone) {
					c.Place (0, 0, ChildWidth (c, width), height);
					max = Math.Max (max, c.Height);
				}
			return max;
		}

		// Children one below the other (a column).
		internal int Stack (int width, int height)
		{
			var y = 0;
			foreach (var c in Children)
				if (c.Visibility != ViewStates.Gone) {
					c.Place (0, y, ChildWidth (c, width), height >= 0 ? Math.Max (0, height - y) : -1);
					y += c.Height;
				}
			return y;
		}

		public class LayoutParams : Java.Lang.Object {
			public const int MatchParent = -1;
			public const int WrapContent = -2;
			public LayoutParams (int width, int height) { Width = width; Height = height; }
			public int Width { get; set; }
			public int Height { get; set; }
		}

		public class MarginLayoutParams : LayoutParams {
			public MarginLayoutParams (int width, int height) : base (width, height) {}
			public int LeftMargin { get; set; }
			public int TopMargin { get; set; }
			public int RightMargin { get; set; }
			public int BottomMargin { get; set; }
			public virtual void SetMargins (int left, int top, int right, int bottom) { LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom; }
		}
	}

	public abstract class LayoutInflater : Java.Lang.Object {
		protected LayoutInflater (Context context) { Context = context; }
		public virtual Context Context { get; }
		public static LayoutInflater From (Context context) => new Inflater (context);
		public virtual View Inflate (int resource, ViewGroup root) => Inflate (resource, root, root != null);
		public virtual View Inflate (int resource, ViewGroup root, bool attachToRoot) => Layouts.Inflate (Context, resource, root, attachToRoot);
	}

	internal sealed class Inflater : LayoutInflater {
		public Inflater (Context context) : base (context) {}
	}

	// A layout tag's attributes, as the view constructors read them.
	internal sealed class AttributeSet : Java.Lang.Object, IAttributeSet {
		internal const string AndroidNs = "http://schemas.android.com/apk/res/android";
		readonly List<XAttribute> _attrs;
		internal readonly string Layout;

		public AttributeSet (XElement e, string layout) { _attrs = e.Attributes ().Where (a => !a.IsNamespaceDeclaration).ToList (); Layout = layout; }

		XAttribute Find (string ns, string name) => _attrs.FirstOrDefault (a => a.Name.LocalName == name && a.Name.NamespaceName == (ns ?? ""));
		internal string Android (string name) => Find (AndroidNs, name)?.Value;

		public string GetAttributeValue (string @namespace, string name) => Find (@namespace, name)?.Value;
		public float GetAttributeFloatValue (string @namespace, string attribute, float defaultValue) =>
			float.TryParse (GetAttributeValue (@namespace, attribute), NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : defaultValue;
		public int GetAttributeIntValue (string @namespace, string attribute, int defaultValue)
		{
			var s = GetAttributeValue (@namespace, attribute);
			if (s == null)
				return defaultValue;
			if (s.StartsWith ("0x", StringComparison.OrdinalIgnoreCase))
				return int.Parse (s.Substring (2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
			return int.TryParse (s, NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? v : defaultValue;
		}
	}

	// Builds views from Resources/layout/*.axml beside the app's assembly.
	internal static class Layouts {
		static readonly Dictionary<string, System.Type> Aliases = new Dictionary<string, System.Type> (StringComparer.OrdinalIgnoreCase) {
			["se.emilsjolander.stickylistheaders.StickyListHeadersListView"] = typeof (com.refractored.components.stickylistheaders.StickyListHeadersListView),
			["com.viewpagerindicator.TabPageIndicator"] = typeof (DK.Ostebaronen.Droid.ViewPagerIndicator.TabPageIndicator),
			["com.viewpagerindicator.CirclePageIndicator"] = typeof (DK.Ostebaronen.Droid.ViewPagerIndicator.CirclePageIndicator),
			["android.support.constraint.ConstraintLayout"] = typeof (Android.Support.Constraints.ConstraintLayout),
		};

		public static View Inflate (Context context, int resource, ViewGroup root, bool attach)
		{
			var package = Context.Phone.Package;
			var name = package.NameOf ("Layout", resource) ?? throw new InvalidOperationException ($"Layout resource 0x{resource:x} is not in Resource.Layout.");
			var xml = package.Layout (name);
			if (xml.Name.LocalName == "merge") {
				if (root == null || !attach)
					throw new InvalidOperationException ($"Layout {name}: <merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
				Children (context, xml, root, name);
				return root;
			}
			var view = Build (context, xml, root, name);
			if (root != null && attach) {
				root.AddView (view);
				return root;
			}
			return view;
		}

		static View Build (Context context, XElement e, ViewGroup parent, string layout)
		{
			var tag = e.Name.LocalName == "view" ? (string) e.Attribute ("class") : e.Name.LocalName;
			var type = TypeOf (tag) ?? throw new InvalidOperationException ($"Layout {layout}: no view class for <{tag}>.");
			var ctor = type.GetConstructor (new[] { typeof (Context), typeof (IAttributeSet) })
				?? throw new InvalidOperationException ($"Layout {layout}: {type.FullName} has no (Context, IAttributeSet) constructor.");
			var attrs = new AttributeSet (e, layout);
			View view;
			try {
				view = (View) ctor.Invoke (new object[] { context, attrs });
			} catch (TargetInvocationException ex) {
				ExceptionDispatchInfo.Capture (ex.InnerException).Throw ();
				throw;
			}
			view.SetParams (Params (attrs, parent));
			if (view is ViewGroup group)
				Children (context, e, group, layout);
			view.FinishInflate ();
			return view;
		}

		static void Children (Context context, XElement e, ViewGroup parent, string layout)
		{
			foreach (var c in e.Elements ()) {
				switch (c.Name.LocalName) {
				case "include":
					var name = RefName ((string) c.Attribute ("layout") ?? throw new InvalidOperationException ($"Layout {layout}: <include> without layout"), "layout", layout);
					var xml = Context.Phone.Package.Layout (name);
					if (xml.Name.LocalName == "merge") {
						Children (context, xml, parent, name);
						break;
					}
					var view = Build (context, xml, parent, name);
					var attrs = new AttributeSet (c, layout);
					if (attrs.Android ("id") is string id)
						view.Id = IdOf (id, layout);
					if (attrs.Android ("layout_width") != null && attrs.Android ("layout_height") != null)
						view.SetParams (Params (attrs, parent));
					if (attrs.Android ("visibility") is string visibility)
						view.Visibility = visibility == "gone" ? ViewStates.Gone : visibility == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
					parent.AddView (view);
					break;
				case "requestFocus":
				case "tag":
					break;
				default:
					parent.AddView (Build (context, c, parent, layout));
					break;
				}
			}
		}

		static ViewGroup.LayoutParams Params (AttributeSet a, ViewGroup parent)
		{
			var p = parent?.NewParams (Dim (a.Android ("layout_width")), Dim (a.Android ("layout_height")))
				?? new ViewGroup.MarginLayoutParams (Dim (a.Android ("layout_width")), Dim (a.Android ("layout_height")));
			if (p is ViewGroup.MarginLayoutParams m) {
				var all = a.Android ("layout_margin");
				m.SetMargins (Dim (a.Android ("layout_marginLeft") ?? all), Dim (a.Android ("layout_marginTop") ?? all),
					Dim (a.Android ("layout_marginRight") ?? all), Dim (a.Android ("layout_marginBottom") ?? all));
			}
			if (p is LinearLayout.LayoutParams l)
				l.Weight = a.GetAttributeFloatValue (AttributeSet.AndroidNs, "layout_weight", 0);
			return p;
		}

		static System.Type TypeOf (string tag)
		{
			if (string.IsNullOrEmpty (tag))
				return null;
			var platform = typeof (View).Assembly;
			var app = Context.Phone.Package.Assembly;
			System.Type type;
			if (!tag.Contains ('.'))
				type = new[] { "Android.Widget.", "Android.Views.", "Android.Webkit." }.Select (ns => platform.GetType (ns + tag)).FirstOrDefault (t => t != null);
			else
				type = (Aliases.TryGetValue (tag, out var alias) ? alias : null)
					?? app.GetType (tag) ?? platform.GetType (tag) ?? app.GetType (tag, false, true) ?? platform.GetType (tag, false, true);
			return type != null && typeof (View).IsAssignableFrom (type) ? type : null;
		}

		// "@+id/x", "@id/x" or "@android:id/x" to the id's value.
		public static int IdOf (string value, string layout)
		{
			if (value.StartsWith ("@android:id/"))
				return Framework (typeof (Resource.Id), value.Substring (12), layout);
			return Context.Phone.Package.Id ("Id", RefName (value, "id", layout), layout);
		}

		static int Framework (System.Type kind, string name, string layout) =>
			(int) (kind.GetFields ().FirstOrDefault (f => string.Equals (f.Name, name.Replace ("_", ""), StringComparison.OrdinalIgnoreCase))
				?? throw new InvalidOperationException ($"Layout {layout}: @android:{kind.Name.ToLowerInvariant ()}/{name} is not in Android.Resource.{kind.Name}.")).GetValue (null);

		// "@kind/name" (or "@+kind/name") to name, checking the kind.
		static string RefName (string value, string kind, string layout)
		{
			var s = value.TrimStart ('@', '+');
			var slash = s.IndexOf ('/');
			if (slash < 0 || s.Substring (0, slash) != kind)
				throw new InvalidOperationException ($"Layout {layout}: '{value}' is not a @{kind} reference.");
			return s.Substring (slash + 1);
		}

		// "@kind/name" to the app's Resource.Kind.name.
		public static int Ref (string value, string layout)
		{
			var s = value.TrimStart ('@', '+');
			var slash = s.IndexOf ('/');
			var kind = s.Substring (0, Math.Max (0, slash));
			kind = kind == "dimen" ? "Dimension" : kind == "anim" ? "Animation" : kind.Length == 0 ? kind : char.ToUpperInvariant (kind [0]) + kind.Substring (1);
			return Context.Phone.Package.Id (kind, s.Substring (slash + 1), layout);
		}

		// A text attribute: a literal or "@string/name".
		public static string Text (string value)
		{
			if (value.StartsWith ("@string/"))
				return Context.Phone.Package.String (value.Substring (8));
			return value.StartsWith ("\\@") ? value.Substring (1) : value.Replace ("\\n", "\n").Replace ("\\'", "'").Replace ("\\\"", "\"");
		}

		// A dimension attribute in pixels (match_parent -1, wrap_content -2).
		public static int Dim (string value)
		{
			if (value == null)
				return 0;
			switch (value) {
			case "match_parent": case "fill_parent": return -1;
			case "wrap_content": return -2;
			}
			if (value.StartsWith ("?"))
				return value.EndsWith ("actionBarSize") ? (int) AppPackage.Pixels ("56dp") : -2;
			if (value.StartsWith ("@dimen/"))
				return (int) Math.Round (Context.Phone.Package.Dimension (value.Substring (7)));
			return (int) Math.Round (AppPackage.Pixels (value));
		}
	}
}

namespace Android.Views.Animations {
	public enum Dimension {
		RelativeToSelf = 1,
	}

	public interface ITimeInterpolator : IJavaObject, IJavaPeerable {
		float GetInterpolation (float input);
	}

	public interface IInterpolator : ITimeInterpolator {
	}

	public class DecelerateInterpolator : Java.Lang.Object, IInterpolator {
		readonly float _factor;
		public DecelerateInterpolator () : this (1f) {}
		public DecelerateInterpolator (float factor) { _factor = factor; }
		public float GetInterpolation (float input) => _factor == 1f ? 1f - (1f - input) * (1f - input) : (float) (1 - Math.Pow (1 - input, 2 * _factor));
	}

	public class Transformation : Java.Lang.Object {
		public float Alpha { get; set; } = 1f;
	}

	// Runs to its end at once: the final transformation is applied and AnimationEnd fires, on the next turn of the main looper.
	public abstract class Animation : Java.Lang.Object {
		protected Animation () {}
		public virtual long Duration { get; set; }
		public virtual bool FillAfter { get; set; }
		public virtual IInterpolator Interpolator { get; set; }
		public event EventHandler<AnimationStartEventArgs> AnimationStart;
		public event EventHandler<AnimationEndEventArgs> AnimationEnd;

		protected virtual void ApplyTransformation (float interpolatedTime, Transformation t) {}
		public virtual bool WillChangeBounds () => true;
		public virtual void Initialize (int width, int height, int parentWidth, int parentHeight) {}

		internal void Run (View view)
		{
			AnimationStart?.Invoke (this, new AnimationStartEventArgs (this));
			Initialize (view.Width, view.Height, view.ParentGroup?.Width ?? 0, view.ParentGroup?.Height ?? 0);
			ApplyTransformation (Interpolator?.GetInterpolation (1f) ?? 1f, new Transformation ());
			if (view.Animation == this && !FillAfter)
				view.Animation = null;
			AnimationEnd?.Invoke (this, new AnimationEndEventArgs (this));
		}

		public class AnimationStartEventArgs : EventArgs {
			public AnimationStartEventArgs (Animation animation) { Animation = animation; }
			public Animation Animation { get; }
		}

		public class AnimationEndEventArgs : EventArgs {
			public AnimationEndEventArgs (Animation animation) { Animation = animation; }
			public Animation Animation { get; }
		}
	}

	public class AlphaAnimation : Animation {
		public AlphaAnimation (float fromAlpha, float toAlpha) { ToAlpha = toAlpha; }
		internal float ToAlpha { get; }
		protected override void ApplyTransformation (float interpolatedTime, Transformation t) => t.Alpha = ToAlpha;
	}

	public class ScaleAnimation : Animation {
		/// <summary>
		/// Every argument is dropped here, so the animation does nothing beyond firing its start
		/// and end events.
		/// </summary>
		public ScaleAnimation (float fromX, float toX, float fromY, float toY, Dimension pivotXType, float pivotXValue, Dimension pivotYType, float pivotYValue) {}
	}

	public class TranslateAnimation : Animation {
		public TranslateAnimation (float fromXDelta, float toXDelta, float fromYDelta, float toYDelta) {}
	}

	public class AnimationUtils : Java.Lang.Object {
		/// <summary>
		/// Only the fade-in and fade-out ids are known to this stub, and any other id throws.
		/// Android loads any anim resource and throws its own not-found exception only for missing
		/// ones.
		/// </summary>
		public static Animation LoadAnimation (Context context, int id)
		{
			switch (id) {
			case Resource.Animation.FadeIn: return new AlphaAnimation (0, 1);
			case Resource.Animation.FadeOut: return new AlphaAnimation (1, 0);
			}
			throw new InvalidOperationException ($"Resources$NotFoundException: animation resource ID #0x{id:x}");
		}
	}
}

namespace Android.Views.InputMethods {
	[Flags]
	public enum HideSoftInputFlags {
		None = 0,
	}

	[Flags]
	public enum ShowFlags {
		Implicit = 1,
		Forced = 2,
	}

	// The soft keyboard: shown or hidden.
	public sealed class InputMethodManager : Java.Lang.Object {
		internal bool Shown;
		public bool IsAcceptingText => Shown;
		/// <summary>
		/// The window token and flags are ignored in this stub, and the keyboard is hidden for any
		/// token, whereas Android only acts when the token belongs to the window being served.
		/// </summary>
		public bool HideSoftInputFromWindow (IBinder windowToken, HideSoftInputFlags flags) { var was = Shown; Shown = false; return was; }
		/// <summary>
		/// This stub always reports success and ignores the view and flags, whereas Android's
		/// answer depends on whether the view is the one currently served.
		/// </summary>
		public bool ShowSoftInput (View view, ShowFlags flags) { Shown = true; return true; }
		public void ToggleSoftInput (ShowFlags showFlags, HideSoftInputFlags hideFlags) => Shown = !Shown;
	}
}
