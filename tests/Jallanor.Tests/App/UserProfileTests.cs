/*
 * Tests the profile screen on a simulated device: the performance summary and its offline cache,
 * news rows and where tapping them leads, dismissing and sharing rows, the predictions tab, avatar
 * upload and Facebook picture sync, and leaving before the load ends. Every test starts from a
 * loaded screen by calling Open, which signs in when needed, taps the profile entry and waits for
 * a predictions count and a news row. News finds a row index by its title, and Tracked searches
 * the shared JavaVM log for a Mixpanel track call. Tests that change the server store do it under
 * the store's lock.
 */
using Xunit;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Java.Interop;
using Jallanor.Android;
using Jallanor.Android.Activities;
using Jallanor.Android.Adapters;
using com.refractored.components.stickylistheaders;
using Jallanor.Tests.Data;
using static Jallanor.Tests.App.Phone;

namespace Jallanor.Tests.App;

[Collection("Device")]
public class UserProfileTests
{
    /// <summary>
    /// Needs MainActivity on screen before the tap. It returns only once the predictions count is
    /// non-empty and at least one details row exists.
    /// </summary>
    static Device Open(Device device)
    {
        Assert.True(device.WaitFor(() => device.CurrentActivity is MainActivity));
        device.Tap("ProfileContainer");
        Assert.True(device.WaitFor(() => Text(device, "predictionsView") != "" && device.FindView("details") != null));
        return device;
    }

    /// <summary>
    /// Defaults to the seeded alice account, whose fixed profile numbers the assertions rely on.
    /// </summary>
    static Device Open(string email = "alice@example.com", string password = "alice123") => Open(Phone.SignIn(email, password));


    /// <summary>
    /// Reads each row's title on the device thread and returns the first matching index among 0 to
    /// 19. If no row matches, the call throws and the test fails.
    /// </summary>
    static int News(Device device, string title) => Enumerable.Range(0, 20).First(i =>
        device.Run(() => device.FindView("details", i).FindViewById<TextView>(Resource.Id.title).Text) == title);

    /// <summary>
    /// Matches by full JNI member signature, so only the track overload taking a String and a
    /// JSONObject counts.
    /// </summary>
    static bool Tracked(string eventName) => JavaVM.Calls.Any(c => c.Member == "track.(Ljava/lang/String;Lorg/json/JSONObject;)V" && (string)c.Arguments[0] == eventName);

    [Fact]
    public void Performance_shows_the_profile_and_a_later_start_without_network_shows_the_cached_one()
    {
        var device = Open();
        Assert.True(device.WaitFor(() => Text(device, "predictionsView") == "6"));
        Assert.Equal("80.0", Text(device, "winView"));
        Assert.Equal("alice", Text(device, "usernameView"));
        Assert.Equal("NFL", Text(device, "title"));
        Assert.EndsWith("/api/avatars/1", ((ImageView)device.FindView("profileImage")).ImageUrl);

        // Restarting without clearing data keeps the cached profile. Going offline before the tap
        // makes the screen fall back to it.
        device = Phone.Start(clearData: false);
        Assert.True(device.WaitFor(() => device.CurrentActivity is MainActivity));
        device.Online = false;
        device.Tap("ProfileContainer");
        // The fetch fails with a toast, yet the earlier values 6 and 80.0 must still show.
        Assert.True(device.WaitFor(() => device.Toasts.Contains("Unable to retrieve profile. Check your network connection.")));
        Assert.Equal("6", Text(device, "predictionsView"));
        Assert.Equal("80.0", Text(device, "winView"));
        Assert.True(device.WaitFor(() => device.Toasts.Contains("Unable to retrieve news. Check your network connection.")));
        Assert.Null(device.FindView("gamesProgressBar")); // nothing is loading any more
        // Switching to the second tab checks that its spinner was also cleared after the failed
        // load.
        device.Item("TitledFragmentIndicator", 1);
        Assert.Null(device.FindView("gamesProgressBar"));
    }

    [Fact]
    public void News_events_open_their_game_contest_or_league()
    {
        var device = Open();
        Assert.Equal("+10", Text(device, "textIcon", 0));
        // Reads message, confidence and rationale in a single Run call on the device thread.
        var gulls = device.FindView("details", News(device, "Harbor City Gulls 24 - 17 Redwood Lumberjacks"));
        Assert.Equal(("Harbor City Gulls beat Redwood Lumberjacks 24 - 17.", "MEDIUM CONFIDENCE", "Gulls defence is strong"), device.Run(() => (gulls.FindViewById<TextView>(Resource.Id.message).Text,
            gulls.FindViewById<TextView>(Resource.Id.contestConfidence).Text, gulls.FindViewById<TextView>(Resource.Id.contestRationale).Text)));
        // Each event kind leads somewhere different: a game result to the game view, and a contest
        // to the contest screen titled after it. A league item returns to MainActivity with that
        // league selected.
        device.Tap("details", News(device, "Bayview Comets 101 - 98 Summit Peaks"));
        Assert.True(device.WaitFor(() => device.CurrentActivity is GameViewNewActivity));
        device.Back();
        device.Tap("details", News(device, "Hoops Showdown is open"));
        Assert.True(device.WaitFor(() => device.CurrentActivity is ContestActivity && device.CurrentActivity.Title == "Hoops Showdown"));
        device.Back();
        device.Tap("details", News(device, "Games tonight"));
        Assert.True(device.WaitFor(() => device.CurrentActivity is MainActivity && Text(device, "jallanor_live_game_league") == "NBA"));
        Assert.Empty(device.Errors);
    }

    [Fact]
    public void A_result_without_a_game_opens_its_contest_and_an_event_tapped_offline_opens_on_the_next_tap()
    {
        // Adds a global result event whose metadata holds points and a ContestId but no game id.
        var noGame = new Jallanor.ApiServer.Store.Event { Id = 90, EventType = 1, Title = "Bonus points", Message = "{0} beat {1} {2} - {3}.", HoursAgo = 150, Metadata = "{\"Points\":5,\"ContestId\":2}", IsGlobal = true };
        lock (Api.Server.Store) Api.Server.Store.Events.Add(noGame);
        Device device;
        // Removes the event in finally whether Open succeeds or not, so the shared store is left
        // as before. The device keeps the rows it already loaded.
        try { device = Open(); }
        finally { lock (Api.Server.Store) Api.Server.Store.Events.Remove(noGame); }
        device.Tap("details", News(device, "Bonus points"));
        Assert.True(device.WaitFor(() => device.CurrentActivity is ContestActivity && device.CurrentActivity.Title == "Hoops Showdown"));
        device.Back();

        foreach (var title in new[] { "Bayview Comets 101 - 98 Summit Peaks", "Hoops Showdown is open" })
        {
            // A tap made offline must not block the row: after going back online, the next tap on
            // the same row has to leave the profile.
            device.Online = false;
            device.Tap("details", News(device, title));
            device.Online = true;
            device.Tap("details", News(device, title));
            Assert.True(device.WaitFor(() => device.CurrentActivity is not UserProfileActivity));
            device.Back();
        }
        Assert.Empty(device.Errors);
    }

    [Fact]
    public async Task Dismissing_an_event_removes_it_and_sharing_one_goes_to_the_chooser()
    {
        var (email, _) = await Api.NewUser();
        var device = Open(email, "pass1234");
        // The row count comes from the server's events for this new user. After one dismiss, index
        // count - 1 must have no row.
        var count = Api.Server.Store.EventsFor(Api.Server.Store.UserByEmail(email)).Count;
        device.Tap("dismissButton", News(device, "Opening Week has ended"));
        Assert.True(device.WaitFor(() => device.FindView("details", count - 1) == null));
        // Event Id 1 is the dismissed Opening Week row, so this checks the dismissal reached the
        // server.
        Assert.DoesNotContain(Api.Server.Store.EventsFor(Api.Server.Store.UserByEmail(email)), e => (int)e["Id"] == 1);
        // a second tap before the row has faded out removes no other row
        var dismiss = device.FindView("dismissButton", News(device, "Hoops Showdown is open"));
        // Both clicks run in one Run call, before any fade-out. Only one more row may go, so index
        // count - 3 must still exist.
        device.Run(() => { dismiss.PerformClick(); dismiss.PerformClick(); });
        Assert.True(device.WaitFor(() => device.FindView("details", count - 2) == null));
        Assert.NotNull(device.FindView("details", count - 3));
        Assert.Empty(device.Errors);

        // Sharing opens an outside chooser. Going back then lets the app record the share with
        // Mixpanel.
        device.Tap("shareButton", 0);
        Assert.Equal(Intent.ActionChooser, device.OutsideOnTop.Action);
        device.Back();
        Assert.True(device.WaitFor(() => Tracked("Shared News Item")));
    }

    [Fact]
    public void My_predictions_list_under_headers_expand_and_open_the_game()
    {
        var device = Open();
        device.Item("TitledFragmentIndicator", 1);
        // A header at index 1 reading PAST PREDICTIONS shows both sections have loaded.
        Assert.True(device.WaitFor(() => Text(device, "header_text", 1) == "PAST PREDICTIONS"));
        Assert.Equal("ACTIVE PREDICTIONS", Text(device, "header_text", 0));
        // The more_info button on row 1 toggles between MORE INFO and LESS INFO.
        device.Tap("more_info", 1);
        Assert.True(device.WaitFor(() => Text(device, "more_info", 1) == "LESS INFO"));
        device.Tap("more_info", 1);
        Assert.True(device.WaitFor(() => Text(device, "more_info", 1) == "MORE INFO"));
        device.Tap("contest_game_info", 1);
        Assert.True(device.WaitFor(() => device.CurrentActivity is GameViewNewActivity));
    }

    [Fact]
    public void More_info_on_a_reused_row_expands_the_game_it_shows_now()
    {
        var device = Open();
        device.Item("TitledFragmentIndicator", 1);
        Assert.True(device.WaitFor(() => Text(device, "header_text", 1) == "PAST PREDICTIONS"));
        // Builds rows through the adapter on the device thread. The row is made for item 0, then
        // rebound to item 1 by passing it back as convertView, as a list view does when it reuses
        // rows.
        var pressed = device.Run(() => {
            var list = (StickyListHeadersListView)device.FindView("predictionsListView");
            var adapter = (UserProfilePredictionsAdapter)list.Adapter;
            var row = adapter.GetView(0, null, list);
            adapter.GetView(1, row, list);
            // Clicking the reused row must mark item 1, the one it shows now, and leave item 0
            // unpressed.
            row.FindViewById(Resource.Id.more_info).PerformClick();
            return (adapter[0].IsPressed, adapter[1].IsPressed);
        });
        Assert.Equal((false, true), pressed);
    }

    [Fact]
    public async Task A_picked_photo_is_scaled_uploaded_and_shown_and_a_Facebook_account_syncs_its_picture()
    {
        // The picked file is a 400 by 300 bitmap saved as a temporary PNG.
        var png = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
        using (var stream = File.Create(png))
            Bitmap.CreateBitmap(400, 300, Bitmap.Config.Argb8888).Compress(Bitmap.CompressFormat.Png, 100, stream);
        var (email, _) = await Api.NewUser();
        var device = Open(email, "pass1234");
        device.Tap("profileImage");
        Assert.Equal("EDIT PHOTO", Text(device, "avatarChangeButton"));
        device.Tap("avatarChangeButton");
        device.Pick(png);
        var user = Api.Server.Store.UserByEmail(email);
        Assert.True(device.WaitFor(() => user.Avatar != null));
        // Compares eight bytes at offset 16 of the uploaded avatar with fixed values. Any change
        // in how the picked bitmap is scaled or encoded fails here.
        Assert.Equal(new byte[] { 0, 0, 0, 200, 0, 0, 0, 150 }, user.Avatar.Skip(16).Take(8));
        // the next start of the app shows it from the stored user
        Open(Phone.Start(clearData: false));
        Assert.Equal(Api.Server.Store.AvatarUrl(user), ((ImageView)Device.Current.FindView("profileImage")).ImageUrl);

        // A cleared start with Facebook sign-in turns the button into SYNC PHOTO, which loads the
        // picture from graph.facebook.com.
        device = Phone.Start();
        device.Tap("SplashFacebookLoginButton");
        Open(device);
        device.Tap("profileImage");
        Assert.Equal("SYNC PHOTO", Text(device, "avatarChangeButton"));
        device.Tap("avatarChangeButton");
        // A missing overlay view counts as Gone.
        Assert.Equal(ViewStates.Gone, device.FindView("profileImageOverlay")?.Visibility ?? ViewStates.Gone);
        Assert.StartsWith("https://graph.facebook.com/", ((ImageView)device.FindView("profileImage")).ImageUrl);
    }

    [Fact]
    public async Task A_picked_file_that_is_no_image_closes_the_upload_dialog()
    {
        var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
        // Plain text under a .png name, so decoding the picked file fails.
        File.WriteAllText(file, "not an image");
        var (email, _) = await Api.NewUser();
        var device = Open(email, "pass1234");
        device.Tap("profileImage");
        device.Tap("avatarChangeButton");
        device.Pick(file);
        // The upload dialog must have closed and no error been recorded.
        Assert.DoesNotContain("Uploading Picture", device.Screen());
        Assert.Empty(device.Errors);
    }

    [Fact]
    public async Task Leaving_the_profile_before_it_loads_starts_nothing_more_there()
    {
        var (email, _) = await Api.NewUser();
        var device = Phone.SignIn(email, "pass1234");
        Assert.True(device.WaitFor(() => device.CurrentActivity is MainActivity));
        var store = Api.Server.Store;
        lock (store) // the server answers nothing until the user has left the profile
        {
            // Shortens the device's Timeout while the server is held. It is set back to 30 seconds
            // once the lock is released.
            device.Timeout = TimeSpan.FromSeconds(1);
            device.Tap("ProfileContainer");
            device.Back();
            // the requests still open then fail: the sign-in has expired meanwhile
            store.Tokens.Remove(((Jallanor.Android.App)device.Application).ApiAccessToken);
        }
        device.Timeout = TimeSpan.FromSeconds(30);
        // WaitIdle lets the held requests finish. No network toast may appear for a screen already
        // closed.
        Assert.True(device.WaitIdle());
        Assert.DoesNotContain("Unable to retrieve news. Check your network connection.", device.Toasts);
        Assert.Empty(device.Errors);
    }

    [Fact]
    public void Sharing_the_performance_sends_the_image_to_the_chooser_and_Mixpanel_records_it()
    {
        var device = Open();
        device.Tap("shareView");
        var chooser = device.OutsideOnTop;
        Assert.Equal(Intent.ActionChooser, chooser.Action);
        // The chooser wraps the share intent in EXTRA_INTENT, whose EXTRA_STREAM must point at a
        // .png file.
        Assert.EndsWith(".png", ((Intent)chooser.GetParcelableExtra(Intent.ExtraIntent)).GetParcelableExtra(Intent.ExtraStream).ToString());
        device.Back();
        Assert.True(device.WaitFor(() => Tracked("Shared User Performance")));
    }
}
