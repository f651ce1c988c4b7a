/*
 * Contract for fetching events and dismissing one, each call taking an API access token; only
 * GetEvents accepts a cancellation token.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Jallanor.Data
{
    public interface IEventService : IDependency, IDisposable
    {
        Task<IEnumerable<Event>> GetEvents(CancellationToken cancellationToken, string apiAccessToken);

        Task DismissEvent(string apiAccessToken, DismissedEvent dismissedEvent);
    }
}
