/*
 * Fetches blog posts from the configured blog endpoint, requesting page 1 with a limit of 30, and
 * returns the parsed list. The one-argument overload creates a throwaway HttpClient and disposes
 * it after the call. The other overload reuses the caller's client, setting its base address only
 * when it differs and adding a bearer header from the shared key. Transport and JSON failures are
 * wrapped in the SDK's own exception types.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Jallanor.Data.Models;

namespace Jallanor.Data.Services.Api
{
    public class BlogService : IBlogService, IDependency, IDisposable
    {
        public BlogService()
        {
        }

        public void Dispose()
        {
        }

        public async Task<IEnumerable<BlogEntry>> GetBlogEntries(CancellationToken cancellationToken)
        {
            using (var client = new HttpClient())
            {
                return await GetBlogEntries(client, cancellationToken);
            }
        }

        public async Task<IEnumerable<BlogEntry>> GetBlogEntries(HttpClient client, CancellationToken cancellationToken)
        {
            try
            {
                // A client that has already sent a request refuses a new base address, so a reused
                // client keeps the one it has.
                var baseAddress = new Uri(ApplicationSettings.WordPressUrl);
                if (client.BaseAddress != baseAddress)
                {
                    client.BaseAddress = baseAddress;
                }
                // This overwrites any Authorization header already on the client, so a reused
                // client sends this bearer token on its later requests too.
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", ApplicationSettings.WordPressSharedKey);

                var requestUri = $"posts?page=1&limit=30";

                var request = new HttpRequestMessage(HttpMethod.Get, requestUri);

                var response = await client.SendAsync(request, cancellationToken);

                response.EnsureSuccessStatusCode();

                var responseStr = await response.Content.ReadAsStringAsync();
                var model = JsonConvert.DeserializeObject<WordPressResult<BlogEntryResult>>(responseStr);

                return model.Data.Posts;
            }
            catch (HttpRequestException exHttp)
            {
                // A non-success status also ends up here, because EnsureSuccessStatusCode throws
                // HttpRequestException.
                throw new JallanorApiHttpException(exHttp);
            }
            catch (JsonException exJson)
            {
                throw new JallanorApiDeserializationException(exJson);
            }
        }
    }
}
