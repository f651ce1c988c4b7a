/*
 * Fetches the leagues for one sport from a remote API through an injected HttpClient and returns
 * them exactly as deserialized from the JSON body, unsorted. The request carries the caller's
 * access token. HTTP failures surface as JallanorApiHttpException and bad JSON as
 * JallanorApiDeserializationException.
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
    public class LeagueService : ILeagueService, IDependency, IDisposable
    {
        private readonly HttpClient _client;

        /// <summary>
        /// Does nothing; this service does not dispose the injected HttpClient.
        /// </summary>
        public void Dispose()
        {
        }

        public LeagueService(HttpClient client)
        {
            _client = client;
        }

        /// <summary>
        /// Gets the list of leagues.
        /// </summary>
        public async Task<IEnumerable<League>> GetLeagues(CancellationToken cancellationToken, string apiAccessToken, int sportId)
        {
            try
            {
                // sportId is an int, so it needs no escaping; for example, sportId 3 gives the
                // resource leagues?sportId=3.
                var resource = $"leagues?sportId={sportId}";
                var request = new JallanorHttpRequestMessage(HttpMethod.Get, resource, apiAccessToken);

                var response = await _client.SendAsync(request, cancellationToken);
                // A non-success status throws HttpRequestException, which is rewrapped below as
                // JallanorApiHttpException.
                response.EnsureSuccessStatusCode();

                var contentString = await response.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<IEnumerable<League>>(contentString);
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
