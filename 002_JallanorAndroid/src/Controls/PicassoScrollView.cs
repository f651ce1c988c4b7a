/*
 * Lets a ScrollView act as a Picasso image target, so a downloaded bitmap becomes its background;
 * the background is black while loading and after a failed load.
 */
using Square.Picasso;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Widget;

namespace Jallanor.Android.Controls
{
    public class PicassoScrollView : ScrollView, ITarget
    {
        /// <summary>
        /// The three constructors cover creation from code and inflation from XML, with or without
        /// a style.
        /// </summary>
        public PicassoScrollView(Context context) : base(context)
        {
        }

        public PicassoScrollView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public PicassoScrollView(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
        }

        public void OnBitmapFailed(Drawable p0)
        {
            SetBackgroundColor(Color.Black);
        }

        public void OnBitmapLoaded(Bitmap p0, Picasso.LoadedFrom p1)
        {
            Background = new BitmapDrawable(p0);
        }

        public void OnPrepareLoad(Drawable p0)
        {
            SetBackgroundColor(Color.Black);
        }
    }
}
