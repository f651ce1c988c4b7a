/*
 * Reads and submits user predictions through the Jallanor API on an injected HttpClient. The two
 * reads and the first submit send a request carrying the access token, fail on a non-success
 * status and deserialize the body with Newtonsoft.Json. They wrap transport errors as
 * JallanorApiHttpException and JSON errors as JallanorApiDeserializationException. The second
 * submit posts a UserPrediction and returns a CrowdsLine. It checks the status itself, so a 400
 * can pass the server's message on to the caller.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Jallanor.Data.Models;
using System.Text;
using Jallanor.Data.Models.V2;

namespace Jallanor.Data.Services.Api
{
    public class PredictionService : IPredictionService
    {
        readonly HttpClient _client;
        public PredictionService(HttpClient client)
        {
            // Dispose is empty, so the injected client is never disposed here.
            _client = client;
        }
        public void Dispose()
        {
        }
        public async Task<IEnumerable<Prediction>> GetPredictions(CancellationToken token, string apiAccessToken)
        {
            try
            {
                var uri = $"predictions/latest";
                var httpRequestMessage = new JallanorHttpRequestMessage(HttpMethod.Get, uri, apiAccessToken);
                var response = await _client.SendAsync(httpRequestMessage, token);
                response.EnsureSuccessStatusCode();
                var json = await response.Content.ReadAsStringAsync();
                // predictions/latest yields Prediction objects, while predictions/recent below
                // yields ContestGame objects, so the two reads are not interchangeable.
                var predictions = JsonConvert.DeserializeObject<IEnumerable<Prediction>>(json);
                return predictions;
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

        public async Task<IEnumerable<ContestGame>> GetUserProfilePredictions(CancellationToken token, string apiAccessToken)
        {
            try
            {
                var uri = $"predictions/recent";
                var httpRequestMessage = new JallanorHttpRequestMessage(HttpMethod.Get, uri, apiAccessToken);
                var response = await _client.SendAsync(httpRequestMessage, token);
                response.EnsureSuccessStatusCode();
                var json = await response.Content.ReadAsStringAsync();
                var predictions = JsonConvert.DeserializeObject<IEnumerable<ContestGame>>(json);
                return predictions;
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

        public async Task<PredictionResult> MakePrediction(string apiAccessToken, Prediction prediction)
        {
            try
            {
                var uri = $"predictions";
                var httpRequestMessage = new JallanorHttpRequestMessage(HttpMethod.Post, uri, apiAccessToken);
                // The prediction is serialized with default Newtonsoft settings and posted as a
                // UTF-8 JSON body.
                httpRequestMessage.Content = new StringContent(JsonConvert.SerializeObject(prediction),
                    Encoding.UTF8, "application/json");
                // No CancellationToken is passed, so the caller cannot cancel this post.
                var response = await _client.SendAsync(httpRequestMessage);
                response.EnsureSuccessStatusCode();
                var json = await response.Content.ReadAsStringAsync();
                var predictionResult = JsonConvert.DeserializeObject<PredictionResult>(json);
                return predictionResult;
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
        /// <summary>
        /// Overload resolution picks this method when the argument's static type is UserPrediction;
        /// it posts to predictions/new rather than predictions.
        /// </summary>
        public async Task<CrowdsLine> MakePrediction(string apiAccessToken, UserPrediction prediction)
        {
            try
            {
                var uri = $"predictions/new";
                var httpRequestMessage = new JallanorHttpRequestMessage(HttpMethod.Post, uri, apiAccessToken);
                httpRequestMessage.Content = new StringContent(JsonConvert.SerializeObject(prediction),
                    Encoding.UTF8, "application/json");
                var response = await _client.SendAsync(httpRequestMessage);
                // The status is checked by hand instead of with EnsureSuccessStatusCode, so the
                // body of a failed response can still be read.
                if (response.IsSuccessStatusCode)
                {
                    var json = await response.Content.ReadAsStringAsync();
                    var crowdsLine = JsonConvert.DeserializeObject<CrowdsLine>(json);
                    return crowdsLine;
                }
                // A 400 carries the server's message under ApiError.Prediction. Any other
                // non-success status throws a plain JallanorApiException.
                if (response.StatusCode == HttpStatusCode.BadRequest)
                {
                    var json = await response.Content.ReadAsStringAsync();
                    // If the 400 body fails to parse, JsonException is raised, and the caller then
                    // gets JallanorApiDeserializationException rather than the prediction error.
                    var errorResponse = JsonConvert.DeserializeObject<JallanorHttpResponseMessage>(json);
                    throw new JallanorApiException((int)ApiError.Prediction, errorResponse.Message);
                }
                // Reached for any other non-success status, such as 401 or 500; the response body
                // is not read.
                throw new JallanorApiException();
            }
            catch (HttpRequestException ex)
            {
                throw new JallanorApiHttpException(ex);
            }
            catch (JsonException ex)
            {
                throw new JallanorApiDeserializationException(ex);
            }
            catch 
            {
                // Anything not matched by the two catches above is rethrown unchanged, keeping its
                // original stack trace.
                throw;
            }
        }


    }
}
