/*
 * Binds a list of games to list rows, reusing recycled rows through a holder kept in each row's
 * Tag. Each row shows the team aliases, date and venue, the crowd's average scores from the
 * predictions summary and the current user's own predicted scores. When a game's week differs from
 * the item before it, a "Week N" header view is put at the top of the row; any header left from an
 * earlier use of the row is removed first. SetGames only swaps the contents of the backing list
 * and raises no change notification itself.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using Jallanor.Android.Activities;
using Jallanor.Data.Models;
using Newtonsoft.Json;

namespace Jallanor.Android.Adapters
{
    public class GamesAdapter : BaseAdapter<Game>
    {
        /// <summary>
        /// Activity that supplies the layout inflater, display resources and the App instance.
        /// </summary>
        private readonly Activity _context;
        /// <summary>
        /// Own copy made in the constructor, so later changes to the caller's sequence do not reach
        /// it; SetGames clears and refills this same list.
        /// </summary>
        private readonly List<Game> _games;

        /// <summary>
        /// Read on every bind that has predictions, to match them against the signed-in user's id.
        /// </summary>
        public App JallanorApp => (App)_context.Application;

        /// <summary>
        /// Cached child views of one row, stored in the row's Tag; it derives from Java.Lang.Object
        /// because View.Tag holds a Java object.
        /// </summary>
        private class GameViewHolder : Java.Lang.Object
        {
            public int Id { get; set; }
            public TextView TeamAUserScore { get; set; }
            public TextView TeamBUserScore { get; set; }
            public TextView TeamACrowdScore { get; set; }
            public TextView TeamBCrowdScore { get; set; }
            public TextView GameTime { get; set; }
            public TextView GameVenue { get; set; }
            public TextView TeamAAlias { get; set; }
            public TextView TeamBAlias { get; set; }
        }

        public GamesAdapter(Activity context, IEnumerable<Game> games)
        {
            _context = context;
            _games = games.ToList();
        }

        public void SetGames(IEnumerable<Game> games)
        {
            _games.Clear();
            _games.AddRange(games);
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // True for the first item or when the week changes, e.g. weeks 3, 3, 4 put headers at
            // positions 0 and 2; equal weeks share a header only when they are adjacent.
            var firstOfWeek = position == 0 || this[position - 1].Week != this[position].Week;
            GameViewHolder holder = null;
            var game = this[position];
            if (convertView == null)
            {
                // Inflated against the parent for its layout params but not attached, since the
                // list adds the row itself.
                convertView = _context.LayoutInflater.Inflate(Resource.Layout.game_item, parent, false);
                holder = new GameViewHolder
                {
                    Id = game.Id,
                    TeamAAlias = convertView.FindViewById<TextView>(Resource.Id.TeamAAlias),
                    TeamBAlias = convertView.FindViewById<TextView>(Resource.Id.TeamBAlias),
                    TeamAUserScore = convertView.FindViewById<TextView>(Resource.Id.TeamAUserScore),
                    TeamBUserScore = convertView.FindViewById<TextView>(Resource.Id.TeamBUserScore),
                    TeamACrowdScore = convertView.FindViewById<TextView>(Resource.Id.TeamACrowdScore),
                    TeamBCrowdScore = convertView.FindViewById<TextView>(Resource.Id.TeamBCrowdScore),
                    GameTime = convertView.FindViewById<TextView>(Resource.Id.GameTime),
                    GameVenue = convertView.FindViewById<TextView>(Resource.Id.GameVenue)
                };
                convertView.Tag = holder;
            }
            else
            {
                // A recycled row still shows the old game's text, and the user scores below are
                // only written when Predictions is non-null, so they are blanked here first.
                holder = (GameViewHolder) convertView.Tag;
                holder.Id = game.Id;
                holder.TeamAAlias.Text = "";
                holder.TeamBAlias.Text = "";
                holder.TeamAUserScore.Text = "";
                holder.TeamBUserScore.Text = "";
                holder.TeamACrowdScore.Text = "";
                holder.TeamBCrowdScore.Text = "";
            }

            // Day and month names follow the current culture, e.g. "Sat, Mar 14, 7:30 PM".
            holder.GameTime.Text = game.DateTime.ToString(@"ddd, MMM dd, h:mm tt");
            holder.GameVenue.Text = " @ " + game.Venue.Name;
            holder.TeamAAlias.Text = game.TeamA.Alias;
            holder.TeamBAlias.Text = game.TeamB.Alias;

            if (game.PredictionsSummary != null)
            {
                // One decimal place, e.g. an average of 12.34 shows as "12.3".
                holder.TeamACrowdScore.Text = $"{game.PredictionsSummary.TeamAScore:0.0}";
                holder.TeamBCrowdScore.Text = $"{game.PredictionsSummary.TeamBScore:0.0}";
            }
            else
            {
                holder.TeamACrowdScore.Text = "";
                holder.TeamBCrowdScore.Text = "";
            }

            if (game.Predictions != null)
            {
                // If the user has several predictions for this game, the last one in the list is
                // shown.
                var userPrediction = game.Predictions.LastOrDefault(p => p.UserId == JallanorApp.User.UserId);
                if (userPrediction != null)
                {
                    holder.TeamAUserScore.Text = userPrediction.TeamAScore.ToString(CultureInfo.InvariantCulture);
                    holder.TeamBUserScore.Text = userPrediction.TeamBScore.ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    holder.TeamAUserScore.Text = "";
                    holder.TeamBUserScore.Text = "";
                }
            }

            // The game_item root must be a LinearLayout or this cast throws.
            var row = (LinearLayout)convertView;
            // remove the header
            var header = (TextView) row.FindViewWithTag("WeekNumberHeader");
            // Looked up by tag so a recycled row never keeps a stale week or ends up with two
            // headers.
            if (header != null)
            {
                row.RemoveView(header);
            }
            if (firstOfWeek)
            {
                // add the new header
                var px = (int) (_context.Resources.DisplayMetrics.Density*10 + 0.5f);
                var lp = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);
                lp.Gravity = GravityFlags.Center;
                header = new TextView(_context)
                {
                    Gravity = GravityFlags.Center,
                    Tag = "WeekNumberHeader"
                };
                // Padding is 10dp in pixels, rounded: density 2.0 gives 20.5, truncated to 20.
                header.SetPadding(px, px, px, px);
                header.SetTextSize(ComplexUnitType.Sp, 20);
                header.SetTextColor(Color.White);
                header.SetBackgroundResource(Resource.Color.my_dark_blue);
                header.Text = "Week " + game.Week;
                // Index 0 puts the header above the row's own content.
                row.AddView(header, 0, lp);
            }

            return convertView;
        }

        /// <summary>
        /// The id is the position, not the game's id.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        public override int Count => _games.Count;

        public override Game this[int position] => _games[position];
    }
}
