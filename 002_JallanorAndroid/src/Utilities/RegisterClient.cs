/*
 * Registers or removes this device's push handle with the app's backend. Both calls require
 * ApiAccessToken on the application; without it, RegisterAsync returns false and UnregisterAsync
 * does nothing. Each request is tried up to five times with a new client every attempt, and any
 * exception or non-success status counts as a failed attempt.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Jallanor.Data;
using System.Net.Http;
using System.Text;
using Android.Content;

namespace Jallanor.Android.Utilities
{
    public class RegisterClient
    {
        private readonly Context _context;
        /// <summary>
        /// The context's ApplicationContext must be the App type, or this cast throws.
        /// </summary>
        public App JallanorApp { get { return (App)_context.ApplicationContext; } }

        public RegisterClient(Context context)
        {
            _context = context;
        }

        public async Task<bool> RegisterAsync(string handle, string platform)
        {
            // Sent with an empty tag list.
            var deviceRegistration = new DeviceRegistration()
            {
                Platform = platform,
                Handle = handle,
                Tags = new List<string>().ToArray()
            };

            return await this.RegisterOnNotifierAsync(deviceRegistration);
        }

        private async Task<bool> RegisterOnNotifierAsync(DeviceRegistration deviceRegistration)
        {
            if (JallanorApp.ApiAccessToken != null)
            {
                // Returns true on the first success response. After five failed attempts, made
                // with no delay between them, it returns false.
                var retryCount = 0;
                while (retryCount < 5)
                {
                    using (var httpClient = new JallanorApiClient())
                    {
                        var json = JsonConvert.SerializeObject(deviceRegistration);
                        // A fresh request is built on each attempt because an HttpRequestMessage
                        // can be sent only once.
                        var request = new JallanorHttpRequestMessage(HttpMethod.Post, "registrations", JallanorApp.ApiAccessToken);
                        request.Content = new StringContent(json, Encoding.UTF8, "application/json");

                        try
                        {
                            var response = await httpClient.SendAsync(request);
                            response.EnsureSuccessStatusCode();
                            return true;
                        }
                        catch
                        {
                            retryCount++;
                            continue;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns no result, so a caller cannot tell success from five failures.
        /// </summary>
        public async Task UnregisterAsync(string deviceToken)
        {
            if (JallanorApp.ApiAccessToken != null)
            {
                var retryCount = 0;
                while (retryCount < 5)
                {
                    using (var httpClient = new JallanorApiClient())
                    {
                        // The token is appended to the path as it is, with no URL encoding.
                        var request = new JallanorHttpRequestMessage(HttpMethod.Delete, "registrations/" + deviceToken, JallanorApp.ApiAccessToken);
                        try
                        {
                            var response = await httpClient.SendAsync(request);
                            response.EnsureSuccessStatusCode();
                            break;
                        }
                        catch
                        {
                            retryCount++;
                            continue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Request body for the registrations endpoint; Json.NET uses the property names as the
        /// JSON keys.
        /// </summary>
        private class DeviceRegistration
        {
            public string Platform { get; set; }
            public string Handle { get; set; }
            public string[] Tags { get; set; }
        }
    }
}
