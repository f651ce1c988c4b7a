using Android.Content;
using Android.Util;
using Android.Widget;

namespace Jallanor.Android.Controls
{
    /// <summary>
    /// Touch-feedback container for list rows; clicks pass through to the row's own handlers.
    /// </summary>
    public class RippleView : RelativeLayout
    {
        public RippleView(Context context) : base(context)
        {
        }

        public RippleView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
