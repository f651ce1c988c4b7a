/*
 * Binds contest models to list rows, each showing a date range, footer text and a background image
 * sized from the screen height. The constructor copies the contests and fixes the image height
 * once, and SetContests replaces the copy and redraws the list. GetView inflates a row or reuses
 * one through the ContestViewHolder in its Tag, then fills it. Remote images load through Picasso,
 * and the load is skipped when the row already shows the same URL.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;

using Square.Picasso;
using Android.App;
using Jallanor.Android.Helpers;

namespace Jallanor.Android.Adapters
{
    public class ContestAdapter : BaseAdapter<Data.Models.Contest>
    {
        private readonly Activity _context;
        /// <summary>
        /// Filled by ToList, so later changes to the caller's sequence do not reach the adapter.
        /// </summary>
        private List<Data.Models.Contest> _contests;
        /// <summary>
        /// Row image height in pixels; 180 is kept only when display metrics are unavailable. It is
        /// applied when a row is inflated, so changing it later affects only rows inflated
        /// afterwards.
        /// </summary>
        public int height = 180;
        public App JallanorApp
        {
            get
            {
                // The cast throws InvalidCastException if the activity's application object is not
                // an App.
                return (App)_context.Application;
            }
        }

        public ContestAdapter(Activity context, IEnumerable<Data.Models.Contest> contests = null)
        {
            _context = context;
            if (contests == null)
            {
                _contests = new List<Data.Models.Contest>();
            }
            else
            {
                _contests = contests.ToList();
            }

            DisplayMetrics displayMetrics = DisplayHelper.GetDisplayMetrics(_context);

            if (displayMetrics != null)
            {
                // A row image takes 1/3.5 of the screen height, truncated: a 1920-pixel-tall
                // screen gives (int)548.57 = 548.
                height = (int)(displayMetrics.HeightPixels / 3.5);
            }
            
        }

        public void SetContests(IEnumerable<Data.Models.Contest> contests)
        {
            // A null argument throws here, while the constructor treats null as an empty list.
            _contests = contests.ToList();
            NotifyDataSetChanged();
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            ContestViewHolder viewHolder = null;
            var item = this[position];

            if (convertView == null)
            {
                convertView = _context.LayoutInflater.Inflate(Resource.Layout.ListItemContest, parent, false);
                viewHolder = new ContestViewHolder();
                viewHolder.Id = item.Id;
                viewHolder.Dates = convertView.FindViewById<TextView>(Resource.Id.Dates);
                viewHolder.Type = convertView.FindViewById<TextView>(Resource.Id.Type);
                viewHolder.BackgroundImage = convertView.FindViewById<ImageView>(Resource.Id.BackgroundImage);
                // Recycled rows keep this height from their first inflation, so the reuse branch
                // does not set it again.
                viewHolder.BackgroundImage.LayoutParameters.Height = height;

                convertView.Tag = viewHolder;
            }
            else
            {
                // Text is blanked before refilling, and Id is copied again so it matches the
                // contest now bound.
                viewHolder = (ContestViewHolder)convertView.Tag;
                viewHolder.Id = item.Id;
                viewHolder.Dates.Text = "";
                viewHolder.Type.Text = "";
            }

            var start = item.StartDateTime;
            var end = item.EndDateTime;


            viewHolder.Dates.Text = start.ToString("M/dd/yy") + " - " + end.ToString("M/dd/yy");
            viewHolder.Type.Text = item.FooterText;

            if (!string.IsNullOrEmpty(item.BackgroundImageUrl)){
                var imageUrl = ImageHelper.GetResizedImage(_context, item.BackgroundImageUrl);
                // The Tag holds the URL last requested for this ImageView. A recycled row showing
                // the same image keeps its drawable instead of flashing the placeholder and
                // reloading.
                if (viewHolder.BackgroundImage.Tag == null || viewHolder.BackgroundImage.Tag.ToString() != imageUrl)
                {
                    viewHolder.BackgroundImage.Tag = imageUrl;
                    Picasso.With(_context)
                        .Load(imageUrl)
                        .Placeholder(new ColorDrawable(_context.Resources.GetColor(Resource.Color.lightish_blue)))
                        .Error(new ColorDrawable(_context.Resources.GetColor(Resource.Color.lightish_blue)))
                        .Fit()
                        .CenterCrop()
                        .Into(viewHolder.BackgroundImage);
                }
            } else {
                // Clearing the Tag makes the next row with an image reload, even if its URL
                // matches the one this view showed before the plain color.
                viewHolder.BackgroundImage.Tag = null;
                viewHolder.BackgroundImage.SetImageDrawable(new ColorDrawable(_context.Resources.GetColor(Resource.Color.lightish_blue)));
            }

            return convertView;
        }

        public override long GetItemId(int position)
        {
            // Ids are positions, so they change when the list changes and do not identify a
            // contest.
            return position;
        }

        public override int Count => _contests.Count;

        public override Data.Models.Contest this[int position]
        {
            get { return _contests[position]; }
        }
    }

    /// <summary>
    /// View holder for actual contest layout
    /// </summary>
    public class ContestViewHolder: Java.Lang.Object
    {
        public int Id { get; set; }
        public TextView Dates { get; set; }
        public TextView Type { get; set; }
        public ImageView BackgroundImage { get; set; }
        public TextView HowToPlay { get; set; }

    }

    /// <summary>
    /// Extends ContestViewHolder with more view references; ContestAdapter fills only the base
    /// fields.
    /// </summary>
    public class ContestDetailViewHolder : ContestViewHolder
    {
        public ImageView Avatar { get; set; }
        public TextView PredictionCount { get; set; }
        public TextView PredictionTotal { get; set; }
        public TextView Rank { get; set; }
        public TextView Points { get; set; }
        public ViewGroup Container { get; set; }
        public ViewGroup MoreInfo { get; set; }
        public ViewGroup PromoTextContainer { get; set; }
        public TextView PromoText { get; set; }
        public ImageView MoreInfoArrow { get; set; }
    }
}
