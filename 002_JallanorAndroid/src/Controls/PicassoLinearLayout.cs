/*
 * A LinearLayout that Picasso can load an image into: it shows a black background while loading
 * and on failure, then the loaded bitmap as its background.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Square.Picasso;

namespace Jallanor.Android.Controls
{
    public class PicassoLinearLayout : LinearLayout, ITarget
    {
        public PicassoLinearLayout(Context context) : base(context)
        {
        }
        public PicassoLinearLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
        public PicassoLinearLayout(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        /// <summary>
        /// Failure keeps the same black fill as the loading state, so a failed load looks like one
        /// still pending.
        /// </summary>
        public void OnBitmapFailed(Drawable p0)
        {
            SetBackgroundColor(Color.Black);
        }

        public void OnBitmapLoaded(Bitmap p0, Picasso.LoadedFrom p1)
        {
            // The bitmap replaces the background whatever its source, since the load origin is not
            // used.
            Background = new BitmapDrawable(p0);
        }

        public void OnPrepareLoad(Drawable p0)
        {
            SetBackgroundColor(Color.Black);
        }
    }
}
