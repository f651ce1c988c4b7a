using System.Reflection;
using Jallanor.ApiServer;
using Jallanor.Data;
using Jallanor.Data.Services;

namespace Jallanor.Tests.Data;

/// <summary>
/// The stand-in server, started once on a free port, and the data services built as App.OnCreate builds them:
/// every IDependency implementation over one shared JallanorApiClient. The settings are pointed at the server
/// before ApplicationSettings is first read.
/// </summary>
public static class Api
{
    public static readonly ApiServerHost Server = ApiServerHost.Start();
    static readonly JallanorApiClient Client = Configure();
    static readonly Type[] Types = typeof(IDependency).Assembly.GetTypes();

    static JallanorApiClient Configure()
    {
        Environment.SetEnvironmentVariable("JALLANOR_API_URL", Server.ApiUrl);
        Environment.SetEnvironmentVariable("JALLANOR_BLOG_URL", Server.BlogUrl);
        return new JallanorApiClient("Android", "1.0", "Jallanor.Tests/1.0");
    }

    public static T Resolve<T>()
    {
        var type = Types.Single(t => typeof(T).IsAssignableFrom(t) && t.IsClass);
        var ctor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
        return (T)ctor.Invoke(ctor.GetParameters().Select(p => (object)Client).ToArray());
    }

    public static async Task<string> SignIn(string email = "alice@example.com", string password = "alice123") =>
        (await Resolve<IUserService>().Login(new Jallanor.Data.Models.TokenRequest { GrantType = "password", Email = email, Password = password })).Token;

    /// <summary>Registers a fresh account (so tests that change data don't meet each other) and returns its token.</summary>
    public static async Task<(string Email, string Token)> NewUser()
    {
        var name = "u" + Guid.NewGuid().ToString("N").Substring(0, 10);
        var result = await Resolve<IUserService>().Register(name + "@example.com", "pass1234", "pass1234", name, "Test", "User");
        return (name + "@example.com", result.Token);
    }
}
