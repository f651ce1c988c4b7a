/*
 * Reads game data from the Jallanor API through an injected HttpClient: upcoming contest games
 * (all or for one league), a single game, a season's games and a season's tournament. Every method
 * follows the same path. It builds a relative URI, wraps it with the caller's access token in a
 * JallanorHttpRequestMessage, sends it, fails on a non-success status, then reads the body as a
 * string and deserializes it with Newtonsoft.Json. Transport and status failures are rethrown as
 * JallanorApiHttpException and JSON failures as JallanorApiDeserializationException. The only
 * state held is the client, so calls may come in any order.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json;
using System.Threading;
using System.Threading.Tasks;
using Jallanor.Data.Models;
using Jallanor.Data.Models.V2;
using AccessTokenResult = Jallanor.Data.Models.V2.AccessTokenResult;

namespace Jallanor.Data.Services.Api
{
    public class GameService : IGameService
    {
        readonly HttpClient _client;
        public GameService(HttpClient client)
        {
            // The client is stored as given and never disposed here, because Dispose below is
            // empty, so its lifetime stays with whoever created it.
            _client = client;
        }
        public void Dispose()
        {
        }

        public async Task<IEnumerable<ContestGame>> GetGameFeed(CancellationToken cancellationToken,
            string apiAccessToken)
        {
            try
            {
                var uri = $"games/upcoming";
                // The access token travels with each request message, and nothing on the shared
                // client is changed between calls.
                var httpRequestMessage = new JallanorHttpRequestMessage(HttpMethod.Get, uri, apiAccessToken);
                var response = await _client.SendAsync(httpRequestMessage, cancellationToken);
                // A non-success status throws HttpRequestException here, which the catch below
                // turns into JallanorApiHttpException; the body of an error response is never
                // read.
                response.EnsureSuccessStatusCode();
                var json = await response.Content.ReadAsStringAsync();
                // A body that is the JSON literal null yields a null sequence rather than an
                // exception.
                var games = JsonConvert.DeserializeObject<IEnumerable<ContestGame>>(json);
                return games;
            }
            catch (HttpRequestException ex)
            {
                // Only HttpRequestException and Newtonsoft JsonException, which covers reader and
                // serialization errors, are wrapped; cancellation through the token surfaces as
                // the usual OperationCanceledException, unwrapped.
                throw new JallanorApiHttpException(ex);
            }
            catch (JsonException ex)
            {
                throw new JallanorApiDeserializationException(ex);
            }
        }

        public async Task<IEnumerable<ContestGame>> GetGameFeed(CancellationToken cancellationToken, string apiAccessToken,
            GameLeague league)
        {
            try
            {
                // The league enum is sent as its integer value, so a league whose underlying value
                // is 2 yields games/upcoming/cached?league=2.
                var uri = $"games/upcoming/cached?league={(int)league}";
                var httpRequestMessage = new JallanorHttpRequestMessage(HttpMethod.Get, uri, apiAccessToken);
                var response = await _client.SendAsync(httpRequestMessage, cancellationToken);
                response.EnsureSuccessStatusCode();
                var json = await response.Content.ReadAsStringAsync();
                var games = JsonConvert.DeserializeObject<IEnumerable<ContestGame>>(json);
                return games;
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

        public async Task<ContestGame> GetGame(string apiAccessToken, int gameId)
        {
            try
            {
                var uri = $"game?id={gameId}";
                var httpRequestMessage = new JallanorHttpRequestMessage(HttpMethod.Get, uri, apiAccessToken);
                // This method takes no CancellationToken, so the request ends only by completing,
                // failing or hitting the client's timeout.
                var response = await _client.SendAsync(httpRequestMessage);
                response.EnsureSuccessStatusCode();
                var json = await response.Content.ReadAsStringAsync();
                var game = JsonConvert.DeserializeObject<ContestGame>(json);
                return game;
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

        public async Task<IEnumerable<Game>> GetGamesForSeason(CancellationToken token, string apiAccessToken, int seasonId)
        {
            try
            {
                var uri = $"games/feed?seasonId={seasonId}";
                var httpRequestMessage = new JallanorHttpRequestMessage(HttpMethod.Get, uri, apiAccessToken);
                var response = await _client.SendAsync(httpRequestMessage, token);
                response.EnsureSuccessStatusCode();
                var json = await response.Content.ReadAsStringAsync();
                // Season feed entries are deserialized as Game, not as ContestGame like the feed
                // methods above.
                var games = JsonConvert.DeserializeObject<IEnumerable<Game>>(json);
               
                return games;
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

        public async Task<Tournament> GetTournamentGames(CancellationToken cancellationToken, string apiAccessToken, int seasonId)
        {
            try
            {
                var uri = $"games/tournament/?seasonId={seasonId}";
                var httpRequestMessage = new JallanorHttpRequestMessage(HttpMethod.Get, uri, apiAccessToken);
                var response = await _client.SendAsync(httpRequestMessage, cancellationToken);
                response.EnsureSuccessStatusCode();
                var json = await response.Content.ReadAsStringAsync();
                // The whole response is read as one Tournament object rather than a list.
                var tournament = JsonConvert.DeserializeObject<Tournament>(json);
                return tournament;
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
