/*
 * Feeds games grouped by a numeric key into an animated expandable list. SetGames copies the
 * caller's groups into the adapter's dictionary; each group becomes a header row and each game a
 * child row. Group positions map to dictionary entries by enumeration order through ElementAt, so
 * header, child-count and child lookups all follow that same order. Child rows show time, venue,
 * team aliases, the crowd's average prediction and the current user's own prediction, matched
 * against the application's user.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using Jallanor.Android.Controls;
using Jallanor.Data.Models;
using Orientation = Android.Widget.Orientation;

namespace Jallanor.Android.Adapters
{
	public class GamesExpandableAdapter : AnimatedExpandableListAdapter
    {
        private readonly global::Android.App.Activity _context;

        /// <summary>
        /// Keyed by the group number that headers show as the week; each value holds that group's
        /// games in display order.
        /// </summary>
        private readonly Dictionary<int, List<Game>> _games;

        public App JallanorApp => (App) _context.Application;

        /// <summary>
        /// Chooses the header text in GetGroupView. False shows the week key (or the Super Bowl
        /// label); true shows the first game's date and the game count.
        /// </summary>
        public bool WeeksForDates { get; set; }

        public GamesExpandableAdapter(global::Android.App.Activity context)
        {
            _context = context;

            _games = new Dictionary<int, List<Game>>();
        }

        /// <summary>
        /// Copies the entries rather than keeping the caller's dictionary, so later changes to its
        /// key set don't reach the adapter; the game lists themselves are shared.
        /// </summary>
        public void SetGames(Dictionary<int, List<Game>> games)
        {
            _games.Clear();

            foreach (var round in games)
            {
                _games[round.Key] = round.Value;
            }
        }

        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
			// Converts 10 dp to pixels, rounded to nearest by adding 0.5 before truncating.
			// Density 2.0 gives 20.5, which becomes 20; density 1.5 gives 15.
			int paddingPx = (int) (_context.Resources.DisplayMetrics.Density * 10 + 0.5f);
			TextView textView;
			// Headers are built in code rather than inflated. A recycled header TextView is reused
			// as it is, so only its text is set on every call.
			if (convertView == null)
            {
                textView = new TextView(_context)
                {
                    Gravity = GravityFlags.Center,
                    Tag = "WeekNumberHeader"
                };

				textView.SetPadding(paddingPx, paddingPx, paddingPx, paddingPx);

				textView.SetTextSize(ComplexUnitType.Sp, 20);
				textView.SetTextColor(Color.White);
				textView.SetBackgroundResource(Resource.Color.primary);
            }
            else
            {
                textView = (TextView)convertView;
            }

            if (!WeeksForDates)
            {
                var game = _games.ElementAt(groupPosition).Value.FirstOrDefault();
                if (game.SeasonId == 1) // Super Bowl
                {
                    textView.Text = "Super Bowl";
                }
                else
                {
                    textView.Text = "Week " + _games.ElementAt(groupPosition).Key;
                }
            }
            else
            {
                // Example: a group whose first game falls on the 10th of September and which holds
                // 16 games shows "Sep 10(16)"; the month name follows the current culture.
                textView.Text = _games.ElementAt(groupPosition).Value.FirstOrDefault().DateTime.ToString("MMM dd") +
                                "(" + _games.ElementAt(groupPosition).Value.Count.ToString() + ")";
            }

            return textView;
        }

        public override View GetRealChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            GameViewHolder holder;

            // The game is looked up before the recycle check because its Id is stored on the
            // holder in both branches.
            var game = _games.ElementAt(groupPosition).Value[childPosition];
            if (convertView == null)
            {
                convertView = _context.LayoutInflater.Inflate(Resource.Layout.ListItem_Game, parent, false);
                holder = new GameViewHolder {
                    Id = game.Id,
                    TeamAAlias = convertView.FindViewById<TextView>(Resource.Id.teamAAlias),
                    TeamBAlias = convertView.FindViewById<TextView>(Resource.Id.teamBAlias),
                    TeamAUserScore = convertView.FindViewById<TextView>(Resource.Id.teamAUserScore),
                    TeamBUserScore = convertView.FindViewById<TextView>(Resource.Id.teamBUserScore),
                    TeamACrowdScore = convertView.FindViewById<TextView>(Resource.Id.teamACrowdScore),
                    TeamBCrowdScore = convertView.FindViewById<TextView>(Resource.Id.teamBCrowdScore),
                    GameTime = convertView.FindViewById<TextView>(Resource.Id.gameTime),
                    GameVenue = convertView.FindViewById<TextView>(Resource.Id.gameVenue)
                };

                convertView.Tag = holder;
            }
            else
            {
                // Recycled rows are blanked first. This matters when Predictions is null, because
                // the user score fields are then not written again below and would otherwise keep
                // the previous game's values.
                holder = (GameViewHolder) convertView.Tag;
                holder.Id = game.Id;
                holder.TeamAAlias.Text = "";
                holder.TeamBAlias.Text = "";
                holder.TeamAUserScore.Text = "";
                holder.TeamBUserScore.Text = "";
                holder.TeamACrowdScore.Text = "";
                holder.TeamBCrowdScore.Text = "";
            }

            // Uses the current culture, e.g. "Sun, Sep 10, 1:00 PM" with English settings.
            holder.GameTime.Text = game.DateTime.ToString("ddd, MMM dd, h:mm tt");
            holder.GameVenue.Text = " @ " + game.Venue.Name;
            holder.TeamAAlias.Text = game.TeamA.Alias;
            holder.TeamBAlias.Text = game.TeamB.Alias;

            if (game.PredictionsSummary != null)
            {
                // Crowd averages show one decimal place, so 24 becomes "24.0".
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
                // If the user has several predictions for the game, the last one in list order is
                // shown.
                var currentUserPrediction = game.Predictions.LastOrDefault(p => p.UserId == JallanorApp.User.UserId);
                if (currentUserPrediction != null)
                {
                    holder.TeamAUserScore.Text = currentUserPrediction.TeamAScore.ToString(CultureInfo.InvariantCulture);
                    holder.TeamBUserScore.Text = currentUserPrediction.TeamBScore.ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    holder.TeamAUserScore.Text = "";
                    holder.TeamBUserScore.Text = "";
                }
            }

            return convertView;
        }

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

        /// <summary>
        /// Group and child ids are plain positions, not game ids.
        /// </summary>
        public override long GetGroupId(int groupPosition)
        {
            return groupPosition;
        }

        public override long GetChildId(int groupPosition, int childPosition)
        {
            return childPosition;
        }

        public override bool IsChildSelectable(int groupPosition, int childPosition)
        {
            return true;
        }

        public override int GroupCount => _games.Count;

        public override bool HasStableIds => true;

        /// <summary>
        /// Counts the games of the group at the same enumeration position that GetGroupView and
        /// GetRealChildView use.
        /// </summary>
        public override int GetRealChildrenCount(int groupPosition)
        {
            return _games.ElementAt(groupPosition).Value.Count;
        }

	    public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
	    {
		    return null;
	    }

	    public override Java.Lang.Object GetGroup(int groupPosition)
	    {
		    return null;
	    }
    }
}
