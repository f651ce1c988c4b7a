/*
 * Game queries: the game feed for all leagues or for one GameLeague, a single game, a season's
 * games and a season's tournament tree. GetGame alone takes no cancellation token.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Jallanor.Data.Models;
using Jallanor.Data.Models.V2;

namespace Jallanor.Data.Services
{
    public interface IGameService : IDependency, IDisposable
    {
        Task<IEnumerable<ContestGame>> GetGameFeed(CancellationToken cancellationToken, string apiAccessToken);

        Task<IEnumerable<ContestGame>> GetGameFeed(CancellationToken cancellationToken, string apiAccessToken, GameLeague league);

        Task<ContestGame> GetGame(string apiAccessToken, int gameId);

        Task<IEnumerable<Game>> GetGamesForSeason(CancellationToken cancellationToken, string apiAccessToken, int seasonId);

        Task<Tournament> GetTournamentGames(CancellationToken cancellationToken, string apiAccessToken, int seasonId);
    }
}
