using Xunit;
using Android.App;
using Android.Content;
using Android.Widget;
using Jallanor.Tests.Data;

namespace Jallanor.Tests.App;

/// <summary>Tests that run the app on the stand-in device share it, so they run one at a time.</summary>
[CollectionDefinition("Device", DisableParallelization = true)]
public class DeviceCollection { }

/// <summary>Starts the app on the stand-in device against the stand-in server, as a new user would.</summary>
public static class Phone
{
    public static Device Start(Intent launch = null, bool clearData = true)
    {
        _ = Api.Server; // points the settings at the stand-in server before the app reads them
        return Device.Start(typeof(Jallanor.Android.App).Assembly, launch, clearData);
    }

    /// <summary>Starts the app and signs in with e-mail and password from the Splash screen.</summary>
    public static Device SignIn(string email = "alice@example.com", string password = "alice123")
    {
        var device = Start();
        device.Type("Email", email);
        device.Type("Password", password);
        device.Tap("EmailLoginButton");
        return device;
    }

    /// <summary>The text a shown TextView holds, read on the main thread.</summary>
    public static string Text(Device device, string id, int index = 0) => device.Run(() => ((TextView)device.FindView(id, index))?.Text);
}
