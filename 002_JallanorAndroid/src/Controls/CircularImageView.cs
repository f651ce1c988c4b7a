using Android.Content;
using Android.Util;
using Android.Widget;

namespace Jallanor.Android.Controls
{
    /// <summary>
    /// Avatar image; callers load it with CircleTransformation, which crops the bitmap round.
    /// </summary>
    public class CircularImageView : ImageView
    {
        public CircularImageView(Context context) : base(context)
        {
        }

        public CircularImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
