// Stand-in of Mono.Android's Android.Widget: views that hold their state and raise their events, adapter views that take their rows from the adapter (no Android on this machine).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Java.Interop;

namespace Android.Widget {
	public enum Orientation {
		Horizontal = 0,
		Vertical = 1,
	}

	public enum ToastLength {
		Short = 0,
		Long = 1,
	}

	public class Toast : Java.Lang.Object {
		readonly string _text;
		Toast (string text) { _text = text; }
		public static Toast MakeText (Context context, string text, ToastLength duration) =>
			context == null ? throw new NullReferenceException ("Attempt to invoke virtual method 'Context.getResources()' on a null object reference") : new Toast (text);
		/// <summary>
		/// Show only appends the text to the phone's toast list in this stub and draws nothing,
		/// unlike Android, which displays the toast on screen for its duration.
		/// </summary>
		public virtual void Show () => Context.Phone.Toasts.Add (_text);
	}

	public class FrameLayout : ViewGroup {
		public FrameLayout (Context context) : base (context) {}
		public FrameLayout (Context context, IAttributeSet attrs) : base (context, attrs) {}
		public FrameLayout (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) {}
		protected FrameLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	public class AbsoluteLayout : ViewGroup {
		public AbsoluteLayout (Context context, IAttributeSet attrs) : base (context, attrs) {}
		protected AbsoluteLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	public class LinearLayout : ViewGroup {
		public LinearLayout (Context context) : base (context) {}
		public LinearLayout (Context context, IAttributeSet attrs) : base (context, attrs) {}
		public LinearLayout (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) {}
		protected LinearLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		internal override void ReadAttributes (AttributeSet a)
		{
			base.ReadAttributes (a);
			Orientation = a.Android ("orientation") == "vertical" ? Orientation.Vertical : Orientation.Horizontal;
		}

		public virtual Orientation Orientation { get; set; }
		internal override ViewGroup.LayoutParams NewParams (int width, int height) => new LayoutParams (width, height);

		internal override int Arrange (int width, int height)
		{
			if (Orientation == Orientation.Vertical)
				return Stack (width, height);
			var shown = Children.Where (c => c.Visibility != ViewStates.Gone).ToList ();
			int x = 0, max = 0;
			foreach (var c in shown) {
				// A child with no layout params or a negative width (MatchParent or WrapContent)
				// gets an equal share, width / shown.Count, so 300 across three such children
				// gives 100 each; content and weight are not looked at here, unlike Android, which
				// measures wrap_content children and shares leftover space by layout_weight.
				var w = c.LayoutParameters?.Width >= 0 ? Math.Min (c.LayoutParameters.Width, width) : width / shown.Count;
				c.Place (x, 0, w, height);
				x += w;
				max = Math.Max (max, c.Height);
			}
			return max;
		}

		public new class LayoutParams : ViewGroup.MarginLayoutParams {
			public LayoutParams (int width, int height) : base (width, height) {}
			public GravityFlags Gravity { get; set; }
			public float Weight { get; set; }
		}
	}

	public class RelativeLayout : ViewGroup {
		public RelativeLayout (Context context) : base (context) {}
		public RelativeLayout (Context context, IAttributeSet attrs) : base (context, attrs) {}
		protected RelativeLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		internal override ViewGroup.LayoutParams NewParams (int width, int height) => new LayoutParams (width, height);

		public new class LayoutParams : ViewGroup.MarginLayoutParams {
			public LayoutParams (int width, int height) : base (width, height) {}
		}
	}

	public class ScrollView : FrameLayout {
		public ScrollView (Context context) : base (context) {}
		public ScrollView (Context context, IAttributeSet attrs) : base (context, attrs) {}
		public ScrollView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) {}
		protected ScrollView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		internal override int Arrange (int width, int height) => base.Arrange (width, -1);
	}

	public class HorizontalScrollView : FrameLayout {
		public HorizontalScrollView (Context context, IAttributeSet attrs) : base (context, attrs) {}
		protected HorizontalScrollView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	public class ProgressBar : View {
		public ProgressBar (Context context) : base (context) {}
		public ProgressBar (Context context, IAttributeSet attrs) : base (context, attrs) {}
		protected ProgressBar (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	public class ImageView : View {
		public ImageView (Context context) : base (context) {}
		public ImageView (Context context, IAttributeSet attrs) : base (context, attrs) {}
		protected ImageView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		internal override void ReadAttributes (AttributeSet a)
		{
			base.ReadAttributes (a);
			// Only @drawable/ references are read from android:src in this stub; Android also
			// accepts other drawable references such as @mipmap/ or @color/.
			if (a.Android ("src") is string src && src.StartsWith ("@drawable/"))
				SetImageResource (Layouts.Ref (src, a.Layout));
		}

		public Drawable Drawable { get; private set; }
		/// <summary>
		/// No drawable is loaded: the image becomes a transparent ColorDrawable tagged with the
		/// resource id, unlike Android, which inflates or decodes the drawable resource.
		/// </summary>
		public virtual void SetImageResource (int resId) => Drawable = new ColorDrawable (Color.Transparent) { ResourceId = resId };
		public virtual void SetImageDrawable (Drawable drawable) => Drawable = drawable;

		internal override string Describe ()
		{
			var parts = new List<string> ();
			if (Drawable?.ResourceId > 0)
				parts.Add ("src=" + (Context.Phone.Package.NameOf ("Drawable", Drawable.ResourceId) ?? Drawable.ResourceId.ToString ()));
			else if (Drawable is BitmapDrawable b && b.Bitmap != null)
				parts.Add ($"bitmap={b.Bitmap.Width}x{b.Bitmap.Height}");
			if (ImageUrl != null)
				parts.Add ("url=" + ImageUrl);
			return string.Join (" ", parts);
		}
	}

	public class ImageButton : ImageView {
		public ImageButton (Context context, IAttributeSet attrs) : base (context, attrs) {}
		protected ImageButton (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	public class TextView : View {
		string _text = "";
		float _textSize = 42;
		int _maxLength = int.MaxValue;
		readonly List<ITextWatcher> _watchers = new List<ITextWatcher> ();

		public TextView (Context context) : base (context) {}
		public TextView (Context context, IAttributeSet attrs) : base (context, attrs) {}
		protected TextView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		internal override void ReadAttributes (AttributeSet a)
		{
			base.ReadAttributes (a);
			if (a.Android ("text") is string text)
				_text = Layouts.Text (text);
			if (a.Android ("hint") is string hint)
				Hint = Layouts.Text (hint);
			if (a.Android ("maxLength") is string max)
				_maxLength = int.Parse (max);
		}

		public event EventHandler<TextChangedEventArgs> BeforeTextChanged;
		public event EventHandler<TextChangedEventArgs> TextChanged;
		public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

		// Setting the text tells the text watchers, as Android does.
		public string Text {
			get => _text;
			set {
				var old = _text;
				value = value ?? "";
				if (value.Length > _maxLength) // android:maxLength filters the text, as Android's LengthFilter does
					value = value.Substring (0, _maxLength);
				var before = new CharSequence (old);
				foreach (var w in _watchers.ToList ())
					w.BeforeTextChanged (before, 0, old.Length, value.Length);
				BeforeTextChanged?.Invoke (this, new TextChangedEventArgs (before, 0, old.Length, value.Length));
				_text = value;
				var now = new CharSequence (value);
				foreach (var w in _watchers.ToList ())
					w.OnTextChanged (now, 0, old.Length, value.Length);
				TextChanged?.Invoke (this, new TextChangedEventArgs (now, 0, old.Length, value.Length));
				foreach (var w in _watchers.ToList ())
					w.AfterTextChanged (now);
				AfterTextChanged?.Invoke (this, new AfterTextChangedEventArgs (now));
				RequestLayout ();
			}
		}
		public Java.Lang.ICharSequence TextFormatted { get => new CharSequence (_text); set => Text = value?.ToString (); }
		public string Hint { get; set; }
		public void AddTextChangedListener (ITextWatcher watcher) => _watchers.Add (watcher);

		public int TextAppearance { get; private set; }
		/// <summary>
		/// Only the resource id is kept; the style's color, size and font are not applied to the
		/// view, unlike Android, which applies them.
		/// </summary>
		public virtual void SetTextAppearance (Context context, int resId) => TextAppearance = resId;
		public Color TextColor { get; private set; }
		public virtual void SetTextColor (Color color) => TextColor = color;
		public virtual float TextSize { get => _textSize; set => SetTextSize (ComplexUnitType.Sp, value); }
		public virtual void SetTextSize (ComplexUnitType unit, float size) => _textSize = TypedValue.ApplyDimension (unit, size, Device.Metrics ());
		public Typeface Typeface { get; set; }
		public virtual void SetTypeface (Typeface tf, TypefaceStyle style) => Typeface = Typeface.Create (tf, style);
		public virtual GravityFlags Gravity { get; set; }
		public virtual InputTypes InputType { get; set; }
		public IMovementMethod MovementMethod { get; set; }

		/// <summary>
		/// Height is 48 per line, counted from line breaks, so "a\nb" gives 96; text size, font and
		/// wrapping at the given width are ignored, unlike Android, which measures the laid-out
		/// text.
		/// </summary>
		internal override int Arrange (int width, int height) => 48 * (1 + _text.Count (c => c == '\n'));
		internal override string Describe () => "\"" + _text.Replace ("\n", "\\n") + "\"";
	}

	public class EditText : TextView {
		public EditText (Context context) : base (context) {}
		public EditText (Context context, IAttributeSet attrs) : base (context, attrs) {}
		protected EditText (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		/// <summary>
		/// Selects nothing and keeps no selection, unlike Android, which selects the whole text.
		/// </summary>
		public void SelectAll () {}
	}

	public class Button : TextView {
		public Button (Context context) : base (context) {}
		public Button (Context context, IAttributeSet attrs) : base (context, attrs) {}
		protected Button (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	public abstract class CompoundButton : Button {
		bool _checked;
		protected CompoundButton (Context context) : base (context) {}
		protected CompoundButton (Context context, IAttributeSet attrs) : base (context, attrs) {}
		protected CompoundButton (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		internal override void ReadAttributes (AttributeSet a)
		{
			base.ReadAttributes (a);
			_checked = a.Android ("checked") == "true";
		}

		public event EventHandler<CheckedChangeEventArgs> CheckedChange;
		public virtual bool Checked {
			get => _checked;
			set {
				if (_checked == value)
					return;
				_checked = value;
				CheckedChange?.Invoke (this, new CheckedChangeEventArgs (value));
			}
		}
		public virtual void Toggle () => Checked = !Checked;
		public override bool PerformClick ()
		{
			Toggle ();
			return base.PerformClick ();
		}
		internal override string Describe () => (Checked ? "(x) " : "( ) ") + base.Describe ();

		public class CheckedChangeEventArgs : EventArgs {
			public CheckedChangeEventArgs (bool isChecked) { IsChecked = isChecked; }
			public bool IsChecked { get; }
		}
	}

	public class RadioButton : CompoundButton {
		public RadioButton (Context context, IAttributeSet attrs) : base (context, attrs) {}
		protected RadioButton (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		public override void Toggle () { if (!Checked) Checked = true; }
	}

	public class NumberPicker : LinearLayout {
		// Named as in Android, for code that reaches them by reflection.
		Paint mSelectorWheelPaint = new Paint ();
		Drawable mSelectionDivider = new ColorDrawable (Color.Gray);
		readonly EditText _input;
		int _value, _min, _max;
		string[] _displayed;

		public NumberPicker (Context context) : this (context, null) {}
		public NumberPicker (Context context, IAttributeSet attrs) : this (context, attrs, 0) {}
		public NumberPicker (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr)
		{
			_input = new EditText (context);
			AddView (_input);
			Show ();
		}

		public event EventHandler<ValueChangeEventArgs> ValueChanged;
		/// <summary>
		/// Negative bounds are taken as they are here, unlike Android, whose setMinValue and
		/// setMaxValue throw for a value below zero.
		/// </summary>
		public virtual int MinValue { get => _min; set { _min = value; if (_max < _min) _max = _min; _value = Math.Max (_value, _min); Show (); } }
		public virtual int MaxValue { get => _max; set { _max = value; if (_min > _max) _min = _max; _value = Math.Min (_value, _max); Show (); } }
		public bool WrapSelectorWheel => _max - _min > 5;
		public virtual int Value { get => _value; set { _value = Wrap (value); Show (); } }
		public virtual void SetDisplayedValues (string[] displayedValues) { _displayed = displayedValues; Show (); }
		public string[] GetDisplayedValues () => _displayed;

		int Wrap (int v)
		{
			if (!WrapSelectorWheel)
				return Math.Max (_min, Math.Min (_max, v));
			var range = _max - _min + 1;
			return _min + (((v - _min) % range) + range) % range;
		}

		void Show ()
		{
			if (_input != null)
				_input.Text = _displayed == null ? _value.ToString (CultureInfo.InvariantCulture) : _displayed [_value - _min];
		}

		// The user turns the wheel to a value.
		internal void Turn (int value)
		{
			var old = _value;
			Value = value;
			if (old != _value)
				ValueChanged?.Invoke (this, new ValueChangeEventArgs (old, _value));
		}

		internal override string Describe () => $"value={_value} \"{_input?.Text}\"";

		public class ValueChangeEventArgs : EventArgs {
			public ValueChangeEventArgs (int oldVal, int newVal) { OldVal = oldVal; NewVal = newVal; }
			public int OldVal { get; }
			public int NewVal { get; }
		}
	}

	public interface IAdapter : IJavaObject, IJavaPeerable {
		int Count { get; }
		bool HasStableIds { get; }
		bool IsEmpty { get; }
		int ViewTypeCount { get; }
		Java.Lang.Object GetItem (int position);
		long GetItemId (int position);
		int GetItemViewType (int position);
		View GetView (int position, View convertView, ViewGroup parent);
	}

	public interface IListAdapter : IAdapter {
		bool AreAllItemsEnabled ();
		bool IsEnabled (int position);
	}

	public interface ISpinnerAdapter : IAdapter {
		View GetDropDownView (int position, View convertView, ViewGroup parent);
	}

	public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter {
		internal event Action Changed;
		protected BaseAdapter () {}

		public abstract int Count { get; }
		public abstract Java.Lang.Object GetItem (int position);
		public abstract long GetItemId (int position);
		public abstract View GetView (int position, View convertView, ViewGroup parent);
		public virtual int GetItemViewType (int position) => 0;
		public virtual int ViewTypeCount => 1;
		public virtual bool HasStableIds => false;
		public virtual bool IsEmpty => Count == 0;
		public virtual bool AreAllItemsEnabled () => true;
		public virtual bool IsEnabled (int position) => true;
		public virtual View GetDropDownView (int position, View convertView, ViewGroup parent) => GetView (position, convertView, parent);
		public virtual void NotifyDataSetChanged () => Changed?.Invoke ();
	}

	public abstract class BaseAdapter<T> : BaseAdapter {
		protected BaseAdapter () {}
		public abstract T this [int position] { get; }
		public override Java.Lang.Object GetItem (int position) => this [position] as Java.Lang.Object;
	}

	public class ArrayAdapter : BaseAdapter {
		readonly Context _context;
		readonly int _resource;
		internal readonly List<object> Objects;

		internal ArrayAdapter (Context context, int resource, IEnumerable<object> objects)
		{
			_context = context;
			_resource = resource;
			Objects = objects.ToList ();
		}

		public override int Count => Objects.Count;
		public override Java.Lang.Object GetItem (int position) => Objects [position] is Java.Lang.Object o ? o : (Java.Lang.Object) Objects [position]?.ToString ();
		public override long GetItemId (int position) => position;
		public virtual void Clear () { Objects.Clear (); NotifyDataSetChanged (); }

		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			var view = convertView ?? LayoutInflater.From (_context).Inflate (_resource, parent, false);
			// A root that is not a TextView throws InvalidOperationException in this stub, where
			// Android throws IllegalStateException with this message.
			var text = view as TextView ?? throw new InvalidOperationException ("ArrayAdapter requires the resource ID to be a TextView");
			text.Text = Objects [position]?.ToString ();
			return view;
		}
	}

	public class ArrayAdapter<T> : ArrayAdapter {
		public ArrayAdapter (Context context, int textViewResourceId, IList<T> objects) : base (context, textViewResourceId, objects.Cast<object> ()) {}
		public void AddAll (ICollection<T> collection) { Objects.AddRange (collection.Cast<object> ()); NotifyDataSetChanged (); }
	}

	public interface IExpandableListAdapter : IJavaObject, IJavaPeerable {
		int GroupCount { get; }
		bool HasStableIds { get; }
		Java.Lang.Object GetChild (int groupPosition, int childPosition);
		long GetChildId (int groupPosition, int childPosition);
		int GetChildrenCount (int groupPosition);
		View GetChildView (int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
		Java.Lang.Object GetGroup (int groupPosition);
		long GetGroupId (int groupPosition);
		View GetGroupView (int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
		bool IsChildSelectable (int groupPosition, int childPosition);
		void OnGroupCollapsed (int groupPosition);
		void OnGroupExpanded (int groupPosition);
	}

	public abstract class BaseExpandableListAdapter : Java.Lang.Object, IExpandableListAdapter {
		internal event Action Changed;
		protected BaseExpandableListAdapter () {}

		public abstract int GroupCount { get; }
		public abstract bool HasStableIds { get; }
		public abstract Java.Lang.Object GetChild (int groupPosition, int childPosition);
		public abstract long GetChildId (int groupPosition, int childPosition);
		public abstract int GetChildrenCount (int groupPosition);
		public abstract View GetChildView (int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
		public abstract Java.Lang.Object GetGroup (int groupPosition);
		public abstract long GetGroupId (int groupPosition);
		public abstract View GetGroupView (int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
		public abstract bool IsChildSelectable (int groupPosition, int childPosition);
		public virtual void OnGroupCollapsed (int groupPosition) {}
		public virtual void OnGroupExpanded (int groupPosition) {}
		public virtual void NotifyDataSetChanged () => Changed?.Invoke ();
	}

	// Views whose children come from an adapter, made on the layout pass after the data changed.
	internal interface IRows {
		bool Dirty { get; }
		void Populate ();
	}

	public abstract class AdapterView : ViewGroup, IRows {
		internal bool Dirty;
		bool IRows.Dirty => Dirty;
		void IRows.Populate () => Populate ();
		protected AdapterView (Context context) : base (context) {}
		protected AdapterView (Context context, IAttributeSet attrs) : base (context, attrs) {}
		protected AdapterView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) {}
		protected AdapterView (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes) {}
		protected AdapterView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public event EventHandler<ItemClickEventArgs> ItemClick;
		internal abstract IAdapter RawAdapter { get; }
		public virtual int Count => RawAdapter?.Count ?? 0;

		public virtual bool PerformItemClick (View view, int position, long id)
		{
			if (ItemClick == null)
				return false;
			ItemClick (this, new ItemClickEventArgs (this, view, position, id));
			return true;
		}

		public override void AddView (View child, int index, ViewGroup.LayoutParams @params) =>
			throw new NotSupportedException ("addView(View, LayoutParams) is not supported in AdapterView");

		// Rows are asked for on the layout pass after the data changed.
		internal void DataChanged () { Dirty = true; RequestLayout (); }
		internal virtual void Populate () => Dirty = false;
		// Taps the row at this position (as the list counts positions).
		internal virtual void Click (int position) => throw new InvalidOperationException (GetType ().Name + " has no rows to tap.");

		internal void SetRows (IList<View> rows)
		{
			foreach (var c in Children)
				c.ParentGroup = null;
			Children.Clear ();
			foreach (var r in rows)
				if (r != null) {
					r.ParentGroup?.RemoveView (r);
					AddChild (r, -1, r.LayoutParameters ?? NewParams (LayoutParams.MatchParent, LayoutParams.WrapContent));
				}
		}

		internal override int Arrange (int width, int height) => Stack (width, -1);

		public class ItemClickEventArgs : EventArgs {
			public ItemClickEventArgs (AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
			public AdapterView Parent { get; }
			public View View { get; }
			public int Position { get; }
			public long Id { get; }
		}
	}

	public abstract class AdapterView<T> : AdapterView where T : IAdapter {
		protected AdapterView (Context context) : base (context) {}
		protected AdapterView (Context context, IAttributeSet attrs) : base (context, attrs) {}
		protected AdapterView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) {}
		protected AdapterView (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes) {}
		protected AdapterView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		public abstract T Adapter { get; set; }
		internal override IAdapter RawAdapter => Adapter;
	}

	public abstract class AbsListView : AdapterView<IListAdapter> {
		protected AbsListView (Context context) : base (context) {}
		protected AbsListView (Context context, IAttributeSet attrs) : base (context, attrs) {}
		protected AbsListView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) {}
		protected AbsListView (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes) {}
		protected AbsListView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public event EventHandler<ScrollEventArgs> Scroll;
		public int CheckedItemPosition { get; private set; } = -1;
		/// <summary>
		/// The position is recorded whatever the choice mode, unlike Android, which ignores
		/// setItemChecked while the choice mode is none, as it is by default.
		/// </summary>
		public virtual void SetItemChecked (int position, bool value)
		{
			if (value)
				CheckedItemPosition = position;
			else if (CheckedItemPosition == position)
				CheckedItemPosition = -1;
		}

		internal override ViewGroup.LayoutParams NewParams (int width, int height) => new LayoutParams (width, height);
		/// <summary>
		/// Every row counts as visible here, first visible 0 and visible count equal to the total,
		/// since nothing scrolls; Android reports only the rows on screen.
		/// </summary>
		internal void RaiseScroll () => Scroll?.Invoke (this, new ScrollEventArgs (this, 0, ChildCount, ChildCount));

		public new class LayoutParams : ViewGroup.LayoutParams {
			public LayoutParams (int w, int h) : base (w, h) {}
		}

		public class ScrollEventArgs : EventArgs {
			public ScrollEventArgs (AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount)
			{
				View = view; FirstVisibleItem = firstVisibleItem; VisibleItemCount = visibleItemCount; TotalItemCount = totalItemCount;
			}
			public AbsListView View { get; }
			public int FirstVisibleItem { get; }
			public int VisibleItemCount { get; }
			public int TotalItemCount { get; }
		}
	}

	public class ListView : AbsListView {
		IListAdapter _adapter;
		readonly List<View> _headers = new List<View> (), _footers = new List<View> ();
		List<(View View, int Type)> _items = new List<(View, int)> ();

		public ListView (Context context) : base (context) {}
		public ListView (Context context, IAttributeSet attrs) : base (context, attrs) {}
		public ListView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) {}
		public ListView (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes) {}
		protected ListView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public override IListAdapter Adapter {
			get => _adapter;
			set {
				if (_adapter is BaseAdapter old)
					old.Changed -= DataChanged;
				_adapter = value;
				if (value is BaseAdapter now)
					now.Changed += DataChanged;
				_items = new List<(View, int)> ();
				DataChanged ();
			}
		}
		public Drawable Divider { get; set; }
		public virtual void AddHeaderView (View v) { _headers.Add (v); DataChanged (); }
		public virtual void AddFooterView (View v) { _footers.Add (v); DataChanged (); }

		/// <summary>
		/// Every adapter row is built on each pass, unlike Android, which asks only for the rows
		/// that fit on screen; an old row view is passed back as convertView only when it had the
		/// same position and the same view type.
		/// </summary>
		internal override void Populate ()
		{
			base.Populate ();
			var items = new List<(View, int)> ();
			if (_adapter != null)
				for (var i = 0; i < _adapter.Count; i++) {
					var type = _adapter.GetItemViewType (i);
					var convert = i < _items.Count && _items [i].Type == type ? _items [i].View : null;
					items.Add ((_adapter.GetView (i, convert, this), type));
				}
			_items = items;
			SetRows (_headers.Concat (items.Select (x => x.Item1)).Concat (_footers).ToList ());
			RaiseScroll ();
		}

		internal override void Click (int position)
		{
			var row = GetChildAt (position) ?? throw new ArgumentOutOfRangeException (nameof (position), $"{GetType ().Name} has {ChildCount} rows.");
			var item = position - _headers.Count;
			var isItem = item >= 0 && item < _items.Count;
			if (row.Enabled && row.PerformClick ()) // a row with its own click listener takes the tap, as on Android
				return;
			if (!row.Enabled || isItem && !_adapter.IsEnabled (item))
				return;
			PerformItemClick (row, position, isItem ? _adapter.GetItemId (item) : -1);
		}
	}

	public class ExpandableListView : ListView {
		IExpandableListAdapter _adapter;
		readonly HashSet<int> _expanded = new HashSet<int> ();
		readonly Dictionary<(int, int), View> _rows = new Dictionary<(int, int), View> ();
		List<(int Group, int Child)> _flat = new List<(int, int)> ();

		public ExpandableListView (Context context) : base (context) {}
		public ExpandableListView (Context context, IAttributeSet attrs) : base (context, attrs) {}

		public event EventHandler<ChildClickEventArgs> ChildClick;
		public event EventHandler<GroupClickEventArgs> GroupClick;
		public event EventHandler<GroupExpandEventArgs> GroupExpand;
		public event EventHandler<GroupCollapseEventArgs> GroupCollapse;

		public virtual void SetAdapter (IExpandableListAdapter adapter)
		{
			if (_adapter is BaseExpandableListAdapter old)
				old.Changed -= DataChanged;
			_adapter = adapter;
			if (adapter is BaseExpandableListAdapter now)
				now.Changed += DataChanged;
			_rows.Clear ();
			_expanded.Clear ();
			DataChanged ();
		}

		public bool IsGroupExpanded (int groupPosition) => _expanded.Contains (groupPosition);
		public bool ExpandGroup (int groupPosition) => ExpandGroup (groupPosition, false);
		public bool ExpandGroup (int groupPosition, bool animate)
		{
			if (!_expanded.Add (groupPosition))
				return false;
			_adapter?.OnGroupExpanded (groupPosition);
			GroupExpand?.Invoke (this, new GroupExpandEventArgs (groupPosition));
			DataChanged ();
			return true;
		}
		public bool CollapseGroup (int groupPosition)
		{
			if (!_expanded.Remove (groupPosition))
				return false;
			_adapter?.OnGroupCollapsed (groupPosition);
			GroupCollapse?.Invoke (this, new GroupCollapseEventArgs (groupPosition));
			DataChanged ();
			return true;
		}

		/// <summary>
		/// All groups, and every child of each expanded group, are built at once, unlike Android,
		/// which builds only the rows on screen.
		/// </summary>
		internal override void Populate ()
		{
			if (_adapter == null) {
				base.Populate ();
				return;
			}
			Dirty = false;
			var flat = new List<(int, int)> ();
			var rows = new List<View> ();
			for (var g = 0; g < _adapter.GroupCount; g++) {
				var expanded = _expanded.Contains (g);
				rows.Add (_rows [(g, -1)] = _adapter.GetGroupView (g, expanded, _rows.TryGetValue ((g, -1), out var gv) ? gv : null, this));
				flat.Add ((g, -1));
				var n = expanded ? _adapter.GetChildrenCount (g) : 0;
				for (var c = 0; c < n; c++) {
					rows.Add (_rows [(g, c)] = _adapter.GetChildView (g, c, c == n - 1, _rows.TryGetValue ((g, c), out var cv) ? cv : null, this));
					flat.Add ((g, c));
				}
			}
			_flat = flat;
			SetRows (rows);
			RaiseScroll ();
		}

		internal override void Click (int position)
		{
			if (_adapter == null) {
				base.Click (position);
				return;
			}
			if (position < 0 || position >= _flat.Count)
				throw new ArgumentOutOfRangeException (nameof (position), $"{GetType ().Name} has {_flat.Count} rows.");
			var (g, c) = _flat [position];
			var row = GetChildAt (position);
			if (c < 0) {
				var e = new GroupClickEventArgs (this, row, g, _adapter.GetGroupId (g)) { Handled = GroupClick != null };
				GroupClick?.Invoke (this, e);
				if (!e.Handled && !CollapseGroup (g))
					ExpandGroup (g);
			} else if (_adapter.IsChildSelectable (g, c))
				ChildClick?.Invoke (this, new ChildClickEventArgs (this, row, g, c, _adapter.GetChildId (g, c)) { Handled = true });
		}

		public class ChildClickEventArgs : EventArgs {
			public ChildClickEventArgs (ExpandableListView parent, View clickedView, int groupPosition, int childPosition, long id)
			{
				Parent = parent; ClickedView = clickedView; GroupPosition = groupPosition; ChildPosition = childPosition; Id = id;
			}
			public ExpandableListView Parent { get; }
			public View ClickedView { get; }
			public int GroupPosition { get; }
			public int ChildPosition { get; }
			public long Id { get; }
			public bool Handled { get; set; }
		}

		public class GroupClickEventArgs : EventArgs {
			public GroupClickEventArgs (ExpandableListView parent, View clickedView, int groupPosition, long id)
			{
				Parent = parent; ClickedView = clickedView; GroupPosition = groupPosition; Id = id;
			}
			public ExpandableListView Parent { get; }
			public View ClickedView { get; }
			public int GroupPosition { get; }
			public long Id { get; }
			public bool Handled { get; set; }
		}

		public class GroupExpandEventArgs : EventArgs {
			public GroupExpandEventArgs (int groupPosition) { GroupPosition = groupPosition; }
			public int GroupPosition { get; }
		}

		public class GroupCollapseEventArgs : EventArgs {
			public GroupCollapseEventArgs (int groupPosition) { GroupPosition = groupPosition; }
			public int GroupPosition { get; }
		}
	}
}

namespace Android.Text {
	public class TextChangedEventArgs : EventArgs {
		public TextChangedEventArgs (Java.Lang.ICharSequence text, int start, int before, int after)
		{
			Text = text?.ToString () ?? ""; Start = start; BeforeCount = before; AfterCount = after;
		}
		public IEnumerable<char> Text { get; }
		public int Start { get; }
		public int BeforeCount { get; }
		public int AfterCount { get; }
	}

	public class AfterTextChangedEventArgs : EventArgs {
		public AfterTextChangedEventArgs (IEditable editable) { Editable = editable; }
		public IEditable Editable { get; }
	}
}
