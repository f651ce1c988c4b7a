/*
 * Binds a list of contest games to sticky-header list rows, one row per game, showing the final
 * result, the user's prediction, the crowd line and the Vegas line for both teams. The hosting
 * activity supplies the games through SetGames, and the list then calls Count, the indexer,
 * GetView, GetHeaderId and GetHeaderView as it draws. GetView builds or reuses a row and its view
 * holder, clears what a previous game left, then fills each column, using "-" wherever a source is
 * null. Each row's detail sections open and close through the nested animations, and the open
 * state is kept on each game's IsPressed flag so it survives scrolling. Tapping the game summary
 * opens a game screen and passes the game to it as JSON.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Widget;
using Android.Views;
using Android.Content;
using Android.Graphics;
using Android.Views.Animations;
using com.refractored.components.stickylistheaders;
using Newtonsoft.Json;
using Jallanor.Data.Models;
using Jallanor.Data.Models.V2;
using Color = Android.Graphics.Color;
using Math = System.Math;

namespace Jallanor.Android.Adapters
{
    /// <summary>
    /// Items are read by position from one private list. The sticky-header interface adds a header
    /// that splits games with a result from games without one.
    /// </summary>
    public class UserProfilePredictionsAdapter : BaseAdapter<ContestGame>, IStickyListHeadersAdapter
    {
        /// <summary>
        /// The activity is used for inflation, for resources and for starting the game screen. The
        /// adapter never replaces it.
        /// </summary>
        private readonly Activity _context;
        /// <summary>
        /// Created once and only refilled, so this field always points to the same list object.
        /// </summary>
        private readonly List<ContestGame> _contestGames;
        /// <summary>
        /// Casts the activity's application object, so an application of any other type makes this
        /// throw InvalidCastException.
        /// </summary>
        public App JallanorApp => (App)_context.Application;

        /// <summary>
        /// The adapter starts empty, so Count is zero until SetGames is called.
        /// </summary>
        public UserProfilePredictionsAdapter(Activity context)
        {
            _context = context;
            _contestGames = new List<ContestGame>();
        }

        /// <summary>
        /// Clears the list and then copies the games in, so the adapter keeps its own list and does
        /// not see later changes to the caller's collection. It raises no change notification
        /// itself.
        /// </summary>
        public void SetGames(IEnumerable<ContestGame> games)
        {
            _contestGames.Clear();
            _contestGames.AddRange(games);
        }

        /// <summary>
        /// Opens a view from zero height to its natural height. The view must already have a
        /// parent, because the parent's width bounds the measure pass.
        /// </summary>
        public static void Expand(View view)
        {
            // The width is capped at the parent's width and the height is left unbounded, so
            // MeasuredHeight becomes the full height the content wants at that width.
            view.Measure(View.MeasureSpec.MakeMeasureSpec(((View)view.Parent).Width, MeasureSpecMode.AtMost), View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
            var targetHeight = view.MeasuredHeight;

            // The height is set to zero before the view becomes visible, so it does not flash at
            // full size before the first animation frame.
            view.LayoutParameters.Height = 0;
            view.Visibility = ViewStates.Visible;
            var animation = new ExpandAnimation(view, targetHeight);
            // The duration is four milliseconds per density-independent pixel, so taller sections
            // take longer. For example, 301 pixels at density 2.0 truncates to 150 dp, which gives
            // 600 ms.
            var heightInDp = (int)(targetHeight / view.Context.Resources.DisplayMetrics.Density);
            animation.Duration = heightInDp * 4;
            view.StartAnimation(animation);
        }

        /// <summary>
        /// Shrinks a view from its last measured height to nothing, then hides it. No measuring
        /// happens here, so the start height is whatever the last measure pass left, and a
        /// MeasuredHeight of zero also gives a duration of zero.
        /// </summary>
        public static void Collapse(View view)
        {
            var initialHeight = view.MeasuredHeight;
            var animation = new CollapseAnimation(view, initialHeight);
            var heightInDp = (int)(initialHeight / view.Context.Resources.DisplayMetrics.Density);
            animation.Duration = heightInDp*4;
            view.StartAnimation(animation);
        }

        /// <summary>
        /// Binds one game to a row. New rows are inflated and their child views are looked up once,
        /// while recycled rows reuse the holder kept in the row's tag. Both paths then run the same
        /// binding code below, so each shown field has to be set on every bind, or a recycled row
        /// would keep the old game's value.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var game = this[position];
            UserProfilePredictionViewHolder viewHolder;

            if (convertView == null)
            {
                // Inflating against the parent with attachToRoot false gives the row layout
                // parameters of the parent's type and leaves attaching it to the list.
                convertView = _context.LayoutInflater.Inflate(Resource.Layout.home_game_item, parent, false);
                viewHolder = new UserProfilePredictionViewHolder();
                viewHolder.ContestGameInfo = convertView.FindViewById<LinearLayout>(Resource.Id.contest_game_info);
                // Handlers are attached only when a row is inflated, so a recycled row never gains
                // a second handler. The handlers find the current game through the tag that is
                // replaced on each bind.
                viewHolder.ContestGameInfo.Click += ContestGameInfoOnClick;
                viewHolder.Id = game.Id;
                viewHolder.League = convertView.FindViewById<TextView>(Resource.Id.league);
                viewHolder.DateTime = convertView.FindViewById<TextView>(Resource.Id.date_time);

                viewHolder.TeamAWinnerIndicator = convertView.FindViewById<ImageView>(Resource.Id.team_a_winner_indicator);
                viewHolder.TeamAName = convertView.FindViewById<TextView>(Resource.Id.team_a_name);
                viewHolder.TeamAFinalScore = convertView.FindViewById<TextView>(Resource.Id.team_a_final_score);
                viewHolder.TeamAUserScore = convertView.FindViewById<TextView>(Resource.Id.team_a_user_score);
                viewHolder.TeamACrowdScore = convertView.FindViewById<TextView>(Resource.Id.team_a_crowd_score);
                viewHolder.TeamAVegasScore = convertView.FindViewById<TextView>(Resource.Id.team_a_vegas_score);
                viewHolder.TeamAFinalSpread = convertView.FindViewById<TextView>(Resource.Id.team_a_final_spread);
                viewHolder.TeamAUserSpread = convertView.FindViewById<TextView>(Resource.Id.team_a_user_spread);
                viewHolder.TeamACrowdSpread = convertView.FindViewById<TextView>(Resource.Id.team_a_crowd_spread);
                viewHolder.TeamAVegasSpread = convertView.FindViewById<TextView>(Resource.Id.team_a_vegas_spread);
                viewHolder.TeamAFinalOU = convertView.FindViewById<TextView>(Resource.Id.team_a_final_ou);
                viewHolder.TeamAUserOU = convertView.FindViewById<TextView>(Resource.Id.team_a_user_ou);
                viewHolder.TeamACrowdOU = convertView.FindViewById<TextView>(Resource.Id.team_a_crowd_ou);
                viewHolder.TeamAVegasOU = convertView.FindViewById<TextView>(Resource.Id.team_a_vegas_ou);
                viewHolder.TeamAMoreInfoContainer = convertView.FindViewById<LinearLayout>(Resource.Id.team_a_more_info_container);

                viewHolder.TeamBWinnerIndicator = convertView.FindViewById<ImageView>(Resource.Id.team_b_winner_indicator);
                viewHolder.TeamBName = convertView.FindViewById<TextView>(Resource.Id.team_b_name);
                viewHolder.TeamBFinalScore = convertView.FindViewById<TextView>(Resource.Id.team_b_final_score);
                viewHolder.TeamBUserScore = convertView.FindViewById<TextView>(Resource.Id.team_b_user_score);
                viewHolder.TeamBCrowdScore = convertView.FindViewById<TextView>(Resource.Id.team_b_crowd_score);
                viewHolder.TeamBVegasScore = convertView.FindViewById<TextView>(Resource.Id.team_b_vegas_score);
                viewHolder.TeamBFinalSpread = convertView.FindViewById<TextView>(Resource.Id.team_b_final_spread);
                viewHolder.TeamBUserSpread = convertView.FindViewById<TextView>(Resource.Id.team_b_user_spread);
                viewHolder.TeamBCrowdSpread = convertView.FindViewById<TextView>(Resource.Id.team_b_crowd_spread);
                viewHolder.TeamBVegasSpread = convertView.FindViewById<TextView>(Resource.Id.team_b_vegas_spread);
                viewHolder.TeamBFinalOU = convertView.FindViewById<TextView>(Resource.Id.team_b_final_ou);
                viewHolder.TeamBUserOU = convertView.FindViewById<TextView>(Resource.Id.team_b_user_ou);
                viewHolder.TeamBCrowdOU = convertView.FindViewById<TextView>(Resource.Id.team_b_crowd_ou);
                viewHolder.TeamBVegasOU = convertView.FindViewById<TextView>(Resource.Id.team_b_vegas_ou);
                viewHolder.TeamBMoreInfoContainer = convertView.FindViewById<LinearLayout>(Resource.Id.team_b_more_info_container);

                viewHolder.PredictionStatus = convertView.FindViewById<TextView>(Resource.Id.prediction_status);

                viewHolder.MoreInfo = convertView.FindViewById<TextView>(Resource.Id.more_info);
                // This toggles both teams' detail sections together. It records the new state on
                // the model of the game the row shows now (its tag, refreshed on every bind), so the
                // state survives row recycling.
                viewHolder.MoreInfo.Click += (sender, args) =>
                {
                    if (viewHolder.TeamAMoreInfoContainer.Visibility == ViewStates.Gone)
                    {
                        Expand(viewHolder.TeamAMoreInfoContainer);
                        Expand(viewHolder.TeamBMoreInfoContainer);
                        viewHolder.MoreInfo.Text = "LESS INFO";
                        ((ContestGameWrapper)viewHolder.ContestGameInfo.Tag).Game.IsPressed = true;
                    }
                    else
                    {
                        Collapse(viewHolder.TeamAMoreInfoContainer);
                        Collapse(viewHolder.TeamBMoreInfoContainer);
                        viewHolder.MoreInfo.Text = "MORE INFO";
                        ((ContestGameWrapper)viewHolder.ContestGameInfo.Tag).Game.IsPressed = false;
                    }
                };

                // Storing the holder in the row's tag is what lets the recycled path skip the
                // lookups. The holder derives from Java.Lang.Object because a view's Tag only
                // holds Java objects.
                convertView.Tag = viewHolder;
            }
            else
            {
                // A recycled row still shows the previous game's values. These fields are blanked,
                // and the winner styling undone, before the new game is bound.
                viewHolder = (UserProfilePredictionViewHolder)convertView.Tag;
                viewHolder.Id = game.Id;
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
                viewHolder.PredictionStatus.Visibility = ViewStates.Gone;
                foreach (var text in new[] { viewHolder.TeamAName, viewHolder.TeamAFinalScore, viewHolder.TeamAUserScore, viewHolder.TeamACrowdScore, viewHolder.TeamAVegasScore,
                    viewHolder.TeamBName, viewHolder.TeamBFinalScore, viewHolder.TeamBUserScore, viewHolder.TeamBCrowdScore, viewHolder.TeamBVegasScore })
                {
                    text.SetTextAppearance(_context, Resource.Style.TextAppearance_Bold);
                }
            }

            // A new wrapper is made on every bind, so the tap handlers read the game this row
            // shows now and not the game it was first inflated for.
            viewHolder.ContestGameInfo.Tag = new ContestGameWrapper(game);                        
            // For NCAAM and NCAAF games that have a label, the label is shown, cut to 6 characters
            // and upper-cased. For example, "Sweet Sixteen" becomes "SWEET ". Any other game shows
            // the enum name.
            viewHolder.League.Text = ((game.League == GameLeague.NCAAM || game.League == GameLeague.NCAAF) && game.Label != null) ? game.Label.Substring(0, Math.Min(game.Label.Length, 6)).ToUpper() : game.League.ToString();
            // The AM/PM designator is lower-cased together with the rest of the text.
            viewHolder.DateTime.Text = game.ScheduledDateTime.ToString("M/dd/yyyy h:mmtt").ToLower();
            viewHolder.TeamAName.Text = game.TeamA.Name.ToUpper();
            viewHolder.TeamBName.Text = game.TeamB.Name.ToUpper();
            viewHolder.League.Text =((game.League == GameLeague.NCAAM || game.League == GameLeague.NCAAF) && game.Label != null) ? game.Label.Substring(0, Math.Min(game.Label.Length, 6)).ToUpper() : game.League.ToString();

            // Reads the same game as this[position]. The stored flag decides whether the detail
            // sections open or close, and the animation runs again each time the row is bound.
            if (_contestGames[position].IsPressed)
            {
                Expand(viewHolder.TeamAMoreInfoContainer);
                Expand(viewHolder.TeamBMoreInfoContainer);
                viewHolder.MoreInfo.Text = "LESS INFO";
            }
            else
            {
                Collapse(viewHolder.TeamAMoreInfoContainer);
                Collapse(viewHolder.TeamBMoreInfoContainer);
                viewHolder.MoreInfo.Text = "MORE INFO";
            }

            // A game with a result fills the final columns and the points line. A game without one
            // shows dashes and hides the points line.
            if (game.Result != null)
            {
                viewHolder.TeamAFinalScore.Text = game.Result.TeamAScore.ToString(System.Globalization.CultureInfo.InvariantCulture);
                viewHolder.TeamBFinalScore.Text = game.Result.TeamBScore.ToString(System.Globalization.CultureInfo.InvariantCulture);
                // The "+0;-0" format rounds to a whole number and always shows a sign. For
                // example, 3.2 becomes "+3", -7 becomes "-7", and zero uses the first section and
                // becomes "+0".
                viewHolder.TeamAFinalSpread.Text = $"{game.Result.TeamASpread:+0;-0}";
                viewHolder.TeamBFinalSpread.Text = $"{game.Result.TeamBSpread:+0;-0}";
                viewHolder.TeamAFinalOU.Text = $"{game.Result.OU:0}";
                viewHolder.TeamBFinalOU.Text = $"{game.Result.OU:0}";

                // The points line uses the same signed whole-number format, so 12 points shows as
                // "+12 POINTS!".
                viewHolder.PredictionStatus.Text = $"{game.UserPrediction.Points:+0;-0} POINTS!";
                viewHolder.PredictionStatus.Visibility = ViewStates.Visible;
                // Zero counts as a gain and shows green; only a negative total turns red.
                if (game.UserPrediction.Points < 0)
                {
                    viewHolder.PredictionStatus.SetTextColor(Color.Rgb(200, 0, 0));
                }
                else
                {
                    viewHolder.PredictionStatus.SetTextColor(_context.Resources.GetColor(Resource.Color.green));
                }

                // Only a strictly higher score makes a team the winner; a tie marks neither.
                if (game.Result.TeamAScore > game.Result.TeamBScore)
                {
                    // When team A scores more, team B's name and score views get the plain bold
                    // style, team A's get bold italic, and only team A's winner indicator shows.
                    viewHolder.TeamBName.SetTextAppearance(_context, Resource.Style.TextAppearance_Bold);
                    viewHolder.TeamBFinalScore.SetTextAppearance(_context, Resource.Style.TextAppearance_Bold);
                    viewHolder.TeamBUserScore.SetTextAppearance(_context, Resource.Style.TextAppearance_Bold);
                    viewHolder.TeamBCrowdScore.SetTextAppearance(_context, Resource.Style.TextAppearance_Bold);
                    viewHolder.TeamBVegasScore.SetTextAppearance(_context, Resource.Style.TextAppearance_Bold);

                    viewHolder.TeamAName.SetTextAppearance(_context, Resource.Style.TextAppearance_BoldItalic);
                    viewHolder.TeamAFinalScore.SetTextAppearance(_context, Resource.Style.TextAppearance_BoldItalic);
                    viewHolder.TeamAUserScore.SetTextAppearance(_context, Resource.Style.TextAppearance_BoldItalic);
                    viewHolder.TeamACrowdScore.SetTextAppearance(_context, Resource.Style.TextAppearance_BoldItalic);
                    viewHolder.TeamAVegasScore.SetTextAppearance(_context, Resource.Style.TextAppearance_BoldItalic);

                    viewHolder.TeamAWinnerIndicator.Visibility = ViewStates.Visible;
                    viewHolder.TeamBWinnerIndicator.Visibility = ViewStates.Invisible;
                }
                else if (game.Result.TeamBScore > game.Result.TeamAScore)
                {
                    // This mirrors the branch above: team B's name and scores get bold italic and
                    // only team B's indicator shows.
                    viewHolder.TeamAName.SetTextAppearance(_context, Resource.Style.TextAppearance_Bold);
                    viewHolder.TeamAFinalScore.SetTextAppearance(_context, Resource.Style.TextAppearance_Bold);
                    viewHolder.TeamAUserScore.SetTextAppearance(_context, Resource.Style.TextAppearance_Bold);
                    viewHolder.TeamACrowdScore.SetTextAppearance(_context, Resource.Style.TextAppearance_Bold);
                    viewHolder.TeamAVegasScore.SetTextAppearance(_context, Resource.Style.TextAppearance_Bold);

                    viewHolder.TeamBName.SetTextAppearance(_context, Resource.Style.TextAppearance_BoldItalic);
                    viewHolder.TeamBFinalScore.SetTextAppearance(_context, Resource.Style.TextAppearance_BoldItalic);
                    viewHolder.TeamBUserScore.SetTextAppearance(_context, Resource.Style.TextAppearance_BoldItalic);
                    viewHolder.TeamBCrowdScore.SetTextAppearance(_context, Resource.Style.TextAppearance_BoldItalic);
                    viewHolder.TeamBVegasScore.SetTextAppearance(_context, Resource.Style.TextAppearance_BoldItalic);

                    viewHolder.TeamBWinnerIndicator.Visibility = ViewStates.Visible;
                    viewHolder.TeamAWinnerIndicator.Visibility = ViewStates.Invisible;
                }
            }
            else
            {
                // Without a result, the final score, spread and O/U columns show dashes. The
                // status line keeps its old colour, but it is hidden.
                viewHolder.TeamAFinalScore.Text = "-";
                viewHolder.TeamBFinalScore.Text = "-";
                viewHolder.TeamAFinalSpread.Text = "-";
                viewHolder.TeamBFinalSpread.Text = "-";
                viewHolder.TeamAFinalOU.Text = "-";
                viewHolder.TeamBFinalOU.Text = "-";
                viewHolder.PredictionStatus.Visibility = ViewStates.Gone;
            }
            // The user's prediction fills the score, spread and O/U columns. The single O/U value
            // is shown under both teams.
            if (game.UserPrediction != null)
            {
                viewHolder.TeamAUserScore.Text = game.UserPrediction.TeamAScore.ToString(System.Globalization.CultureInfo.InvariantCulture);
                viewHolder.TeamBUserScore.Text = game.UserPrediction.TeamBScore.ToString(System.Globalization.CultureInfo.InvariantCulture);
                viewHolder.TeamAUserSpread.Text = $"{game.UserPrediction.TeamASpread:+0;-0}";
                viewHolder.TeamBUserSpread.Text = $"{game.UserPrediction.TeamBSpread:+0;-0}";
                viewHolder.TeamAUserOU.Text = $"{game.UserPrediction.OU:0}";
                viewHolder.TeamBUserOU.Text = $"{game.UserPrediction.OU:0}";
            }
            else
            {
                viewHolder.TeamAUserScore.Text = "-";
                viewHolder.TeamBUserScore.Text = "-";
                viewHolder.TeamAUserSpread.Text = "-";
                viewHolder.TeamBUserSpread.Text = "-";
                viewHolder.TeamAUserOU.Text = "-";
                viewHolder.TeamBUserOU.Text = "-";
            }
            // Crowd values keep one decimal place and the spread keeps its sign, so 2.04 shows as
            // "2.0" for a score and "+2.0" for a spread.
            if (game.CrowdsLine != null)
            {
                viewHolder.TeamACrowdScore.Text = $"{game.CrowdsLine.TeamAScore:0.0}";
                viewHolder.TeamBCrowdScore.Text = $"{game.CrowdsLine.TeamBScore:0.0}";
                viewHolder.TeamACrowdSpread.Text = $"{game.CrowdsLine.TeamASpread:+0.0;-0.0}";
                viewHolder.TeamBCrowdSpread.Text = $"{game.CrowdsLine.TeamBSpread:+0.0;-0.0}";
                viewHolder.TeamACrowdOU.Text = $"{game.CrowdsLine.OU:0.0}";
                viewHolder.TeamBCrowdOU.Text = $"{game.CrowdsLine.OU:0.0}";
            }
            else
            {
                viewHolder.TeamACrowdScore.Text = "-";
                viewHolder.TeamBCrowdScore.Text = "-";
                viewHolder.TeamACrowdSpread.Text = "-";
                viewHolder.TeamBCrowdSpread.Text = "-";
                viewHolder.TeamACrowdOU.Text = "-";
                viewHolder.TeamBCrowdOU.Text = "-";
            }

            if (game.VegasLine != null)
            {
                // For MMA games the score and spread columns show dashes even though a Vegas line
                // exists.
                if (game.League == GameLeague.MMA)
                {
                    viewHolder.TeamAVegasScore.Text = "-";
                    viewHolder.TeamBVegasScore.Text = "-";
                    viewHolder.TeamAVegasSpread.Text = "-";
                    viewHolder.TeamBVegasSpread.Text = "-";
                }
                else
                {
                    viewHolder.TeamAVegasScore.Text = $"{game.VegasLine.TeamAScore:0.0}";
                    viewHolder.TeamBVegasScore.Text = $"{game.VegasLine.TeamBScore:0.0}";
                    viewHolder.TeamAVegasSpread.Text = $"{game.VegasLine.TeamASpread:+0.0;-0.0}";
                    viewHolder.TeamBVegasSpread.Text = $"{game.VegasLine.TeamBSpread:+0.0;-0.0}";
                }

                // The O/U from the Vegas line shows for every league, MMA included, with one
                // decimal place.
                viewHolder.TeamAVegasOU.Text = $"{game.VegasLine.OU:0.0}";
                viewHolder.TeamBVegasOU.Text = $"{game.VegasLine.OU:0.0}";
            }
            else
            {
                viewHolder.TeamAVegasScore.Text = "-";
                viewHolder.TeamBVegasScore.Text = "-";
                viewHolder.TeamAVegasSpread.Text = "-";
                viewHolder.TeamBVegasSpread.Text = "-";
                viewHolder.TeamAVegasOU.Text = "-";
                viewHolder.TeamBVegasOU.Text = "-";            
            }

            return convertView;
        }

        /// <summary>
        /// Handles a tap on a row's game summary. The sender's tag holds the wrapper set on the
        /// latest bind, so the tapped row opens the game it currently shows.
        /// </summary>
        void ContestGameInfoOnClick(object sender, EventArgs eventArgs)
        {
            var wrapper = ((View) sender).Tag as ContestGameWrapper;
            var game = wrapper.Game;
            var intent = new Intent(_context, typeof(GameViewNewActivity));
            // The game travels to the next screen as a JSON string under the "Game" key. The
            // receiver rebuilds its own copy, so changes made there do not touch this adapter's
            // objects.
            intent.PutExtra("Game", Newtonsoft.Json.JsonConvert.SerializeObject(game));
            intent.PutExtra("AdjustMax", true);
            // The game screen's result goes to the hosting activity's OnActivityResult, tagged
            // with the GameView request code, and not to this adapter.
            _context.StartActivityForResult(intent, (int)ActivityTypes.GameView);
        }

        /// <summary>
        /// The position serves as the id, so a game's id changes whenever SetGames puts it at a
        /// different index.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        public override int Count => _contestGames.Count;

        public override ContestGame this[int position] => _contestGames[position];

        /// <summary>
        /// Builds the section header for a row: grey "PAST PREDICTIONS" when the game has a result,
        /// red "ACTIVE PREDICTIONS" when it has none. It follows the same inflate-or-reuse pattern
        /// as GetView, with its own holder.
        /// </summary>
        public View GetHeaderView(int position, View convertView, ViewGroup parent)
        {
            var game = this[position];
            UserProfilePredictionHeaderViewHolder viewHolder;
            if (convertView == null)
            {
                // Inflated against the parent without attaching, in the same way as the game rows.
                convertView = _context.LayoutInflater.Inflate(Resource.Layout.header, parent, false);
                viewHolder = new UserProfilePredictionHeaderViewHolder();
                viewHolder.HeaderText = convertView.FindViewById<TextView>(Resource.Id.header_text);                
                convertView.Tag = viewHolder;
            }
            else
            {
                viewHolder = (UserProfilePredictionHeaderViewHolder)convertView.Tag;
                viewHolder.HeaderText.Text = "";
            }

            // The background colour is set on every bind, so a reused header never keeps the
            // colour of the other section.
            if (game.Result != null)
            {
                convertView.SetBackgroundColor(Color.Rgb(93, 93, 93));
                viewHolder.HeaderText.Text = "PAST PREDICTIONS";
            }
            else
            {
                convertView.SetBackgroundColor(Color.Rgb(170, 13, 0));
                viewHolder.HeaderText.Text = "ACTIVE PREDICTIONS";
            }

            return convertView;
        }

        /// <summary>
        /// Returns 1 for games without a result and 0 for games with one. The sticky-header list
        /// puts one header over each run of adjacent rows that share an id, so the order of the
        /// games decides how many headers appear.
        /// </summary>
        public long GetHeaderId(int position)
        {
            var game = this[position];
            return game.Result == null ? 1 : 0;                        
        }

        /// <summary>
        /// Grows a view's height frame by frame up to the height measured in Expand.
        /// </summary>
        class ExpandAnimation : Animation
        {
            private readonly View _view;
            private readonly int _targetHeight;
            public ExpandAnimation(View view, int targetHeight)
            {
                _view = view;
                _targetHeight = targetHeight;
            }

            protected override void ApplyTransformation(float interpolatedTime, Transformation t)
            {
                // During the animation the height is a fraction of the target, so a target of 200
                // at time 0.25 gives 50. The last frame switches to WrapContent, so the section
                // can still resize later when its content changes.
                _view.LayoutParameters.Height = interpolatedTime == 1
                    ? ViewGroup.LayoutParams.WrapContent
                    : (int)(_targetHeight * interpolatedTime);

                _view.RequestLayout();
            }

            /// <summary>
            /// Returning true tells the animation framework that this animation changes the view's
            /// bounds and not only how it is drawn.
            /// </summary>
            public override bool WillChangeBounds()
            {
                return true;
            }
        }

        /// <summary>
        /// Shrinks a view's height toward zero and hides it on the last frame.
        /// </summary>
        class CollapseAnimation : Animation
        {
            private readonly View _view;
            private readonly int _initialHeight;

            public CollapseAnimation(View view, int initialHeight)
            {
                _view = view;
                _initialHeight = initialHeight;
            }

            protected override void ApplyTransformation(float interpolatedTime, Transformation t)
            {
                // On the last frame the view is marked Gone instead of being set to zero height,
                // and its height parameter keeps the previous frame's value. Expand resets the
                // height to zero before showing the view again, and the MORE INFO handler tests
                // for Gone to choose which way to toggle.
                if (interpolatedTime == 1)
                {
                    _view.Visibility = ViewStates.Gone;
                }
                else
                {
                    // The height falls linearly, so a start of 200 at time 0.25 gives 200 - 50 =
                    // 150.
                    _view.LayoutParameters.Height = _initialHeight - (int)(_initialHeight * interpolatedTime);
                    _view.RequestLayout();
                }
            }

            public override bool WillChangeBounds()
            {
                return true;
            }
        }


    }

    public class UserProfilePredictionWrapper : Java.Lang.Object
    {
        public ContestGame Game { get; private set; }
        public UserProfilePredictionWrapper(ContestGame game)
        {
            Game = game;
        }
    }

    /// <summary>
    /// Holds the header row's text view in that row's tag, so GetHeaderView finds it without a
    /// lookup when the header is reused.
    /// </summary>
    public class UserProfilePredictionHeaderViewHolder : Java.Lang.Object
    {
        public TextView HeaderText { get; set; }        
    }

    /// <summary>
    /// Keeps each row's child views so that binding a recycled row needs no lookups. Each team has
    /// name and winner-indicator views, plus score, spread and O/U views for the final, user, crowd
    /// and Vegas columns.
    /// </summary>
    public class UserProfilePredictionViewHolder : Java.Lang.Object
    {
        public int Id { get; set; }
        public TextView League { get; set; }
        public TextView DateTime { get; set; }
        
        public ImageView TeamAWinnerIndicator { get; set; }
        public TextView TeamAName { get; set; }
        public TextView TeamAFinalScore { get; set; }
        public TextView TeamAUserScore { get; set; }
        public TextView TeamACrowdScore { get; set; }
        public TextView TeamAVegasScore { get; set; }
        public TextView TeamAFinalSpread { get; set; }
        public TextView TeamAUserSpread { get; set; }
        public TextView TeamACrowdSpread { get; set; }
        public TextView TeamAVegasSpread { get; set; }
        public TextView TeamAFinalOU { get; set; }
        public TextView TeamAUserOU { get; set; }
        public TextView TeamACrowdOU { get; set; }
        public TextView TeamAVegasOU { get; set; }

        public ImageView TeamBWinnerIndicator { get; set; }
        public TextView TeamBName { get; set; }
        public TextView TeamBFinalScore { get; set; }
        public TextView TeamBUserScore { get; set; }
        public TextView TeamBCrowdScore { get; set; }
        public TextView TeamBVegasScore { get; set; }
        public TextView TeamBFinalSpread { get; set; }
        public TextView TeamBUserSpread { get; set; }
        public TextView TeamBCrowdSpread { get; set; }
        public TextView TeamBVegasSpread { get; set; }
        public TextView TeamBFinalOU { get; set; }
        public TextView TeamBUserOU { get; set; }
        public TextView TeamBCrowdOU { get; set; }
        public TextView TeamBVegasOU { get; set; }

        /// <summary>
        /// The game summary area. Its tag carries the wrapper of the game currently bound, which
        /// both click handlers read.
        /// </summary>
        public ViewGroup ContestGameInfo { get; set; }

        /// <summary>
        /// The two detail sections, one per team, which are always expanded or collapsed together.
        /// </summary>
        public ViewGroup TeamAMoreInfoContainer { get; set; }
        public ViewGroup TeamBMoreInfoContainer { get; set; }
        public TextView PredictionStatus { get; set; }
        public TextView MoreInfo { get; set; }
    }
}
