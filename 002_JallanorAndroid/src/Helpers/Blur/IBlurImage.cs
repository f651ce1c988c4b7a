/*
 * Defines a contract that returns a blurred copy of a bitmap at a given radius.
 */
using Android.Graphics;

namespace Jallanor.Android.Helpers.Blur
{
    public interface IBlurImage
    {
        Bitmap GetBlurredBitmap(Bitmap original, int radius);
    }
}
