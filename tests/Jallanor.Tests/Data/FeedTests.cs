/*
 * Runs the news, sport, league, event, device registration and blog services against the test API
 * server and its seeded store. HtmlPage is a message handler that answers every request with a 200
 * HTML page. Services built on its client must throw JallanorApiDeserializationException rather
 * than return data.
 */
using Jallanor.Data;
using Jallanor.Data.Services;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Jallanor.Tests.Data;

public class FeedTests
{
    [Fact]
    public async Task Notifications_PageBackFromCursor()
    {
        var news = Api.Resolve<INewsService>();
        var token = await Api.SignIn();
        // A cursor 30 days ahead with no id starts at the newest item, and a full page holds 20.
        var first = (await news.GetNotifications(CancellationToken.None, token, DateTime.Now.AddDays(30), null)).ToList();
        Assert.Equal(20, first.Count);
        // MetaData comes back as a JObject whose JSON integers read as long, hence 4L.
        Assert.Equal(4L, ((JObject)first.First(n => n.Message.StartsWith("Alice predicted Redwood")).MetaData)["GameId"]);

        // Passing the tenth item's time and id as the cursor makes the next page begin at the
        // first page's eleventh item.
        var next = await news.GetNotifications(CancellationToken.None, token, first[9].DateTime, first[9].Id);
        Assert.Equal(first.Skip(10).Select(n => n.Id), next.Take(10).Select(n => n.Id));
    }

    [Fact]
    public async Task SportsAndLeagues()
    {
        var token = await Api.SignIn();
        var sports = await Api.Resolve<ISportService>().GetSports(CancellationToken.None, token);
        var basketball = sports.Single(s => s.Name == "Basketball");
        var leagues = await Api.Resolve<ILeagueService>().GetLeagues(CancellationToken.None, token, basketball.Id);
        Assert.Equal(new[] { "NBA", "NCAAM" }, leagues.Select(l => l.Name));

        await Assert.ThrowsAsync<JallanorApiDeserializationException>(() => new Jallanor.Data.Services.Api.SportService(HtmlPage.Client()).GetSports(CancellationToken.None, token));
        await Assert.ThrowsAsync<JallanorApiDeserializationException>(() => new Jallanor.Data.Services.Api.LeagueService(HtmlPage.Client()).GetLeagues(CancellationToken.None, token, basketball.Id));
    }

    [Fact]
    public async Task Events_ListedNewestFirstAndDismissed()
    {
        var events = Api.Resolve<IEventService>();
        var token = await Api.SignIn("bob@example.com", "bob123");
        var list = (await events.GetEvents(CancellationToken.None, token)).ToList();
        // Comparing the list with its own descending sort proves newest-first order.
        Assert.Equal(list.OrderByDescending(e => e.OccurredOn), list);
        Assert.Contains(list, e => e.GameId == 10 && (int)JObject.Parse(e.Metadata)["Points"] == 10);

        // DismissEvent is sent the event's IsGlobal flag along with its id.
        await events.DismissEvent(token, new DismissedEvent { EventId = list[0].Id, IsGlobal = list[0].IsGlobal });
        Assert.DoesNotContain(await events.GetEvents(CancellationToken.None, token), e => e.Id == list[0].Id);

        // an HTML page sent with 200 (as a proxy or captive portal does) is the library's deserialization error
        var page = new EventService(HtmlPage.Client());
        await Assert.ThrowsAsync<JallanorApiDeserializationException>(() => page.GetEvents(CancellationToken.None, token));
    }

    class HtmlPage : HttpMessageHandler
    {
        /// <summary>
        /// BaseAddress is the real API URL, so the services build their usual request paths, but
        /// the handler answers every request itself.
        /// </summary>
        public static HttpClient Client() => new HttpClient(new HtmlPage()) { BaseAddress = new Uri(Api.Server.ApiUrl) };

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken) =>
            Task.FromResult(new HttpResponseMessage(System.Net.HttpStatusCode.OK) { Content = new StringContent("<html><body>Sign in to the network</body></html>", System.Text.Encoding.UTF8, "text/html") });
    }

    [Fact]
    public async Task Device_RegisteredAndUnregistered()
    {
        var notifications = Api.Resolve<INotificationService>();
        var (_, token) = await Api.NewUser();
        // The handle is built from the fresh token, so it is unique to this user.
        await notifications.Register(new DeviceNotificationRegistration { Platform = "gcm", Handle = token + "-device", Tags = new[] { "nfl" } }, token);
        Assert.Contains(Api.Server.Store.Registrations, r => r.Handle == token + "-device" && r.Tags[0] == "nfl");

        await notifications.Unregister(token + "-device", token);
        Assert.DoesNotContain(Api.Server.Store.Registrations, r => r.Handle == token + "-device");

        // a session the server no longer knows fails every attempt
        await Assert.ThrowsAsync<HttpRequestException>(() => notifications.Register(new DeviceNotificationRegistration { Platform = "gcm", Handle = token + "-other" }, "expired"));
        await Assert.ThrowsAsync<HttpRequestException>(() => notifications.Unregister(token + "-device", "expired"));
    }

    [Fact]
    public async Task BlogEntries_NewestFirstAndDecoded()
    {
        var posts = (await Api.Resolve<IBlogService>().GetBlogEntries(CancellationToken.None)).ToList();
        // Ids 3, 2, 1 show the posts come newest first.
        Assert.Equal(new[] { 3, 2, 1 }, posts.Select(p => p.Id));
        Assert.Equal("Week 1 recap: Gulls & Forge start strong", posts.Last().Title);
        Assert.StartsWith(Api.Server.BlogUrl, posts[0].Permalink);

        // the overload that takes a client, twice with the same client
        using var client = new HttpClient();
        await Api.Resolve<IBlogService>().GetBlogEntries(client, CancellationToken.None);
        Assert.Equal(3, (await Api.Resolve<IBlogService>().GetBlogEntries(client, CancellationToken.None)).Count());
    }
}
