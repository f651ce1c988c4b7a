/*
 * Shows one game from the JSON in the launching intent's "Game" extra, lets the user set a
 * predicted score for each team, and submits it with a confidence and rationale. OnCreate restores
 * the signed-in user, picks a theme by sport, and then runs SetUpUIComponents, LoadDataFromGame
 * and SendEvents in that order. A save or share click reads both pickers and validates the scores,
 * then opens the confidence dialog. Its callback reads the pickers again and calls
 * SubmitPrediction. That call updates the shared _originalGame, sets the activity result,
 * refreshes the views and may share a screenshot.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.Constraints;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using Org.Json;
using Jallanor.Android.Controls;
using Jallanor.Android.ViewModels;
using Jallanor.Data;
using Jallanor.Data.Models;
using Jallanor.Data.Models.V2;
using Jallanor.Data.Services;
using TinyIoC;

namespace Jallanor.Android
{
    [Activity(Label = "GameViewNewActivity", Theme = "@style/Theme.Jallanor.V2", ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait)]
    [MetaData("android.support.PARENT_ACTIVITY", Value = "Jallanor.Android.Activities.MainActivity")]
    public class GameViewNewActivity : AppCompatActivity
    {
        /// <summary>
        /// Action area view field; none of the code here assigns or reads it.
        /// </summary>
        private View _actionsView;
        /// <summary>
        /// The game deserialized in OnCreate; SubmitPrediction changes its prediction and crowd
        /// line in place, and the result intent carries it back.
        /// </summary>
        private ContestGame _originalGame;
        /// <summary>
        /// True when the pickers hold the score itself; when false, the pickers are offset from the
        /// score as described in SubmitButton_Click.
        /// </summary>
        private bool _adjustMax;
        /// <summary>
        /// Raw "Contest" extra, or empty when none was sent; an empty value selects the lighter
        /// GameViewResult payload in SubmitPrediction.
        /// </summary>
        private string _contest;
        public App JallanorApp => (App)Application;
        private ScorePickerModified _teamBScorePicker;
        private ScorePickerModified _teamAScorePicker;
        /// <summary>
        /// The confidence and rationale panel and its parts, looked up once in SetUpUIComponents
        /// and updated by LoadDataFromGame and UpdateDataFromGame.
        /// </summary>
        private ConstraintLayout ConfidenceRationaleView;
        private TextView ConfidenceTextView;
        private TextView RationaleTextView;
        private View UpdateConfidenceRationaleButtonTopBorder;
        private RelativeLayout UpdateConfidenceRationaleButton;
        /// <summary>
        /// When true, SubmitPrediction resends the saved scores instead of the picker values, so
        /// only confidence and rationale change.
        /// </summary>
        bool RetainPrediction = false;
        /// <summary>
        /// Set by whichever button opened the dialog; after a successful submit, SubmitPrediction
        /// shares the prediction only if it is true.
        /// </summary>
        bool willShare;

        protected override void OnCreate(Bundle bundle)
        {
            // The user and token are restored from the saved state when the process was recreated.
            // This runs before anything reads JallanorApp.User or ApiAccessToken. It restores only
            // when the user JSON is present.
            if (bundle != null)
            {
                // Keys match those written in OnSaveInstanceState.
                var appUserJson = bundle.GetString("JallanorApp.User");
                if (appUserJson != null)
                {
                    var apiAccessToken = bundle.GetString("JallanorApp.ApiAccessToken");

                    JallanorApp.User = JsonConvert.DeserializeObject<User>(appUserJson);
                    JallanorApp.ApiAccessToken = apiAccessToken;
                }
            }

            // Every later step reads this game, so it must be deserialized before the theme, the
            // views or the analytics are set up.
            _originalGame = JsonConvert.DeserializeObject<ContestGame>(Intent.Extras.GetString("Game"));

            // Any sport not listed falls through to the football theme.
            if (_originalGame.Sport == SportType.Basketball)
            {
                SetTheme(Resource.Style.Theme_Jallanor_Basketball_V2);
            }
            else if (_originalGame.Sport == SportType.Baseball)
            {
                SetTheme(Resource.Style.Theme_Jallanor_Baseball_V2);
            }
            else if (_originalGame.Sport == SportType.Soccer)
            {
                SetTheme(Resource.Style.Theme_Jallanor_Soccer_V2);
            }
            else
            {
                SetTheme(Resource.Style.Theme_Jallanor_Football_V2);
            }

            // The theme is set before base.OnCreate and SetContentView because Android applies an
            // activity theme when its views are inflated.
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.GameViewNew);

            // A confidence dialog that the system recreated gets its callback and mode back.
            var restoredDialog = SupportFragmentManager.FindFragmentByTag("confidenceRationale") as ConfidenceCommentDialogFragment;
            if (restoredDialog != null)
            {
                restoredDialog.OnSubmit = OnConfidenceRationaleSubmit;
                // Android's GetBoolean returns false when the key is missing, and
                // PresentConfidenceRationaleView writes it only when a prediction exists.
                RetainPrediction = restoredDialog.Arguments.GetBoolean("retainPrediction");
            }

            var toolbar = FindViewById<global::Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            // Basketball, baseball and soccer games, and any game whose league is GameLeague.WNBA,
            // use the raw picker value as the score.
            _adjustMax = _originalGame.Sport == SportType.Basketball || _originalGame.League == GameLeague.WNBA || _originalGame.Sport == SportType.Baseball || _originalGame.Sport == SportType.Soccer;

            // An absent extra becomes string.Empty, which SubmitPrediction compares against
            // directly.
            _contest = Intent.Extras.GetString("Contest", string.Empty);

            // SetUpUIComponents assigns the picker and panel fields, so LoadDataFromGame must run
            // after it.
            SetUpUIComponents();
            LoadDataFromGame();

            SendEvents();

            // The title puts team B first, the same order as the prediction summary.
            SupportActionBar.Title = _originalGame.TeamB.Name + " vs. " + _originalGame.TeamA.Name;
        }

        protected override void OnDestroy()
        {
            // Pending analytics events are sent before the activity is destroyed.
            JallanorApp.Mixpanel.Flush();

            base.OnDestroy();
        }

        protected override void OnResume()
        {
            base.OnResume();


        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The toolbar's up arrow closes this activity and does not start the parent activity
            // declared in the metadata.
            if (item.ItemId == global::Android.Resource.Id.Home)
            {
                Finish();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Records an "Opened Game" analytics event and a screen view, with the kickoff converted
        /// to the America/New_York zone.
        /// </summary>
        private void SendEvents()
        {
            DateTime kickoff = DateTime.MinValue;
            // An unset ScheduledDateTime has year 1; kickoff then stays DateTime.MinValue and is
            // formatted as it is.
            if (_originalGame.ScheduledDateTime.Year > 1)
            {
                kickoff = TimeZoneInfo.ConvertTimeFromUtc(_originalGame.ScheduledDateTime.ToUniversalTime(), TimeZoneInfo.FindSystemTimeZoneById("America/New_York"));
            }


            JSONObject properties = new JSONObject();
            // Example: team A short name "HAW", team B "OWL", kickoff on 5 March gives "HAW vs.
            // OWL / Mar 05".
            properties.Put("Game", _originalGame.TeamA.ShortName + " vs. " + _originalGame.TeamB.ShortName + " / " + kickoff.ToString("MMM dd"));
            properties.Put("Kickoff", kickoff.ToString("G"));
            properties.Put("Sport", _originalGame.Sport.ToString());
            properties.Put("League", _originalGame.League.ToString());
            // The contest property is added only when a contest was passed in.
            if (!string.IsNullOrEmpty(_contest))
                properties.Put("Contest", _contest);

            JallanorApp.Mixpanel.Track("Opened Game", properties);

            GoogleAnalyticsHelper.Instance.OpenedScreen(this, "Game", "GameActivity");
        }

        /// <summary>
        /// Finds the pickers and panel views, wires the step buttons and action handlers, and sets
        /// what is visible for an open game or a finished one.
        /// </summary>
        private void SetUpUIComponents()
        {
            var teamAUpButton = FindViewById<ImageButton>(Resource.Id.team_a_score_up_button);
            var teamADownButton = FindViewById<ImageButton>(Resource.Id.team_a_score_down_button);
            var teamBUpButton = FindViewById<ImageButton>(Resource.Id.team_b_score_up_button);
            var teamBDownButton = FindViewById<ImageButton>(Resource.Id.team_b_score_down_button);
            _teamAScorePicker = FindViewById<ScorePickerModified>(Resource.Id.team_a_score_spinner);
            _teamBScorePicker = FindViewById<ScorePickerModified>(Resource.Id.team_b_score_spinner);
            // Each step button changes its team's picker by one; the pickers enforce their own
            // bounds.
            teamAUpButton.Click += (sender, e) =>
            {
                _teamAScorePicker.Value += 1;
            };

            teamADownButton.Click += (sender, e) =>
            {
                _teamAScorePicker.Value -= 1;
            };

            teamBUpButton.Click += (sender, e) =>
            {
                _teamBScorePicker.Value += 1;
            };

            teamBDownButton.Click += (sender, e) =>
            {
                _teamBScorePicker.Value -= 1;
            };

            ConfidenceRationaleView = FindViewById<ConstraintLayout>(Resource.Id.ConfidenceRationaleView);
            ConfidenceTextView = FindViewById<TextView>(Resource.Id.ConfidenceTextView);
            RationaleTextView = FindViewById<TextView>(Resource.Id.RationaleTextView);
            UpdateConfidenceRationaleButton = FindViewById<RelativeLayout>(Resource.Id.UpdateConfidenceRationaleButton);
            UpdateConfidenceRationaleButtonTopBorder = FindViewById<View>(Resource.Id.UpdateConfidenceRationaleButtonTopBorder);
            UpdateConfidenceRationaleButton.Click += OnUpdateConfidenceRationaleButtonClick;

            // No result yet means the game is open: final scores are hidden and both save and
            // share are wired.
            if (_originalGame.Result == null)
            {
                FindViewById<LinearLayout>(Resource.Id.action_final_score).Visibility = ViewStates.Gone;
                FindViewById<LinearLayout>(Resource.Id.AwayHomeTeamView).Visibility = ViewStates.Gone;

                FindViewById<FrameLayout>(Resource.Id.action_save_prediction).Click += SubmitButton_Click;

                FindViewById<FrameLayout>(Resource.Id.action_share_prediction).Click += ShareButton_Click;

                // The saved-prediction summary appears only when a prediction exists; the panel
                // also needs a confidence above zero or a non-empty rationale.
                if (_originalGame.UserPrediction != null)
                {
                    FindViewById<LinearLayout>(Resource.Id.action_predict).Visibility = ViewStates.Visible;

                    if (_originalGame.UserPrediction.Confidence > 0 || !string.IsNullOrEmpty(_originalGame.UserPrediction.Rationale))
                    {
                        ConfidenceRationaleView.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        ConfidenceRationaleView.Visibility = ViewStates.Gone;
                    }
                }
                else
                {
                    ConfidenceRationaleView.Visibility = ViewStates.Gone;
                    FindViewById<LinearLayout>(Resource.Id.action_predict).Visibility = ViewStates.Gone;
                }
            }
            else
            {
                // A finished game hides the picker summary and the top share action and shows the
                // separator.
                FindViewById<LinearLayout>(Resource.Id.action_predict).Visibility = ViewStates.Gone;
                FindViewById<LinearLayout>(Resource.Id.action_share_prediction_top).Visibility = ViewStates.Gone;
                FindViewById<View>(Resource.Id.action_separator).Visibility = ViewStates.Visible;

                //share the result
                if (_originalGame.UserPrediction != null)
                {
                    // With a prediction, sharing stays available but saving is hidden and the
                    // points earned are shown.
                    FindViewById<FrameLayout>(Resource.Id.action_share_prediction).Click += ShareButton_Click;
                    FindViewById<FrameLayout>(Resource.Id.action_save_prediction).Visibility = ViewStates.Gone;
                    FindViewById<TextView>(Resource.Id.action_points).Visibility = ViewStates.Visible; //show points earned

                    if (_originalGame.UserPrediction.Confidence > 0 || !string.IsNullOrEmpty(_originalGame.UserPrediction.Rationale))
                    {
                        ConfidenceRationaleView.Visibility = ViewStates.Visible;
                        // The panel is read-only for finished games, so its update button and its
                        // top border are hidden.
                        UpdateConfidenceRationaleButton.Visibility = ViewStates.Gone;
                        UpdateConfidenceRationaleButtonTopBorder.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        ConfidenceRationaleView.Visibility = ViewStates.Gone;
                    }
                }
                else
                {
                    ConfidenceRationaleView.Visibility = ViewStates.Gone;
                    // A finished game with no prediction has nothing to save or share, so the
                    // whole action bar is hidden.
                    FindViewById<LinearLayout>(Resource.Id.action_buttons).Visibility = ViewStates.Gone;
                }
            }

        }

        /// <summary>
        /// Sets picker ranges and a default score by league, fills in the team names, date and
        /// venue, then shows either the prediction editor or the final result, and finally the
        /// crowd and bookmaker lines.
        /// </summary>
        private void LoadDataFromGame()
        {
            int defaultScore;
            // Both pickers always get the same range, and the default applies to both teams when
            // there is no saved prediction.
            if (_originalGame.League == GameLeague.NHL)
            {
                _teamBScorePicker.MinValue = 70;
                _teamBScorePicker.MaxValue = 150;
                _teamAScorePicker.MinValue = 70;
                _teamAScorePicker.MaxValue = 150;

                // SetDisplayedValues(null) clears any custom labels, so the picker shows its plain
                // numbers.
                _teamBScorePicker.SetDisplayedValues(null);
                _teamAScorePicker.SetDisplayedValues(null);

                defaultScore = 105;
            }
            else if (_originalGame.League == GameLeague.NBA)
            {
                _teamBScorePicker.MinValue = 40;
                _teamBScorePicker.MaxValue = 110;
                _teamAScorePicker.MinValue = 40;
                _teamAScorePicker.MaxValue = 110;

                _teamBScorePicker.SetDisplayedValues(null);
                _teamAScorePicker.SetDisplayedValues(null);


                defaultScore = 70;
            }
            else if (_originalGame.League == GameLeague.WNBA)
            {
                _teamBScorePicker.MinValue = 0;
                _teamBScorePicker.MaxValue = 55;
                _teamAScorePicker.MinValue = 0;
                _teamAScorePicker.MaxValue = 55;

                _teamBScorePicker.SetDisplayedValues(null);
                _teamAScorePicker.SetDisplayedValues(null);

                defaultScore = 26;
            }
            else if (_originalGame.League == GameLeague.NCAAM)
            {
                _teamBScorePicker.MinValue = 0;
                _teamBScorePicker.MaxValue = 54;
                _teamAScorePicker.MinValue = 0;
                _teamAScorePicker.MaxValue = 54;

                _teamBScorePicker.SetDisplayedValues(null);
                _teamAScorePicker.SetDisplayedValues(null);

                defaultScore = 22;
            }
            else if (_originalGame.League == GameLeague.NFL)
            {
                // This branch sets the range but leaves any displayed-value labels as they are.
                _teamBScorePicker.MinValue = 0;
                _teamBScorePicker.MaxValue = 69;
                _teamAScorePicker.MinValue = 0;
                _teamAScorePicker.MaxValue = 69;

                defaultScore = 29;
            }
            else if (_originalGame.League == GameLeague.EPL)
            {
                _teamBScorePicker.MinValue = 0;
                _teamBScorePicker.MaxValue = 30;
                _teamAScorePicker.MinValue = 0;
                _teamAScorePicker.MaxValue = 30;

                _teamBScorePicker.SetDisplayedValues(null);
                _teamAScorePicker.SetDisplayedValues(null);

                defaultScore = 4;
            }
            else if (_originalGame.League == GameLeague.SoccerUCL)
            {
                _teamBScorePicker.MinValue = 0;
                _teamBScorePicker.MaxValue = 10;
                _teamAScorePicker.MinValue = 0;
                _teamAScorePicker.MaxValue = 10;

                _teamBScorePicker.SetDisplayedValues(null);
                _teamAScorePicker.SetDisplayedValues(null);

                defaultScore = 1;
            }
            else
            {
                // Other leagues keep the pickers' existing ranges and only get this default.
                defaultScore = 75;
            }


            // Team A
            if (_originalGame.TeamA.Name.IndexOf(_originalGame.TeamA.ShortName) > -1)
            {
                // Cuts the name where the short name starts. Example: "River City Hawks" with
                // short name "Hawks" becomes "River City".
                FindViewById<TextView>(Resource.Id.team_a_title).Text = _originalGame.TeamA.Name.Remove(_originalGame.TeamA.Name.IndexOf(_originalGame.TeamA.ShortName)).Trim();
            }
            else
            {
                // If the short name is not in the full name, the last word is dropped instead, so
                // "River City Hawks" still becomes "River City"; a one-word name is kept whole.
                FindViewById<TextView>(Resource.Id.team_a_title).Text = (_originalGame.TeamA.Name.LastIndexOf(" ") > -1) ? _originalGame.TeamA.Name.Remove(_originalGame.TeamA.Name.LastIndexOf(" ")).Trim() : _originalGame.TeamA.Name;
            }

            // Team B
            if (_originalGame.TeamB.Name.IndexOf(_originalGame.TeamB.ShortName) > -1)
            {
                FindViewById<TextView>(Resource.Id.team_b_title).Text = _originalGame.TeamB.Name.Remove(_originalGame.TeamB.Name.IndexOf(_originalGame.TeamB.ShortName)).Trim();
            }
            else
            {
                FindViewById<TextView>(Resource.Id.team_b_title).Text = (_originalGame.TeamB.Name.LastIndexOf(" ") > -1) ? _originalGame.TeamB.Name.Remove(_originalGame.TeamB.Name.LastIndexOf(" ")).Trim() : _originalGame.TeamB.Name;
            }

            // The short name is shown upper-cased under each title.
            FindViewById<TextView>(Resource.Id.team_a_subtitle).Text = _originalGame.TeamA.ShortName.ToUpper();
            FindViewById<TextView>(Resource.Id.team_b_subtitle).Text = _originalGame.TeamB.ShortName.ToUpper();

            // Example: a 7:30 PM game on Friday 5 March shows "Friday, Mar 05 - 07:30 PM".
            FindViewById<TextView>(Resource.Id.game_date).Text = _originalGame.ScheduledDateTime.ToString("dddd, MMM dd - hh:mm tt");
            FindViewById<TextView>(Resource.Id.stadium_name).Text = (_originalGame.Venue != null) ? _originalGame.Venue.Name : "";

            if (_originalGame.Result == null)
            {
                // prediction
                if (_originalGame.UserPrediction != null)
                {
                    // Copied to locals so the saved prediction is not changed by the picker offset
                    // below.
                    var teamAScore = _originalGame.UserPrediction.TeamAScore;
                    var teamBScore = _originalGame.UserPrediction.TeamBScore;
                    // Without _adjustMax the picker sits one below the saved score.
                    if (!_adjustMax && teamAScore > 0)
                        teamAScore--;
                    if (!_adjustMax && teamBScore > 0)
                        teamBScore--;

                    // Unlike the visibility check in SetUpUIComponents, this tests rationale
                    // against null only, so an empty rationale with zero confidence still fills
                    // the texts.
                    if (_originalGame.UserPrediction.Confidence > 0 || _originalGame.UserPrediction.Rationale != null)
                    {
                        SetConfidenceString(_originalGame.UserPrediction.Confidence);
                        SetRationaleString(_originalGame.UserPrediction.Rationale);
                    }

                    // Setting the pickers fires no submit; the score is sent only from the dialog
                    // callback.
                    _teamAScorePicker.Value = teamAScore;
                    _teamBScorePicker.Value = teamBScore;

                    // Shows the unadjusted saved scores. Example: team B "OWL" 21 and team A "HAW"
                    // 24 give "OWL (21) @ HAW (24)".
                    FindViewById<TextView>(Resource.Id.user_prediction).Text = _originalGame.TeamB.Alias +
                       " (" + _originalGame.UserPrediction.TeamBScore.ToString("0") + ") @ " +
                         _originalGame.TeamA.Alias + " (" +
                        _originalGame.UserPrediction.TeamAScore.ToString("0") + ")";
                }
                else // default value for a score
                {
                    // With no prediction, both teams start at the league default, such as 29 for
                    // GameLeague.NFL.
                    _teamAScorePicker.Value = defaultScore;
                    _teamBScorePicker.Value = defaultScore;
                }
            }
            else // game results have been posted
            {
                if (_originalGame.UserPrediction != null)
                {
                    // user prediction score
                    FindViewById<TextView>(Resource.Id.away_team_prediction).Text = _originalGame.UserPrediction.TeamAScore.ToString();
                    // Team A scores go into the views whose ids start with away and team B scores
                    // into those starting with home, for both the prediction and the result.
                    FindViewById<TextView>(Resource.Id.home_team_prediction).Text = _originalGame.UserPrediction.TeamBScore.ToString();

                    // points earned
                    var points = FindViewById<TextView>(Resource.Id.action_points);
                    // The format gives a sign to nonzero values: 5 shows "+5 Points!", -3 shows
                    // "-3 Points!", 0 shows "0 Points!".
                    points.Text = _originalGame.UserPrediction.Points.ToString("+0;-0;0") + " Points!";
                    // Only a positive point total gets the highlight color; zero and negative
                    // totals keep the default color.
                    if (_originalGame.UserPrediction.Points > 0)
                        points.SetTextColor(Color.ParseColor("#ff96c846"));

                    if (_originalGame.UserPrediction.Confidence > 0 || _originalGame.UserPrediction.Rationale != null)
                    {
                        SetConfidenceString(_originalGame.UserPrediction.Confidence);
                        SetRationaleString(_originalGame.UserPrediction.Rationale);
                    }
                }

                // team a result
                FindViewById<TextView>(Resource.Id.away_team_score_final).Text = _originalGame.Result.TeamAScore.ToString();
                // Only the higher final score is colored; a tie leaves both as they are.
                FindViewById<TextView>(Resource.Id.home_team_score_final).Text = _originalGame.Result.TeamBScore.ToString();

                // highlight the winner a different color than the loser
                if (_originalGame.Result.TeamAScore > _originalGame.Result.TeamBScore)
                {
                    FindViewById<TextView>(Resource.Id.away_team_score_final).SetTextColor(Color.ParseColor("#ff96c846"));
                }
                else if (_originalGame.Result.TeamBScore > _originalGame.Result.TeamAScore)
                {
                    FindViewById<TextView>(Resource.Id.home_team_score_final).SetTextColor(Color.ParseColor("#ff96c846"));
                }
            }

            if (_originalGame.CrowdsLine != null)
            {
                // Crowd averages show one decimal place, so 23.456 shows "23.5".
                FindViewById<TextView>(Resource.Id.crowds_value_away_score).Text = string.Format("{0:0.0}", _originalGame.CrowdsLine.TeamAScore);
                FindViewById<TextView>(Resource.Id.crowds_value_home_score).Text = string.Format("{0:0.0}", _originalGame.CrowdsLine.TeamBScore);
            }


            // EPL shows the bookmakers' total (over/under) and every other league, other soccer
            // included, shows the spread. The crowd's line is shown for all leagues.
            if (_originalGame.League == GameLeague.EPL)
            {
                // The visibility switch depends only on the league; the bookmaker values below are
                // filled in whatever is showing.
                FindViewById<LinearLayout>(Resource.Id.action_spread).Visibility = ViewStates.Gone;
                FindViewById<LinearLayout>(Resource.Id.action_total).Visibility = ViewStates.Visible;
            }
            else
            {
                FindViewById<LinearLayout>(Resource.Id.action_spread).Visibility = ViewStates.Visible;
                FindViewById<LinearLayout>(Resource.Id.action_total).Visibility = ViewStates.Gone;
            }

            if (_originalGame.VegasLine != null)
            {
                FindViewById<TextView>(Resource.Id.vegas_value_away_score).Text = string.Format("{0:0.0}", _originalGame.VegasLine.TeamAScore);
                FindViewById<TextView>(Resource.Id.vegas_value_home_score).Text = string.Format("{0:0.0}", _originalGame.VegasLine.TeamBScore);

                // The total is written even when the total row is hidden, so switching visibility
                // alone would show it.
                FindViewById<TextView>(Resource.Id.vegas_value_total).Text = string.Format("{0:0.0}", _originalGame.VegasLine.OU);
            }
        }

        /// <summary>
        /// Refreshes the views after a successful submit: shows the prediction summary, updates the
        /// crowd line that the service returned, and shows or hides the panel.
        /// </summary>
        private void UpdateDataFromGame()
        {
            // SubmitPrediction always sets UserPrediction before calling this, so the summary can
            // read its scores.
            FindViewById<LinearLayout>(Resource.Id.action_predict).Visibility = ViewStates.Visible;
            FindViewById<TextView>(Resource.Id.user_prediction).Text =
                _originalGame.TeamB.Alias + " (" + _originalGame.UserPrediction.TeamBScore.ToString("0") + ") @ " +
                _originalGame.TeamA.Alias + " (" + _originalGame.UserPrediction.TeamAScore.ToString("0") + ")";
            if (_originalGame.CrowdsLine != null)
            {
                FindViewById<TextView>(Resource.Id.crowds_value_away_score).Text = string.Format("{0:0.0}", _originalGame.CrowdsLine.TeamAScore);
                FindViewById<TextView>(Resource.Id.crowds_value_home_score).Text = string.Format("{0:0.0}", _originalGame.CrowdsLine.TeamBScore);
            }
            // The early return leaves the panel visible; every other path ends by hiding it.
            if (_originalGame.UserPrediction != null)
            {
                if (_originalGame.UserPrediction.Confidence > 0 || _originalGame.UserPrediction.Rationale != null)
                {
                    ConfidenceRationaleView.Visibility = ViewStates.Visible;
                    SetConfidenceString(_originalGame.UserPrediction.Confidence);
                    SetRationaleString(_originalGame.UserPrediction.Rationale);
                    return;
                }
            }

            ConfidenceRationaleView.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Maps the stored confidence to a label: 100 and above is HIGH, 50 up to below 100 is
        /// MEDIUM, and anything lower, zero included, is LOW. Example: 75 gives MEDIUM.
        /// </summary>
        private void SetConfidenceString(float confidence)
        {
            string confidenceStr = "LOW";
            if (confidence >= 100)
            {
                confidenceStr = "HIGH";
            }
            else if (confidence >= 50)
            {
                confidenceStr = "MEDIUM";
            }

            ConfidenceTextView.Text = confidenceStr;
        }

        private void SetRationaleString(string rationale)
        {
            // A null or empty rationale shows "--".
            RationaleTextView.Text = (!string.IsNullOrEmpty(rationale)) ? rationale : "--";
        }

        /// <summary>
        /// Save handler: converts the picker values to scores only to validate them; the dialog's
        /// callback reads the pickers again when the user submits.
        /// </summary>
        private async void SubmitButton_Click(object sender, EventArgs e)
        {
            // Cleared so that a successful submit from this path does not also share.
            this.willShare = false;

            // When _adjustMax is false, the picker value is one less than the score, except that
            // 0 maps to 0. A picker value of 28 submits 29, and 0 submits 0, so
            // a picker value of 1 also submits 2 and a score of 1 cannot be entered. This must
            // mirror the decrement in LoadDataFromGame, or a saved prediction reloads one point
            // off.
            var teamAScore = (_adjustMax) ? _teamAScorePicker.Value : (_teamAScorePicker.Value == 0) ? 0 : _teamAScorePicker.Value + 1;
            var teamBScore = (_adjustMax) ? _teamBScorePicker.Value : (_teamBScorePicker.Value == 0) ? 0 : _teamBScorePicker.Value + 1;

            // A failed check shows its own toast and the dialog does not open.
            if (ValidatePrediction(teamAScore, teamBScore))
            {
                PresentConfidenceRationaleView();
            }
        }

        /// <summary>
        /// Opens the confidence and rationale dialog, filled with any saved values, and records
        /// whether the submit that follows should keep the saved scores.
        /// </summary>
        private void PresentConfidenceRationaleView(bool retainPrediction = false)
        {
            // Stored on the activity because SubmitPrediction reads it after the dialog returns.
            this.RetainPrediction = retainPrediction;
            ConfidenceCommentDialogFragment confidenceRationaleDialogFragment = new ConfidenceCommentDialogFragment(OnConfidenceRationaleSubmit);
            var bundle = new Bundle();
            // With no saved prediction, the bundle stays empty and the dialog gets no initial
            // values.
            if (_originalGame.UserPrediction != null)
            {
                if (_originalGame.UserPrediction.Confidence > 0)
                {
                    bundle.PutFloat("confidence", _originalGame.UserPrediction.Confidence);
                }

                if (!String.IsNullOrEmpty(_originalGame.UserPrediction.Rationale))
                {
                    bundle.PutString("rationale", _originalGame.UserPrediction.Rationale);
                }

                bundle.PutBoolean("retainPrediction", retainPrediction);
            }
            // The arguments bundle is what OnCreate reads back for the retain flag when the system
            // recreates the dialog.
            confidenceRationaleDialogFragment.Arguments = bundle;
            // The dialog cannot be dismissed by tapping outside it or pressing back.
            confidenceRationaleDialogFragment.Cancelable = false;
            // This tag must match the one OnCreate uses to find and rewire a recreated dialog.
            confidenceRationaleDialogFragment.Show(SupportFragmentManager, "confidenceRationale");
        }

        /// <summary>
        /// Update handler for the panel; it reuses the saved scores, so it does nothing when there
        /// is no prediction yet.
        /// </summary>
        private async void OnUpdateConfidenceRationaleButtonClick(object sender, EventArgs e)
        {
            if (_originalGame.UserPrediction == null)
                return;

            this.willShare = false;

            // Passing true makes the coming submit resend the saved scores with the new confidence
            // and rationale.
            PresentConfidenceRationaleView(true);
        }

        private async void ShareButton_Click(object sender, EventArgs e)
        {
            // Set before validation so that, after the dialog's submit succeeds, SubmitPrediction
            // goes on to share.
            this.willShare = true;

            // An open game must be saved before sharing, so this runs the same
            // validate-then-dialog path as saving.
            if (_originalGame.Result == null)
            {
                var teamAScore = (_adjustMax) ? _teamAScorePicker.Value : (_teamAScorePicker.Value == 0) ? 0 : _teamAScorePicker.Value + 1;
                var teamBScore = (_adjustMax) ? _teamBScorePicker.Value : (_teamBScorePicker.Value == 0) ? 0 : _teamBScorePicker.Value + 1;

                if (ValidatePrediction(teamAScore, teamBScore))
                {

                    PresentConfidenceRationaleView();
                }
            }
            else
            {
                // A finished game's prediction is shared directly, with no submit.
                SharePrediction();
            }
        }

        /// <summary>
        /// Dialog callback: reads the pickers at submit time with the same offset rule as the click
        /// handlers and sends the prediction.
        /// </summary>
        private async void OnConfidenceRationaleSubmit(float confidence, string rationale)
        {
            var teamAScore = (_adjustMax) ? _teamAScorePicker.Value : (_teamAScorePicker.Value == 0) ? 0 : _teamAScorePicker.Value + 1;
            var teamBScore = (_adjustMax) ? _teamBScorePicker.Value : (_teamBScorePicker.Value == 0) ? 0 : _teamBScorePicker.Value + 1;

            await SubmitPrediction(teamAScore, teamBScore, confidence, rationale);
        }

        /// <summary>
        /// Captures the share container as an image file through SharingHelper and hands the image
        /// path and game to the sharing step.
        /// </summary>
        private void SharePrediction()
        {
            var shareContainer = FindViewById<LinearLayout>(Resource.Id.shareContainer);
            var scrollViewContainer = FindViewById<ScrollView>(Resource.Id.mainScrollView);

            // Posting to the view defers the capture until after the current handler returns, so
            // view changes made just before, such as in UpdateDataFromGame, are not captured
            // mid-update.
            shareContainer.Post(() =>
            {
                // Create bitmap for sharing

                string imagePath = SharingHelper.CreateBitmapFromRootView(this, scrollViewContainer, shareContainer);
                try
                {
                    // Any exception from the sharing step is swallowed, so a failed share shows no
                    // message.
                    SharingHelper.SharePrediction(this, _originalGame, imagePath);
                }
                catch
                {
                }
            });
        }

        /// <summary>
        /// Checks, in order, that both teams are known, that the scheduled time is still in the
        /// future, and that the scores differ; each failure shows a toast and returns false.
        /// </summary>
        private bool ValidatePrediction(int teamAScore, int teamBScore)
        {
            if (!IsGameValid())
            {
                Toast.MakeText(this, "Teams are not final. Come back once it's updated to place your predictions!", ToastLength.Short).Show();
                return false;
            }

            // Once the scheduled time has passed, the message names the start by sport: baseball,
            // football and soccer have their own wording, and every other sport gets the tip-off
            // wording.
            if (DateTime.Now > _originalGame.ScheduledDateTime)
            {
                string toastMsg;
                if (_originalGame.Sport == SportType.Baseball)
                {
                    toastMsg = "Opening pitch has been thrown";
                }
                else if (_originalGame.Sport == SportType.Football || _originalGame.Sport == SportType.Soccer)
                {
                    toastMsg = "Kick-off has started";
                }
                else
                {
                    toastMsg = "Tip-off has started";
                }
                Toast.MakeText(this, string.Format("{0}. Predictions are now disabled", toastMsg), ToastLength.Short).Show();
                return false;
            }

            // Equal scores are rejected for every league except GameLeague.SoccerUCL.
            if (_originalGame.League != GameLeague.SoccerUCL && teamAScore == teamBScore)
            {
                Toast.MakeText(this, "You cannot choose equal scores.", ToastLength.Short).Show();
                return false;
            }

            return true;
        }

        /// <summary>
        /// A team whose short name is exactly "TBD" marks the game as not ready for predictions.
        /// </summary>
        private bool IsGameValid()
        {
            if (_originalGame.TeamA.ShortName.Equals("TBD") || _originalGame.TeamB.ShortName.Equals("TBD"))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sends the prediction to the prediction service under a blocking progress dialog. On
        /// success it updates _originalGame, sets the activity result, refreshes the views, logs
        /// analytics and shares if asked. It returns whether the call succeeded.
        /// </summary>
        private async System.Threading.Tasks.Task<bool> SubmitPrediction(int teamAScore, int teamBScore, float confidence, string rationale)
        {
            var success = false;
            // With RetainPrediction set, the saved scores are sent and the passed scores are
            // ignored.
            var prediction = new UserPrediction
            {
                GameId = _originalGame.Id,
                TeamAScore = this.RetainPrediction ? _originalGame.UserPrediction.TeamAScore : teamAScore,
                TeamBScore = this.RetainPrediction ? _originalGame.UserPrediction.TeamBScore : teamBScore,
                Source = PredictionSource.Mobile,
                SourceId = 1,
                Confidence = confidence,
                Rationale = rationale
            };

            // The service is resolved from the container and disposed when the block ends, after
            // the spinner is dismissed.
            using (var service = TinyIoCContainer.Current.Resolve<IPredictionService>())
            {
                var spinner = new ProgressDialog(this, Resource.Style.LightDialog);
                spinner.SetTitle("Submitting " + (this.RetainPrediction ? "Confidence and Comments" : "Prediction"));
                spinner.SetMessage("Please Wait");
                spinner.SetCancelable(false);
                spinner.Indeterminate = true;
                spinner.Show();

                try
                {
                    // The service returns the updated crowd line, which replaces the game's copy.
                    var crowdsLine = await service.MakePrediction(JallanorApp.ApiAccessToken, prediction);

                    _originalGame.CrowdsLine = crowdsLine;

                    // A first prediction creates the local prediction object so the fields below
                    // have somewhere to go.
                    if (_originalGame.UserPrediction == null)
                    {
                        _originalGame.UserPrediction = new ContestUserPrediction();
                        _originalGame.UserPrediction.GameId = _originalGame.Id;
                    }

                    _originalGame.UserPrediction.TeamAScore = prediction.TeamAScore;
                    _originalGame.UserPrediction.TeamBScore = prediction.TeamBScore;
                    // Spreads and total are derived locally. Example: team A 24 and team B 21 give
                    // TeamASpread -3, TeamBSpread 3 and OU 45.
                    _originalGame.UserPrediction.TeamASpread = prediction.TeamBScore - prediction.TeamAScore;
                    _originalGame.UserPrediction.TeamBSpread = prediction.TeamAScore - prediction.TeamBScore;
                    _originalGame.UserPrediction.OU = prediction.TeamAScore + prediction.TeamBScore;
                    _originalGame.UserPrediction.Confidence = prediction.Confidence;
                    _originalGame.UserPrediction.Rationale = prediction.Rationale;

                    var intent = new Intent();
                    // Without a contest, only the new crowd line and prediction go back; with one,
                    // the whole updated game is returned as JSON under "Game".
                    if (_contest == string.Empty)
                    {
                        GameViewResult result = new GameViewResult();
                        result.UpdatedCrowdsLine = crowdsLine;
                        result.UserPrediction = _originalGame.UserPrediction;


                        intent.PutExtra("GameViewResult", JsonConvert.SerializeObject(result));
                    }
                    else
                    {
                        intent.PutExtra("Game", JsonConvert.SerializeObject(_originalGame));
                    }

                    // The result is set now but reaches the caller only when this activity
                    // finishes.
                    SetResult(Result.Ok, intent);

                    UpdateDataFromGame();
                    SendPredictionEvent(prediction);

                    // Sharing runs only after a successful submit and only when the share button
                    // started the flow.
                    if (this.willShare)
                        SharePrediction();

                    success = true;
                }
                catch (JallanorApiException ex)
                {
                    // Service errors show the exception's own message; any other failure gets the
                    // generic network message.
                    Toast.MakeText(this, ex.Message, ToastLength.Long).Show();
                }
                catch (System.Exception ex)
                {
                    Toast.MakeText(this, "Unable to submit prediction. Check your network connection.", ToastLength.Long).Show();
                    System.Console.WriteLine(ex.StackTrace);
                }
                finally
                {
                    // The spinner is dismissed on every path, success or failure.
                    spinner.Dismiss();
                }
            }

            return success;
        }

        /// <summary>
        /// Logs a "Made Prediction" analytics event with the submitted scores, then passes the
        /// game, prediction and parsed contest to the second analytics helper.
        /// </summary>
        private void SendPredictionEvent(UserPrediction prediction)
        {
            // Unlike SendEvents, this converts without first checking for an unset
            // ScheduledDateTime.
            DateTime kickoff = TimeZoneInfo.ConvertTimeFromUtc(_originalGame.ScheduledDateTime.ToUniversalTime(), TimeZoneInfo.FindSystemTimeZoneById("America/New_York"));

            JSONObject properties = new JSONObject();
            properties.Put("Game", _originalGame.TeamA.ShortName + " vs. " + _originalGame.TeamB.ShortName + " / " + kickoff.ToString("MMM dd"));
            properties.Put("Team A", _originalGame.TeamA.Name);
            properties.Put("Team B", _originalGame.TeamB.Name);
            properties.Put("Team A Score", prediction.TeamAScore);
            properties.Put("Team B Score", prediction.TeamBScore);
            properties.Put("Sport", _originalGame.Sport.ToString());
            properties.Put("League", _originalGame.League.ToString());
            if (!string.IsNullOrEmpty(_contest))
                properties.Put("Contest", _contest);

            JallanorApp.Mixpanel.Track("Made Prediction", properties);


            Contest contest = null;
            if (!string.IsNullOrEmpty(_contest))
            {
                try
                {
                    // If the contest string is not valid JSON for a Contest, the exception is
                    // dropped and contest stays null.
                    contest = JsonConvert.DeserializeObject<Contest>(_contest);
                }
                catch (Exception)
                {
                }
            }
            GoogleAnalyticsHelper.Instance.MadePrediction(_originalGame, prediction, contest);
        }

        /// <summary>
        /// Saves the signed-in user as JSON and the token under the keys that OnCreate reads back
        /// when the activity is recreated.
        /// </summary>
        protected override void OnSaveInstanceState(Bundle outState)
        {
            outState.PutString("JallanorApp.User", JsonConvert.SerializeObject(JallanorApp.User));
            outState.PutString("JallanorApp.ApiAccessToken", JallanorApp.ApiAccessToken);

            base.OnSaveInstanceState(outState);
        }
    }
}
