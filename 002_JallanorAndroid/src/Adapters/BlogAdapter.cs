/*
 * Feeds blog entries to an Android list view. Each row is inflated once, its child views are
 * cached in a BlogEntryViewHolder stored in the row's Tag, and recycled rows are rebound to the
 * entry at the requested position. Every bind stores the position on the row's ripple layout, and
 * Ripple_Click reads it back to open ExternalSiteActivity with that entry's permalink. Thumbnails
 * load asynchronously through Picasso, while entries with no featured image or a placeholder one
 * get local drawables instead.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Square.OkHttp;
using Square.Picasso;
using Jallanor.Data.Models;
using Java.Lang;
using System;

namespace Jallanor.Android.Adapters
{
    public class BlogAdapter : BaseAdapter<BlogEntry>
    {
        private readonly Activity _context;
        private List<BlogEntry> _entries;
        private static Picasso picasso;
        /// <summary>
        /// Throws InvalidCastException if the activity's Application is not an App.
        /// </summary>
        public App JallanorApp { get { return (App)_context.Application; } }
        private OkHttpClient client = new OkHttpClient();
        public int height = 180;

        public BlogAdapter(Activity context, IEnumerable<BlogEntry> entries = null)
        {
            _context = context;
            // Null gives an empty list; otherwise the entries are copied, so later changes to the
            // caller's collection do not reach the adapter.
            if (entries == null)
            {
                _entries = new List<BlogEntry>();
            }
            else
            {
                _entries = entries.ToList();
            }

            var metrics = DisplayHelper.GetDisplayMetrics(_context);

            if (metrics != null)
            {
                // For example, 1920 pixels / 3.5 = 548.57, truncated to 548; without metrics the
                // height stays 180.
                height = (int)(metrics.HeightPixels / 3.5);
            }

            // Built once per process: every Build() starts threads of its own that are never shut
            // down.
            picasso = picasso ?? new Picasso.Builder(context).Downloader(new OkHttpDownloader(context)).Build();

        }

        public void SetEntries(IEnumerable<BlogEntry> entries)
        {
            // entries must not be null, as ToList throws on it; NotifyDataSetChanged makes the
            // list request fresh rows.
            _entries = entries.ToList();
            NotifyDataSetChanged();
        }


        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            BlogEntryViewHolder viewHolder = null;
            var entry = this[position];

            if (convertView == null)
            {
                convertView = _context.LayoutInflater.Inflate(Resource.Layout.ListBlogEntry, parent, false);

                viewHolder = new BlogEntryViewHolder
                {
                    Id = entry.Id,
                    Date = convertView.FindViewById<TextView>(Resource.Id.publishDate),
                    Title = convertView.FindViewById<TextView>(Resource.Id.title),
                    Excerpt = convertView.FindViewById<TextView>(Resource.Id.excerpt),
                    FeaturedImage = convertView.FindViewById<ImageView>(Resource.Id.featuredImage),
                    Ripple = convertView.FindViewById<RelativeLayout>(Resource.Id.ripple)
                };

                // Subscribed only at inflation, so a recycled row never gets a second handler; the
                // handler finds its entry through the ripple's Tag instead.
                viewHolder.Ripple.Click += Ripple_Click;

                convertView.Tag = viewHolder;
            }
            else
            {
                // A recycled row still shows the previous entry, so text and image are reset
                // before binding, and the previous entry's pending download is cancelled.
                viewHolder = (BlogEntryViewHolder)convertView.Tag;
                Picasso.With(_context).CancelRequest(viewHolder.FeaturedImage);
                viewHolder.Id = entry.Id;
                viewHolder.Date.Text = "";
                viewHolder.Title.Text = "";
                viewHolder.Excerpt.Text = "";
                viewHolder.FeaturedImage.SetImageResource(Resource.Drawable.appbar);
            }

            // A View Tag must be a Java object, hence the wrapper; it is replaced on every bind so
            // a recycled row's click opens its current entry.
            var positionWrapper = new PositionWrapper() { Position = position };
            viewHolder.Ripple.Tag = positionWrapper;

            // Month without a leading zero, two-digit day and year, and 12-hour time with AM/PM,
            // all formatted in the current culture.
            var date = entry.PostedOn.ToString("M/dd/yy hh:mm tt");
            viewHolder.Date.Text = date;
            viewHolder.Title.Text = entry.Title;
            viewHolder.Excerpt.Text = entry.Excerpt;

            if (!string.IsNullOrEmpty(entry.FeaturedImage))
            {
                if (entry.FeaturedImage.Contains("placeholder"))
                {
                    viewHolder.FeaturedImage.SetImageDrawable(_context.Resources.GetDrawable(Resource.Drawable.ic_placeholder));
                }
                else
                {

                    // Loads Thumbnail, not FeaturedImage; a flat colour covers loading and
                    // failure, and Fit with CenterCrop fills the ImageView's measured size,
                    // cropping the overflow.
                    Picasso.With(_context)
                        .Load(entry.Thumbnail)
                        .Placeholder(new ColorDrawable(_context.Resources.GetColor(Resource.Color.forty)))
                        .Error(new ColorDrawable(_context.Resources.GetColor(Resource.Color.forty)))
                        .Fit()
                        .CenterCrop()
                        .Into(viewHolder.FeaturedImage);

                }
            }
            else
            {
                viewHolder.FeaturedImage.Tag = null;
                viewHolder.FeaturedImage.SetImageResource(Resource.Drawable.appbar);
            }

            return convertView;
        }

        class PositionWrapper : Java.Lang.Object
        {
            public View View { get; set; }
            public int Position { get; set; }
        }


        private void Ripple_Click(object sender, System.EventArgs e)
        {
            var positionWrapper = (sender as View).Tag as PositionWrapper;
            var entry = this[positionWrapper.Position];

            var intent = new Intent(_context, typeof(ExternalSiteActivity));
            intent.PutExtra("Url", entry.Permalink);
            _context.StartActivity(intent);
        }


        /// <summary>
        /// The position serves as the id, so ids shift whenever SetEntries replaces the list.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        public override int Count => _entries.Count;

        public override BlogEntry this[int position] => _entries[position];
    }
}
