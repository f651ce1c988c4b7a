/*
 * Starts the app on a fresh device and checks the splash screen. It must show the sign-in panel
 * with email, Facebook and sign-up choices and record no errors.
 */
using Xunit;
using Android.Views;
using Android.Widget;
using Jallanor.Android.Activities;

namespace Jallanor.Tests.App;

[Collection("Device")]
public class StartTests
{
    [Fact]
    public void A_new_user_sees_the_sign_in_choices()
    {
        var device = Phone.Start();

        Assert.IsType<SplashActivity>(device.CurrentActivity);
        Assert.Equal(ViewStates.Visible, device.FindView("SplashLoginPanel").Visibility);
        Assert.NotNull(device.FindView("EmailLoginButton"));
        Assert.NotNull(device.FindView("SplashFacebookLoginButton"));
        Assert.Equal("Sign up", ((TextView)device.FindView("SignUp")).Text);
        Assert.Empty(device.Errors);
    }
}
