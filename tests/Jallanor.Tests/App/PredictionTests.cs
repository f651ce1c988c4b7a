/*
 * Tests predictions: the game lists per league, the prediction screen with its confidence dialog,
 * the cases where a pick is refused, sharing, the tournament round view and the past predictions
 * list. OpenLeague opens a drawer row and waits for the game list. Saved and NewUserSignedIn read
 * the server's store under its lock, and NewUserSignedIn returns a fresh user with no picks, with
 * its token and id. Tests that change a game or team in the store do it under the same lock and
 * restore the old value in finally, whether or not their asserts pass. Counts and the crowd line
 * checked here are computed from the store at the time of the check.
 */
using Xunit;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using PerpetualEngine.Storage;
using Jallanor.Android.Activities;
using Jallanor.Data.Services;
using Jallanor.Tests.Data;
using static Jallanor.Tests.App.Phone;

namespace Jallanor.Tests.App;

[Collection("Device")]
public class PredictionTests
{
    /// <summary>
    /// Row numbers follow the drawer order; rows 6 and 7 are not used here.
    /// </summary>
    const int Nfl = 2, Ncaaf = 3, Nba = 4, Ncaam = 5, Epl = 8; // drawer rows


    static void OpenLeague(Device d, int row)
    {
        d.Menu("home");
        d.Item("LeftDrawer", row);
        Assert.True(d.WaitFor(() => d.FindView("LiveGamesList") != null));
    }

    static Jallanor.ApiServer.Store.Prediction Saved(int userId, int gameId)
    {
        // Find gives null while no pick exists, which the recreate test polls for.
        lock (Api.Server.Store) return Api.Server.Store.Predictions.Find(p => p.UserId == userId && p.GameId == gameId);
    }

    static async Task<(Device, string Token, int UserId)> NewUserSignedIn()
    {
        var (email, token) = await Api.NewUser();
        var device = Phone.SignIn(email, "pass1234");
        Assert.True(device.WaitFor(() => device.CurrentActivity is MainActivity));
        // The id is read under the lock, like every other read of the store.
        lock (Api.Server.Store) return (device, token, Api.Server.Store.UserByEmail(email).Id);
    }

    [Fact]
    public void A_league_lists_past_and_upcoming_games_with_scores_lines_and_own_picks()
    {
        var d = Phone.SignIn();
        OpenLeague(d, Ncaam);

        // The group headers come before the rows: past games first, then upcoming.
        Assert.Equal("PAST GAMES", Text(d, "contest_game_group_item"));
        Assert.Equal("UPCOMING GAMES", Text(d, "contest_game_group_item", 1));
        Assert.Equal("70", Text(d, "jallanor_live_game_team_a_score"));
        Assert.Equal("68", Text(d, "jallanor_live_game_team_a_user_score"));
        // Lines are shown with one decimal place.
        Assert.Equal("66.0", Text(d, "jallanor_live_game_team_b_vegas_score"));
        // the undecided third-place game has no pick or lines yet
        Assert.Equal("-", Text(d, "jallanor_live_game_team_a_crowd_score", 3));
        Assert.Equal("-", Text(d, "jallanor_live_game_team_a_vegas_score", 3));

        OpenLeague(d, Ncaaf);
        // The NCAAF list has no games, so its empty view becomes visible.
        Assert.True(d.WaitFor(() => d.FindView("EmptyView").Visibility == ViewStates.Visible));
        Assert.Empty(d.Errors);
    }

    [Fact]
    public async Task A_prediction_with_confidence_and_comment_reaches_the_server_and_the_list()
    {
        var (d, _, userId) = await NewUserSignedIn();
        OpenLeague(d, Ncaam);
        d.Item("LiveGamesList", 2); // the final: State Tech (A) vs Valley University (B)

        // The scores start equal, so saving without changing them is refused with a toast.
        d.Tap("action_save_prediction");
        Assert.Contains("You cannot choose equal scores.", d.Toasts);

        d.Type("team_a_score_spinner", "30");
        d.Type("team_b_score_spinner", "25");
        d.Tap("action_save_prediction");
        // This comment is refused: the error banner shows and the dialog stays open for another
        // try.
        d.Type("etComment", "only an idiot picks Valley");
        d.Tap("btnComment");
        Assert.Equal(ViewStates.Visible, d.FindView("tvErrorBanner").Visibility);
        // 300 characters typed leave the counter at 0, and the saved rationale below is 280 long,
        // so the field keeps only the first 280.
        d.Type("etComment", new string('x', 300));
        Assert.Equal("0", Text(d, "tvCharCounter"));
        // High support is saved as confidence 100, low support as 1.
        d.Tap("btnHighSupport");
        d.Tap("btnComment");

        var saved = Saved(userId, 11);
        Assert.Equal((30, 25, 100f, 280), (saved.TeamAScore, saved.TeamBScore, saved.Confidence, saved.Rationale.Length));
        // Team B is listed first: a pick of A 30, B 25 reads "VLU (25) @ STT (30)".
        Assert.Equal("VLU (25) @ STT (30)", Text(d, "user_prediction"));
        string crowd;
        // The expected line is the server's CrowdsLine for game 11, turned into JSON and its
        // TeamAScore written with one decimal.
        lock (Api.Server.Store) crowd = $"{(float)Newtonsoft.Json.Linq.JObject.FromObject(Api.Server.Store.CrowdsLine(Api.Server.Store.GameById(11)))["TeamAScore"]:0.0}";
        Assert.Equal(crowd, Text(d, "crowds_value_away_score"));

        // Updating reopens the dialog; the scores stay and only confidence and rationale are
        // replaced.
        d.Tap("UpdateConfidenceRationaleButton");
        d.Type("etComment", "Tech at home");
        d.Tap("btnLowSupport");
        d.Tap("btnComment");
        saved = Saved(userId, 11);
        Assert.Equal((30, 25, 1f, "Tech at home"), (saved.TeamAScore, saved.TeamBScore, saved.Confidence, saved.Rationale));

        d.Back();
        // Back on the list, row 2 shows the new pick.
        Assert.True(d.WaitFor(() => Text(d, "jallanor_live_game_team_a_user_score", 2) == "30"));
        Assert.Empty(d.Errors);
    }

    [Fact]
    public async Task The_confidence_dialog_restored_after_the_process_died_still_submits_the_prediction()
    {
        var (d, _, userId) = await NewUserSignedIn();
        OpenLeague(d, Ncaam);
        d.Item("LiveGamesList", 2);
        d.Type("team_a_score_spinner", "30");
        d.Type("team_b_score_spinner", "25");
        d.Tap("action_save_prediction");
        // Recreated while the confidence dialog is open, so it is the restored dialog that
        // submits.
        d.Recreate();
        d.Tap("btnComment");
        // The pick is awaited on the server, since the submit does not finish before Tap returns.
        Assert.True(d.WaitFor(() => Saved(userId, 11) != null));
        Assert.Empty(d.Errors);
    }

    [Fact]
    public void Started_undecided_and_server_refused_games_take_no_prediction()
    {
        var d = Phone.SignIn();
        OpenLeague(d, Nfl);
        d.Item("LiveGamesList", 0); // live since kick-off two hours ago
        d.Tap("action_save_prediction");
        Assert.Contains("Kick-off has started. Predictions are now disabled", d.Toasts);
        d.Back();

        OpenLeague(d, Ncaam);
        d.Item("LiveGamesList", 3); // TBD vs TBD
        d.Tap("action_save_prediction");
        Assert.Contains("Teams are not final. Come back once it's updated to place your predictions!", d.Toasts);
        d.Back();

        OpenLeague(d, Epl);
        d.Item("LiveGamesList", 2); // game 15, whose kick-off the server then moves to the past
        var game = Api.Server.Store.GameById(15);
        var at = game.At;
        // The kick-off moves into the past only after the screen has opened, so the app still lets
        // the pick through and the server refuses it.
        lock (Api.Server.Store) game.At = DateTime.UtcNow.AddMinutes(-1);
        try
        {
            // Only team A changes to 2, so the scores differ and the equal-scores check does not
            // stop the save.
            d.Type("team_a_score_spinner", "2");
            d.Tap("action_save_prediction");
            d.Tap("btnComment");
            Assert.Contains("Predictions for this game are closed.", d.Toasts);
        }
        finally { lock (Api.Server.Store) game.At = at; }
        Assert.Empty(d.Errors);
    }

    [Fact]
    public void Sharing_a_prediction_sends_the_screen_image_through_the_chooser()
    {
        var d = Phone.SignIn();
        OpenLeague(d, Nba);
        d.Item("LiveGamesList", 0); // finished: Bayview Comets (A) 101, Summit Peaks (B) 98; alice called 100-95
        Assert.Equal(("100", "101"), (Text(d, "away_team_prediction"), Text(d, "away_team_score_final")));
        d.Tap("action_share_prediction");

        // The last outside intent is the chooser; the send intent it carries is its ExtraIntent.
        var send = (Intent)d.OutsideIntents[^1].GetParcelableExtra(Intent.ExtraIntent);
        // The subject names team B first, for the pick and for the final score.
        Assert.StartsWith("Nailed it! I called #Peaks 95, #Comets 100. Final Peaks 98, Comets 101.", send.GetStringExtra(Intent.ExtraSubject));
        Assert.EndsWith(".png", send.GetParcelableExtra(Intent.ExtraStream).ToString());
    }

    [Fact]
    public void A_one_word_team_name_without_its_short_name_is_shown_whole()
    {
        var d = Phone.SignIn();
        var team = Api.Server.Store.TeamById(201);
        var name = team.Name;
        lock (Api.Server.Store) team.Name = "Bayview"; // short name "Comets"
        try
        {
            OpenLeague(d, Nba);
            d.Item("LiveGamesList", 0);
            // The title must show the one-word name as it is.
            Assert.Equal("Bayview", Text(d, "team_a_title"));
        }
        finally { lock (Api.Server.Store) team.Name = name; }
        Assert.Empty(d.Errors);
    }

    /// <summary>
    /// Answers GetAttributeIntValue for "min" and "max" from its constructor and gives the default
    /// for any other name, so the picker gets its range without a layout.
    /// </summary>
    sealed class MinMax(int min, int max) : Java.Lang.Object, global::Android.Util.IAttributeSet
    {
        public int GetAttributeIntValue(string ns, string name, int defaultValue) => name == "min" ? min : name == "max" ? max : defaultValue;
    }

    [Fact]
    public void A_score_picker_from_1_labels_each_value()
    {
        var d = Phone.Start();
        var shown = d.Run(() =>
        {
            var picker = new Jallanor.Android.Controls.ScorePickerModified(d.CurrentActivity, new MinMax(1, 5));
            // Each value v from 1 to 4 is set and the first child's text read; the assert below
            // expects v+1, so Value 1 shows "2".
            return Enumerable.Range(1, 4).Select(v => { picker.Value = v; return ((TextView)picker.GetChildAt(0)).Text; }).ToList();
        });
        Assert.Equal(new[] { "2", "3", "4", "5" }, shown);
    }

    [Fact]
    public async Task The_round_view_opens_a_tournament_game_and_gets_the_prediction_back()
    {
        var (d, token, userId) = await NewUserSignedIn();
        // another pick first, and a score that leaves the crowd's average for team A fractional
        await Api.Resolve<IPredictionService>().MakePrediction((await Api.NewUser()).Token, new Jallanor.Data.Models.V2.UserPrediction { GameId = 11, TeamAScore = 70, TeamBScore = 60 });
        int picks, sum;
        lock (Api.Server.Store) (picks, sum) = (Api.Server.Store.Predictions.Count(p => p.GameId == 11), Api.Server.Store.Predictions.Where(p => p.GameId == 11).Sum(p => p.TeamAScore));
        // The average after this user's pick is (sum+a)/(picks+1); with picks 1 and sum 70,
        // (70+71)%2 is 1 and a is 71, and when 71 divides evenly, 72 leaves remainder 1, as
        // picks+1 is at least 2.
        var a = (sum + 71) % (picks + 1) != 0 ? 71 : 72;
        var tournament = await Api.Resolve<IGameService>().GetTournamentGames(CancellationToken.None, token, 21);
        d.Run(() =>
        {
            // as the screen that opens a conference would: cache the tournament, pass the conference
            SimpleStorage.EditGroup("JallanorData").Put("NCAABTournament", JsonConvert.SerializeObject(tournament));
            var intent = new Intent(d.CurrentActivity, typeof(RoundViewActivity));
            intent.PutExtra("Conference", JsonConvert.SerializeObject(tournament.Conferences.First()));
            d.CurrentActivity.StartActivity(intent);
        });
        Assert.True(d.WaitFor(() => d.CurrentActivity is RoundViewActivity));

        d.Item("roundsList", 1); // "Final (1)"
        // Row 2 of the round list opens the game itself in GameViewActivity.
        d.Item("roundsList", 2);
        Assert.IsType<GameViewActivity>(d.CurrentActivity);
        var german = new System.Globalization.CultureInfo("de-DE"); // a phone whose numbers take a decimal comma
        // The culture is changed on the main thread before the scores are typed, so the crowd
        // score below must use a decimal comma, 70.5 as "70,5".
        d.Run(() => System.Globalization.CultureInfo.CurrentCulture = german);
        d.Type("AwayScore", a.ToString());
        d.Type("HomeScore", "66");
        d.Tap("CommitPrediction");

        Assert.True(d.WaitFor(() => d.CurrentActivity is RoundViewActivity));
        // The server must hold the typed scores for game 11.
        Assert.Equal((a, 66), (Saved(userId, 11).TeamAScore, Saved(userId, 11).TeamBScore));
        Assert.Equal((a.ToString(), "66"), (Text(d, "teamAUserScore"), Text(d, "teamBUserScore")));
        float crowd;
        lock (Api.Server.Store) crowd = (float)Newtonsoft.Json.Linq.JObject.FromObject(Api.Server.Store.CrowdsLine(Api.Server.Store.GameById(11)))["TeamAScore"];
        Assert.Equal(crowd.ToString("0.0", german), Text(d, "teamACrowdScore"));
        Assert.Empty(d.Errors);
    }

    [Fact]
    public async Task Past_predictions_list_the_users_picks_and_open_the_game()
    {
        var (d, token, userId) = await NewUserSignedIn();
        var predictions = Api.Resolve<IPredictionService>();
        // The pick is made through the service, not the screen, before the list is opened.
        await predictions.MakePrediction(token, new Jallanor.Data.Models.V2.UserPrediction { GameId = 4, TeamAScore = 24, TeamBScore = 20 });
        var latest = await predictions.GetPredictions(CancellationToken.None, token);
        d.Run(() =>
        {
            ((Jallanor.Android.App)d.Application).Data["PastPredictions"] = latest;
            d.CurrentActivity.StartActivity(new Intent(d.CurrentActivity, typeof(PredictionsActivity)));
        });
        Assert.True(d.WaitFor(() => d.FindView("TeamAAlias") != null));
        Assert.Equal(("RWL", "24"), (Text(d, "TeamAAlias"), Text(d, "TeamAUserScore")));

        d.Item("predictions_list", 0);
        Assert.IsType<GameViewActivity>(d.CurrentActivity);
        Assert.Equal("24", d.Run(() => ((NumberPicker)d.FindView("AwayScore")).GetChildAt(0) is TextView t ? t.Text : null)); // the picker shows the saved pick
        d.Type("AwayScore", "28");
        d.Tap("CommitPrediction");
        Assert.True(d.WaitFor(() => d.CurrentActivity is PredictionsActivity));
        // Committing returns to the list, and the server holds the changed score with team B
        // unchanged.
        Assert.Equal((28, 20), (Saved(userId, 4).TeamAScore, Saved(userId, 4).TeamBScore));
        d.Back();
        OpenLeague(d, Nfl); // game 4's newest pick, 28-20, lifts A's crowd line and lowers B's
        // The screen dump has to show a green arrow for team A and none for team B.
        Assert.True(d.WaitFor(() => d.Screen().Contains("#jallanor_live_game_team_a_crowd_change src=arrow_green")));
        Assert.DoesNotContain("#jallanor_live_game_team_b_crowd_change src=arrow_green", d.Screen());
        Assert.Empty(d.Errors);
    }
}
