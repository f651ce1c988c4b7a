// Stand-in of the StickyListHeaders binding: a list whose rows carry a section header where the header id changes (no Android on this machine).
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace com.refractored.components.stickylistheaders {
	public interface IStickyListHeadersAdapter : IListAdapter {
		long GetHeaderId (int position);
		View GetHeaderView (int position, View convertView, ViewGroup parent);
	}

	// A frame around a list, as in the library; each row is the item, below its section's header when a section starts there.
	public class StickyListHeadersListView : FrameLayout {
		internal readonly ListView List;
		IStickyListHeadersAdapter _adapter;

		public StickyListHeadersListView (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			List = new ListView (context) { LayoutParameters = new ViewGroup.LayoutParams (-1, -1) };
			List.ItemClick += (s, e) => ItemClick?.Invoke (this, e);
			AddView (List);
		}
		protected StickyListHeadersListView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public event EventHandler<AdapterView.ItemClickEventArgs> ItemClick;

		public IStickyListHeadersAdapter Adapter {
			get => _adapter;
			set { _adapter = value; List.Adapter = value == null ? null : new Sections (value); }
		}
		public Drawable Divider { get => List.Divider; set => List.Divider = value; }
		public void AddHeaderView (View v) => List.AddHeaderView (v);
		/// <summary>
		/// Does nothing, and neither does the smooth scroll below, whereas the library's list
		/// really scrolls by the given pixels or to the given position.
		/// </summary>
		public void ScrollListBy (int y) {}
		public void SmoothScrollToPositionFromTop (int position, int offset) {}

		sealed class Sections : BaseAdapter {
			readonly IStickyListHeadersAdapter _inner;

			public Sections (IStickyListHeadersAdapter inner)
			{
				_inner = inner;
				if (inner is BaseAdapter b)
					b.Changed += NotifyDataSetChanged;
			}

			public override int Count => _inner.Count;
			public override Java.Lang.Object GetItem (int position) => _inner.GetItem (position);
			public override long GetItemId (int position) => _inner.GetItemId (position);
			public override int GetItemViewType (int position) => _inner.GetItemViewType (position);
			public override int ViewTypeCount => _inner.ViewTypeCount;
			public override bool IsEnabled (int position) => _inner.IsEnabled (position);

			public override View GetView (int position, View convertView, ViewGroup parent)
			{
				var row = convertView as Row ?? new Row (parent.Context);
				var header = row.Header;
				var item = row.Item;
				row.RemoveAllViews ();
				// A header is placed inline, only above the first row of each section (header ids
				// 1, 1, 2 give headers on rows 0 and 2), so it scrolls away with the rows instead
				// of sticking to the top as the library's does.
				if (position == 0 || _inner.GetHeaderId (position) != _inner.GetHeaderId (position - 1)) {
					row.Header = _inner.GetHeaderView (position, header, row);
					row.Header.ParentGroup?.RemoveView (row.Header);
					row.AddView (row.Header);
				}
				row.Item = _inner.GetView (position, item, row);
				row.Item.ParentGroup?.RemoveView (row.Item);
				row.AddView (row.Item);
				return row;
			}
		}

		sealed class Row : LinearLayout {
			internal View Header, Item;
			public Row (Context context) : base (context) { Orientation = Orientation.Vertical; }
		}
	}
}
