/*
 * Wraps two calls to a remote API's event endpoints over an injected HttpClient: GetEvents fetches
 * and sorts the event list, and DismissEvent posts a single dismissal. Each call builds a
 * JallanorHttpRequestMessage from an HTTP method, a relative resource and the caller's access
 * token, then sends it. HTTP failures are rethrown as JallanorApiHttpException and JSON failures
 * as JallanorApiDeserializationException. The shared client is the only state, and this class
 * never disposes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Jallanor.Data
{
    public class EventService : IEventService, IDependency, IDisposable
    {

        private readonly HttpClient _client;

        public EventService(HttpClient client)
        {
            _client = client;
        }

        /// <summary>
        /// Does nothing, so disposing the service leaves the injected HttpClient open.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Gets the list of events.
        /// </summary>
        public async Task<IEnumerable<Event>> GetEvents(CancellationToken cancellationToken, string apiAccessToken)
        {
            try
            {
                var resource = $"event";
                var request = new JallanorHttpRequestMessage(HttpMethod.Get, resource, apiAccessToken);

                var response = await _client.SendAsync(request, cancellationToken);
                // A non-success status throws HttpRequestException, which the catch below rewraps
                // as JallanorApiHttpException.
                response.EnsureSuccessStatusCode();

                var contentString = await response.Content.ReadAsStringAsync();
                var events = JsonConvert.DeserializeObject<IEnumerable<Event>>(contentString);

                // Sorts newest first by OccurredOn. The sort is deferred and stable, so events
                // with equal times keep the server's order, and each enumeration sorts again.
                return events.OrderByDescending(c => c.OccurredOn);
            }
            catch (HttpRequestException exception)
            {
                throw new JallanorApiHttpException(exception);
            }
            catch (JsonException exception)
            {
                throw new JallanorApiDeserializationException(exception);
            }
        }

        /// <summary>
        /// Marks an event as dismissed
        /// </summary>
        public async Task DismissEvent(string apiAccessToken, DismissedEvent dismissedEvent)
        {
            try
            {
                var resource = $"event/dismiss";
                var request = new JallanorHttpRequestMessage(HttpMethod.Post, resource, apiAccessToken);

                request.Content = new StringContent(JsonConvert.SerializeObject(dismissedEvent), Encoding.UTF8, "application/json");
                          
                // No cancellation token is passed, so this post runs until it completes or the
                // client's own timeout ends it.
                var response = await _client.SendAsync(request);
                response.EnsureSuccessStatusCode();
            }
            catch (HttpRequestException exception)
            {
                throw new JallanorApiHttpException(exception);
            }
            catch (JsonSerializationException exception)
            {
                // Only JsonSerializationException is rewrapped here. Other JSON exceptions raised
                // while serializing dismissedEvent pass through unchanged.
                throw new JallanorApiDeserializationException(exception);
            }
        }
    }
}
