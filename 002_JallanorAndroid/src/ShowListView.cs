using System;
using Android.Content;
using Android.Widget;
using Android.Runtime;
using Android.Views;
using Android.Util;

namespace Jallanor.Android
{
	//Hacked a class that displays the header difference if empty
	//always displays the empty list view when data is empty
	//All the same stuff otherwise
	public class ShowListView : ListView
	{
		public ShowListView(Context context) : base(context)
		{

		}

		public ShowListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{

		}

		public ShowListView(Context context, IAttributeSet attrs) : base(context, attrs)
		{

		}

		public ShowListView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
		{
			
		}

		public ShowListView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
		{
		}

		/// <summary>
		/// A Gone request is ignored while the list has no items, so an empty list stays visible
		/// and its header or empty view still shows.
		/// </summary>
		public override ViewStates Visibility
		{
			get
			{ 
				return base.Visibility;
			}
			set
			{
				//keep the showlistview visible when it's empty else when there's something there work normally
				if (value == ViewStates.Gone && Count == 0)
				{ 
					return;
				}

				// Non-Gone values, and Gone once items exist, pass through unchanged.
				base.Visibility = value;

				return;
			}
		}
	}
}
