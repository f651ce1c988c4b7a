using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Jallanor.Data.Models;

namespace Jallanor.Data.Services.Api
{
    /// <summary>
    /// Handles contest based API calls.
    /// </summary>
    public class ContestService : IContestService, IDependency, IDisposable
    {

        /// <summary>
        /// This class never disposes the client; its lifetime belongs to whoever passed it in. The
        /// relative paths below resolve only against the client's BaseAddress.
        /// </summary>
        private readonly HttpClient _client;

        /// <summary>
        /// <see cref="IDisposable.Dispose"/>
        /// </summary>
        public void Dispose()
        {
        }
            /// <summary>
        /// Constructor used to create instance of <see cref="ContestService"/>
        /// </summary>
        /// <param name="client">Instance of <see cref="HttpClient"/></param>
        public ContestService(HttpClient client)
        {
            // A null client is not rejected here. It fails at the first SendAsync with a
            // NullReferenceException, which no catch below wraps.
            _client = client;
            
           
        }

        /// <summary>
        /// API wrapper for getting active contests for the game
        /// </summary>
        /// <param name="cancellationToken"><see cref="CancellationToken"/> object for Task Cancellation</param>
        /// <param name="apiAccessToken">AccessToken</param>
        /// <returns>Returns <see cref="IEnumerable{Contest}"/> </returns>
        public async Task<IEnumerable<Contest>> GetContests(CancellationToken cancellationToken, string apiAccessToken)
        {
            // A JSON null body returns null rather than an empty sequence.
            try
            {
                // 1. url
                var uri = string.Format("contest/list");

                // 2. build the request
                var request = new JallanorHttpRequestMessage(HttpMethod.Get, uri, apiAccessToken);

                // 3. send the request
                var response = await _client.SendAsync(request, cancellationToken);
                // Any non-2xx status, such as a 404 for an unknown contest, throws
                // HttpRequestException here, so the body is never deserialized.
                response.EnsureSuccessStatusCode();

                // 4. deserialize response
                return JsonConvert.DeserializeObject<IEnumerable<Contest>>(await response.Content.ReadAsStringAsync());
            }
            catch (HttpRequestException hre)
            {
                // Cancellation and HttpClient timeouts raise TaskCanceledException, which is not
                // caught and reaches the caller unwrapped.
                throw new JallanorApiHttpException(hre);
            }
            catch (JsonException jse)
            {
                // Any JSON error, including a body that is not JSON, is wrapped. Any other exception
                // from reading the body propagates as thrown.
                throw new JallanorApiDeserializationException(jse);
            }
        }

        /// <summary>
        /// API wrapper for getting specific contest detail for the game
        /// </summary>
        /// <param name="cancellationToken"><see cref="CancellationToken"/> object for Task Cancellation</param>
        /// <param name="apiAccessToken">AccessToken</param>
        /// <param name="contestId">Contes Id</param>
        /// <returns>Returns <see cref="Contest"/> </returns>
        public async Task<Contest> GetContest(CancellationToken cancellationToken, string apiAccessToken, int contestId)
        {
            // The contest id is sent as given, so zero or negative ids go to the server unchecked.
            try
            {
                // 1. url
                var uri = string.Format("contest?contestId={0}", contestId);

                // 2. build the request
                var request = new JallanorHttpRequestMessage(HttpMethod.Get, uri, apiAccessToken);

                // 3. send the request
                var response = await _client.SendAsync(request, cancellationToken);
                // A non-2xx status becomes JallanorApiHttpException through the catch below.
                response.EnsureSuccessStatusCode();

                // 4. deserialize response
                return JsonConvert.DeserializeObject<Contest>(await response.Content.ReadAsStringAsync());
            }
            catch (HttpRequestException hre)
            {
                // The inner HttpRequestException is kept for the status detail; cancellation
                // bypasses this catch.
                throw new JallanorApiHttpException(hre);
            }
            catch (JsonException jse)
            {
                // A JSON null body returns a null Contest instead of throwing.
                throw new JallanorApiDeserializationException(jse);
            }
        }

        /// <summary>
        /// API wrapper for getting specific contest details in specific format for the game
        /// </summary>
        /// <param name="cancellationToken"><see cref="CancellationToken"/> object for Task Cancellation</param>
        /// <param name="apiAccessToken">AccessToken</param>
        /// <param name="contestId">Contest Id</param>
        /// <returns>Returns <see cref="ContestDetailGames"/> </returns>
        public async Task<ContestDetailGames> GetContestsDetailsAndGames(CancellationToken cancellationToken, string apiAccessToken, int contestId)
        {
            // Same steps as GetContest. Only the path and result type differ.
            try
            {
                // 1. url
                var uri = string.Format("contest/details?contestId={0}", contestId);

                // 2. build the request
                var request = new JallanorHttpRequestMessage(HttpMethod.Get, uri, apiAccessToken);

                // 3. send the request
                var response = await _client.SendAsync(request, cancellationToken);
                // A failure status skips deserialization and is wrapped below.
                response.EnsureSuccessStatusCode();

                // 4. deserialize response
                return JsonConvert.DeserializeObject<ContestDetailGames>(await response.Content.ReadAsStringAsync());
            }
            catch (HttpRequestException hre)
            {
                // HttpRequestException from the send or the status check lands here.
                throw new JallanorApiHttpException(hre);
            }
            catch (JsonException jse)
            {
                // Only JSON errors are wrapped; other exception types pass through.
                throw new JallanorApiDeserializationException(jse);
            }
        }

        /// <summary>
        /// API wrapper for getting contest leaderboard for the game
        /// </summary>
        /// <param name="cancellationToken"><see cref="CancellationToken"/> object for Task Cancellation</param>
        /// <param name="apiAccessToken">AccessToken</param>
        /// <param name="contestId">Contest Id</param>
        /// <returns>Returns <see cref="ContestLeaderboard"/> </returns>
        public async Task<ContestLeaderboard> GetLeaderboard(CancellationToken cancellationToken, string apiAccessToken, int contestId)
        {
            // Same steps as GetContest, against the leaderboard path.
            try
            {
                // 1. url
                var uri = string.Format("contest/leaderboard?contestId={0}", contestId);

                // 2. build the request
                var request = new JallanorHttpRequestMessage(HttpMethod.Get, uri, apiAccessToken);

                // 3. send the request
                var response = await _client.SendAsync(request, cancellationToken);
                // A failure status skips deserialization and is wrapped below.
                response.EnsureSuccessStatusCode();

                // 4. deserialize response
                return JsonConvert.DeserializeObject<ContestLeaderboard>(await response.Content.ReadAsStringAsync());
            }
            catch (HttpRequestException hre)
            {
                // HttpRequestException from the send or the status check lands here.
                throw new JallanorApiHttpException(hre);
            }
            catch (JsonException jse)
            {
                // Only JSON errors are wrapped; other exception types pass through.
                throw new JallanorApiDeserializationException(jse);
            }
        }

        /// <summary>
        /// API wrapper for getting contest prizes for the game
        /// </summary>
        /// <param name="cancellationToken"><see cref="CancellationToken"/> object for Task Cancellation</param>
        /// <param name="apiAccessToken">AccessToken</param>
        /// <param name="contestId">Contest Id</param>
        /// <returns>Returns <see cref="ContestPrizeRules"/> </returns>
        public async Task<ContestPrizeRules> GetPrizesAndRules(CancellationToken cancellationToken, string apiAccessToken, int contestId)
        {
            // Same steps as GetContest, against the prizes and rules path.
            try
            {
                // 1. url
                var uri = string.Format("contest/prizesandrules?contestId={0}", contestId);

                // 2. build the request
                var request = new JallanorHttpRequestMessage(HttpMethod.Get, uri, apiAccessToken);

                // 3. send the request
                var response = await _client.SendAsync(request, cancellationToken);
                // A failure status skips deserialization and is wrapped below.
                response.EnsureSuccessStatusCode();

                // 4. deserialize response
                return JsonConvert.DeserializeObject<ContestPrizeRules>(await response.Content.ReadAsStringAsync());
            }
            catch (HttpRequestException hre)
            {
                // HttpRequestException from the send or the status check lands here.
                throw new JallanorApiHttpException(hre);
            }
            catch (JsonException jse)
            {
                // Only JSON errors are wrapped; other exception types pass through.
                throw new JallanorApiDeserializationException(jse);
            }
        }
    }
}
