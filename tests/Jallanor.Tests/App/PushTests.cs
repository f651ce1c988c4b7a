/*
 * Drives a simulated device through push registration, pushed payloads and the install referrer
 * broadcast. Each test checks its results in two places: the fake API server's store and the
 * shared log of recorded JavaVM calls. The Device collection keeps xUnit from running these tests
 * in parallel with the other device tests that share the Phone, Api and JavaVM statics. Because
 * the call log is shared, each check counts calls by name and argument.
 */
using Xunit;
using Android.App;
using Android.Content;
using Java.Interop;
using PerpetualEngine.Storage;
using Jallanor.Android.Activities;
using Jallanor.Tests.Data;

namespace Jallanor.Tests.App;

/// <summary>Push registration, a pushed message and its notification, install tracking (issue 11).</summary>
[Collection("Device")]
public class PushTests
{
    /// <summary>
    /// Counts recorded calls with this name whose first argument equals the value. FirstOrDefault
    /// gives null for a call with no arguments, and static Equals then returns false.
    /// </summary>
    static int CallsWith(string member, object firstArgument) =>
        JavaVM.Calls.Count(c => c.Name == member && Equals(c.Arguments.FirstOrDefault(), firstArgument));

    [Fact]
    public async Task Signing_in_registers_for_push_once()
    {
        var (email, _) = await Api.NewUser();
        var d = Phone.SignIn(email, "pass1234");
        // Reads the stored id on the device's thread through d.Run. The value is null until
        // registration finishes, which the WaitFor below polls for.
        string Saved() => d.Run(() => SimpleStorage.EditGroup("JallanorData").Get("GCMRegistrationId"));
        Assert.True(d.WaitFor(() => Saved() != null));
        var id = d.GcmRegistrationId;
        Assert.Equal(id, Saved());
        var userId = Api.Server.Store.Users.Single(u => u.Email == email).Id;
        // Enumerates Registrations while holding the store's lock, as the other tests do around
        // store access.
        lock (Api.Server.Store)
            Assert.Contains(Api.Server.Store.Registrations, r => r.Handle == id && r.UserId == userId && r.Platform == "gcm");
        Assert.Equal(1, CallsWith("setPushRegistrationId", id));

        // Restarts without clearing data. The count staying at 1 shows the later start reused the
        // saved id and made no second setPushRegistrationId call.
        d = Phone.Start(clearData: false);
        Assert.True(d.WaitFor(() => d.CurrentActivity is MainActivity));
        Assert.Equal(id, d.GcmRegistrationId);
        Assert.Equal(1, CallsWith("setPushRegistrationId", id));
        Assert.Empty(d.Errors);
    }

    [Fact]
    public void A_pushed_message_posts_a_notification_that_opens_its_link()
    {
        var d = Phone.SignIn();
        Assert.True(d.WaitFor(() => d.CurrentActivity is MainActivity));
        // A payload with title and message uses them as the notification's title and text.
        d.Push("{\"title\":\"Big game\",\"message\":\"See how you did\"}");
        var n = d.Notifications.Last();
        Assert.Equal(("Big game", "See how you did"), (n.Title, n.Text));
        Assert.Contains(JavaVM.Calls, c => c.Name == "track" && Equals(c.Arguments[0], "Received Notification"));

        d.OpenNotification();
        Assert.True(d.WaitFor(() => d.CurrentActivity is UserProfileActivity));
        var main = d.Activities.OfType<MainActivity>().Last();
        // The MainActivity opened by the notification carries the link as intent data and the
        // title as a string extra.
        Assert.Equal("gamepicks://profile", main.Intent.Data?.ToString());
        Assert.Equal("Big game", main.Intent.GetStringExtra("Title"));

        // A payload with only mp_message gets the default title Game Picks.
        d.Push("{\"mp_message\":\"Come back and pick\"}");
        Assert.Equal(("Game Picks", "Come back and pick"), (d.Notifications.Last().Title, d.Notifications.Last().Text));

        // two messages to the same screen: each notification opens with its own title
        d.Push("{\"title\":\"First\",\"message\":\"One\"}");
        d.Push("{\"title\":\"Second\",\"message\":\"Two\"}");
        var first = d.Notifications[^2];
        foreach (var title in new[] { "Second", "First" })
        {
            var before = d.Activities.Count;
            // Index -1 opens the newest notification, Second. The older one is opened by its
            // position in the Notifications list.
            d.OpenNotification(title == "Second" ? -1 : d.Notifications.IndexOf(first));
            // Waiting for the activity count to grow makes sure a new screen opened, rather than
            // the earlier one still showing.
            Assert.True(d.WaitFor(() => d.Activities.Count > before && d.CurrentActivity is UserProfileActivity));
            Assert.Equal(title, d.Activities.OfType<MainActivity>().Last().Intent.GetStringExtra("Title"));
        }
    }

    [Fact]
    public void The_install_referrer_reaches_mixpanels_receiver()
    {
        var d = Phone.Start();
        // Counts the receiver's onReceive calls before the broadcast, so the check below expects
        // exactly one more however many the shared log already holds.
        var before = JavaVM.Calls.Count(c => c.JavaClass.EndsWith("InstallReferrerReceiver") && c.Name == "onReceive");
        d.Broadcast(new Intent("com.android.vending.INSTALL_REFERRER").PutExtra("referrer", "utm_source=test"));
        Assert.Equal(before + 1, JavaVM.Calls.Count(c => c.JavaClass.EndsWith("InstallReferrerReceiver") && c.Name == "onReceive"));
        Assert.Empty(d.Errors);
    }
}
