/*
 * Drives the account flows through the app's own screens: each test starts the app through Phone,
 * types into and taps views by id, then checks the current activity, the dialog or toast shown and
 * what the App object holds. Three helpers read device state. App casts device.Application to the
 * app class. Dialog returns the first dialog line of the screen dump. On<T> hands the activity
 * check to WaitFor. The stay-signed-in test relies on a sign-in run just before it and starts the
 * app again with clearData false, and the logout test also reads the app's storage group and the
 * server's registrations.
 */
using Xunit;
using Android.App;
using Android.Widget;
using PerpetualEngine.Storage;
using Jallanor.Android.Activities;
using Jallanor.Tests.Data;
using static Jallanor.Tests.App.Phone;

namespace Jallanor.Tests.App;

/// <summary>Sign in, sign up, reset a password, stay signed in and log out, as the user does them on the device.</summary>
[Collection("Device")]
public class AccountTests
{
    static Jallanor.Android.App App(Device device) => (Jallanor.Android.App)device.Application;
    /// <summary>
    /// Screen() runs inside device.Run; the dump is split into lines and the first one starting
    /// with `-- dialog "` is kept, or the empty string when no dialog is shown, so a following
    /// Assert.Contains fails rather than throwing on null.
    /// </summary>
    static string Dialog(Device device) => device.Run(() => device.Screen()).Split('\n').FirstOrDefault(l => l.StartsWith("-- dialog \"")) ?? "";
    /// <summary>
    /// Returns WaitFor's result, so callers must assert it for a screen that never appears to fail
    /// the test.
    /// </summary>
    static bool On<T>(Device device) => device.WaitFor(() => device.CurrentActivity is T);

    [Fact]
    public void Email_sign_in_lands_on_the_main_screen_and_a_wrong_password_shows_the_servers_message()
    {
        // The wrong password has to be refused with the message the server sends, shown in a
        // dialog.
        var device = Phone.SignIn("alice@example.com", "wrong");
        Assert.Contains("The e-mail or password is incorrect.", Dialog(device));

        // Only the password is retyped after dismissing the dialog, so the e-mail entered by
        // SignIn must still be in its field.
        device.DialogButton("OK");
        device.Type("Password", "alice123");
        device.Tap("EmailLoginButton");

        Assert.True(On<MainActivity>(device));
        // The profile header shows the username, not the e-mail address.
        Assert.Equal("alice", Text(device, "ProfileTextView"));
    }

    [Fact]
    public void Facebook_sign_in_lands_on_the_main_screen()
    {
        var device = Phone.Start();
        // No credentials are typed here; the signed-in user is checked on App.User rather than on
        // the screen.
        device.Tap("SplashFacebookLoginButton");

        Assert.True(On<MainActivity>(device));
        Assert.Equal("dana", App(device).User.Username);
    }

    [Fact]
    public void Sign_up_checks_the_username_and_signs_the_new_user_in()
    {
        var device = Phone.Start();
        device.Tap("SignUp");
        // Submitting the empty form must name the first missing field and, once OK is pressed,
        // move focus to that field.
        device.Tap("submitButton");
        Assert.Contains("First name is required.", Dialog(device));
        device.DialogButton("OK");
        // IsFocused is read inside device.Run, like every other view read in these tests.
        Assert.True(device.Run(() => device.FindView("firstName").IsFocused));

        device.Type("username", "alice");
        device.Tap("checkUsernameButton");
        // Only the start of the message is fixed; the suggestions after the first one are not
        // checked.
        Assert.StartsWith("alice is already taken. Here are some username suggestions:\nalice1", Text(device, "usernameMessage"));

        // A name such as "n3f9a0c2b7d" is "n" plus 10 hex digits from a new Guid, so repeated runs
        // do not collide with users created earlier on the server.
        var name = "n" + Guid.NewGuid().ToString("N").Substring(0, 10);
        foreach (var (id, text) in new[] { ("firstName", "New"), ("lastName", "User"), ("username", name), ("email", name + "@example.com"), ("password", "pass1"), ("confirmPassword", "pass1") })
            device.Type(id, text);
        // The name is checked again after all fields are filled; only an available name lets the
        // submit below sign in.
        device.Tap("checkUsernameButton");
        Assert.Equal(name + " is available.", Text(device, "usernameMessage"));
        device.Tap("submitButton");

        Assert.True(On<MainActivity>(device));
        Assert.Equal(name, App(device).User.Username);
    }

    [Fact]
    public async Task A_reset_code_sets_a_new_password_that_signs_in()
    {
        // A fresh account keeps this test's password change away from the seeded user; only its
        // e-mail is needed.
        var (email, _) = await Api.NewUser();
        var device = Phone.Start();
        device.Tap("ForgotPassword");
        device.Type("Email", "nobody@example.com");
        device.Tap("SendCode");
        // An unknown e-mail is refused before any code is sent.
        Assert.Contains("No account with a password uses this e-mail address.", Dialog(device));
        device.DialogButton("OK");

        device.Type("Email", email);
        device.Tap("SendCode");
        // The code is wrong while the two passwords match, so the refusal can only come from the
        // code.
        device.Type("Code", "wrong");
        device.Type("Password", "newpass1");
        device.Type("ConfirmPassword", "newpass1");
        device.Tap("Reset");
        Assert.Contains("The reset code is not valid for this e-mail address.", Dialog(device));
        device.DialogButton("OK");

        // The real code is read from the server's store, since no e-mail reaches the test.
        device.Type("Code", Api.Server.Store.ResetCode(email));
        device.Tap("Reset");
        // Success comes as a toast, and the sign-in that follows types only the new password into
        // the form.
        Assert.Contains("Your password has been reset.", device.Toasts);
        device.Type("Password", "newpass1");
        device.Tap("EmailLoginButton");
        Assert.True(On<MainActivity>(device));
    }

    [Fact]
    public void A_signed_in_user_stays_signed_in_and_screens_restore_the_user_from_saved_state()
    {
        // The first launch signs in; the second, with clearData false, must open MainActivity at
        // once from what the first stored.
        Assert.True(On<MainActivity>(Phone.SignIn()));
        var device = Phone.Start(clearData: false);
        Assert.IsType<MainActivity>(device.CurrentActivity);
        // The token is captured here so each recreated screen can be checked to keep it unchanged.
        var token = App(device).ApiAccessToken;

        // Waits for T, recreates it and requires the recreated instance to stay current with the
        // same user and token.
        void Restores<T>()
        {
            Assert.True(On<T>(device));
            var recreated = device.Recreate();
            Assert.Same(recreated, device.CurrentActivity); // not sent back through the Splash screen
            Assert.Equal("alice", App(device).User?.Username);
            Assert.Equal(token, App(device).ApiAccessToken);
        }

        Restores<MainActivity>();
        device.Tap("ProfileContainer");
        Restores<UserProfileActivity>();
        device.Back();
        // Drawer row 2 is the NFL list; the first live game row is tapped once one exists.
        device.Item("LeftDrawer", 2);
        device.WaitFor(() => device.FindView("jallanor_live_game_ripple") != null);
        device.Item("LiveGamesList", 0);
        Restores<Jallanor.Android.GameViewNewActivity>();
    }

    [Fact]
    public void Logout_asks_then_clears_the_stored_data_push_registration_and_Facebook_session()
    {
        var device = Phone.Start();
        device.Tap("SplashFacebookLoginButton");
        // Row 9 opens the leaderboard, which stores the "Leaderboard" key that logout is later
        // required to remove.
        device.Item("LeftDrawer", 9);
        var storage = SimpleStorage.EditGroup("JallanorData");
        Assert.True(device.WaitFor(() => storage.HasKey("Leaderboard") && storage.HasKey("GCMRegistrationId")));
        var handle = storage.Get("GCMRegistrationId");
        // Registrations is read under the store's lock, as every other test here does when
        // touching the store.
        bool Registered() { lock (Api.Server.Store) return Api.Server.Store.Registrations.Any(r => r.Handle == handle); }
        Assert.True(Registered());

        // Row 12 is Logout; answering No must leave the screen and the user in place.
        device.Item("LeftDrawer", 12);
        device.DialogButton("No");
        Assert.IsType<MainActivity>(device.CurrentActivity);
        Assert.NotNull(App(device).User);

        device.Item("LeftDrawer", 12);
        device.DialogButton("Yes");
        Assert.True(On<SplashActivity>(device));
        Assert.Null(App(device).User);
        // Each key is passed as the failure message, so a failing run names the key that was left
        // behind.
        Assert.All(new[] { "ApiAccessToken", "AccessTokenResult", "GCMRegistrationId", "Leaderboard" }, key => Assert.False(storage.HasKey(key), key));
        Assert.False(Registered());
        Assert.Null(Xamarin.Facebook.AccessToken.CurrentAccessToken);
    }
}
