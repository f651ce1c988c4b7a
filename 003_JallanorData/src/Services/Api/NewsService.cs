/*
 * Polls a remote API through an injected HttpClient for notifications after a given time,
 * optionally narrowed by an id. After the list is deserialized, each item's Data string is parsed
 * a second time into MetaData. A malformed payload in any one item therefore fails the whole call
 * with JallanorApiDeserializationException, just as a bad response body does.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Jallanor.Data.Models;

namespace Jallanor.Data.Services.Api
{
    public class NewsService : INewsService, IDependency, IDisposable
    {

        private readonly HttpClient _client;

        public NewsService(HttpClient client)
        {
            _client = client;
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Gets the list of notifications.
        /// </summary>
        public async Task<IEnumerable<News>> GetNotifications(CancellationToken cancellationToken, string apiAccessToken, DateTime lastDateTime, int? lastId)
        {
            try
            {
                // ToUniversalTime treats an Unspecified kind as local time. The "s" pattern writes
                // yyyy-MM-ddTHH:mm:ss with no offset and no fractional seconds, so anything finer
                // than a second is dropped.
                var resource = $"notifications?dateTime={lastDateTime.ToUniversalTime().ToString("s")}";
                // The id filter is added only when lastId has a value; for example, an id of 42
                // appends &id=42 after the dateTime parameter.
                if (lastId != null)
                {
                    resource = $"{resource}&id={lastId.Value}";
                }
                var request = new JallanorHttpRequestMessage(HttpMethod.Get, resource, apiAccessToken);

                var response = await _client.SendAsync(request, cancellationToken);
                response.EnsureSuccessStatusCode();

                var contentString = await response.Content.ReadAsStringAsync();
                var notifications = JsonConvert.DeserializeObject<IEnumerable<News>>(contentString);

                foreach (var notification in notifications)
                {
                    // Parsing into object makes Newtonsoft return a JObject or JArray for
                    // structured data, or a plain value for a JSON primitive.
                    notification.MetaData = JsonConvert.DeserializeObject<object>(notification.Data);
                }

                return notifications;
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
    }
}
