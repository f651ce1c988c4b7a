/*
 * Tests the leaderboard, scoring, help and blog pages and the in-app web page, each opened from
 * the drawer. OpenDrawerItem signs in, waits for the drawer and taps a row; rows used here are 0
 * blog, 9 leaderboard, 10 scoring and 11 help. Network failures are made by setting Online to
 * false, and a server that does not answer by holding the lock on its store. The adapter test
 * rebinds a blog row and compares the image drawable right after with the one read later.
 */
using Xunit;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using PerpetualEngine.Storage;
using Jallanor.Android;
using Jallanor.Android.Adapters;
using static Jallanor.Tests.App.Phone;

namespace Jallanor.Tests.App;

/// <summary>The daily leaderboard, the scoring, help and blog pages, and a web page in the app (issue 9).</summary>
[Collection("Device")]
public class PagesTests
{

    static Device OpenDrawerItem(int position)
    {
        var d = Phone.SignIn();
        Assert.True(d.WaitFor(() => d.FindView("LeftDrawer") != null));
        d.Item("LeftDrawer", position);
        return d;
    }

    [Fact]
    public void The_leaderboard_lists_the_days_players_caches_them_and_expands_its_message()
    {
        var d = OpenDrawerItem(9);
        // Rank "#1" together with the header means the list has loaded.
        Assert.True(d.WaitFor(() => Text(d, "leaderboardRank") == "#1" && d.FindView("leaderboard_header_label") != null));
        Assert.NotNull(Text(d, "leaderboardName"));
        Assert.EndsWith("%", Text(d, "leaderboardAccuracy"));
        var store = Data.Api.Server.Store;
        // The header date is the Done of the latest finished game in the store, written with the
        // full month name and a two-digit day.
        Assert.Equal("Top Players as of " + store.Games.Where(store.Finished).Max(g => g.Done).ToString("MMMM dd"), Text(d, "leaderboard_header_label"));
        // The loaded list is also kept in storage under "Leaderboard", as JSON naming
        // DailyPlayers.
        Assert.Contains("DailyPlayers", d.Run(() => SimpleStorage.EditGroup("JallanorData").Get("Leaderboard")));

        // The header toggles the message: the first tap shows it, the second removes it.
        d.Tap("leaderboard_header_label");
        Assert.StartsWith("You are ranked", Text(d, "leaderboard_message_label"));
        d.Tap("leaderboard_header_label");
        Assert.Null(d.FindView("leaderboard_message_label"));
        Assert.Empty(d.Errors);
    }

    [Fact]
    public void The_leaderboard_without_network_says_so_and_stops_its_spinner()
    {
        var d = Phone.SignIn();
        Assert.True(d.WaitFor(() => d.FindView("LeftDrawer") != null));
        // Offline before opening, so the leaderboard's first request fails.
        d.Online = false;
        d.Item("LeftDrawer", 9);
        Assert.True(d.WaitFor(() => d.Toasts.Contains("Unable to retrieve the leaderboard. Check your network connection.")));
        Assert.True(d.WaitIdle());
        // The list's last child is its footer row, whose first child is the spinner; the failure
        // has to hide it, not only show the toast.
        var spinner = d.Run(() => { var list = (ListView)d.FindView("leaderboard_list"); return ((ViewGroup)list.GetChildAt(list.ChildCount - 1)).GetChildAt(0); });
        Assert.IsType<ProgressBar>(spinner);
        Assert.Equal(ViewStates.Gone, spinner.Visibility);
        // Online again, so what follows on this device reaches the server.
        d.Online = true;
    }

    [Fact]
    public void Leaving_the_leaderboard_before_it_loads_stops_it_there()
    {
        var d = Phone.SignIn();
        Assert.True(d.WaitFor(() => d.FindView("LeftDrawer") != null));
        // Calls recorded before this point are skipped below, so only those made by this test are
        // checked.
        var calls = Java.Interop.JavaVM.Calls.Count;
        lock (Data.Api.Server.Store) // the server answers nothing until the user has moved on to Scoring
        {
            // The timeout is one second while the lock is held and goes back to thirty once it is
            // released.
            d.Timeout = TimeSpan.FromSeconds(1);
            d.Item("LeftDrawer", 9);
            d.Menu("home");
            d.Item("LeftDrawer", 10);
        }
        d.Timeout = TimeSpan.FromSeconds(30);
        Assert.True(d.WaitIdle());
        // No "Opened Leaderboard" call after the late reply means the screen that was left did not
        // carry on loading.
        Assert.DoesNotContain(Java.Interop.JavaVM.Calls.Skip(calls), c => c.Arguments.FirstOrDefault() as string == "Opened Leaderboard");
        Assert.Empty(d.Errors);
    }

    [Fact]
    public void Scoring_and_help_load_their_pages_and_a_failed_load_shows_the_placeholder()
    {
        var d = OpenDrawerItem(10);
        // The page is loaded once the web view's Url equals App.ScoringUrl.
        Assert.True(d.WaitFor(() => d.Run(() => ((WebView)d.FindView("scoring_webview"))?.Url) == Jallanor.Android.App.ScoringUrl));
        d.Online = false;
        // A refresh while offline must replace the web view with the placeholder.
        d.Refresh("scoring_refresh_layout");
        Assert.True(d.WaitFor(() => d.FindView("scoring_placeholder_view") != null && d.FindView("scoring_webview") == null));

        d.Online = true;
        d.Item("LeftDrawer", 11);
        Assert.True(d.WaitFor(() => d.Run(() => ((WebView)d.FindView("help_webview"))?.Url) == Jallanor.Android.App.HelpUrl));
        // The help page shows a version line that starts with the app's name.
        Assert.StartsWith("The Crowd's Line ", Text(d, "help_app_version"));
        Assert.Null(d.FindView("help_placeholder_view"));
    }

    [Fact]
    public void A_phone_or_mail_link_that_no_app_on_the_phone_takes_leaves_the_page_open()
    {
        var d = OpenDrawerItem(11);
        d.UnhandledSchemes.UnionWith(new[] { "tel", "mailto" }); // a tablet without dialer or mail app
        Assert.True(d.WaitFor(() => d.FindView("help_webview") != null));
        // With no app for the scheme, the link must neither open anything outside nor raise an
        // error; the test repeats this on scoring and on a blog post.
        d.Link("help_webview", "tel:5551234");
        d.Item("LeftDrawer", 10);
        Assert.True(d.WaitFor(() => d.FindView("scoring_webview") != null));
        d.Link("scoring_webview", "mailto:team@example.com");
        d.Item("LeftDrawer", 0);
        // Blog row 1 is the post that opens in ExternalSiteActivity.
        Assert.True(d.WaitFor(() => d.FindView("ripple", 1) != null));
        d.Tap("ripple", 1);
        Assert.True(d.WaitFor(() => d.CurrentActivity is ExternalSiteActivity));
        d.Link("webview", "tel:5551234");
        // None of the three links produced an outside intent.
        Assert.Empty(d.OutsideIntents);
        Assert.Empty(d.Errors);
    }

    [Fact]
    public void A_blog_post_opens_in_the_app_which_hands_mail_and_phone_links_to_the_system()
    {
        var d = OpenDrawerItem(0);
        Assert.True(d.WaitFor(() => Text(d, "title", 1) == "Hoops Showdown preview"));
        Assert.Equal("Six games, one champion.", Text(d, "excerpt", 1));
        // The row uses the 150x150 thumbnail of the post's featured image.
        Assert.EndsWith("/blog/uploads/hoops-150x150.jpg", d.FindView("featuredImage", 1).ImageUrl);

        d.Tap("ripple", 1);
        Assert.True(d.WaitFor(() => d.CurrentActivity is ExternalSiteActivity));
        Assert.EndsWith("/blog/hoops-preview/", d.Run(() => ((WebView)d.FindView("webview")).Url));
        d.Link("webview", "mailto:team@example.com");
        // A mailto link goes out as SENDTO and a tel link as DIAL; Back after each returns to the
        // page.
        Assert.Equal(Intent.ActionSendto, d.OutsideIntents.Last().Action);
        d.Back();
        d.Link("webview", "tel:5551234");
        Assert.Equal(Intent.ActionDial, d.OutsideIntents.Last().Action);
        d.Back();

        // Offline, a refresh of the blog list must show its placeholder.
        d.Online = false;
        d.Refresh("swipeRefreshLayout");
        Assert.True(d.WaitFor(() => d.FindView("placeholderView") != null));
    }

    [Fact]
    public void A_blog_row_reused_before_its_image_arrives_keeps_the_next_posts_image()
    {
        var d = OpenDrawerItem(0);
        Assert.True(d.WaitFor(() => Text(d, "title", 1) == "Hoops Showdown preview"));
        var list = (ListView)d.FindView("BlogEntryList");
        // For next values 0 and 2, the row built for post 1 is reused and the image with its
        // drawable is captured at once.
        var images = d.Run(() => new[] { 0, 2 }.Select(next => {
            var adapter = (BlogAdapter)list.Adapter;
            var row = adapter.GetView(1, null, list); // the hoops post's image is on its way
            adapter.GetView(next, row, list); // the row is reused for a post without one (0) or with the placeholder (2)
            var image = row.FindViewById<ImageView>(Resource.Id.featuredImage);
            return (image, image.Drawable);
        }).ToList());
        // The same drawable instance read later means no image arriving afterwards was put into
        // the reused row.
        Assert.All(images, i => Assert.Same(i.Drawable, d.Run(() => i.image.Drawable))); // nothing arrived later
    }
}
