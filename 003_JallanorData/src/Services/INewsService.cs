/*
 * Fetches news items for a reference time and an optional last item id, along with cancellation
 * and access tokens.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Jallanor.Data.Models;

namespace Jallanor.Data.Services
{
    public interface INewsService : IDependency, IDisposable
    {
        Task<IEnumerable<News>> GetNotifications(CancellationToken cancellationToken, string apiAccessToken,
            DateTime lastDateTime, int? lastId);
    }
}
