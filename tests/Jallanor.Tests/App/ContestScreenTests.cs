/*
 * Tests the contest screens: the current contests on the main screen, ContestActivity with its
 * games, leaderboard and prizes-and-rules tabs, and the adapters behind them. OpenContest signs
 * in, waits for the list, opens the second contest and waits until a sixth game row exists, so
 * every test that calls it starts on a loaded games tab. The adapter tests build and reuse rows by
 * hand on the main thread and then check that nothing loaded later replaces what the reused row
 * shows.
 */
using Xunit;
using Android.App;
using Jallanor.Tests.Data;
using Android.Graphics.Drawables;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;
using Jallanor.Data.Models;
using Jallanor.Android.Adapters;
using Jallanor.Android;
using Jallanor.Android.Activities;
using static Jallanor.Tests.App.Phone;

namespace Jallanor.Tests.App;

[Collection("Device")]
public class ContestScreenTests
{

    [Fact]
    public void Current_contests_open_a_contest_with_its_games_leaderboard_prizes_and_rules()
    {
        var device = Phone.SignIn();
        // Waits on row 1's text because the list fills after sign-in; row 0's text is read only
        // once that has happened.
        Assert.True(device.WaitFor(() => Text(device, "Type", 1) == "Basketball week"));
        Assert.Equal("Ends Sunday night", Text(device, "Type"));
        // Two children means exactly two current contests are shown.
        Assert.Equal(2, device.Run(() => ((ListView)device.FindView("ContestList")).ChildCount));

        device.Item("ContestList", 1);
        // A view at index 5 exists only once at least six game rows have been built.
        Assert.True(device.WaitFor(() => device.CurrentActivity is ContestActivity && device.FindView("ContestGameInfo", 5) != null));
        Assert.Equal("Hoops Showdown", device.Run(() => ((ContestActivity)device.CurrentActivity).SupportActionBar.Title));
        // Read in order, the counters say 2 of 6 games predicted, rank 1 and 20 points.
        Assert.Equal(new[] { "2", "6", "1", "20" }, new[] { "PredictionCount", "PredictionTotal", "Rank", "Points" }.Select(id => Text(device, id)));
        device.Tap("ContestMoreInfo");
        Assert.Equal("Predict the basketball games.", Text(device, "Description"));

        // Tab 1 holds the leaderboard rows with name and prize, tab 2 the prizes list and the
        // rules.
        device.Item("ContestDetailTabIndicator", 1);
        Assert.True(device.WaitFor(() => Text(device, "name") == "alice"));
        Assert.Equal("Top predictor", Text(device, "prize"));

        device.Item("ContestDetailTabIndicator", 2);
        Assert.True(device.WaitFor(() => Text(device, "Title") == "1. Top predictor"));
        Assert.Equal("Basketball games of the week count.", Text(device, "Rules"));

        // Back to tab 0, because the game rows tapped next live on the games tab.
        device.Item("ContestDetailTabIndicator", 0);
        device.Tap("ContestGameInfo", 5);
        Assert.True(device.WaitFor(() => device.CurrentActivity is GameViewNewActivity));
        // The game screen receives the contest's title as its "Contest" extra.
        Assert.Equal("Hoops Showdown", device.CurrentActivity.Intent.GetStringExtra("Contest"));
        Assert.Empty(device.Errors);
    }

    /// <summary>
    /// The defaults are the seeded user; tests with a fresh user pass its e-mail and "pass1234".
    /// </summary>
    static Device OpenContest(string email = "alice@example.com", string password = "alice123")
    {
        var device = Phone.SignIn(email, password);
        Assert.True(device.WaitFor(() => Text(device, "Type", 1) == "Basketball week"));
        device.Item("ContestList", 1);
        Assert.True(device.WaitFor(() => device.CurrentActivity is ContestActivity && device.FindView("ContestGameInfo", 5) != null));
        return device;
    }

    [Fact]
    public void A_leaderboard_row_reused_for_a_user_without_an_avatar_keeps_the_default_one()
    {
        var device = OpenContest();
        var avatar = device.Run(() => {
            // A separate adapter on the current activity, so only its row binding is exercised,
            // not the screen's own list.
            var adapter = new ContestLeaderboardAdapter(device.CurrentActivity);
            adapter.SetUsers(new[] { new ContestLeaderboardUser { Id = 1, Username = "alice", Avatar = "http://127.0.0.1/avatars/1" }, new ContestLeaderboardUser { Id = 2, Username = "bob" } });
            var row = adapter.GetView(0, null, (ViewGroup)device.FindView("ContestDetailPager"));
            // Row 0 is bound with an avatar URL and then at once rebound to a user with none; the
            // drawable is read in a later Run, after the first load could have finished.
            adapter.GetView(1, row, (ViewGroup)device.FindView("ContestDetailPager")); // reused before alice's picture arrived
            return row.FindViewById<ImageView>(Resource.Id.avatar);
        });
        Assert.IsNotType<BitmapDrawable>(device.Run(() => avatar.Drawable)); // the default, not alice's picture arriving later
    }

    [Fact]
    public void Pages_set_anew_replace_the_shown_ones()
    {
        var device = OpenContest();
        device.Run(() => {
            var adapter = (TitledFragmentPagerAdapter)((ViewPager)device.FindView("ContestDetailPager")).Adapter;
            // A single RULES page replaces the pages shown; NotifyDataSetChanged must take the
            // games page down, so GamesList is gone and Rules appears.
            adapter.SetFragments(new[] { new ContestActivity.ContestPageFragment("RULES", Resource.Layout.ContestPrizesRules, view => { }) });
            adapter.NotifyDataSetChanged();
        });
        Assert.True(device.WaitFor(() => device.FindView("Rules") != null));
        Assert.Null(device.FindView("GamesList"));
    }

    [Fact]
    public async Task A_prediction_made_from_a_contest_updates_its_row_and_the_count()
    {
        var (email, _) = await Api.NewUser();
        var device = OpenContest(email, "pass1234");
        // A fresh user has no predictions, so the count starts at "0".
        Assert.Equal("0", Text(device, "PredictionCount"));

        device.Tap("ContestGameInfo", 5);
        Assert.True(device.WaitFor(() => device.CurrentActivity is GameViewNewActivity));
        // Both scores are set, the prediction saved and the confidence dialog submitted before
        // going back.
        device.Type("team_a_score_spinner", "30");
        device.Type("team_b_score_spinner", "25");
        device.Tap("action_save_prediction");
        device.Tap("btnComment");
        device.Back();
        // The contest screen must show the new count once it is current again, without being
        // reopened.
        Assert.True(device.WaitFor(() => device.CurrentActivity is ContestActivity && Text(device, "PredictionCount") == "1"));
        Assert.Empty(device.Errors);
    }
}
