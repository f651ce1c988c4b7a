/*
 * Calls the contest service resolved from the test API, signed in as the default user, against the
 * seeded server data. It checks the contest list, one contest's promo text, details with games, a
 * leaderboard and the prizes and rules. Every call takes CancellationToken.None and the sign-in
 * token, and the ids passed are seeded ones.
 */
using Jallanor.Data.Services;
using Xunit;

namespace Jallanor.Tests.Data;

public class ContestTests
{
    readonly IContestService _contests = Api.Resolve<IContestService>();

    [Fact]
    public async Task Contests_ListOneDetailsLeaderboardPrizes()
    {
        var token = await Api.SignIn();
        var list = await _contests.GetContests(CancellationToken.None, token);
        Assert.Equal(new[] { 1, 2 }, list.Select(c => c.Id));
        Assert.Equal("Pick every game of week 2", (await _contests.GetContest(CancellationToken.None, token, 1)).GetPromoText());

        var details = await _contests.GetContestsDetailsAndGames(CancellationToken.None, token, 1);
        Assert.Equal(3, details.ContestDetails.GameCount);
        Assert.Equal(1, details.ContestDetails.UserPredictionCount);
        Assert.Equal(new[] { 3, 4, 5 }, details.Games.Select(g => g.Id));

        var board = await _contests.GetLeaderboard(CancellationToken.None, token, 3);
        Assert.Equal("alice", board.ContestUsers.First().Username);
        Assert.Equal("Winner", board.ContestUsers.First().Prize.Title);

        var prizes = await _contests.GetPrizesAndRules(CancellationToken.None, token, 1);
        Assert.Equal(new[] { 1, 2 }, prizes.Prizes.Select(p => p.UserRank));
        Assert.StartsWith("One prediction per game", prizes.Rules);
    }
}
