/*
 * Shows one game's details and lets the user enter or change a score prediction with two number
 * pickers, then submit it. OnResume reads the game as JSON from the intent, sets each picker's
 * range for the league, fills the pickers through LoadDataFromGame, and picks a status bar: TBD,
 * posted result, game over, or open for predictions. When the user moves a picker, a custom action
 * bar with cancel and commit buttons appears. Cancel reloads the pickers from the game, and commit
 * runs Submit. Submit posts the prediction, appends it to the game along with the returned crowd
 * averages, and hands the updated game back as the activity result. Analytics events are sent when
 * the screen opens and after a successful submit, and they are flushed on destroy.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using Org.Json;
using Jallanor.Android.Controls;
using Jallanor.Data.Models;
using Jallanor.Data.Models.V2;
using Jallanor.Data.Services;
using TinyIoC;

namespace Jallanor.Android.Activities
{
    /// <summary>
    /// The screen is locked to portrait, and the PARENT_ACTIVITY metadata names MainActivity as the
    /// target for up navigation.
    /// </summary>
    [Activity(Label = "Jallanor", Theme = "@style/Theme.Jallanor.V2", Icon = "@drawable/ic_launcher", ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait)]
    [MetaData("android.support.PARENT_ACTIVITY", Value = "Jallanor.Android.Activities.MainActivity")]
    public class GameViewActivity : AppCompatActivity
    {
        /// <summary>
        /// Submit does any work only while this is 0.
        /// </summary>
        private int _mode;
        private int _currentSelection;

        /// <summary>
        /// Holds the inflated cancel/commit bar. It is non-null exactly while that bar is shown,
        /// which is what OnScoreValueChanged and OnBackPressed test.
        /// </summary>
        private View _actionsView;

        /// <summary>
        /// True for NBA and World Cup games, whose pickers show plain numbers. When false, the pickers
        /// show labels that skip 1 and nonzero picker values sit one below
        /// the real score: Submit adds 1 and LoadDataFromGame subtracts 1.
        /// </summary>
        private bool _adjustMax = false;

        /// <summary>
        /// Deserialized from the intent on every resume. Submit changes it in place and serializes
        /// it back to the caller.
        /// </summary>
        private Game _originalGame;
        private ScorePickerModified _homeScore;

        private ScorePickerModified _awayScore;
        private string _contest;

        /// <summary>
        /// The application object cast to the app type, which supplies the analytics client, the
        /// signed-in user, the API access token and the shared data.
        /// </summary>
        public App JallanorApp => (App) Application;

        /// <summary>
        /// Only sets up the layout and toolbar. Everything that depends on the game happens in
        /// OnResume, so it reruns each time the activity returns to the foreground.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.GameView);

            var toolbar = FindViewById<global::Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
        }

        protected override void OnDestroy()
        {
            // Sends any queued analytics events before the activity goes away.
            JallanorApp.Mixpanel.Flush();
            base.OnDestroy();
        }


        protected override void OnResume()
        {
            base.OnResume();
            // The pickers are looked up again on every resume. OnPause detaches the handlers
            // attached here, so each resume/pause pair leaves one subscription per picker.
            _awayScore = FindViewById<ScorePickerModified>(Resource.Id.AwayScore);
            _homeScore = FindViewById<ScorePickerModified>(Resource.Id.HomeScore);
			_awayScore.ValueChanged += OnScoreValueChanged;
			_homeScore.ValueChanged += OnScoreValueChanged;
			
			// Switches the picker's inner text field to a numeric keyboard for typed entry.
			FindInput(_awayScore).InputType = InputTypes.ClassNumber;
			FindInput(_homeScore).InputType = InputTypes.ClassNumber;

			// The caller must put the game, serialized as JSON, under the "Game" extra, otherwise
			// this line throws.
			_originalGame = JsonConvert.DeserializeObject<Game>(Intent.Extras.GetString("Game"));
            _adjustMax = (_originalGame.League == GameLeague.NBA) || (_originalGame.League == GameLeague.Worldcup);

            // NBA and World Cup clear the displayed values so the pickers show raw numbers. NFL
            // and NCAAF keep the picker's own labels, and any other league keeps the picker's
            // default range.
            if (_originalGame.League == GameLeague.NBA)
            {
                _awayScore.MinValue = 70;
                _awayScore.MaxValue = 150;
                _homeScore.MinValue = 70;
                _homeScore.MaxValue = 150;
                _awayScore.SetDisplayedValues(null);
                _homeScore.SetDisplayedValues(null);
            }
            else if (_originalGame.League == GameLeague.Worldcup)
            {
                _awayScore.MinValue = 0;
                _awayScore.MaxValue = 55;
                _homeScore.MinValue = 0;
                _homeScore.MaxValue = 55;
                _awayScore.SetDisplayedValues(null);
                _homeScore.SetDisplayedValues(null);
            }
            else if (_originalGame.League == GameLeague.NFL)
            {
                // Under the label scheme, the top picker value 54 becomes a submitted score of 55,
                // because Submit adds 1.
                _awayScore.MinValue = 0;
                _awayScore.MaxValue =54;
                _homeScore.MinValue = 0;
                _homeScore.MaxValue = 54;
            }
            else if (_originalGame.League == GameLeague.NCAAF)
            {
                // Likewise, picker value 69 submits as 70.
                _awayScore.MinValue = 0;
                _awayScore.MaxValue = 69;
                _homeScore.MinValue = 0;
                _homeScore.MaxValue = 69;
            }

            // When the extra is absent this is String.Empty, and the analytics events here and in
            // Submit then carry no Contest property.
            _contest = Intent.Extras.GetString("Contest", String.Empty);
            // Runs after the ranges are set, so the default or stored values land inside the
            // league's range.
            LoadDataFromGame(_originalGame);

            // Stays DateTime.MinValue when the game's date has year 1. In that case it is
            // formatted unconverted in the analytics strings.
            var kickoff = DateTime.MinValue;
            // An Id of -1 marks a game whose matchup is not known yet. It drives the TBD kickoff
            // text, the TBD bar and the generic title.
            var isUnknown = (_originalGame.Id == -1);

            if (_originalGame.DateTime.Year > 1)
            {
                // For analytics, kickoff is expressed in New York time. The on-screen kickoff
                // below formats the game's DateTime without converting it.
                kickoff = TimeZoneInfo.ConvertTimeFromUtc(_originalGame.DateTime.ToUniversalTime(),
                    TimeZoneInfo.FindSystemTimeZoneById("America/New_York"));
            }

            var properties = new JSONObject();
            properties.Put("Game", $"{_originalGame.TeamA.ShortName} vs. {_originalGame.TeamB.ShortName} / {kickoff:MMM dd}");
            properties.Put("Kickoff", kickoff.ToString("G"));
            properties.Put("Sport", _originalGame.Sport.ToString());
            properties.Put("League", _originalGame.League.ToString());

            if (!string.IsNullOrEmpty(_contest))
            {
                properties.Put("Contest", _contest);
            }

            JallanorApp.Mixpanel.Track("Opened Game", properties);

            if (isUnknown)
            {
               FindViewById<TextView>(Resource.Id.GameKickOff).Text ="TBD";
            }
            else
            {
                 FindViewById<TextView>(Resource.Id.GameKickOff).Text = _originalGame.DateTime.ToString("ddd, MMM dd, h:mm tt");
            }

            // A venue name of exactly "---" is shown as TBD.
            FindViewById<TextView>(Resource.Id.GameVenue).Text = _originalGame.Venue.Name == "---" ? " @ TBD" : " @ " + _originalGame.Venue.Name;
            FindViewById<TextView>(Resource.Id.Away).Text = _originalGame.TeamA.Alias;
            FindViewById<TextView>(Resource.Id.Home).Text = _originalGame.TeamB.Alias;

            // Bars are chosen in priority order: unknown game, posted result, kickoff already
            // passed, otherwise the handle bar for making a prediction.
            if (isUnknown)
            {
                FindViewById<LinearLayout>(Resource.Id.TbdBar).Visibility = ViewStates.Visible;
                FindViewById<LinearLayout>(Resource.Id.HandleBar).Visibility = ViewStates.Gone;
                FindViewById<LinearLayout>(Resource.Id.ResultBar).Visibility = ViewStates.Gone;
                FindViewById<LinearLayout>(Resource.Id.OverBar).Visibility = ViewStates.Gone;
            }
            else if (_originalGame.Result != null)
            {
                FindViewById<LinearLayout>(Resource.Id.ResultBar).Visibility = ViewStates.Visible;
                FindViewById<LinearLayout>(Resource.Id.HandleBar).Visibility = ViewStates.Gone;
                FindViewById<LinearLayout>(Resource.Id.OverBar).Visibility = ViewStates.Gone;
                FindViewById<LinearLayout>(Resource.Id.TbdBar).Visibility = ViewStates.Gone;
            }
            else if (DateTime.UtcNow > _originalGame.DateTime.ToUniversalTime())
            {
                FindViewById<LinearLayout>(Resource.Id.OverBar).Visibility = ViewStates.Visible;
                FindViewById<LinearLayout>(Resource.Id.HandleBar).Visibility = ViewStates.Gone;
                FindViewById<LinearLayout>(Resource.Id.ResultBar).Visibility = ViewStates.Gone;
            }
            else
            {
                FindViewById<LinearLayout>(Resource.Id.HandleBar).Visibility = ViewStates.Visible;
                FindViewById<LinearLayout>(Resource.Id.OverBar).Visibility = ViewStates.Gone;
                FindViewById<LinearLayout>(Resource.Id.ResultBar).Visibility = ViewStates.Gone;
                FindViewById<LinearLayout>(Resource.Id.TbdBar).Visibility = ViewStates.Gone;
            }

            // The home team (TeamB) is named first, matching the Home label set above.
            SupportActionBar.Title = (isUnknown) ? "To be determined" : _originalGame.TeamB.Name + " vs. " + _originalGame.TeamA.Name;

            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowHomeEnabled(false);
        }

        /// <summary>
        /// The first user change to either picker shows the commit/cancel bar. Later changes find
        /// _actionsView already set and do nothing.
        /// </summary>
        private void OnScoreValueChanged(object sender, NumberPicker.ValueChangeEventArgs valueChangeEventArgs)
        {
            if (_actionsView == null)
            {
                EnableContextualActionBar();
            }
        }

        /// <summary>
        /// Builds days:hours:minutes:seconds from the game's DateTime minus now, each part two
        /// digits. For example, a span of 1 day, 2 h, 3 min and 4 s gives "Tipoff in 01:02:03:04".
        /// </summary>
        private void UpdateGameTime()
        {
            var timeSpan = (_originalGame.DateTime - DateTime.UtcNow);

            var gameTime = "Tipoff in " +
                           timeSpan.Days.ToString("D2") + ":" +
                           timeSpan.Hours.ToString("D2") + ":" +
                           timeSpan.Minutes.ToString("D2") + ":" +
                           timeSpan.Seconds.ToString("D2");

            FindViewById<TextView>(Resource.Id.GameKickOff).Text = gameTime;
        }

        /// <summary>
        /// Puts the user's latest prediction into the pickers and result fields, or the league
        /// default when there is none. It also shows the crowd averages and the Vegas line. The
        /// default is chosen by _originalGame's league, not by the argument's.
        /// </summary>
        private void LoadDataFromGame(Game game)
        {
            int defaultScore = 0;

            //Defaults
            switch (_originalGame.League)
            {
                case GameLeague.NBA:
                    defaultScore = 95;
                    break;
                case GameLeague.Worldcup:
                    defaultScore = 23;
                    break;
                case GameLeague.NFL:
                    defaultScore = 22;
                    break;
                case GameLeague.NCAAF:
                    defaultScore = 26;
                    break;
                default:
                    defaultScore = 0;
                    break;
            }

            if (game.Predictions != null && game.Predictions.Any())
            {
                // LastOrDefault picks this user's newest entry, which is the one Submit appends at
                // the end of the list.
                var existingPrediction = game.Predictions.LastOrDefault(p => p.UserId == JallanorApp.User.UserId);

                if (existingPrediction != null)
                {
                    var awayScore = existingPrediction.TeamAScore;
                    var homeScore = existingPrediction.TeamBScore;

                    // For example, an NFL score stored as 21 sets the picker to 20, which Submit
                    // turns back into 21. A stored 0 stays 0.
                    if (!_adjustMax && awayScore > 0)
                    {
                        awayScore--;
                    }

                    if (!_adjustMax && homeScore > 0)
                    {
                        homeScore--;
                    }

                    FindViewById<ScorePickerModified>(Resource.Id.AwayScore).Value = awayScore;
                    FindViewById<ScorePickerModified>(Resource.Id.HomeScore).Value = homeScore;

                    // The result fields show the stored scores without the picker offset.
                    FindViewById<TextView>(Resource.Id.AwayResult).Text = existingPrediction.TeamAScore.ToString(CultureInfo.InvariantCulture);
                    FindViewById<TextView>(Resource.Id.HomeResult).Text = existingPrediction.TeamBScore.ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    FindViewById<ScorePickerModified>(Resource.Id.AwayScore).Value = defaultScore;
                    FindViewById<ScorePickerModified>(Resource.Id.HomeScore).Value = defaultScore;
                }
            }
            else
            {
                FindViewById<ScorePickerModified>(Resource.Id.AwayScore).Value = defaultScore; 
                FindViewById<ScorePickerModified>(Resource.Id.HomeScore).Value = defaultScore;
            }

            if (game.PredictionsSummary != null)
            {
                // The "0.0" format keeps one decimal place, so 23.456 is shown as 23.5.
                FindViewById<TextView>(Resource.Id.AwayAverage).Text = string.Format("{0:0.0}", game.PredictionsSummary.TeamAScore);
                FindViewById<TextView>(Resource.Id.HomeAverage).Text = string.Format("{0:0.0}", game.PredictionsSummary.TeamBScore);
            }
            else
            {
                FindViewById<TextView>(Resource.Id.AwayAverage).Text = "";
                FindViewById<TextView>(Resource.Id.HomeAverage).Text = "";
            }

            // The Vegas rows are only ever made visible here. With no line, they keep the
            // visibility the layout gives them.
            if (game.VegasLine != null)
            {
                FindViewById<TextView>(Resource.Id.AwaySpred).Text = string.Format("{0:0.0}", game.VegasLine.TeamASpread);
                FindViewById<TextView>(Resource.Id.HomeSpread).Text = string.Format("{0:0.0}", game.VegasLine.TeamBSpread);
                FindViewById<TextView>(Resource.Id.OverInput).Text = string.Format("{0:0.0}", game.VegasLine.OU);

                FindViewById<RelativeLayout>(Resource.Id.VegasRow).Visibility = ViewStates.Visible;
                FindViewById<LinearLayout>(Resource.Id.VegasRow2).Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Inflates the bar when none exists and wires cancel to DisableContextualActionBar and
        /// commit to Submit. It then replaces the toolbar's title and up arrow with that view.
        /// </summary>
        private void EnableContextualActionBar()
        {
            if (_actionsView == null)
            {
                _actionsView = LayoutInflater.Inflate(Resource.Layout.BottomBarView, null);
                _actionsView.FindViewById<FrameLayout>(Resource.Id.CancelAction).Click += (o, eventArgs) =>
                {
                    DisableContextualActionBar();
                };
                _actionsView.FindViewById<FrameLayout>(Resource.Id.CommitPrediction).Click += (o, eventArgs) =>
                {
                    Submit();
                };
            }

            SupportActionBar.SetDisplayShowCustomEnabled(true);
            SupportActionBar.SetDisplayHomeAsUpEnabled(false);
            SupportActionBar.SetDisplayShowTitleEnabled(false);
            SupportActionBar.SetCustomView(_actionsView, new global::Android.Support.V7.App.ActionBar.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
        }

        /// <summary>
        /// Turns picker values into scores, rejects ties, and posts the prediction. On success it
        /// returns the updated game and finishes. On failure it shows a toast and leaves the bar
        /// open.
        /// </summary>
        private async void Submit()
        {
            if (_mode == 0)
            {

                // Under the label scheme, picker 0 gives 0 and picker 20 gives 21. For NBA and
                // World Cup, picker 95 gives 95.
                var awayScore = _adjustMax ? _awayScore.Value : ( _awayScore.Value == 0 ? 0 : _awayScore.Value + 1);
                var homeScore = _adjustMax ? _homeScore.Value : ( _homeScore.Value == 0 ? 0 : _homeScore.Value + 1);

                // Ties are rejected before any network call, and no spinner is shown.
                if (homeScore == awayScore)
                {
                    Toast.MakeText(this, "You cannot choose equal scores.", ToastLength.Short).Show();
                    return;
                }

                var prediction = new UserPrediction
                {
                    GameId = _originalGame.Id,
                    TeamAScore = awayScore,
                    TeamBScore = homeScore
                };

                // The service is disposed once the try/catch/finally below completes.
                using (var service = TinyIoCContainer.Current.Resolve<IPredictionService>())
                {
                    // The spinner cannot be cancelled, which blocks the screen while the await is
                    // pending.
                    var spinner = new ProgressDialog(this, Resource.Style.ProgressDialogStyle);
                    spinner.SetTitle("Submitting");
                    spinner.SetMessage("Please Wait");
                    spinner.SetCancelable(false);
                    spinner.Indeterminate = true;
                    spinner.Show();

                    try
                    {
                        // An exception here or in any step before Finish lands in the catch. The
                        // spinner is dismissed in every case.
                        var crowdsLine = await service.MakePrediction(JallanorApp.ApiAccessToken, prediction);

                        // The crowd averages returned by the service become the game's new
                        // summary. Winner is TeamA only when its average is strictly higher, so a
                        // tie gives TeamB.
                        var result = new PredictionResult
                        {
                            TeamAScore = decimal.Parse(crowdsLine.TeamAScore.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture),
                            TeamBScore = decimal.Parse(crowdsLine.TeamBScore.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture),
                            Winner = crowdsLine.TeamAScore > crowdsLine.TeamBScore ? _originalGame.TeamA.Id : _originalGame.TeamB.Id
                        };

                        var newPrediction = new Prediction()
                        {
                            UserId = JallanorApp.User.UserId,
                            GameId = _originalGame.Id,
                            TeamAScore = awayScore,
                            TeamBScore = homeScore
                        };

                        _originalGame.PredictionsSummary = result;


                        // A new list is built and the new prediction appended to it, so
                        // LoadDataFromGame's LastOrDefault will pick it up next time.
                        var existingPredictions = _originalGame.Predictions == null
                            ? new List<Prediction>()
                            : new List<Prediction>(_originalGame.Predictions);

                        existingPredictions.Add(newPrediction);
                        _originalGame.Predictions = existingPredictions;

                        var intent = new Intent();

                        // The updated game goes back to the caller (RoundViewActivity reads it).
                        intent.PutExtra("Game", JsonConvert.SerializeObject(_originalGame));

                        // The result is set before Finish so the caller receives the updated game.
                        SetResult(Result.Ok, intent);


                        var kickoff = TimeZoneInfo.ConvertTimeFromUtc(_originalGame.DateTime.ToUniversalTime(),
                            TimeZoneInfo.FindSystemTimeZoneById("America/New_York"));

                      
                        var properties = new JSONObject();
                             properties.Put("Game",
                            $"{_originalGame.TeamA.ShortName} vs. {_originalGame.TeamB.ShortName} / {kickoff:MMM dd}");
                            properties.Put("Team A", _originalGame.TeamA.Name);
                            properties.Put("Team B", _originalGame.TeamB.Name);
                            properties.Put("Team A Score", prediction.TeamAScore);
                            properties.Put("Team B Score", prediction.TeamBScore);
                            properties.Put("Week", _originalGame.Week);
                            properties.Put("Sport", _originalGame.Sport.ToString());
                            properties.Put("League", _originalGame.League.ToString());

                        if (!string.IsNullOrEmpty(_contest))
                        {
                            properties.Put("Contest", _contest);
                        }

                        JallanorApp.Mixpanel.Track("Made Prediction", properties);

                        // Only reached on success. After an error, the activity and its bar stay
                        // open for another try.
                        Finish();
                    }
                    catch (Exception)
                    {
                        Toast.MakeText(this, "Unable to submit prediction. Check your network connection.", ToastLength.Long).Show();
                    }
                    finally
                    {
                        spinner.Dismiss();
                    }
                }
            }
        }

        /// <summary>
        /// Resets the pickers from the game first; setting a picker's Value in code raises no
        /// ValueChanged, so the bar does not come back.
        /// </summary>
        private void DisableContextualActionBar()
        {
            LoadDataFromGame(_originalGame);

            // Clears the field so the next picker change inflates a fresh bar.
            _actionsView.Dispose();
            _actionsView = null;
            SupportActionBar.SetDisplayShowCustomEnabled(false);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
        }

        /// <summary>
        /// While the bar is shown, back closes it and restores the saved scores. Only a second back
        /// leaves the screen.
        /// </summary>
        public override void OnBackPressed()
        {
            if (_actionsView != null)
            {
                DisableContextualActionBar();
            }
            else
            {
                base.OnBackPressed();
            }
        }

        /// <summary>
        /// Detaches the handlers that OnResume attaches, so subscriptions do not pile up across
        /// resumes.
        /// </summary>
        protected override void OnPause()
        {
            _homeScore.ValueChanged -= OnScoreValueChanged;
            _awayScore.ValueChanged -= OnScoreValueChanged;

            base.OnPause();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Up finishes this activity and returns to whichever activity started it.
            if (item.ItemId == global::Android.Resource.Id.Home)
            {
                Finish();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Searches the picker's child views for the EditText it uses for typed entry, so OnResume
        /// can set its input type.
        /// </summary>
        private EditText FindInput(global::Android.Views.ViewGroup np)
        {
            var count = np.ChildCount;
            for (var i = 0; i < count; i++)
            {
                var child = np.GetChildAt(i);
                if (child is global::Android.Views.ViewGroup)
                {
                    FindInput(child as global::Android.Views.ViewGroup);
                }
                else if (child is EditText)
                {
                    return child as EditText;
                }
            }

            return null;
        }
    }
}
