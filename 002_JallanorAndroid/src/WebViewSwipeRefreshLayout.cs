/*
 * A swipe-to-refresh layout whose check of whether its child can still scroll up can be replaced
 * by a callback. SwipeRefreshLayout asks CanChildScrollUp before starting a refresh pull, and a
 * true answer lets the child scroll instead.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Support.V4.Widget;
using Android.Util;
using SupportSwipeRefreshLayout = Android.Support.V4.Widget.SwipeRefreshLayout;

namespace Jallanor.Android
{
	public class WebViewSwipeRefreshLayout : SupportSwipeRefreshLayout
	{
		#region CanChildScrollUpCallback interface declaration

		public interface CanChildScrollUpCallback
		{
			bool CanSwipeRefreshChildScrollUp();
		}

		#endregion

		private CanChildScrollUpCallback mCanChildScrollUpCallback;

		public WebViewSwipeRefreshLayout(Context context) : base(context)
		{
		}

		public WebViewSwipeRefreshLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public WebViewSwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public void SetCanChildScrollUpCallback(CanChildScrollUpCallback canChildScrollUpCallback)
		{
			mCanChildScrollUpCallback = canChildScrollUpCallback;
		}

		/// <summary>
		/// Without a callback the base class check applies; passing null to
		/// SetCanChildScrollUpCallback restores that behaviour.
		/// </summary>
		public override bool CanChildScrollUp()
		{
			if (mCanChildScrollUpCallback != null)
			{
				return mCanChildScrollUpCallback.CanSwipeRefreshChildScrollUp();
			}
			return base.CanChildScrollUp();
		}
	}
}
