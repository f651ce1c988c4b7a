/*
 * Lists the sports, given a cancellation token and an API access token.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Jallanor.Data.Models;

namespace Jallanor.Data.Services
{
    public interface ISportService : IDependency, IDisposable
    {
        Task<IEnumerable<Sport>> GetSports(CancellationToken cancellationToken, string apiAccessToken);
    }
}
