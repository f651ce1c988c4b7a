/*
 * Feeds a sticky-header list of contest games, turning each game into a row of team names, final,
 * user, crowd and Vegas scores, and sorting rows under three headers. GetView recycles inflated
 * rows through a LiveGameViewHolder kept on the row's Tag, so each bind first clears what the
 * previous game left and then writes every field again. GetHeaderId and GetHeaderView classify a
 * game in the same order: a graded result makes it past, a future start makes it upcoming, and
 * anything else is live. Expand and Collapse animate a view's height from or to zero through the
 * two nested Animation classes, with a duration scaled to that height.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using com.refractored.components.stickylistheaders;
using Jallanor.Android.Controls;
using Jallanor.Android.Utilities;
using Jallanor.Data.Models;
using Jallanor.Data.Models.V2;
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views.Animations;
using Android.App;

/**
 * ListView adapter for the LiveGames fragment.
 */
namespace Jallanor.Android.Adapters
{
    /// <summary>
    /// Implementing IStickyListHeadersAdapter next to BaseAdapter lets the list ask this one object
    /// for both the row view and the header view at each position.
    /// </summary>
    public class LiveGamesAdapter : BaseAdapter<ContestGame>, IStickyListHeadersAdapter
    {
        /// <summary>
        /// The Activity serves as the layout inflater, as the context for text appearances, and as
        /// the route to the App instance.
        /// </summary>
        private readonly Activity _context;
        /// <summary>
        /// The backing list is created once and never replaced; SetGames empties and refills this
        /// same instance.
        /// </summary>
        private readonly List<ContestGame> _contestGames;

        /// <summary>
        /// This cast throws if the Activity's Application is not an App; GetView reads the
        /// condensed typeface from it on every bind.
        /// </summary>
        public App JallanorApp => (App)_context.Application;

        /// <summary>
        /// Main Constructor.
        /// </summary>
        /// <param name="context"></param>
        public LiveGamesAdapter(Activity context)
        {
            _context = context;
            // Starting with an empty list makes Count 0 until SetGames is called.
            _contestGames = new List<ContestGame>();
        }

        /// <summary>
        /// Set the collection of Games for this Adapter.
        /// </summary>
        /// <param name="games"></param>
        public void SetGames(IEnumerable<ContestGame> games)
        {
            // The list is cleared before the new games are added, so it ends up holding exactly
            // the given sequence; a null sequence makes AddRange throw with the list already
            // empty.
            _contestGames.Clear();
            _contestGames.AddRange(games);
        }

        /// <summary>
        /// Used to expand the games that the user has clicked on (clicking on a game will open the predictions)
        /// </summary>
        /// <param name="view"></param>
        public static void Expand(View view)
        {
            // Measuring at most the parent's width with an unspecified height yields the height
            // the content needs. That measured height becomes the animation target, even while the
            // view's height parameter is still 0.
            view.Measure(View.MeasureSpec.MakeMeasureSpec(((View)view.Parent).Width, MeasureSpecMode.AtMost), View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
            var targetHeight = view.MeasuredHeight;

            // Setting the height to 0 before making the view visible keeps it from showing at full
            // size for a frame before the animation starts.
            view.LayoutParameters.Height = 0;
            view.Visibility = ViewStates.Visible;
            // The duration is 4 ms per density-independent pixel, and the cast truncates before
            // the multiply. For example, 301 px at density 2.0 gives 150.5, which truncates to 150
            // and yields 600 ms.
            var animation = new ExpandAnimation(view, targetHeight)
            {
                Duration = (int)(targetHeight / view.Context.Resources.DisplayMetrics.Density) * 4
            };
            view.StartAnimation(animation);
        }

        /// <summary>
        /// User to collapse the games that are open, when the user clicks on them again, or when another game is open.
        /// </summary>
        /// <param name="view"></param>
        public static void Collapse(View view)
        {
            // This height comes from the last measure pass, so a view that was never measured
            // collapses over a duration of 0.
            var initialHeight = view.MeasuredHeight;
            // The duration uses the same rule as Expand; for example, 200 px at density 1.0 gives
            // 800 ms.
            var animation = new CollapseAnimation(view, initialHeight)
            {
                Duration = (int)(initialHeight / view.Context.Resources.DisplayMetrics.Density) * 4
            };
            view.StartAnimation(animation);
        }

        /// <summary>
        /// Get's a view for the specified position.
        /// </summary>
        /// <param name="position"></param>
        /// <param name="convertView"></param>
        /// <param name="parent"></param>
        /// <returns></returns>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Get the contest game at this position in the list.
            var contestGame = this[position];

            // View holder for the item [Contest Game]
            LiveGameViewHolder viewHolder;

            // A null convertView means no row is available for recycling, so a new row is inflated
            // and every view lookup runs once. The inflate is not attached to the parent, because
            // the list adds the row itself.
            if (convertView == null)
            {
                convertView = _context.LayoutInflater.Inflate(Resource.Layout.ContestGameItem, parent, false);
                viewHolder = new LiveGameViewHolder();

                // The lookup is typed as LinearLayout but stored as a ViewGroup. This is the view
                // that takes the pressed or unpressed background and carries the game wrapper.
                viewHolder.ContestGameInfo = convertView.FindViewById<LinearLayout>(Resource.Id.jallanor_live_game_info_container);
                // Id is set in both branches, so it always matches the game being bound.
                viewHolder.Id = contestGame.Id;

                viewHolder.League = convertView.FindViewById<TextView>(Resource.Id.jallanor_live_game_league);
                viewHolder.DateTime = convertView.FindViewById<TextView>(Resource.Id.jallanor_live_game_date);
                viewHolder.TeamAWinnerIndicator = convertView.FindViewById<ImageView>(Resource.Id.jallanor_live_game_team_a_icon);
                viewHolder.TeamAName = convertView.FindViewById<TextView>(Resource.Id.jallanor_live_game_team_a_name);
                viewHolder.TeamAFinalScore = convertView.FindViewById<TextView>(Resource.Id.jallanor_live_game_team_a_score);
                viewHolder.TeamAUserScore = convertView.FindViewById<TextView>(Resource.Id.jallanor_live_game_team_a_user_score);
                viewHolder.TeamACrowdScore = convertView.FindViewById<TextView>(Resource.Id.jallanor_live_game_team_a_crowd_score);
                viewHolder.TeamAVegasScore = convertView.FindViewById<TextView>(Resource.Id.jallanor_live_game_team_a_vegas_score);
                viewHolder.TeamACrowdChange = convertView.FindViewById<ImageView>(Resource.Id.jallanor_live_game_team_a_crowd_change);
                viewHolder.TeamAVegasChange = convertView.FindViewById<ImageView>(Resource.Id.jallanor_live_game_team_a_vegas_change);

                viewHolder.TeamBWinnerIndicator = convertView.FindViewById<ImageView>(Resource.Id.jallanor_live_game_team_b_icon);
                viewHolder.TeamBName = convertView.FindViewById<TextView>(Resource.Id.jallanor_live_game_team_b_name);
                viewHolder.TeamBFinalScore = convertView.FindViewById<TextView>(Resource.Id.jallanor_live_game_team_b_score);
                viewHolder.TeamBUserScore = convertView.FindViewById<TextView>(Resource.Id.jallanor_live_game_team_b_user_score);
                viewHolder.TeamBCrowdScore = convertView.FindViewById<TextView>(Resource.Id.jallanor_live_game_team_b_crowd_score);
                viewHolder.TeamBVegasScore = convertView.FindViewById<TextView>(Resource.Id.jallanor_live_game_team_b_vegas_score);
                viewHolder.TeamBCrowdChange = convertView.FindViewById<ImageView>(Resource.Id.jallanor_live_game_team_b_crowd_change);
                viewHolder.TeamBVegasChange = convertView.FindViewById<ImageView>(Resource.Id.jallanor_live_game_team_b_vegas_change);

                viewHolder.TapToPredictContainer = convertView.FindViewById<ViewGroup>(Resource.Id.jallanor_game_list_tap_to_predict_container);
                viewHolder.TapToPredict = convertView.FindViewById<TextView>(Resource.Id.jallanor_game_tap_to_prediction);

                viewHolder.Ripple = convertView.FindViewById<RippleView>(Resource.Id.jallanor_live_game_ripple);

                // Keeping the holder in the row's Tag is what lets the reuse branch below skip
                // every FindViewById.
                convertView.Tag = viewHolder;
                // The ripple view gets the same holder, so code that holds only the ripple can
                // still reach the row's views and game Id.
                viewHolder.Ripple.Tag = viewHolder;
            }
            else
            {
                // A recycled row still shows the previous game, so its texts are blanked and both
                // winner marks are hidden. Styles, arrows and the remaining fields are rewritten
                // further down in every branch.
                viewHolder = (LiveGameViewHolder)convertView.Tag;
                viewHolder.Id = contestGame.Id;
                viewHolder.League.Text = "";
                viewHolder.DateTime.Text = "";
                viewHolder.TeamAWinnerIndicator.Visibility = ViewStates.Invisible;
                viewHolder.TeamAName.Text = "";
                viewHolder.TeamAFinalScore.Text = "";
                viewHolder.TeamAUserScore.Text = "";
                viewHolder.TeamACrowdScore.Text = "";
                viewHolder.TeamAVegasScore.Text = "";
                viewHolder.TeamBWinnerIndicator.Visibility = ViewStates.Invisible;
                viewHolder.TeamBName.Text = "";
                viewHolder.TeamBFinalScore.Text = "";
                viewHolder.TeamBUserScore.Text = "";
                viewHolder.TeamBCrowdScore.Text = "";
                viewHolder.TeamBVegasScore.Text = "";
            }

            // If the user has pressed down on the game [Required for TouchEvents]
            if (contestGame.IsPressed)
            {
                // If we haven't graded, and the game is upcoming existing.
                if (contestGame.Result == null && contestGame.ScheduledDateTime > DateTime.Now)
                {
                    // The prediction panel expands only for a pressed game that has no result and
                    // starts in the future. That is the same case GetHeaderId maps to 1
                    // (upcoming).
                    AnimationHelpers.Expand(viewHolder.TapToPredictContainer);
                }

                // A pressed row gets a white background, while an unpressed row gets the light
                // grey set below.
                viewHolder.ContestGameInfo.SetBackgroundColor(Color.Rgb(255, 255, 255));
            }
            else
            {
                // Unpressed rows hide the panel at once, with no animation, which also clears a
                // panel left expanded on a recycled row.
                viewHolder.TapToPredictContainer.Visibility = ViewStates.Gone;
                viewHolder.ContestGameInfo.SetBackgroundColor(Color.Rgb(220, 220, 220));
            }

            // A new wrapper is attached on every bind so that the info container's Tag always
            // carries the game now shown, not the one the row was first created for.
            viewHolder.ContestGameInfo.Tag = new LiveGameWrapper(contestGame);
            // For NCAAF or NCAAM games that have a label, the league text shows at most the first
            // 6 characters, upper-cased: "Big Ten" becomes "BIG TE". Math.Min keeps Substring in
            // range for a short label such as "SEC". Every other game, or a college game with a
            // null label, shows the league enum's name.
            viewHolder.League.Text = (contestGame.League == GameLeague.NCAAF || contestGame.League == GameLeague.NCAAM) && contestGame.Label != null ? contestGame.Label.Substring(0, Math.Min(contestGame.Label.Length, 6)).ToUpper() : contestGame.League.ToString();
            // The format gives the month with no leading zero, a two-digit day, a 12-hour time and
            // the AM/PM mark, all lower-cased. It runs under the current culture, so the AM/PM
            // text follows the device's locale.
            viewHolder.DateTime.Text = contestGame.ScheduledDateTime.ToString("M/dd/yyyy h:mmtt").ToLower();
            viewHolder.TeamAName.Text = contestGame.TeamA.Name.ToUpper();
            viewHolder.TeamBName.Text = contestGame.TeamB.Name.ToUpper();

            // A non-null Result marks the game as graded. The final scores are written with the
            // invariant culture, so the digits do not depend on the locale.
            if (contestGame.Result != null)
            {
                viewHolder.TeamAFinalScore.Text = contestGame.Result.TeamAScore.ToString(System.Globalization.CultureInfo.InvariantCulture);
                viewHolder.TeamBFinalScore.Text = contestGame.Result.TeamBScore.ToString(System.Globalization.CultureInfo.InvariantCulture);
                // Only a strictly higher Team A score marks A as the winner. A tie, such as 3–3,
                // falls to the else branch and marks B.
                if (contestGame.Result.TeamAScore > contestGame.Result.TeamBScore)
                {
                    // Here the loser (B) gets style Fh1 and the winner (A) gets Fh2. Fh2 is also
                    // what both teams get when the game has no result.
                    viewHolder.TeamBName.SetTextAppearance(_context, Resource.Style.JallanorFh1);
                    viewHolder.TeamBFinalScore.SetTextAppearance(_context, Resource.Style.JallanorFh1);
                    viewHolder.TeamBUserScore.SetTextAppearance(_context, Resource.Style.JallanorFh1);
                    viewHolder.TeamBCrowdScore.SetTextAppearance(_context, Resource.Style.JallanorFh1);
                    viewHolder.TeamBVegasScore.SetTextAppearance(_context, Resource.Style.JallanorFh1);

                    viewHolder.TeamAName.SetTextAppearance(_context, Resource.Style.JallanorFh2);
                    viewHolder.TeamAFinalScore.SetTextAppearance(_context, Resource.Style.JallanorFh2);
                    viewHolder.TeamAUserScore.SetTextAppearance(_context, Resource.Style.JallanorFh2);
                    viewHolder.TeamACrowdScore.SetTextAppearance(_context, Resource.Style.JallanorFh2);
                    viewHolder.TeamAVegasScore.SetTextAppearance(_context, Resource.Style.JallanorFh2);

                    viewHolder.TeamAWinnerIndicator.Visibility = ViewStates.Visible;
                    viewHolder.TeamBWinnerIndicator.Visibility = ViewStates.Invisible;
                }
                else
                {
                    // This mirrors the branch above with the teams swapped: A is styled as the
                    // loser with Fh1, and B as the winner with Fh2.
                    viewHolder.TeamAName.SetTextAppearance(_context, Resource.Style.JallanorFh1);
                    viewHolder.TeamAFinalScore.SetTextAppearance(_context, Resource.Style.JallanorFh1);
                    viewHolder.TeamAUserScore.SetTextAppearance(_context, Resource.Style.JallanorFh1);
                    viewHolder.TeamACrowdScore.SetTextAppearance(_context, Resource.Style.JallanorFh1);
                    viewHolder.TeamAVegasScore.SetTextAppearance(_context, Resource.Style.JallanorFh1);

                    viewHolder.TeamBName.SetTextAppearance(_context, Resource.Style.JallanorFh2);
                    viewHolder.TeamBFinalScore.SetTextAppearance(_context, Resource.Style.JallanorFh2);
                    viewHolder.TeamBUserScore.SetTextAppearance(_context, Resource.Style.JallanorFh2);
                    viewHolder.TeamBCrowdScore.SetTextAppearance(_context, Resource.Style.JallanorFh2);
                    viewHolder.TeamBVegasScore.SetTextAppearance(_context, Resource.Style.JallanorFh2);

                    viewHolder.TeamBWinnerIndicator.Visibility = ViewStates.Visible;
                    viewHolder.TeamAWinnerIndicator.Visibility = ViewStates.Invisible;
                }
            }
            else
            {
                // An ungraded game shows "-" for both finals and gives both teams the Fh2 style.
                // It leaves the winner marks as the reuse reset set them.
                viewHolder.TeamAFinalScore.Text = "-";
                viewHolder.TeamBFinalScore.Text = "-";

                viewHolder.TeamBName.SetTextAppearance(_context, Resource.Style.JallanorFh2);
                viewHolder.TeamBFinalScore.SetTextAppearance(_context, Resource.Style.JallanorFh2);
                viewHolder.TeamBUserScore.SetTextAppearance(_context, Resource.Style.JallanorFh2);
                viewHolder.TeamBCrowdScore.SetTextAppearance(_context, Resource.Style.JallanorFh2);
                viewHolder.TeamBVegasScore.SetTextAppearance(_context, Resource.Style.JallanorFh2);

                viewHolder.TeamAName.SetTextAppearance(_context, Resource.Style.JallanorFh2);
                viewHolder.TeamAFinalScore.SetTextAppearance(_context, Resource.Style.JallanorFh2);
                viewHolder.TeamAUserScore.SetTextAppearance(_context, Resource.Style.JallanorFh2);
                viewHolder.TeamACrowdScore.SetTextAppearance(_context, Resource.Style.JallanorFh2);
                viewHolder.TeamAVegasScore.SetTextAppearance(_context, Resource.Style.JallanorFh2);
            }

            // If the user has made a prediction for this game.
            if (contestGame.UserPrediction != null)
            {
                // Predicted scores use the invariant culture, like the final scores, so an integer
                // score such as 21 shows as "21".
                viewHolder.TeamAUserScore.Text = contestGame.UserPrediction.TeamAScore.ToString(System.Globalization.CultureInfo.InvariantCulture);
                viewHolder.TeamBUserScore.Text = contestGame.UserPrediction.TeamBScore.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                // The placeholder overwrites any prediction text a recycled row might still hold.
                viewHolder.TeamAUserScore.Text = "-";
                viewHolder.TeamBUserScore.Text = "-";
            }

            // If we have a Crowd Line for this game.
            if (contestGame.CrowdsLine != null)
            {
                // The "0.0" format always shows one decimal, so 7 becomes "7.0" and 24.26 becomes
                // "24.3". Unlike the scores above, it uses the current culture, so the decimal
                // separator can be a comma.
                viewHolder.TeamACrowdScore.Text = $"{contestGame.CrowdsLine.TeamAScore:0.0}";
                viewHolder.TeamBCrowdScore.Text = $"{contestGame.CrowdsLine.TeamBScore:0.0}";
                viewHolder.TeamACrowdChange.Visibility = ViewStates.Visible;
                viewHolder.TeamBCrowdChange.Visibility = ViewStates.Visible;
                // A green arrow marks an increase. Anything else, including no change, gets the
                // red arrow.
                viewHolder.TeamACrowdChange.SetImageResource(contestGame.CrowdsLine.TeamAIncreased ? Resource.Drawable.arrow_green : Resource.Drawable.arrow_red);
                viewHolder.TeamBCrowdChange.SetImageResource(contestGame.CrowdsLine.TeamBIncreased ? Resource.Drawable.arrow_green : Resource.Drawable.arrow_red);
            }
            else
            {
                // With no crowd line, the arrows are set to Gone so the row's layout closes up
                // around them.
                viewHolder.TeamACrowdScore.Text = "-";
                viewHolder.TeamBCrowdScore.Text = "-";
                viewHolder.TeamACrowdChange.Visibility = ViewStates.Gone;
                viewHolder.TeamBCrowdChange.Visibility = ViewStates.Gone;
            }

            // If we have a Vegas line for this game.
            if (contestGame.VegasLine != null)
            {
                // MLB games show placeholders even when a Vegas line exists, so a present line is
                // never displayed for that league.
                if (contestGame.League == GameLeague.MLB)
                {
                    viewHolder.TeamAVegasScore.Text = "-";
                    viewHolder.TeamBVegasScore.Text = "-";
                    viewHolder.TeamAVegasChange.Visibility = ViewStates.Gone;
                    viewHolder.TeamBVegasChange.Visibility = ViewStates.Gone;
                }
                else
                {
                    viewHolder.TeamAVegasScore.Text = $"{contestGame.VegasLine.TeamAScore:0.0}";
                    viewHolder.TeamBVegasScore.Text = $"{contestGame.VegasLine.TeamBScore:0.0}";
                    viewHolder.TeamAVegasChange.Visibility = ViewStates.Visible;
                    viewHolder.TeamBVegasChange.Visibility = ViewStates.Visible;
                }
                // The arrow images are set even in the MLB case, but those arrows stay Gone there.
                viewHolder.TeamAVegasChange.SetImageResource(contestGame.VegasLine.TeamAIncreased ? Resource.Drawable.arrow_green : Resource.Drawable.arrow_red);
                viewHolder.TeamBVegasChange.SetImageResource(contestGame.VegasLine.TeamBIncreased ? Resource.Drawable.arrow_green : Resource.Drawable.arrow_red);
            }
            else
            {
                // Both Vegas scores and arrows are reset here, so a recycled row shows nothing
                // from its previous game's line.
                viewHolder.TeamAVegasScore.Text = "-";
                viewHolder.TeamBVegasScore.Text = "-";
                viewHolder.TeamAVegasChange.Visibility = ViewStates.Gone;
                viewHolder.TeamBVegasChange.Visibility = ViewStates.Gone;
            }

            // The bold condensed typeface is applied after every SetTextAppearance call above, so
            // it is what the name views end up with on each bind.
            viewHolder.TeamAName.SetTypeface(JallanorApp.Condensed, TypefaceStyle.Bold);
            viewHolder.TeamBName.SetTypeface(JallanorApp.Condensed, TypefaceStyle.Bold);

            return convertView;
        }

        /// <summary>
        /// Get the item Id.
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public override long GetItemId(int position)
        {
            // The id is only the position, so ids shift whenever SetGames changes the order or the
            // count.
            return position;
        }

        /// <summary>
        /// Get the count of games.
        /// </summary>
        public override int Count => _contestGames.Count;

        /// <summary>
        /// Get the Contest Game item at the specified position.
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public override ContestGame this[int position] => _contestGames[position];

        /// <summary>
        /// Get the header view 
        /// </summary>
        /// <param name="position"></param>
        /// <param name="convertView"></param>
        /// <param name="parent"></param>
        /// <returns></returns>
        public View GetHeaderView(int position, View convertView, ViewGroup parent)
        {
            // Get the contest game at this position in the list.
            var contestGame = this[position];

            // View holder for the header
            LiveGameHeaderViewHolder viewHolder;

            // Header rows follow the same recycling pattern as game rows, with a single-field
            // holder kept on the Tag.
            if (convertView == null)
            {
                convertView = _context.LayoutInflater.Inflate(Resource.Layout.ContestGameHeaderItem, parent, false);
                viewHolder = new LiveGameHeaderViewHolder();

                viewHolder.HeaderText = convertView.FindViewById<TextView>(Resource.Id.contest_game_group_item);

                convertView.Tag = viewHolder;
            }
            else
            {
                viewHolder = (LiveGameHeaderViewHolder)convertView.Tag;
                viewHolder.HeaderText.Text = "";
            }

            // This three-way test must stay in step with GetHeaderId, in the same order. If it
            // drifts, the header text will not match the group the list formed. DateTime.Now is
            // read separately in each call, so a game that passes its start time between calls can
            // switch from upcoming to live.
            if (contestGame.Result != null)
            {
                // Past games get a dark grey header, upcoming games a blue one, and live games a
                // red one.
                convertView.SetBackgroundColor(Color.Rgb(93, 93, 93));
                viewHolder.HeaderText.Text = "PAST GAMES";
            }
            else if (contestGame.ScheduledDateTime > DateTime.Now)
            {
                convertView.SetBackgroundColor(Color.Rgb(0, 92, 154));
                viewHolder.HeaderText.Text = "UPCOMING GAMES";
            }
            else
            {
                convertView.SetBackgroundColor(Color.Rgb(170, 13, 0));
                viewHolder.HeaderText.Text = "LIVE GAMES";
            }

            return convertView;
        }

        /// <summary>
        /// Get's the ID of the header for a specific position?
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public long GetHeaderId(int position)
        {
            // Past games get id 0, upcoming games 1, and live games 2. Because the result is
            // checked first, a graded game counts as past whatever its scheduled time.
            var contestGame = this[position];
            if (contestGame.Result != null)
            {
                return 0L;
            }
            else if (contestGame.ScheduledDateTime > DateTime.Now)
            {
                return 1L;
            }
            else
            {
                return 2L;
            }
        }

        /// <summary>
        /// Grows a view's height parameter from 0 toward the height Expand measured, one frame at a
        /// time.
        /// </summary>
        private class ExpandAnimation : Animation
        {
            private readonly View _view;
            private readonly int _targetHeight;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="view"></param>
            /// <param name="targetHeight"></param>
            public ExpandAnimation(View view, int targetHeight)
            {
                _view = view;
                _targetHeight = targetHeight;
            }

            /// <summary>
            /// ApplyTransformation Override
            /// </summary>
            /// <param name="interpolatedTime"></param>
            /// <param name="t"></param>
            protected override void ApplyTransformation(float interpolatedTime, Transformation t)
            {
                // At the last frame the height switches to WrapContent, so the view then follows
                // its content instead of a fixed size. For example, a target of 300 px at
                // interpolated time 0.5 gives 150 px.
                _view.LayoutParameters.Height = interpolatedTime == 1
                    ? ViewGroup.LayoutParams.WrapContent
                    : (int)(_targetHeight * interpolatedTime);
                // RequestLayout is needed because changing the height parameter alone does not
                // trigger a new layout pass.
                _view.RequestLayout();
            }

            /// <summary>
            /// WillChangeBounds Override
            /// </summary>
            /// <returns></returns>
            public override bool WillChangeBounds()
            {
                // Returning true tells the animation framework that this animation changes the
                // view's bounds.
                return true;
            }
        }

        /// <summary>
        /// Shrinks a view's height parameter from its measured height down to zero, then hides the
        /// view.
        /// </summary>
        private class CollapseAnimation : Animation
        {
            private readonly View _view;
            private readonly int _initialHeight;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="view"></param>
            /// <param name="initialHeight"></param>
            public CollapseAnimation(View view, int initialHeight)
            {
                _view = view;
                _initialHeight = initialHeight;
            }

            /// <summary>
            /// ApplyTransformation Override
            /// </summary>
            /// <param name="interpolatedTime"></param>
            /// <param name="t"></param>
            protected override void ApplyTransformation(float interpolatedTime, Transformation t)
            {
                // On the last frame the view becomes Gone instead of being set to height 0, so it
                // takes no space afterward.
                if (interpolatedTime == 1)
                {
                    _view.Visibility = ViewStates.Gone;
                }
                else
                {
                    // The height shrinks linearly: an initial height of 300 px at interpolated
                    // time 0.25 gives 300 − 75 = 225 px.
                    _view.LayoutParameters.Height = _initialHeight - (int)(_initialHeight * interpolatedTime);
                    _view.RequestLayout();
                }
            }

            /// <summary>
            /// WillChangeBounds Override
            /// </summary>
            /// <returns></returns>
            public override bool WillChangeBounds()
            {
                return true;
            }
        }
    }
}
