// Stand-in of the app's REST server (under /api/) and blog server (under /blog/), answering from the in-memory Store.
using System.Text;
using Jallanor.ApiServer;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Net.Http.Headers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using var server = ApiServerHost.Start(args);
Console.WriteLine($"Stand-in API server: JALLANOR_API_URL={server.ApiUrl} JALLANOR_BLOG_URL={server.BlogUrl}");
server.App.WaitForShutdown();

namespace Jallanor.ApiServer
{
    /// <summary>Starts the stand-in server; with no --urls it listens on a free loopback port.</summary>
    public sealed class ApiServerHost : IDisposable
    {
        public WebApplication App { get; private set; }
        public Store Store { get; private set; }
        /// <summary>Bound address, e.g. http://127.0.0.1:41234/</summary>
        public string Url { get; private set; }
        public string ApiUrl => Url + "api/";
        public string BlogUrl => Url + "blog/";

        public static ApiServerHost Start(params string[] args)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
            if (string.IsNullOrEmpty(builder.Configuration["urls"])) builder.WebHost.UseUrls("http://127.0.0.1:0");
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            var host = new ApiServerHost { App = builder.Build(), Store = Store.Load() };
            Routes.Map(host.App, host.Store);
            host.App.Start();
            host.Url = host.App.Urls.First().TrimEnd('/') + "/";
            return host;
        }

        public void Dispose() => App.StopAsync().GetAwaiter().GetResult();
    }

    record Req(HttpRequest R, Store.User U, byte[] Body)
    {
        public string Q(string key) => R.Query[key].FirstOrDefault();
        public int QI(string key) => int.TryParse(Q(key), out var v) ? v : 0;
        public string Text => Encoding.UTF8.GetString(Body);
        public JObject Json => JObject.Parse(Text);
    }

    static class Routes
    {
        static IResult J(object o) => Results.Content(JsonConvert.SerializeObject(o), "application/json");
        // A refusal carries its message in the body and as the reason phrase (the client's Register reads the latter).
        static IResult Bad(string message) => new Refusal(message);
        sealed record Refusal(string Message) : IResult
        {
            public Task ExecuteAsync(HttpContext c)
            {
                c.Features.Get<IHttpResponseFeature>().ReasonPhrase = Message;
                return Results.Content(JsonConvert.SerializeObject(new { Message }), "application/json", null, 400).ExecuteAsync(c);
            }
        }

        public static void Map(WebApplication app, Store s)
        {
            var api = app.MapGroup("/api");
            // Every call runs under the store's lock; "auth" calls need a Bearer token the store issued.
            void On(string verb, string path, bool auth, Func<Req, IResult> handle) =>
                api.MapMethods(path, new[] { verb }, async (HttpContext c) =>
                {
                    var body = new MemoryStream();
                    await c.Request.Body.CopyToAsync(body);
                    lock (s)
                    {
                        s.Origin = $"{c.Request.Scheme}://{c.Request.Host}/";
                        var user = s.UserByToken(c.Request.Headers.Authorization.ToString());
                        return auth && user == null ? Results.Unauthorized() : handle(new Req(c.Request, user, body.ToArray()));
                    }
                });

            // ---- accounts
            On("POST", "token/withSource", false, r =>
            {
                var t = r.Json;
                if (!string.IsNullOrEmpty((string)t["Token"]))
                    return J(s.TokenResult(s.FacebookUser((string)t["Token"], (string)t["Email"], (string)t["RegistrationSourceId"])));
                var u = s.UserByEmail((string)t["Email"]);
                return u == null || u.Password == null || u.Password != (string)t["Password"] ? Bad("The e-mail or password is incorrect.") : J(s.TokenResult(u));
            });
            On("GET", "token", false, r => string.IsNullOrEmpty(r.Q("fb_access_token")) ? Bad("A Facebook token is required.") : J(s.IssueToken(s.FacebookUser(r.Q("fb_access_token"), null, null))));
            On("POST", "users", false, r =>
            {
                var f = QueryHelpers.ParseQuery(r.Text).ToDictionary(x => x.Key, x => x.Value.ToString());
                string F(string k) => f.TryGetValue(k, out var v) ? v.Trim() : "";
                foreach (var k in new[] { "email", "password", "username", "firstName", "lastName" })
                    if (F(k) == "") return Bad($"The field {k} is required.");
                if (s.UserByEmail(F("email")) != null) return Bad("An account with this e-mail address already exists.");
                if (s.UsernameTaken(F("username"))) return Bad("This username is already taken.");
                var u = s.AddUser(new Store.User { Email = F("email"), Password = f["password"], Username = F("username"), FirstName = F("firstName"), LastName = F("lastName"), Gender = F("gender") });
                return J(s.TokenResult(u));
            });
            On("GET", "users/checkusernameavailability", false, r => J(JsonConvert.SerializeObject(s.Availability(r.Q("username"), r.Q("firstname"), r.Q("lastname")))));
            On("GET", "users/resetpassword", false, r =>
            {
                var u = s.UserByEmail(r.Q("email"));
                if (u == null || u.Password == null) return Bad("No account with a password uses this e-mail address.");
                s.NewResetCode(u);
                return Results.Ok();
            });
            On("POST", "users/newpassword", false, r =>
            {
                var u = s.UserByEmail(r.Q("email"));
                if (u == null || u.ResetCode == null || u.ResetCode != r.Q("code")) return Bad("The reset code is not valid for this e-mail address.");
                if ((r.Q("password") ?? "").Length < 4) return Bad("Password must be at least 4 characters long.");
                u.Password = r.Q("password"); u.ResetCode = null;
                return Results.Ok();
            });
            On("GET", "profile", true, r => J(s.UserJson(r.U)));
            On("GET", "users/profile/async", true, r => J(s.Profile(r.U)));
            On("POST", "profile/uploadavatar", true, r =>
            {
                var boundary = HeaderUtilities.RemoveQuotes(MediaTypeHeaderValue.Parse(r.R.ContentType ?? "text/plain").Boundary).Value;
                if (string.IsNullOrEmpty(boundary)) return Bad("Expected a multipart upload.");
                var part = new MultipartReader(boundary, new MemoryStream(r.Body)).ReadNextSectionAsync().GetAwaiter().GetResult();
                var bytes = new MemoryStream();
                part?.Body.CopyTo(bytes);
                if (bytes.Length == 0) return Bad("The upload holds no picture.");
                r.U.Avatar = bytes.ToArray(); r.U.AvatarType = part.ContentType ?? "application/octet-stream";
                return Results.Ok();
            });
            On("GET", "avatars/{id:int}", false, r => s.Users.FirstOrDefault(u => u.Id.ToString() == (string)r.R.RouteValues["id"]) is { } u ? Results.File(u.Avatar ?? Store.DefaultAvatar, u.Avatar == null ? "image/png" : u.AvatarType) : Results.NotFound());

            // ---- leaderboards
            On("GET", "leaderboard/daily", true, r => J(s.DailyLeaderboard()));
            On("GET", "leaderboard/message", true, r => J(s.LeaderboardMessage(r.U)));
            On("GET", "leaderboard", true, r =>
            {
                var byPoints = s.Ranking(); var byAccuracy = s.Ranking(byAccuracy: true);
                var size = r.QI("pageSize") > 0 ? r.QI("pageSize") : 20; var page = Math.Max(1, r.QI("page"));
                var order = string.Equals(r.Q("byAccuracy"), "true", StringComparison.OrdinalIgnoreCase) ? byAccuracy : byPoints;
                return J(order.Skip((page - 1) * size).Take(size).Select(x => s.UserJson(x.User, byPoints, byAccuracy)).ToList());
            });

            // ---- games and predictions
            IResult Feed(Req r, Func<Store.Game, bool> filter) =>
                J(s.Games.Where(g => g.At > DateTime.UtcNow.AddDays(-7) && filter(g)).OrderBy(g => g.At).Select(g => s.ContestGame(g, r.U)).ToList());
            On("GET", "games/upcoming", true, r => Feed(r, g => !s.Finished(g)));
            On("GET", "games/upcoming/cached", true, r => Feed(r, g => s.LeagueOf(g).Code == r.QI("league")));
            On("GET", "game", true, r => s.GameById(r.QI("id")) is { } g ? J(s.ContestGame(g, r.U)) : Results.NotFound());
            On("GET", "games/feed", true, r => J(s.Games.Where(g => s.LeagueOf(g).SeasonId == r.QI("seasonId")).OrderBy(g => g.At).Select(g => s.SeasonGame(g)).ToList()));
            On("GET", "games/tournament", true, r => s.Tournaments.FirstOrDefault(t => t.SeasonId == r.QI("seasonId")) is { } t ? J(s.TournamentJson(t)) : Results.NotFound());
            On("GET", "predictions/latest", true, r => J(s.Predictions.Where(p => p.UserId == r.U.Id).OrderByDescending(p => p.At).Select(p => s.PredictionJson(p, true)).ToList()));
            On("GET", "predictions/recent", true, r => J(s.Predictions.Where(p => p.UserId == r.U.Id).Select(p => s.GameById(p.GameId)).OrderByDescending(g => g.At).Select(g => s.ContestGame(g, r.U)).ToList()));
            On("POST", "predictions", true, r =>
            {
                var p = r.Json; int gameId = (int)p["GameId"], a = (int)p["TeamAScore"], b = (int)p["TeamBScore"];
                var refusal = s.RefusePrediction(gameId, a, b);
                if (refusal != null) return Bad(refusal);
                s.Upsert(r.U, gameId, a, b, 0, (float?)p["Confidence"] ?? 0, (string)p["Rationale"]);
                return J(s.PredictionSummary(s.GameById(gameId)));
            });
            On("POST", "predictions/new", true, r =>
            {
                var p = r.Json; int gameId = (int)p["GameId"], a = (int)p["TeamAScore"], b = (int)p["TeamBScore"];
                var refusal = s.RefusePrediction(gameId, a, b);
                if (refusal != null) return Bad(refusal);
                s.Upsert(r.U, gameId, a, b, (int)p["Source"], (float)p["Confidence"], (string)p["Rationale"]);
                return J(s.CrowdsLine(s.GameById(gameId)));
            });

            // ---- contests
            IResult WithContest(Req r, Func<Store.Contest, object> answer) => s.ContestById(r.QI("contestId")) is { } c ? J(answer(c)) : Results.NotFound();
            On("GET", "contest/list", true, r => J(s.OpenContests().Select(s.ContestJson).ToList()));
            On("GET", "contest", true, r => WithContest(r, s.ContestJson));
            On("GET", "contest/details", true, r => WithContest(r, c => s.ContestDetails(c, r.U)));
            On("GET", "contest/leaderboard", true, r => WithContest(r, s.ContestLeaderboard));
            On("GET", "contest/prizesandrules", true, r => WithContest(r, c => new { Prizes = c.Prizes.Select(p => s.Prize(c, p)).ToList(), c.Rules }));

            // ---- catalogue, news, events, devices
            On("GET", "sports", true, r => J(s.Sports.Select(x => new { x.Id, x.Name, LatestSeasonId = s.Leagues.Where(l => l.SportId == x.Id).Select(l => (int?)l.SeasonId).Max() }).ToList()));
            On("GET", "leagues", true, r => J(s.Leagues.Where(l => l.SportId == r.QI("sportId")).Select(s.LeagueJson).ToList()));
            On("GET", "notifications", true, r =>
                DateTime.TryParse(r.Q("dateTime"), null, System.Globalization.DateTimeStyles.AssumeUniversal | System.Globalization.DateTimeStyles.AdjustToUniversal, out var before)
                    ? J(s.News(before, int.TryParse(r.Q("id"), out var id) ? id : null)) : Bad("dateTime is required."));
            On("GET", "event", true, r => J(s.EventsFor(r.U)));
            On("POST", "event/dismiss", true, r =>
            {
                var id = (int)r.Json["EventId"];
                if (!s.EventsFor(r.U).Any(e => (int)e["Id"] == id)) return Results.NotFound();
                s.Dismissed.Add((r.U.Id, id));
                return Results.Ok();
            });
            On("POST", "registrations", true, r =>
            {
                var reg = r.Json.ToObject<Store.Registration>();
                if (string.IsNullOrEmpty(reg.Handle)) return Bad("A device handle is required.");
                s.Registrations.RemoveAll(x => x.Handle == reg.Handle);
                reg.UserId = r.U.Id; s.Registrations.Add(reg);
                return Results.Ok();
            });
            On("DELETE", "registrations/{handle}", true, r =>
                s.Registrations.RemoveAll(x => x.UserId == r.U.Id && x.Handle == (string)r.R.RouteValues["handle"]) > 0 ? Results.Ok() : Results.NotFound());

            // ---- blog: posts?page=&limit=, read with the shared key as a Bearer token
            app.MapGet("/blog/posts", (HttpContext c) =>
            {
                if (!c.Request.Headers.Authorization.ToString().StartsWith("Bearer ")) return Results.Unauthorized();
                int page = int.TryParse(c.Request.Query["page"], out var p) && p > 0 ? p : 1, limit = int.TryParse(c.Request.Query["limit"], out var l) && l > 0 ? l : 10;
                lock (s)
                {
                    var posts = s.Posts.OrderBy(x => x.DaysAgo).ToList();
                    var blogBase = $"{c.Request.Scheme}://{c.Request.Host}/blog/";
                    return J(new
                    {
                        Data = new { TotalPostCount = posts.Count, TotalPageCount = (posts.Count + limit - 1) / limit, CurrentPage = page, Posts = posts.Skip((page - 1) * limit).Take(limit).Select(x => s.PostJson(x, blogBase)).ToList() },
                        Status = 200
                    });
                }
            });
        }
    }
}
