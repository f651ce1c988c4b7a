/*
 * HttpClient subclass preset with a 30-second timeout and the configured API base address, so
 * callers can pass relative request URIs. The three-argument constructor also adds platform,
 * version and user-agent headers to every request.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;

namespace Jallanor.Data
{
    public class JallanorApiClient : HttpClient
    {
        public JallanorApiClient()
        {
            Initialize();
        }

        public JallanorApiClient(string platform, string version, string userAgent)
        {
            Initialize();

            // Inject device data into the API
            DefaultRequestHeaders.Add("X-JALLANOR-Platform", platform);
            DefaultRequestHeaders.Add("X-JALLANOR-Version", version);
            // Add parses this header, so a malformed user-agent string throws here.
            DefaultRequestHeaders.Add("User-Agent", userAgent);
        }

        void Initialize()
        {
            // Set configuration defaults
            Timeout = TimeSpan.FromSeconds(30);

            // Build the HTTP client wrapper
            BaseAddress = new Uri(ApplicationSettings.Endpoint_Api);
        }
    }
}
