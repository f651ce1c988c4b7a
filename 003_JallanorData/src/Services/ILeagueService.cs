/*
 * Lists the leagues of the sport given by sportId, authorised by an API access token.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Jallanor.Data.Models;

namespace Jallanor.Data.Services
{
    public interface ILeagueService : IDependency, IDisposable
    {
        Task<IEnumerable<League>> GetLeagues(CancellationToken cancellationToken, string apiAccessToken, int sportId);
    }
}
