using Android.Widget;
using Android.Webkit;

namespace Jallanor.Android.Helpers
{
    /// <summary>
    /// Checks whether scrollable views are resting at their top edge. A null view counts as being
    /// at the top.
    /// </summary>
    public class AttachUtil
    {
        /// <summary>
        /// Returns false when the list is scrolled away from the top, otherwise true
        /// </summary>
        public static bool isAdapterViewAttach(AbsListView listView)
        {
            // An empty list, or one whose first visible child is not cut off above, also counts as
            // being at the top.
            if (listView != null
                    && listView.ChildCount > 0
                    && listView.GetChildAt(0).Top < 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns false when the scroll view is scrolled away from the top, otherwise true
        /// </summary>
        public static bool isScrollViewAttach(ScrollView scrollView)
        {
            if (scrollView != null
                    && scrollView.ScrollY > 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns false when the web view is scrolled away from the top, otherwise true
        /// </summary>
        public static bool isWebViewAttach(WebView webView)
        {
            if (webView != null
                    && webView.ScrollY > 0)
            {
                return false;
            }

            return true;
        }
    }
}
