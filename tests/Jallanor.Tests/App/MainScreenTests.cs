/*
 * Checks the main screen: each drawer row and the fragment it opens, the profile header, a
 * fragment rebuilt after recreation and the deep links the app accepts. Shown reads the fragment
 * in MainContainer on the main thread. Shows<T> is true only when MainActivity is current, that
 * fragment is of type T and resumed, and, when a league is given, its "League" argument equals the
 * league's int value. Tests pass Shows to WaitFor instead of asserting it once, and deep links
 * reopen the app with clearData false so the session from the first sign-in stays.
 */
using Xunit;
using Android.App;
using Android.Content;
using Android.Widget;
using Jallanor.Android;
using Jallanor.Android.Activities;
using Jallanor.Android.Fragments;
using Jallanor.Data.Models.V2;
using Jallanor.Data.Services;
using Jallanor.Tests.Data;
using Fragment = Android.Support.V4.App.Fragment;

namespace Jallanor.Tests.App;

[Collection("Device")]
public class MainScreenTests
{
    static Fragment Shown(Device device) => device.Run(() =>
        ((MainActivity)device.CurrentActivity).SupportFragmentManager.FindFragmentById(Resource.Id.MainContainer));

    /// <summary>
    /// IsResumed keeps a fragment that is attached but not yet resumed from counting as shown.
    /// </summary>
    static bool Shows<T>(Device device, GameLeague? league = null) where T : Fragment =>
        device.CurrentActivity is MainActivity && Shown(device) is T f && f.IsResumed
        && (league == null || f.Arguments.GetInt("League") == (int)league);

    [Fact]
    public void Drawer_lists_its_rows_and_opens_each()
    {
        var device = Phone.SignIn();
        Assert.True(device.WaitFor(() => Shows<CurrentContestsFragment>(device)));
        // After sign-in the drawer has row 1, Contests, checked, matching the fragment shown.
        device.Menu("home");
        var drawer = (ListView)device.FindView("LeftDrawer");
        Assert.Equal(1, drawer.CheckedItemPosition);
        // Select is lazy, so the 13 row texts are only read when Assert.Equal enumerates them.
        var rows = Enumerable.Range(0, 13).Select(i => ((TextView)device.FindView("IconTextRowTextView", i)).Text);
        Assert.Equal(new[] { "Blog & Videos", "Contests", "NFL", "NCAAF", "NBA", "NCAAM", "CFL", "MLB", "EPL",
            "Leaderboard", "Scoring", "Help", "Logout" }, rows);
        Assert.Contains("src=ic_newspaper", device.Screen());

        var leagues = new[] { GameLeague.NFL, GameLeague.NCAAF, GameLeague.NBA, GameLeague.NCAAM, GameLeague.CFL, GameLeague.MLB, GameLeague.EPL };
        // The checks follow drawer order: Blog, Contests, the seven leagues in rows 2 to 8, then
        // Leaderboard, Scoring and Help in rows 9 to 11; Logout, row 12, is tested after the loop
        // because it only asks.
        var opens = new List<Func<bool>> { () => Shows<BlogFragment>(device), () => Shows<CurrentContestsFragment>(device) };
        opens.AddRange(leagues.Select(l => (Func<bool>)(() => Shows<LiveGamesFragment>(device, l))));
        opens.Add(() => Shows<LeaderboardFragment>(device));
        opens.Add(() => Shows<ScoringFragment>(device));
        opens.Add(() => Shows<HelpFragment>(device));
        for (var row = 0; row < opens.Count; row++)
        {
            // Row 0 uses the drawer opened above; every later row first opens it again with the
            // home action.
            if (row > 0)
                device.Menu("home");
            device.Item("LeftDrawer", row);
            // The message names the row, so a failure shows which one opened the wrong screen.
            Assert.True(device.WaitFor(opens[row]), "row " + row);
            // The checked row must move to the row just opened.
            Assert.Equal(row, device.Run(() => drawer.CheckedItemPosition));
        }

        device.Menu("home");
        device.Item("LeftDrawer", 12);
        // Logout asks first; No keeps MainActivity current.
        Assert.Contains("Are you sure you want to logout?", device.Screen());
        device.DialogButton("No");
        Assert.IsType<MainActivity>(device.CurrentActivity);
        Assert.Empty(device.Errors);
    }

    [Fact]
    public async Task Profile_header_shows_the_user_and_a_league_event_opens_that_league()
    {
        var (email, token) = await Api.NewUser();
        // A three-byte photo gives the new user an avatar, whose URL the header must then show.
        await Api.Resolve<IUserService>().UploadPhoto(CancellationToken.None, new MemoryStream(new byte[] { 1, 2, 3 }), token);
        var device = Phone.SignIn(email, "pass1234");
        device.WaitFor(() => device.CurrentActivity is MainActivity);

        device.Menu("home");
        Assert.Equal(email.Split('@')[0], ((TextView)device.FindView("ProfileTextView")).Text);
        Assert.Contains("/api/avatars/", device.FindView("ProfileImageView").ImageUrl);
        device.Tap("ProfileContainer");
        Assert.True(device.WaitFor(() => device.CurrentActivity is UserProfileActivity && device.FindView("details", 2) != null));

        // The "Games tonight" row is found by its title among the first three, not by a fixed
        // position.
        var row = Enumerable.Range(0, 3).First(i => ((TextView)device.FindView("title", i)).Text == "Games tonight");
        device.Tap("details", row);
        // That row opens the NBA live games on the main screen.
        Assert.True(device.WaitFor(() => Shows<LiveGamesFragment>(device, GameLeague.NBA)));
        Assert.Empty(device.Errors);
    }

    [Fact]
    public void A_simple_layout_fragment_comes_back_with_its_layout_after_the_process_died()
    {
        var device = Phone.SignIn();
        Assert.True(device.WaitFor(() => Shows<CurrentContestsFragment>(device)));
        device.Run(() => ((MainActivity)device.CurrentActivity).SupportFragmentManager.BeginTransaction()
            .Replace(Resource.Id.MainContainer, SimpleLayoutFragment.NewInstance("Help", Resource.Layout.jallanor_help_fragment)).Commit());
        Assert.True(device.WaitFor(() => device.FindView("help_app_version") != null));
        device.Recreate();
        // No wait here: the layout has to be present as soon as Recreate returns.
        Assert.NotNull(device.FindView("help_app_version"));
        Assert.Empty(device.Errors);
    }

    [Fact]
    public void Deep_links_open_their_screens()
    {
        // One sign-in first, so every link below opens the app with a session.
        Phone.SignIn().WaitFor(() => Device.Current.CurrentActivity is MainActivity);
        Device Open(string link)
        {
            var intent = new Intent(Intent.ActionView, global::Android.Net.Uri.Parse("gamepicks://" + link));
            if (link == "external")
                intent.PutExtra("Title", "Big game").PutExtra("Message", "Read the preview").PutExtra("ExternalUrl", "https://example.com/preview");
            return Phone.Start(intent, clearData: false);
        }

        var device = Open("profile");
        Assert.True(device.WaitFor(() => device.CurrentActivity is UserProfileActivity && device.FindView("details", 2) != null));
        device.Tap("details", Enumerable.Range(0, 3).First(i => device.FindView("details", i).FindViewById<TextView>(Resource.Id.title).Text == "Games tonight"));
        Assert.True(device.WaitFor(() => Shows<LiveGamesFragment>(device, GameLeague.NBA)));
        // Each link is paired with the screen it must show; "games/3" expects the NBA list and a
        // bare "games" the NFL list.
        foreach (var (link, shows) in new (string, Func<Device, bool>)[] {
            ("games/3", d => Shows<LiveGamesFragment>(d, GameLeague.NBA)), ("games", d => Shows<LiveGamesFragment>(d, GameLeague.NFL)),
            ("contest", d => Shows<CurrentContestsFragment>(d)), ("leaderboard", d => Shows<LeaderboardFragment>(d)),
            ("scoring", d => Shows<ScoringFragment>(d)), ("news", d => Shows<BlogFragment>(d)), ("help", d => Shows<HelpFragment>(d)) })
        {
            device = Open(link);
            Assert.True(device.WaitFor(() => shows(device)), link);
        }

        device = Open("external");
        Assert.True(device.WaitFor(() => Shows<CurrentContestsFragment>(device)));
        // The external link keeps the contests screen and puts a dialog over it with the title,
        // the message and two buttons.
        Assert.Contains("-- dialog \"Big game\": Read the preview [Dismiss] [Go]", device.Screen());
        device.DialogButton("Go");
        // Go hands the URL to an app outside, which the device records as the last outside intent.
        Assert.Equal("https://example.com/preview", device.OutsideIntents.Last().Data.ToString());
    }
}
