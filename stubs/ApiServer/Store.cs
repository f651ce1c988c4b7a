// Stand-in of the app's REST/blog server: the in-memory store, seeded from seed.json, and what it computes from it.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Jallanor.ApiServer;

public class Store
{
    public class User { public int Id, Source; public string Email, Password, Username, FirstName, LastName, Gender, SourceId, FacebookToken, ResetCode, AvatarType; public DateTime Registered; public byte[] Avatar; }
    public class Team { public int Id, LeagueId; public string Name, ShortName, Alias; public JObject Venue; }
    public class League { public int Id, SportId, Code, SportType, SeasonId; public string Name; }
    public class Sport { public int Id; public string Name; }
    public class Game { public int Id, LeagueId, Week, TeamA, TeamB; public string Label; public double StartsInHours; public int[] Score; public double[] Vegas; public DateTime At; public DateTime Done => At.AddHours(3); }
    public class Prediction { public int Id, UserId, GameId, TeamAScore, TeamBScore, Source; public float Confidence; public string Rationale; public DateTime At; }
    public class Round { public int Id, RoundNumber; public string Title; public int[] Games; }
    public class Conference { public int Id; public string Title; public List<Round> Rounds; }
    public class Tournament { public int SeasonId; public string Title; public List<Conference> Conferences; }
    public class Contest { public int Id; public string Title, FooterText, HowToPlay, Metadata, Rules; public double StartsInDays, EndsInDays; public int[] Games; public List<JObject> Prizes; }
    public class Event { public int Id, EventType; public string Title, Message, Metadata; public double HoursAgo; public bool IsGlobal; }
    public class Post { public int Id; public string Slug, Title, Excerpt, FeaturedImage, Thumbnail; public double DaysAgo; }
    public class Registration { public int UserId; public string Platform, Handle; public string[] Tags; }

    public List<Sport> Sports; public List<League> Leagues; public List<Team> Teams; public List<Game> Games; public List<Tournament> Tournaments;
    public List<User> Users; public List<Prediction> Predictions; public List<Contest> Contests; public List<Event> Events; public List<Post> Posts;
    public List<Registration> Registrations = new();
    public Dictionary<string, int> Tokens = new();
    public HashSet<(int User, int Event)> Dismissed = new();
    public DateTime T0 = DateTime.UtcNow.Date.AddHours(DateTime.UtcNow.Hour);
    /// <summary>Scheme and host of the request being answered, for the URLs the server hands out.</summary>
    public string Origin = "http://127.0.0.1/";
    static DateTime Now => DateTime.UtcNow;

    public static Store Load()
    {
        var s = JsonConvert.DeserializeObject<Store>(File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(Store).Assembly.Location), "seed.json")));
        foreach (var g in s.Games) g.At = s.T0.AddHours(g.StartsInHours);
        foreach (var u in s.Users) u.Registered = s.T0.AddDays(-30);
        var id = 0;
        foreach (var p in s.Predictions) { p.Id = ++id; p.At = new[] { s.GameById(p.GameId).At, s.T0 }.Min().AddHours(-20); }
        return s;
    }

    // ---- users, tokens
    public User UserByToken(string authorization) =>
        authorization != null && authorization.StartsWith("Bearer ") && Tokens.TryGetValue(authorization.Substring(7), out var id) ? Users.First(u => u.Id == id) : null;
    public User UserByEmail(string email) => Users.FirstOrDefault(u => string.Equals(u.Email, email?.Trim(), StringComparison.OrdinalIgnoreCase));
    public bool UsernameTaken(string name) => Users.Any(u => string.Equals(u.Username, name, StringComparison.OrdinalIgnoreCase));

    public User AddUser(User u)
    {
        u.Id = Users.Max(x => x.Id) + 1; u.Registered = Now;
        Users.Add(u);
        return u;
    }

    public string IssueToken(User u)
    {
        var token = Guid.NewGuid().ToString("N");
        Tokens[token] = u.Id;
        return token;
    }

    public object TokenResult(User u) => new { Token = IssueToken(u), RefreshToken = Guid.NewGuid().ToString("N"), ExpiresOn = Now.AddDays(30), u.Source, Message = (string)null };

    /// <summary>The account a Facebook token belongs to; a token seen for the first time signs up a new Facebook account.</summary>
    public User FacebookUser(string token, string email, string sourceId) =>
        Users.FirstOrDefault(u => u.FacebookToken == token) ?? AddUser(new User { Email = email, Username = "fb" + (Users.Max(x => x.Id) + 1), FirstName = "Facebook", LastName = "User", Source = 1, SourceId = string.IsNullOrEmpty(sourceId) ? token : sourceId, FacebookToken = token });

    /// <summary>Issues a password-reset code, keeps it on the user and logs it (the stand-in's "e-mail").</summary>
    public string NewResetCode(User u)
    {
        u.ResetCode = Random.Shared.Next(100000, 1000000).ToString();
        Console.WriteLine($"[ApiServer] password reset code for {u.Email}: {u.ResetCode}");
        return u.ResetCode;
    }

    public string ResetCode(string email) => UserByEmail(email)?.ResetCode;

    // One URL an account, before and after an upload (a Facebook account shows its Facebook picture until it uploads one).
    public string AvatarUrl(User u) => u.Avatar == null && u.Source == 1 ? $"https://graph.facebook.com/{u.SourceId}/picture?type=large" : $"{Origin}api/avatars/{u.Id}";

    /// <summary>A blank 1×1 PNG, served for an account that has uploaded no picture.</summary>
    public static readonly byte[] DefaultAvatar = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAACklEQVR4nGP4DwABAQEAsTj2FAAAAABJRU5ErkJggg==");

    public object Availability(string username, string first, string last)
    {
        var taken = string.IsNullOrEmpty(username) || UsernameTaken(username);
        var stems = new[] { username, (first + last).ToLowerInvariant(), (first + "." + last).ToLowerInvariant() }.Where(x => !string.IsNullOrEmpty(x) && x != ".");
        var suggestions = stems.SelectMany(x => Enumerable.Range(1, 9).Select(n => x + n).Prepend(x)).Distinct().Where(x => !UsernameTaken(x)).Take(3);
        return new { IsAvailable = !taken, UsernameSuggestions = taken ? suggestions.ToArray() : new string[0] };
    }

    // ---- games and scoring
    public Game GameById(int id) => Games.FirstOrDefault(g => g.Id == id);
    public League LeagueOf(Game g) => Leagues.First(l => l.Id == g.LeagueId);
    public Team TeamById(int id) => Teams.First(t => t.Id == id);
    public bool Finished(Game g) => g.Score != null && g.Done <= Now;
    IEnumerable<Prediction> Of(Game g) => Predictions.Where(p => p.GameId == g.Id);

    static bool SameWinner(int a1, int b1, int a2, int b2) => Math.Sign(a1 - b1) == Math.Sign(a2 - b2);

    /// <summary>10 points for the right winner, 10 more for the exact score; null until the game is over.</summary>
    public int? Points(Prediction p)
    {
        var g = GameById(p.GameId);
        if (!Finished(g)) return null;
        var right = SameWinner(p.TeamAScore, p.TeamBScore, g.Score[0], g.Score[1]);
        return (right ? 10 : 0) + (p.TeamAScore == g.Score[0] && p.TeamBScore == g.Score[1] ? 10 : 0);
    }

    public record Standing(User User, int Points, double Accuracy, int Count);

    /// <summary>Users ranked by points (or accuracy) over the finished games that pass the filter.</summary>
    public List<Standing> Ranking(Func<Game, bool> games = null, bool byAccuracy = false, bool onlyPlayers = false)
    {
        var list = Users.Select(u =>
        {
            var done = Predictions.Where(p => p.UserId == u.Id && Points(p) != null && (games == null || games(GameById(p.GameId)))).ToList();
            return new Standing(u, done.Sum(p => Points(p).Value), done.Count == 0 ? 0 : 100.0 * done.Count(p => Points(p) > 0) / done.Count, done.Count);
        }).Where(s => !onlyPlayers || s.Count > 0);
        return (byAccuracy ? list.OrderByDescending(s => s.Accuracy).ThenByDescending(s => s.Points) : list.OrderByDescending(s => s.Points).ThenByDescending(s => s.Accuracy)).ThenBy(s => s.User.Id).ToList();
    }

    public object CrowdsLine(Game g)
    {
        var ps = Of(g).OrderBy(p => p.At).ToList();
        if (ps.Count == 0) return null;
        float a = (float)ps.Average(p => p.TeamAScore), b = (float)ps.Average(p => p.TeamBScore);
        var before = ps.Take(ps.Count - 1).ToList();
        return new
        {
            g.Id, GameId = g.Id, TeamAScore = a, TeamBScore = b, TeamASpread = (double)(b - a), TeamBSpread = (double)(a - b),
            TeamAIncreased = before.Count > 0 && a > before.Average(p => p.TeamAScore), TeamBIncreased = before.Count > 0 && b > before.Average(p => p.TeamBScore), OU = (double)(a + b)
        };
    }

    public object PredictionSummary(Game g)
    {
        var ps = Of(g).ToList();
        if (ps.Count == 0) return null;
        var a = ps.Count(p => p.TeamAScore > p.TeamBScore); var b = ps.Count(p => p.TeamBScore > p.TeamAScore);
        return new { TeamAScore = (decimal)ps.Average(p => p.TeamAScore), TeamBScore = (decimal)ps.Average(p => p.TeamBScore), Winner = a == b ? 0 : a > b ? g.TeamA : g.TeamB };
    }

    object ContestTeam(int id) { var t = TeamById(id); return new { t.Id, t.Name, t.ShortName, t.Alias }; }

    public object ContestGame(Game g, User u)
    {
        var lg = LeagueOf(g); var s = Finished(g) ? g.Score : null; var v = g.Vegas;
        var p = Predictions.FirstOrDefault(x => x.GameId == g.Id && x.UserId == u.Id);
        return new
        {
            g.Id, g.Label, Sport = lg.SportType, League = lg.Code, TeamA = ContestTeam(g.TeamA), TeamB = ContestTeam(g.TeamB), ScheduledDateTime = g.At,
            Result = s == null ? null : new { g.Id, GameId = g.Id, TeamAScore = s[0], TeamBScore = s[1], CompletedDateTime = g.Done, TeamASpread = (double)(s[1] - s[0]), TeamBSpread = (double)(s[0] - s[1]), OU = (double)(s[0] + s[1]) },
            UserPrediction = p == null ? null : new
            {
                p.Id, p.GameId, p.TeamAScore, p.TeamBScore, TeamASpread = (double)(p.TeamBScore - p.TeamAScore), TeamBSpread = (double)(p.TeamAScore - p.TeamBScore),
                OU = (double)(p.TeamAScore + p.TeamBScore), Points = Points(p) ?? 0, p.Rationale, p.Confidence, PredictedDateTime = p.At
            },
            CrowdsLine = CrowdsLine(g),
            VegasLine = v == null ? null : new { g.Id, GameId = g.Id, TeamAScore = v[0], TeamBScore = v[1], TeamASpread = v[1] - v[0], TeamBSpread = v[0] - v[1], TeamAIncreased = false, TeamBIncreased = false, OU = v[0] + v[1] },
            TeamById(g.TeamB).Venue
        };
    }

    public object LeagueJson(League l) => new { l.Id, l.SportId, l.Name, LatestSeasonId = (int?)l.SeasonId };

    object TeamJson(int id)
    {
        var t = TeamById(id);
        return new { t.Id, t.Name, t.Alias, t.ShortName, LeagueId = t.LeagueId.ToString(), League = LeagueJson(Leagues.First(l => l.Id == t.LeagueId)), VenueId = (string)t.Venue["VenueId"], t.Venue };
    }

    /// <summary>A game in the season/tournament shape (Game), with all its predictions.</summary>
    public object SeasonGame(Game g, bool withPredictions = true)
    {
        var lg = LeagueOf(g); var s = Finished(g) ? g.Score : null; var v = g.Vegas;
        return new
        {
            g.Id, lg.SeasonId, DateTime = g.At, Predictions = withPredictions ? Of(g).Select(p => PredictionJson(p, false)).ToList() : null,
            TeamA = TeamJson(g.TeamA), TeamB = TeamJson(g.TeamB), TeamById(g.TeamB).Venue, g.Week, PredictionsSummary = PredictionSummary(g),
            Result = s == null ? null : new { g.Id, GameId = g.Id, TeamAScore = s[0].ToString(), TeamBScore = s[1].ToString(), DateTimeComplete = g.Done },
            VegasLine = v == null ? null : new { TeamASpread = (decimal)(v[1] - v[0]), TeamBSpread = (decimal)(v[0] - v[1]), OU = (decimal)(v[0] + v[1]) },
            Sport = lg.SportType, League = lg.Code
        };
    }

    public object PredictionJson(Prediction p, bool withGame) => new
    {
        p.Id, p.GameId, DateTime = p.At, p.UserId, p.TeamAScore, p.TeamBScore, Points = Points(p), Confidence = (float?)p.Confidence, p.Rationale,
        Game = withGame ? SeasonGame(GameById(p.GameId), false) : null
    };

    public Prediction Upsert(User u, int gameId, int a, int b, int source, float confidence, string rationale)
    {
        var p = Predictions.FirstOrDefault(x => x.GameId == gameId && x.UserId == u.Id);
        if (p == null) Predictions.Add(p = new Prediction { Id = Predictions.Max(x => x.Id) + 1, UserId = u.Id, GameId = gameId });
        p.TeamAScore = a; p.TeamBScore = b; p.Source = source; p.Confidence = confidence; p.Rationale = rationale; p.At = Now;
        return p;
    }

    /// <summary>Why a prediction for this game is refused, or null.</summary>
    public string RefusePrediction(int gameId, int a, int b)
    {
        var g = GameById(gameId);
        if (g == null) return "This game does not exist.";
        if (g.At <= Now) return "Predictions for this game are closed.";
        return a < 0 || b < 0 ? "Scores cannot be negative." : null;
    }

    public object TournamentJson(Tournament t) => new
    {
        t.Title,
        Conferences = t.Conferences.Select(c => new { c.Id, c.Title, Rounds = c.Rounds.Select(r => new { r.Id, r.RoundNumber, r.Title, Games = r.Games.Select(id => SeasonGame(GameById(id))).ToList() }) })
    };

    // ---- users' figures
    public object UserJson(User u, List<Standing> byPoints = null, List<Standing> byAccuracy = null)
    {
        byPoints ??= Ranking(); byAccuracy ??= Ranking(byAccuracy: true);
        var me = byPoints.First(s => s.User == u);
        return new
        {
            UserId = u.Id, u.FirstName, u.LastName, Name = $"{u.FirstName} {u.LastName}", u.Username, u.Gender, u.Email, RegisteredDateTime = u.Registered,
            me.Points, Accuracy = (int)Math.Round(me.Accuracy), Rank = byPoints.IndexOf(me) + 1, AccuracyRank = byAccuracy.FindIndex(s => s.User == u) + 1,
            UserCount = Users.Count, u.Source, EffectiveDate = (DateTime?)null, Avatar = AvatarUrl(u)
        };
    }

    public JObject LeaderboardUser(Standing s)
    {
        var u = s.User;
        return JObject.FromObject(new { u.Id, u.FirstName, u.LastName, u.Username, u.Gender, u.Source, u.SourceId, Avatar = AvatarUrl(u), s.Points, s.Accuracy });
    }

    public object DailyLeaderboard()
    {
        var day = Games.Where(Finished).Select(g => g.Done.Date).DefaultIfEmpty(Now.Date).Max();
        return new { DailyPlayers = Ranking(g => g.Done.Date == day, onlyPlayers: true).Select(s => LeaderboardUser(s)).ToList(), EffectiveDate = day.AddHours(12), Message = "Top predictors of " + day.ToString("MMMM d", System.Globalization.CultureInfo.InvariantCulture) };
    }

    public string LeaderboardMessage(User u)
    {
        var r = Ranking(); var i = r.FindIndex(s => s.User == u);
        return $"You are ranked {i + 1} of {r.Count} with {r[i].Points} points.";
    }

    public object Profile(User u)
    {
        var done = Predictions.Where(p => p.UserId == u.Id && Points(p) != null).OrderBy(p => GameById(p.GameId).Done).ToList();
        double Win(IEnumerable<Prediction> ps) => ps.Any() ? 100.0 * ps.Count(p => Points(p) > 0) / ps.Count() : 0;
        float Pct(IEnumerable<Prediction> ps, Func<Prediction, Game, bool?> won) { var r = ps.Select(p => won(p, GameById(p.GameId))).Where(x => x != null).ToList(); return r.Count == 0 ? 0 : 100f * r.Count(x => x.Value) / r.Count; }
        return new
        {
            u.Id, u.Username, u.Source, u.SourceId, PredictionCount = Predictions.Count(p => p.UserId == u.Id),
            WinPercent = Win(done), WinPercentIncreased = done.Count > 1 && Win(done) > Win(done.Take(done.Count - 1)),
            LeagueStatistics = done.Where(p => GameById(p.GameId).Vegas != null).GroupBy(p => LeagueOf(GameById(p.GameId))).Select(grp => new
            {
                LeagueName = grp.Key.Name,
                // picked the side that beat the Vegas margin / total, and picked and got the Vegas underdog's win
                SpreadWinPercent = Pct(grp, (p, g) => Math.Sign(p.TeamAScore - p.TeamBScore - (g.Vegas[0] - g.Vegas[1])) == Math.Sign(g.Score[0] - g.Score[1] - (g.Vegas[0] - g.Vegas[1]))),
                SpreadWinPercentIncreased = false,
                OUWinPercent = Pct(grp, (p, g) => Math.Sign(p.TeamAScore + p.TeamBScore - (g.Vegas[0] + g.Vegas[1])) == Math.Sign(g.Score[0] + g.Score[1] - (g.Vegas[0] + g.Vegas[1]))),
                OUWinPercentIncreased = false,
                UnderdogWinPercent = Pct(grp, (p, g) => Math.Sign(p.TeamAScore - p.TeamBScore) == Math.Sign(g.Vegas[1] - g.Vegas[0]) ? SameWinner(p.TeamAScore, p.TeamBScore, g.Score[0], g.Score[1]) : null),
                UnderdogWinPercentIncreased = false
            }).ToList()
        };
    }

    // ---- contests
    public Contest ContestById(int id) => Contests.FirstOrDefault(c => c.Id == id);

    public object ContestJson(Contest c) => new
    {
        c.Id, c.Title, BackgroundImageUrl = "", StartDateTime = T0.AddDays(c.StartsInDays), EndDateTime = T0.AddDays(c.EndsInDays), c.FooterText, c.HowToPlay,
        ExpirationDateTime = T0.AddDays(c.EndsInDays + 2), ContestLogo = "", c.Metadata
    };

    public IEnumerable<Contest> OpenContests() => Contests.Where(c => T0.AddDays(c.EndsInDays + 2) > Now);

    List<Standing> ContestRanking(Contest c) => Ranking(g => c.Games.Contains(g.Id), onlyPlayers: true);

    public object ContestDetails(Contest c, User u)
    {
        var r = ContestRanking(c); var i = r.FindIndex(s => s.User == u);
        var j = JObject.FromObject(ContestJson(c));
        j["UserPredictionCount"] = Predictions.Count(p => p.UserId == u.Id && c.Games.Contains(p.GameId));
        j["GameCount"] = c.Games.Length; j["UserRank"] = i + 1; j["UserPoints"] = i < 0 ? 0 : r[i].Points;
        return new { ContestDetails = j, Games = c.Games.Select(id => ContestGame(GameById(id), u)).ToList() };
    }

    public object ContestLeaderboard(Contest c) => new
    {
        DailyPlayers = (object)null,
        ContestUsers = ContestRanking(c).Select((s, i) =>
        {
            var j = LeaderboardUser(s); var p = c.Prizes.FirstOrDefault(x => (int)x["UserRank"] == i + 1);
            j["Prize"] = p == null ? JValue.CreateNull() : JObject.FromObject(Prize(c, p));
            return j;
        }).ToList()
    };

    public object Prize(Contest c, JObject p) => new { Id = (int)p["Id"], Title = (string)p["Title"], PrizeDescription = (string)p["PrizeDescription"], UserRank = (int)p["UserRank"], ThumbnailImageUrl = "", ContestId = c.Id };

    // ---- notifications and events
    /// <summary>The news feed: every prediction and every final result, newest first, older than the cursor.</summary>
    public List<object> News(DateTime before, int? beforeId, int pageSize = 20)
    {
        static DateTime Sec(DateTime d) => d.AddTicks(-(d.Ticks % TimeSpan.TicksPerSecond));
        var items = Predictions.Select(p =>
        {
            var g = GameById(p.GameId); var u = Users.First(x => x.Id == p.UserId); var c = Of(g).ToList();
            var data = new { GameId = g.Id, UserId = u.Id, u.FirstName, TeamAScore = (long)p.TeamAScore, TeamBScore = (long)p.TeamBScore, TeamACrowdScore = (long)Math.Round(c.Average(x => x.TeamAScore)), TeamBCrowdScore = (long)Math.Round(c.Average(x => x.TeamBScore)) };
            return (Id: p.Id, UserId: u.Id, At: p.At, Type: 0, Message: $"{u.FirstName} predicted {TeamById(g.TeamA).Name} {p.TeamAScore} - {p.TeamBScore} {TeamById(g.TeamB).Name}", Data: (object)data);
        }).Concat(Games.Where(Finished).Select(g => (Id: 100000 + g.Id, UserId: 0, At: g.Done, Type: 1, Message: $"Final: {TeamById(g.TeamA).Name} {g.Score[0]} - {g.Score[1]} {TeamById(g.TeamB).Name}",
            Data: (object)new { GameId = g.Id, TeamAScore = (long)g.Score[0], TeamBScore = (long)g.Score[1] })));
        return items.Where(n => Sec(n.At) < before || (Sec(n.At) == before && beforeId != null && n.Id < beforeId))
            .OrderByDescending(n => n.At).ThenByDescending(n => n.Id).Take(pageSize)
            .Select(n => (object)new { n.Id, n.UserId, DateTime = n.At, n.Type, n.Message, Data = JsonConvert.SerializeObject(n.Data) }).ToList();
    }

    /// <summary>The user's events: the global ones and one per finished game the user predicted, less the dismissed ones.</summary>
    public List<JObject> EventsFor(User u)
    {
        var global = Events.Select(e => JObject.FromObject(new { e.Id, e.EventType, e.Title, e.Message, OccurredOn = new DateTimeOffset(T0.AddHours(-e.HoursAgo)), e.Metadata, e.IsGlobal, GameId = (int?)null, Rationale = (string)null, Confidence = (float?)null }));
        var own = Predictions.Where(p => p.UserId == u.Id && Points(p) != null).Select(p =>
        {
            var g = GameById(p.GameId); var pts = Points(p).Value; var aWon = g.Score[0] >= g.Score[1];
            return JObject.FromObject(new
            {
                Id = 1000 + p.Id, EventType = 1, Title = $"{TeamById(g.TeamA).Name} {g.Score[0]} - {g.Score[1]} {TeamById(g.TeamB).Name}", Message = "{0} beat {1} {2} - {3}.",
                OccurredOn = new DateTimeOffset(g.Done), Metadata = JsonConvert.SerializeObject(new
                {
                    GameId = g.Id, Points = pts, ContestId = -1, League = LeagueOf(g).Code, WinningTeam = TeamById(aWon ? g.TeamA : g.TeamB).Name, LosingTeam = TeamById(aWon ? g.TeamB : g.TeamA).Name,
                    WinningTeamScore = g.Score.Max(), LosingTeamScore = g.Score.Min(), p.Confidence, p.Rationale
                }),
                IsGlobal = false, GameId = (int?)g.Id, p.Rationale, Confidence = (float?)p.Confidence
            });
        });
        return global.Concat(own).Where(e => !Dismissed.Contains((u.Id, (int)e["Id"]))).ToList();
    }

    public object PostJson(Post p, string blogBase) => new
    {
        p.Id, Permalink = $"{blogBase}{p.Slug}/", p.Title, p.Excerpt, FeaturedImage = p.FeaturedImage == null ? "" : blogBase + p.FeaturedImage, Thumbnail = p.Thumbnail == null ? "" : blogBase + p.Thumbnail, PostedOn = T0.AddDays(-p.DaysAgo)
    };
}
