/*
 * Drives an animated expandable list of conference rounds, where each round is a header and its
 * unplayed games are child rows. SetRounds keeps the rounds in order and replaces each round's
 * Games with only the games that have no Result, so headers and children count and show only
 * those. GetGroupView writes the round title with that count. GetRealChildView fills a reused game
 * row with time, venue, team aliases, the crowd's average prediction and the current user's
 * prediction.
 */
using System;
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
	public class RoundsAdapter : AnimatedExpandableListAdapter
    {
        private readonly global::Android.App.Activity _context;

        private readonly List<ConferenceRound> _rounds;

        public App JallanorApp => (App) _context.Application;

        public RoundsAdapter(global::Android.App.Activity context)
        {
            _context = context;

            _rounds = new List<ConferenceRound>();
        }

        /// <summary>
        /// Changes the passed rounds themselves. Each round's Games becomes a deferred filter over
        /// its previous sequence, re-evaluated whenever Count or ElementAt enumerates it, so a game
        /// whose Result is set later drops out on the next bind.
        /// </summary>
        public void SetRounds(IEnumerable<ConferenceRound> rounds)
        {
            _rounds.Clear();

            foreach (var round in rounds)
            {
                round.Games = round.Games.Where(game => game.Result == null);
                _rounds.Add(round);
            }
        }

        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
			// Converts 10 dp to pixels, rounded to nearest by adding 0.5 before the integer cast;
			// density 3.0 gives 30.
			int paddingPx = (int) (_context.Resources.DisplayMetrics.Density * 10 + 0.5f);
			TextView textView;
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

            // Example: a round titled "Round A" with 4 unplayed games shows "Round A (4)".
            var roundDescription = _rounds.ElementAt(groupPosition).Title;
            var roundGameCountDescription = "(" +_rounds.ElementAt(groupPosition).Games.Count().ToString() + ")";
	        textView.Text = $"{roundDescription} {roundGameCountDescription}";
            return textView;
        }

        public override View GetRealChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            GameViewHolder holder;

            // Walks the filtered sequence up to the child position, so a child index counts only
            // games without a Result.
            var game = _rounds.ElementAt(groupPosition).Games.ElementAt(childPosition);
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
                // Reused rows are cleared first. When Predictions is null and the user score
                // fields are skipped below, no earlier game's scores remain.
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
                // Crowd averages are shown to one decimal place, e.g. "24.0".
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
                // When the user has more than one prediction for the game, the last one in list
                // order is shown.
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
        /// Group and child ids are plain positions inside the list, not model ids.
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

        public override int GroupCount => _rounds.Count;

        public override bool HasStableIds => true;

        /// <summary>
        /// Enumerates the filtered games on each call, so the count matches what GetRealChildView
        /// can index.
        /// </summary>
        public override int GetRealChildrenCount(int groupPosition)
        {
            return _rounds.ElementAt(groupPosition).Games.Count();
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
