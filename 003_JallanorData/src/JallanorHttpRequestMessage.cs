/*
 * Request message whose second constructor attaches a bearer token; NotificationService builds its
 * requests with it.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Jallanor.Data
{
    public class JallanorHttpRequestMessage : HttpRequestMessage
    {
        public JallanorHttpRequestMessage(HttpMethod method, string uri) : base(method, uri)
        {

        }

        public JallanorHttpRequestMessage(HttpMethod method, string uri, string apiAccessToken) : base(method, uri)
        {
            // Null or empty tokens throw before any header is set, so this constructor never
            // yields a request without a token.
            if (string.IsNullOrEmpty(apiAccessToken))
            {
                throw new ArgumentException("Api access token cannot be empty.", apiAccessToken);
            }

            Headers.Authorization = new AuthenticationHeaderValue("Bearer", apiAccessToken);
        }
    }
}
