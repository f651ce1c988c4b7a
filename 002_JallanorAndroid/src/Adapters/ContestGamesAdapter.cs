/*
 * Fills rows of a contest's game list. Each row compares the final result, the user's prediction,
 * the crowd line and the Vegas line for both teams as score, spread and OU, with a dash wherever a
 * source is missing. GetView inflates or recycles a row through the ContestGameViewHolder in its
 * Tag, resets what the previous game left, then fills every field. Tapping the info area reads the
 * game from a ContestGameWrapper in that area's Tag and starts the game activity for a result.
 * MORE INFO opens or shuts both teams' detail containers with ExpandAnimation and
 * CollapseAnimation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using Object = Java.Lang.Object;
using Android.Views.Animations;
using System.Globalization;
using Jallanor.Data.Models.V2;

namespace Jallanor.Android.Adapters
{
    public class ContestGamesAdapter : BaseAdapter<Data.Models.ContestGame>
    {
        private readonly Activity _context;
        /// <summary>
        /// Passed unchanged as the "Contest" extra to the game activity.
        /// </summary>
        private readonly string _contest;
        /// <summary>
        /// The one list instance is kept for the adapter's lifetime; SetGames clears and refills
        /// it.
        /// </summary>
        private readonly List<Data.Models.ContestGame> _contestGames;

        public App JallanorApp
        {
            get
            {
                // Used for the Condensed typeface; the cast throws InvalidCastException if the
                // application object is not an App.
                return (App)_context.Application;
            }
        }

        public ContestGamesAdapter(Activity context, string contest)
        {
            _context = context;
            _contest = contest;
            _contestGames = new List<Data.Models.ContestGame>();
        }

        public void SetGames(IEnumerable<Data.Models.ContestGame> games)
        {
            // This does not call NotifyDataSetChanged, so the list shows the new games only after
            // the caller notifies or the list redraws. A null argument throws in AddRange after
            // the clear, leaving the list empty.
            _contestGames.Clear();
            _contestGames.AddRange(games);
        }

        public static void Expand(View view)
        {
            // The view is measured at most as wide as its parent, with unspecified height, to get
            // its full content height. This must happen before the height is zeroed, and the
            // parent's Width is 0 until the parent has been laid out.
            view.Measure(View.MeasureSpec.MakeMeasureSpec(((View)view.Parent).Width, MeasureSpecMode.AtMost), View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
            var targetHeight = view.MeasuredHeight;
            view.LayoutParameters.Height = 0;
            // The height is zeroed before the view becomes visible, so the animation starts from
            // nothing rather than the full size.
            view.Visibility = ViewStates.Visible;
            var animation = new ExpandAnimation(view, targetHeight);
            // The duration is 4 ms per density-independent pixel, truncated before multiplying:
            // 300 px at density 2.0 gives (int)150 * 4 = 600 ms.
            animation.Duration = (int)(targetHeight / view.Context.Resources.DisplayMetrics.Density) * 4;
            view.StartAnimation(animation);    
        }

        /// <summary>
        /// Grows the view each frame to the target height scaled by interpolated time; at 0.5 with
        /// a 300 px target the height is 150.
        /// </summary>
        private class ExpandAnimation : Animation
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
                // The final frame sets WrapContent instead of the measured pixels, so the expanded
                // view can still resize if its content changes.
                _view.LayoutParameters.Height = interpolatedTime == 1
                    ? ViewGroup.LayoutParams.WrapContent
                    : (int)(_targetHeight * interpolatedTime);
                // Changing LayoutParameters.Height alone does not re-layout the view;
                // RequestLayout makes each frame's height take effect.
                _view.RequestLayout();
            }
 
            /// <summary>
            /// Returning true tells the framework the animation changes the view's bounds, as
            /// setting its height does.
            /// </summary>
            public override bool WillChangeBounds()
            {
                return true;
            }
        }

        /// <summary>
        /// Shrinks from the height of the view's last measure pass, with the same 4 ms per
        /// density-independent pixel duration as Expand. A view never measured has MeasuredHeight 0
        /// and a zero duration.
        /// </summary>
        public static void Collapse(View view)
        {
            var initialHeight = view.MeasuredHeight;
 
            var animation = new CollapseAnimation(view, initialHeight);
            animation.Duration = (int) (initialHeight/view.Context.Resources.DisplayMetrics.Density)*4;
            view.StartAnimation(animation);
        }

        /// <summary>
        /// At time 0.25 with a 400 px start, the height is 400 - (int)100 = 300. The final frame
        /// hides the view instead of setting height 0, leaving LayoutParameters.Height at its last
        /// value until Expand overwrites it.
        /// </summary>
        private class CollapseAnimation : Animation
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
                if (interpolatedTime == 1)
                {
                    // The MORE INFO handler checks for Gone, so the container counts as expanded
                    // until this last frame runs.
                    _view.Visibility = ViewStates.Gone;
                }
                else
                {
                    _view.LayoutParameters.Height = _initialHeight - (int)(_initialHeight * interpolatedTime);
                    _view.RequestLayout();
                }
            }
         
            public override bool WillChangeBounds()
            {
                return true;
            }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = this[position];
            ContestGameViewHolder viewHolder;
            if (convertView == null)
            {
                // Inflating against the parent without attaching lets the list attach the row
                // itself while layout params come from the parent.
                convertView = _context.LayoutInflater.Inflate(Resource.Layout.ListItemContestGame, parent, false);
                viewHolder = new ContestGameViewHolder();

                viewHolder.ContestGameInfo = convertView.FindViewById<LinearLayout>(Resource.Id.ContestGameInfo);
                // The handler is attached once per inflated view. It reads the game from the Tag
                // set on every bind, so a recycled row opens the game it currently shows.
                viewHolder.ContestGameInfo.Click += ContestGameInfoOnClick;
                viewHolder.Id = item.Id;
                viewHolder.League = convertView.FindViewById<TextView>(Resource.Id.League);
                viewHolder.DateTime = convertView.FindViewById<TextView>(Resource.Id.DateTime);
                viewHolder.TeamAWinnerIndicator = convertView.FindViewById<ImageView>(Resource.Id.TeamAWinnerIndicator);
                viewHolder.TeamAName = convertView.FindViewById<TextView>(Resource.Id.TeamAName);
                viewHolder.TeamAFinalScore = convertView.FindViewById<TextView>(Resource.Id.TeamAFinalScore);
                viewHolder.TeamAUserScore = convertView.FindViewById<TextView>(Resource.Id.TeamAUserScore);
                viewHolder.TeamACrowdScore = convertView.FindViewById<TextView>(Resource.Id.TeamACrowdScore);
                viewHolder.TeamAVegasScore = convertView.FindViewById<TextView>(Resource.Id.TeamAVegasScore);
                viewHolder.TeamAFinalSpread = convertView.FindViewById<TextView>(Resource.Id.TeamAFinalSpread);
                viewHolder.TeamAUserSpread = convertView.FindViewById<TextView>(Resource.Id.TeamAUserSpread);
                viewHolder.TeamACrowdSpread = convertView.FindViewById<TextView>(Resource.Id.TeamACrowdSpread);
                viewHolder.TeamAVegasSpread = convertView.FindViewById<TextView>(Resource.Id.TeamAVegasSpread);
                viewHolder.TeamAFinalOU = convertView.FindViewById<TextView>(Resource.Id.TeamAFinalOU);
                viewHolder.TeamAUserOU = convertView.FindViewById<TextView>(Resource.Id.TeamAUserOU);
                viewHolder.TeamACrowdOU = convertView.FindViewById<TextView>(Resource.Id.TeamACrowdOU);
                viewHolder.TeamAVegasOU = convertView.FindViewById<TextView>(Resource.Id.TeamAVegasOU);
                viewHolder.TeamAMoreInfoContainer = convertView.FindViewById<LinearLayout>(Resource.Id.TeamAMoreInfoContainer);
                viewHolder.TeamBWinnerIndicator = convertView.FindViewById<ImageView>(Resource.Id.TeamBWinnerIndicator);
                viewHolder.TeamBName = convertView.FindViewById<TextView>(Resource.Id.TeamBName);
                viewHolder.TeamBFinalScore = convertView.FindViewById<TextView>(Resource.Id.TeamBFinalScore);
                viewHolder.TeamBUserScore = convertView.FindViewById<TextView>(Resource.Id.TeamBUserScore);
                viewHolder.TeamBCrowdScore = convertView.FindViewById<TextView>(Resource.Id.TeamBCrowdScore);
                viewHolder.TeamBVegasScore = convertView.FindViewById<TextView>(Resource.Id.TeamBVegasScore);
                viewHolder.TeamBFinalSpread = convertView.FindViewById<TextView>(Resource.Id.TeamBFinalSpread);
                viewHolder.TeamBUserSpread = convertView.FindViewById<TextView>(Resource.Id.TeamBUserSpread);
                viewHolder.TeamBCrowdSpread = convertView.FindViewById<TextView>(Resource.Id.TeamBCrowdSpread);
                viewHolder.TeamBVegasSpread = convertView.FindViewById<TextView>(Resource.Id.TeamBVegasSpread);
                viewHolder.TeamBFinalOU = convertView.FindViewById<TextView>(Resource.Id.TeamBFinalOU);
                viewHolder.TeamBUserOU = convertView.FindViewById<TextView>(Resource.Id.TeamBUserOU);
                viewHolder.TeamBCrowdOU = convertView.FindViewById<TextView>(Resource.Id.TeamBCrowdOU);
                viewHolder.TeamBVegasOU = convertView.FindViewById<TextView>(Resource.Id.TeamBVegasOU);
                viewHolder.TeamBMoreInfoContainer = convertView.FindViewById<LinearLayout>(Resource.Id.TeamBMoreInfoContainer);
                viewHolder.PredictionStatus = convertView.FindViewById<TextView>(Resource.Id.PredictionStatus);
                viewHolder.MoreInfo = convertView.FindViewById<TextView>(Resource.Id.MoreInfo);
                // The lambda captures this row's own holder, which stays with the view when it is
                // recycled. Only team A's container decides the direction, and both containers are
                // toggled together so they stay in step.
                viewHolder.MoreInfo.Click += (sender, args) => {

                    if (viewHolder.TeamAMoreInfoContainer.Visibility == ViewStates.Gone) {
                        Expand(viewHolder.TeamAMoreInfoContainer);
                        Expand(viewHolder.TeamBMoreInfoContainer);
                        viewHolder.MoreInfo.Text = "LESS INFO";
                    } else {
                        Collapse(viewHolder.TeamAMoreInfoContainer);
                        Collapse(viewHolder.TeamBMoreInfoContainer);
                        viewHolder.MoreInfo.Text = "MORE INFO";
                    }
                };

                convertView.Tag = viewHolder;
            }
            else
            {
                viewHolder = (ContestGameViewHolder)convertView.Tag;
                viewHolder.Id = item.Id;
                // Resets text, text appearance and indicator fields left over from the game this
                // recycled view showed before. The more-info expansion state is not reset here.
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
                    // Recycled rows go back to BlackHeader here, so a winner's styling from the
                    // previous game does not carry over.
                    text.SetTextAppearance(_context, Resource.Style.BlackHeader);
                }
            }
            // View.Tag needs a Java.Lang.Object, so the game is wrapped, and the wrapper is
            // replaced on every bind.
            viewHolder.ContestGameInfo.Tag = new ContestGameWrapper(item);

            // NFL and NCAAF games with a label show its first six characters in upper case:
            // "Playoffs" becomes "PLAYOF" and "Wk 3" stays whole as "WK 3". Other leagues, and
            // football without a label, show the enum name.
            viewHolder.League.Text = (item.League == GameLeague.NFL || item.League == GameLeague.NCAAF) && item.Label != null
                ? item.Label.Substring(0, Math.Min(item.Label.Length, 6)).ToUpper()
                : item.League.ToString();
            // The whole string is lowercased, so the AM/PM designator appears as lowercase
            // letters; month and day order follow the format, with names from the current culture.
            viewHolder.DateTime.Text = item.ScheduledDateTime.ToString("M/dd/yyyy h:mmtt").ToLower();


            var teamA = item.TeamA;
            var teamB = item.TeamB;

            viewHolder.TeamAName.Text = teamA.Name.ToUpper();
            viewHolder.TeamBName.Text = teamB.Name.ToUpper();

            if (item.Result != null)
            {
                // Final scores use the invariant culture, so digits do not change with the
                // device's locale.
                viewHolder.TeamAFinalScore.Text = item.Result.TeamAScore.ToString(CultureInfo.InvariantCulture);
                viewHolder.TeamBFinalScore.Text = item.Result.TeamBScore.ToString(CultureInfo.InvariantCulture);

                // "+0;-0" rounds to a whole number with an explicit sign: 7 gives "+7", -3 gives
                // "-3", and 0 uses the first section, giving "+0".
                viewHolder.TeamAFinalSpread.Text = string.Format("{0:+0;-0}", item.Result.TeamASpread);
                viewHolder.TeamBFinalSpread.Text = string.Format("{0:+0;-0}", item.Result.TeamBSpread);

                // OU is a single value per game and is shown in both teams' columns.
                viewHolder.TeamAFinalOU.Text = string.Format("{0:0}", item.Result.OU);
                viewHolder.TeamBFinalOU.Text = string.Format("{0:0}", item.Result.OU);

                // A tie styles neither team as the winner.
                if (item.Result.TeamAScore > item.Result.TeamBScore)
                {
                    // Team A wins
                    viewHolder.TeamBName.SetTextAppearance(_context, Resource.Style.BlackHeader);
                    viewHolder.TeamBFinalScore.SetTextAppearance(_context, Resource.Style.BlackHeader);
                    viewHolder.TeamBUserScore.SetTextAppearance(_context, Resource.Style.BlackHeader);
                    viewHolder.TeamBCrowdScore.SetTextAppearance(_context, Resource.Style.BlackHeader);
                    viewHolder.TeamBVegasScore.SetTextAppearance(_context, Resource.Style.BlackHeader);
                    viewHolder.TeamAName.SetTextAppearance(_context, Resource.Style.WhiteHeader);
                    viewHolder.TeamAFinalScore.SetTextAppearance(_context, Resource.Style.WhiteHeader);
                    viewHolder.TeamAUserScore.SetTextAppearance(_context, Resource.Style.WhiteHeader);
                    viewHolder.TeamACrowdScore.SetTextAppearance(_context, Resource.Style.WhiteHeader);
                    viewHolder.TeamAVegasScore.SetTextAppearance(_context, Resource.Style.WhiteHeader);
                    viewHolder.TeamAWinnerIndicator.Visibility = ViewStates.Visible;
                    viewHolder.TeamBWinnerIndicator.Visibility = ViewStates.Invisible;
                }
                else if (item.Result.TeamBScore > item.Result.TeamAScore)
                {
                    // Mirror of the branch above, with team B styled as the winner and its
                    // indicator shown.
                    viewHolder.TeamAName.SetTextAppearance(_context, Resource.Style.BlackHeader);
                    viewHolder.TeamAFinalScore.SetTextAppearance(_context, Resource.Style.BlackHeader);
                    viewHolder.TeamAUserScore.SetTextAppearance(_context, Resource.Style.BlackHeader);
                    viewHolder.TeamACrowdScore.SetTextAppearance(_context, Resource.Style.BlackHeader);
                    viewHolder.TeamAVegasScore.SetTextAppearance(_context, Resource.Style.BlackHeader);
                    viewHolder.TeamBName.SetTextAppearance(_context, Resource.Style.WhiteHeader);
                    viewHolder.TeamBFinalScore.SetTextAppearance(_context, Resource.Style.WhiteHeader);
                    viewHolder.TeamBUserScore.SetTextAppearance(_context, Resource.Style.WhiteHeader);
                    viewHolder.TeamBCrowdScore.SetTextAppearance(_context, Resource.Style.WhiteHeader);
                    viewHolder.TeamBVegasScore.SetTextAppearance(_context, Resource.Style.WhiteHeader);
                    viewHolder.TeamBWinnerIndicator.Visibility = ViewStates.Visible;
                    viewHolder.TeamAWinnerIndicator.Visibility = ViewStates.Invisible;
                }
            }
            else
            {
                // With no result, no team is styled as the winner; a recycled view had its
                // indicators and text appearance reset above.
                viewHolder.TeamAFinalScore.Text = "-";
                viewHolder.TeamBFinalScore.Text = "-";

                viewHolder.TeamAFinalSpread.Text = "-";
                viewHolder.TeamBFinalSpread.Text = "-";

                viewHolder.TeamAFinalOU.Text = "-";
                viewHolder.TeamBFinalOU.Text = "-";
            }

            if (item.UserPrediction != null)
            {
                viewHolder.TeamAUserScore.Text = item.UserPrediction.TeamAScore.ToString(CultureInfo.InvariantCulture);
                viewHolder.TeamBUserScore.Text = item.UserPrediction.TeamBScore.ToString(CultureInfo.InvariantCulture);

                viewHolder.TeamAUserSpread.Text = string.Format("{0:+0;-0}", item.UserPrediction.TeamASpread);
                viewHolder.TeamBUserSpread.Text = string.Format("{0:+0;-0}", item.UserPrediction.TeamBSpread);

                viewHolder.TeamAUserOU.Text = string.Format("{0:0}", item.UserPrediction.OU);
                viewHolder.TeamBUserOU.Text = string.Format("{0:0}", item.UserPrediction.OU);

                // PredictionStatus appears only when the user has a prediction. New rows rely on
                // the else branch, and recycled rows were also hidden in the reset above.
                viewHolder.PredictionStatus.Visibility = ViewStates.Visible;
            }
            else
            {
                viewHolder.TeamAUserScore.Text = "-";
                viewHolder.TeamBUserScore.Text = "-";

                viewHolder.TeamAUserSpread.Text = "-";
                viewHolder.TeamBUserSpread.Text = "-";

                viewHolder.TeamAUserOU.Text = "-";
                viewHolder.TeamBUserOU.Text = "-";

                viewHolder.PredictionStatus.Visibility = ViewStates.Gone;
            }

            if (item.CrowdsLine != null)
            {
                // Crowd values keep one decimal: 24.36 shows as "24.4", and a spread of -3.14
                // shows as "-3.1" through "+0.0;-0.0".
                viewHolder.TeamACrowdScore.Text = string.Format("{0:0.0}", item.CrowdsLine.TeamAScore);
                viewHolder.TeamBCrowdScore.Text = string.Format("{0:0.0}", item.CrowdsLine.TeamBScore);

                viewHolder.TeamACrowdSpread.Text = string.Format("{0:+0.0;-0.0}", item.CrowdsLine.TeamASpread);
                viewHolder.TeamBCrowdSpread.Text = string.Format("{0:+0.0;-0.0}", item.CrowdsLine.TeamBSpread);

                viewHolder.TeamACrowdOU.Text = string.Format("{0:0.0}", item.CrowdsLine.OU);
                viewHolder.TeamBCrowdOU.Text = string.Format("{0:0.0}", item.CrowdsLine.OU);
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

            if (item.VegasLine != null)
            {
                // For NBA games the Vegas score and spread show dashes even when a Vegas line
                // exists; only its OU is displayed.
                if (item.League == GameLeague.NBA)
                {
                    viewHolder.TeamAVegasScore.Text = "-";
                    viewHolder.TeamBVegasScore.Text = "-";

                    viewHolder.TeamAVegasSpread.Text = "-";
                    viewHolder.TeamBVegasSpread.Text = "-";
                }
                else
                {
                    viewHolder.TeamAVegasScore.Text = string.Format("{0:0.0}", item.VegasLine.TeamAScore);
                    viewHolder.TeamBVegasScore.Text = string.Format("{0:0.0}", item.VegasLine.TeamBScore);

                    viewHolder.TeamAVegasSpread.Text = string.Format("{0:+0.0;-0.0}", item.VegasLine.TeamASpread);
                    viewHolder.TeamBVegasSpread.Text = string.Format("{0:+0.0;-0.0}", item.VegasLine.TeamBSpread);
                }

                viewHolder.TeamAVegasOU.Text = string.Format("{0:0.0}", item.VegasLine.OU);
                viewHolder.TeamBVegasOU.Text = string.Format("{0:0.0}", item.VegasLine.OU);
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
           
            // The typeface is set after every SetTextAppearance call above, since applying a text
            // appearance can change the typeface.
            viewHolder.TeamAName.SetTypeface(JallanorApp.Condensed, TypefaceStyle.Bold);
            viewHolder.TeamBName.SetTypeface(JallanorApp.Condensed, TypefaceStyle.Bold);


            return convertView;
        }

        /// <summary>
        /// Open the game view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        private void ContestGameInfoOnClick(object sender, EventArgs eventArgs)
        {
            // Sender is the ContestGameInfo view, whose Tag GetView set to a ContestGameWrapper
            // for the game shown.
            var button = sender as View;
            var wrapper = button.Tag as ContestGameWrapper;

            var game = wrapper.Game;

            var intent = new Intent(_context, typeof(GameViewNewActivity));
            // The game is sent as a JSON string made by Json.NET, with the contest string and an
            // AdjustMax flag of true.
            intent.PutExtra("Game", JsonConvert.SerializeObject(game));
            intent.PutExtra("Contest", _contest);
            intent.PutExtra("AdjustMax", true);

            // The request code identifies this launch when the result comes back to the hosting
            // activity.
            _context.StartActivityForResult(intent, (int)ActivityTypes.GameView);
        }
      
        public override long GetItemId(int position)
        {
            // Ids are positions, so they change when SetGames changes the list and do not identify
            // a game.
            return position;
        }

        public override int Count => _contestGames.Count;

        public override Data.Models.ContestGame this[int position]
        {
            get { return _contestGames[position]; }
        }
    }

    /// <summary>
    /// Wrapper that holds a contest game object
    /// </summary>
    public class ContestGameWrapper : Object
    {
        public Data.Models.ContestGame Game { get; private set; }

        /// <summary>
        /// Holds the game by reference; the Java.Lang.Object base lets it be stored in a View Tag.
        /// </summary>
        public ContestGameWrapper(Data.Models.ContestGame game) 
        {
            Game = game;
        }
    }

    /// <summary>
    /// Holds information about actual contest game layouts
    /// </summary>
    public class ContestGameViewHolder : Object
    {
        /// <summary>
        /// Copied from the bound game in both GetView branches.
        /// </summary>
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
        /// Tapped area that opens the game; its Tag carries the wrapper for the game currently
        /// shown.
        /// </summary>
        public ViewGroup ContestGameInfo { get; set; }
        /// <summary>
        /// Both team detail containers are expanded and collapsed together by MORE INFO; team A's
        /// visibility decides which.
        /// </summary>
        public ViewGroup TeamAMoreInfoContainer { get; set; }
        public ViewGroup TeamBMoreInfoContainer  { get; set; }

        /// <summary>
        /// Visible only when the bound game has a user prediction.
        /// </summary>
        public TextView PredictionStatus { get; set; }
        /// <summary>
        /// Its text switches between "MORE INFO" and "LESS INFO" as the containers toggle.
        /// </summary>
        public TextView MoreInfo { get; set; }

    }
}
