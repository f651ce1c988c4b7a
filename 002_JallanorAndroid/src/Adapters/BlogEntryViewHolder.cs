/*
 * Caches one blog row's child views and the bound entry's Id; it derives from Java.Lang.Object so
 * it can sit in a View's Tag.
 */
using Android.Widget;
using Java.Lang;
using System;

namespace Jallanor.Android.Adapters
{
    public class BlogEntryViewHolder : Java.Lang.Object
    {
        public int Id { get; set; }
        public TextView Title { get; set; }
        public TextView Excerpt { get; set; }
        public ImageView FeaturedImage { get; set; }
        public TextView Date { get; set; }
        public RelativeLayout Ripple { get; set; }
    }
}
