// Stand-in of DK.Ostebaronen.Droid.ViewPagerIndicator: tab and circle indicators that follow a ViewPager (no Android on this machine).
using System;
using Android.Content;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace DK.Ostebaronen.Droid.ViewPagerIndicator {
	public delegate void PageSelectedEventHandler (object sender, PageSelectedEventArgs e);

	public class PageSelectedEventArgs : EventArgs {
		public int Position { get; set; }
	}

	// One tab (a TextView) per page, titled by the adapter; tapping a tab turns the pager to its page.
	public class TabPageIndicator : HorizontalScrollView {
		readonly LinearLayout _tabs;
		ViewPager _pager;

		public TabPageIndicator (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			_tabs = new LinearLayout (context);
			AddView (_tabs);
		}
		protected TabPageIndicator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public event PageSelectedEventHandler PageSelected;

		public int CurrentItem {
			get => _pager?.CurrentItem ?? 0;
			set => (_pager ?? throw new InvalidOperationException ("ViewPager has not been bound.")).CurrentItem = value;
		}

		public void SetViewPager (ViewPager view)
		{
			if (view.Adapter == null)
				throw new InvalidOperationException ("ViewPager does not have adapter instance.");
			_pager = view;
			view.PageSelected += (s, e) => PageSelected?.Invoke (this, new PageSelectedEventArgs { Position = e.Position });
			NotifyDataSetChanged ();
		}

		public void NotifyDataSetChanged ()
		{
			// Tabs are plain TextViews; no tab is marked as selected and the strip does not scroll
			// to the current tab, as the library's indicator does.
			_tabs.RemoveAllViews ();
			var adapter = _pager?.Adapter;
			for (var i = 0; i < (adapter?.Count ?? 0); i++) {
				var page = i;
				var tab = new TextView (Context) { Text = adapter.GetPageTitle (i) ?? "" };
				tab.Click += (s, e) => _pager.CurrentItem = page;
				_tabs.AddView (tab);
			}
		}

		internal View Tab (int position) => _tabs.GetChildAt (position);
		internal override string Describe () => _pager == null ? null : $"tab {_pager.CurrentItem + 1}/{_tabs.ChildCount}";
	}

	/// <summary>
	/// Has no drawing code, so the view stays blank, while the library paints one circle per page
	/// and fills the current one.
	/// </summary>
	public class CirclePageIndicator : View {
		ViewPager _pager;
		int _current;

		public CirclePageIndicator (Context context, IAttributeSet attrs) : base (context, attrs) {}
		protected CirclePageIndicator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public int CurrentItem {
			get => _current;
			set {
				(_pager ?? throw new InvalidOperationException ("ViewPager has not been bound.")).CurrentItem = value;
				_current = value;
			}
		}

		public void SetViewPager (ViewPager view)
		{
			if (view.Adapter == null)
				throw new InvalidOperationException ("ViewPager does not have adapter instance.");
			_pager = view;
			view.PageSelected += (s, e) => _current = e.Position;
		}

		public void NotifyDataSetChanged () => Invalidate ();

		internal override string Describe () => _pager?.Adapter == null ? null : _pager.Adapter.Count == 0 ? "no pages" : $"page {_current + 1}/{_pager.Adapter.Count}";
	}
}
