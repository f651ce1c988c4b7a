/*
 * Pairs an ExpandableListView with an abstract adapter base class. The view's SetAdapter overload
 * takes an AnimatedExpandableListAdapter and hands it to the base ExpandableListView. The adapter
 * passes the framework's child-row requests, GetChildView and GetChildrenCount, straight on to the
 * GetRealChildView and GetRealChildrenCount that subclasses implement, with the arguments
 * unchanged.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Jallanor.Android.Controls
{
    /// <summary>
    /// Expandable list bound to an AnimatedExpandableListAdapter.
    /// </summary>
    public class AnimatedExpandableListView : ExpandableListView
    {
        public AnimatedExpandableListView(Context context) : base(context)
        {
        }

        public AnimatedExpandableListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Narrows the parameter type for callers of this overload; the base call does the actual
        /// binding.
        /// </summary>
        public void SetAdapter(AnimatedExpandableListAdapter adapter)
        {
            base.SetAdapter(adapter);
        }
    }

    /// <summary>
    /// Adapter whose subclasses supply their child rows through GetRealChildView and
    /// GetRealChildrenCount.
    /// </summary>
    public abstract class AnimatedExpandableListAdapter : BaseExpandableListAdapter
    {
        /// <summary>
        /// Subclasses build child rows here; convertView may be a recycled row for them to reuse.
        /// </summary>
        public abstract View GetRealChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);

        public abstract int GetRealChildrenCount(int groupPosition);

        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            return GetRealChildView(groupPosition, childPosition, isLastChild, convertView, parent);
        }

        public override int GetChildrenCount(int groupPosition)
        {
            return GetRealChildrenCount(groupPosition);
        }
    }
}
