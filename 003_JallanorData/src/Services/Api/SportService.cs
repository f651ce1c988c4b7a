/*
 * Fetches the list of sports from the sports endpoint through an injected HttpClient, sending the
 * access token and returning the deserialized list. Status failures become
 * JallanorApiHttpException and JSON failures JallanorApiDeserializationException. Dispose is
 * empty, so the client is not released here.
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
    public class SportService : ISportService
    {
        readonly HttpClient _client;
        public void Dispose()
        {
        }
        public SportService(HttpClient client)
        {
            _client = client;
        }

        public async Task<IEnumerable<Sport>> GetSports(CancellationToken cancellationToken, string apiAccessToken)
        {
            try
            {
                var httpRequestMessage = new JallanorHttpRequestMessage(HttpMethod.Get, "sports", apiAccessToken);
                var response = await _client.SendAsync(httpRequestMessage, cancellationToken);
                // Any non-success status, including 401, throws here and is wrapped below; no null
                // is returned for it.
                response.EnsureSuccessStatusCode();
                var json = await response.Content.ReadAsStringAsync();
                var sports = JsonConvert.DeserializeObject<IEnumerable<Sport>>(json);
                return sports;
            }
            catch (HttpRequestException ex)
            {
                throw new JallanorApiHttpException(ex);
            }
            catch (JsonException ex)
            {
                throw new JallanorApiDeserializationException(ex);
            }
        }
    }
}
