/*
 * Exercises the game and prediction services, each resolved through Api, using a token from
 * Api.SignIn or a fresh account from Api.NewUser. The tests read the whole feed and one league's
 * feed, then single games, a season and a tournament, then make predictions and check that later
 * reads show them. A prediction for a game that has already started must be refused. The
 * assertions depend on fixed game ids, scores and leagues that the service returns.
 */
using Jallanor.Data;
using Jallanor.Data.Models;
using Jallanor.Data.Models.V2;
using Jallanor.Data.Services;
using Xunit;

namespace Jallanor.Tests.Data;

public class GameTests
{
    /// <summary>
    /// xUnit builds a new class instance for each test, so these fields are resolved again for
    /// every test.
    /// </summary>
    readonly IGameService _games = Api.Resolve<IGameService>();
    readonly IPredictionService _predictions = Api.Resolve<IPredictionService>();

    [Fact]
    public async Task GameFeed_AllAndPerLeague()
    {
        var token = await Api.SignIn();
        var all = await _games.GetGameFeed(CancellationToken.None, token);
        // Game 4 must carry both the bookmakers' line and the signed-in user's own prediction,
        // while the unfiltered feed holds no game that already has a result.
        Assert.Contains(all, g => g.Id == 4 && g.VegasLine.OU == 42.5 && g.UserPrediction.TeamAScore == 21);
        Assert.DoesNotContain(all, g => g.Result != null);

        var epl = await _games.GetGameFeed(CancellationToken.None, token, GameLeague.EPL);
        Assert.All(epl, g => Assert.Equal(GameLeague.EPL, g.League));
        Assert.Equal(2, epl.Single(g => g.Id == 12).Result.TeamAScore);
    }

    [Fact]
    public async Task GameSeasonAndTournament()
    {
        var token = await Api.SignIn();
        var game = await _games.GetGame(token, 1);
        Assert.Equal(24, game.Result.TeamAScore);
        // The crowd line is the mean of three predicted scores: (24 + 17 + 21) / 3 = 62 / 3 ≈
        // 20.67. The f suffix forces float division, because integer division would give 20.
        Assert.Equal((24f + 17 + 21) / 3, game.CrowdsLine.TeamAScore);

        var season = await _games.GetGamesForSeason(CancellationToken.None, token, 10);
        // Assert.Equal on sequences also checks order, so season 10 must list games 1 to 5 in
        // ascending id.
        Assert.Equal(new[] { 1, 2, 3, 4, 5 }, season.Select(g => g.Id));
        Assert.Equal("24", season.First().Result.TeamAScore);

        var tournament = await _games.GetTournamentGames(CancellationToken.None, token, 21);
        // Single fails unless the tournament has exactly one conference.
        var rounds = tournament.Conferences.Single().Rounds;
        Assert.Equal(new[] { 9, 10 }, rounds.First().Games.Select(g => g.Id));
        Assert.Equal("Final", rounds.Last().Title);
    }

    [Fact]
    public async Task Predictions_MadeBothWaysShowInLatestRecentAndCrowd()
    {
        // A fresh account starts with no predictions, which makes the order checked below
        // predictable.
        var (_, token) = await Api.NewUser();
        var summary = await _predictions.MakePrediction(token, new Prediction { GameId = 5, TeamAScore = 30, TeamBScore = 10 });
        Assert.Equal(104, summary.Winner);
        Assert.Equal(30m, summary.TeamAScore);

        var before = (await _games.GetGame(token, 13)).CrowdsLine;
        // The crowd line is read before this prediction is made, so the null asserted next means
        // game 13 had no crowd predictions yet.
        var crowd = await _predictions.MakePrediction(token, new UserPrediction { GameId = 13, TeamAScore = 3, TeamBScore = 0, Confidence = 0.5f, Rationale = "home form" });
        Assert.Null(before);
        Assert.Equal(3f, crowd.TeamAScore);

        var latest = await _predictions.GetPredictions(CancellationToken.None, token);
        // The latest predictions come newest first, so game 13 appears before game 5.
        Assert.Equal(new[] { 13, 5 }, latest.Select(p => p.GameId));
        var recent = await _predictions.GetUserProfilePredictions(CancellationToken.None, token);
        Assert.Equal("home form", recent.Single(g => g.Id == 13).UserPrediction.Rationale);
        Assert.Equal(3, (await _games.GetGame(token, 13)).UserPrediction.TeamAScore);
    }

    [Fact]
    public async Task Prediction_ForStartedGameIsRefused()
    {
        var token = await Api.SignIn();
        // Game 3 has already started, so the request throws instead of returning a summary.
        var ex = await Assert.ThrowsAsync<JallanorApiException>(() => _predictions.MakePrediction(token, new UserPrediction { GameId = 3, TeamAScore = 1, TeamBScore = 0 }));
        Assert.Equal((int)ApiError.Prediction, ex.Code);
        Assert.Equal("Predictions for this game are closed.", ex.Message);
    }
}
