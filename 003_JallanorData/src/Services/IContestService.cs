/*
 * Contest queries, each taking a cancellation token and an API access token: the contest list, one
 * contest, its details with games, its leaderboard, and its prizes with rules. Every per-contest
 * call takes the contest id last.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Jallanor.Data.Models;

namespace Jallanor.Data.Services
{
    public interface IContestService : IDependency, IDisposable
    {
        Task<IEnumerable<Contest>> GetContests(CancellationToken cancellationToken, string apiAccessToken);

        Task<Contest> GetContest(CancellationToken cancellationToken, string apiAccessToken, int contestId);

        Task<ContestDetailGames> GetContestsDetailsAndGames(CancellationToken cancellationToken, string apiAccessToken, int contestId);

        Task<ContestLeaderboard> GetLeaderboard(CancellationToken cancellationToken, string apiAccessToken, int contestId);

        Task<ContestPrizeRules> GetPrizesAndRules(CancellationToken cancellationToken, string apiAccessToken, int contestId);
    }
}
