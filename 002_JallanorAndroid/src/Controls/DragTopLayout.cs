using Android.Content;
using Android.Util;
using Android.Widget;

namespace Jallanor.Android.Controls
{
    /// <summary>
    /// Layout whose top panel can be dragged over the list below it, but only while touch is
    /// delegated to it (the list resting at its top).
    /// </summary>
    public class DragTopLayout : FrameLayout
    {
        public DragTopLayout(Context context) : base(context)
        {
        }

        public DragTopLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public bool ShouldDelegateTouch { get; private set; } = true;

        public void SetTouchMode(bool shouldDelegateTouch)
        {
            ShouldDelegateTouch = shouldDelegateTouch;
        }
    }
}
