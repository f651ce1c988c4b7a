/*
 * Posts a device registration to the API's registrations resource and deletes one by device token,
 * sending both through an injected HttpClient that this class neither creates nor disposes. Each
 * request is built by JallanorHttpRequestMessage with a bearer token. Both methods retry the whole
 * attempt up to five times: any exception, including a non-success status from
 * EnsureSuccessStatusCode, counts as a failed attempt, and the fifth failure rethrows to the
 * caller. The request URIs are relative, so the client needs a base address, such as
 * JallanorApiClient sets.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Jallanor.Data
{
    public class NotificationService : INotificationService, IDependency, IDisposable
    {
        private readonly HttpClient Client;

        public NotificationService(HttpClient client)
        {
            Client = client;
        }

        /// <summary>
        /// Nothing to release, since the injected client belongs to the caller.
        /// </summary>
        public void Dispose()
        {
        }

        public async Task Register(DeviceNotificationRegistration registration, string apiAccessToken)
        {
            // Counts failed attempts; the loop ends on the first success by break, or after the
            // fifth failure by rethrow.
            var retryCount = 0;

            do
            {
                try
                {
                    // Build the request URI
                    var requestUri = $"registrations";
                    // Serialize the request object
                    var requestBody = JsonConvert.SerializeObject(registration);
                    // Build the request object
                    var request = new JallanorHttpRequestMessage(HttpMethod.Post, requestUri, apiAccessToken);
                    request.Content = new StringContent(requestBody, Encoding.UTF8, "application/json");

                    try
                    {
                        // Fire the request to the service
                        var response = await Client.SendAsync(request);
                        // Will throw an exception if not successful
                        response.EnsureSuccessStatusCode();
                        break;
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
                catch (Exception)
                {
                    retryCount += 1;
                    // Example: failures one to four raise the count to 1 through 4 and retry at
                    // once with no delay; the fifth brings it to 5 and rethrows. An empty token
                    // fails here too and is retried the same way.
                    if (retryCount >= 5)
                    {
                        throw;
                    }
                    continue;
                }
            } while (retryCount < 5);
        }

        /// <summary>
        /// Uses the same five-attempt retry as Register, sending DELETE to
        /// registrations/{deviceToken} with no body.
        /// </summary>
        public async Task Unregister(string deviceToken, string apiAccessToken)
        {
            var retryCount = 0;

            do
            {
                try
                {
                    // Build the request URI
                    var requestUri = string.Format("registrations/{0}", deviceToken);
                    // Build the request object
                    var request = new JallanorHttpRequestMessage(HttpMethod.Delete, requestUri, apiAccessToken);

                    try
                    {
                        // Fire the request to the service
                        var response = await Client.SendAsync(request);
                        // Will throw an exception if not successful
                        response.EnsureSuccessStatusCode();
                        break;
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
                catch (Exception)
                {
                    retryCount += 1;
                    if (retryCount >= 5)
                    {
                        throw;
                    }
                    continue;
                }
            } while (retryCount < 5);
        }
    }
}
