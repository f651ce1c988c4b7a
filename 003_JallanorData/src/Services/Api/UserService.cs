/*
 * Handles account and leaderboard calls against the Jallanor API: getting tokens (Authenticate,
 * Login, Register), profile reads, avatar uploads, username checks, password reset and
 * leaderboards. The read methods share one pattern. They build a relative URI, attach the access
 * token when one is needed, send, fail on a non-success status and deserialize the body with
 * Newtonsoft.Json. Authenticate, Login and Register instead retry up to five times with a growing
 * delay. GetLeaderboard keeps a CancellationTokenSource in a field so each call cancels the one
 * before it; the other methods share no state beyond the HttpClient.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Newtonsoft.Json;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Jallanor.Data.Models;
using Jallanor.Data.Models.V2;

namespace Jallanor.Data.Services.Api
{

    /// <summary>
    /// Each call sends one request through the shared HttpClient. Most failures are wrapped as
    /// JallanorApiHttpException or JallanorApiDeserializationException. Several reads return null on
    /// a 401 instead of throwing.
    /// </summary>
    public class UserService : IUserService
    {
        readonly HttpClient _client;
        public UserService(HttpClient client)
        {
            // Dispose below is empty, so the injected client stays owned by its creator.
            _client = client;
        }
        public void Dispose()
        {
        }
        /// <summary>
        /// Shared across GetLeaderboard calls, it holds the source for the most recent leaderboard
        /// request so the next call can cancel it. The field is not cleared when a request
        /// completes, so a later call may cancel a source whose request has already finished, which
        /// then has no effect.
        /// </summary>
        CancellationTokenSource _CancellationTokenSource;
        public async Task<DailyLeaderboard> GetLeaderboard(CancellationToken cancellationToken, string apiAccessToken)
        {
            //Cancel our previous task request, if necessary
            if (_CancellationTokenSource != null)
            {
                // If the earlier request is still waiting on SendAsync, it ends with
                // OperationCanceledException. The catches below do not wrap that, so the earlier
                // caller sees a cancellation rather than null or a Jallanor exception.
                _CancellationTokenSource.Cancel();
            }
            //Create a new tokensource for the new Cancellable task
            _CancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            try
            {
                var uri = $"leaderboard/daily";
                var httpRequestMessage = new JallanorHttpRequestMessage(HttpMethod.Get, uri, apiAccessToken);
                var response = await _client.SendAsync(httpRequestMessage, _CancellationTokenSource.Token);
                response.EnsureSuccessStatusCode();
                var json = await response.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<DailyLeaderboard>(json);
            }
            catch (HttpRequestException ex)
            {
                // EnsureSuccessStatusCode puts the numeric status in the exception message, so a
                // 401 is detected by its text and answered with null, leaving callers to check for
                // null; any other failure is wrapped.
                if (ex.Message.Contains("401"))
                {
                    return null;
                }
                throw new JallanorApiHttpException(ex);
            }
            catch (JsonException ex)
            {
                throw new JallanorApiDeserializationException(ex);
            }
        }

        public async Task<string> GetLeaderboardMessage(string apiAccessToken)
        {
            try
            {
                var uri = $"leaderboard/message";
                var httpRequestMessage = new JallanorHttpRequestMessage(HttpMethod.Get, uri, apiAccessToken);
                // This overload sends without a CancellationToken; the overload below makes the
                // same request with one.
                var response = await _client.SendAsync(httpRequestMessage);
                response.EnsureSuccessStatusCode();
                var json = await response.Content.ReadAsStringAsync();
                // The body is expected to be a JSON string literal, and deserializing it as string
                // unwraps its quotes and escapes.
                return JsonConvert.DeserializeObject<string>(json);
            }
            catch (HttpRequestException ex)
            {
                if (ex.Message.Contains("401"))
                {
                    return null;
                }
                throw new JallanorApiHttpException(ex);
            }
            catch (JsonException ex)
            {
                throw new JallanorApiDeserializationException(ex);
            }
        }
        public async Task<string> GetLeaderboardMessage(CancellationToken cancellationToken, string apiAccessToken)
        {
            try
            {
                var uri = $"leaderboard/message";
                var httpRequestMessage = new JallanorHttpRequestMessage(HttpMethod.Get, uri, apiAccessToken);
                var response = await _client.SendAsync(httpRequestMessage, cancellationToken);
                response.EnsureSuccessStatusCode();
                var json = await response.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<string>(json);
            }
            catch (HttpRequestException ex)
            {
                if (ex.Message.Contains("401"))
                {
                    return null;
                }
                throw new JallanorApiHttpException(ex);
            }
            catch (JsonException ex)
            {
                throw new JallanorApiDeserializationException(ex);
            }
        }
        public async Task<string> Authenticate(string facebookAccessToken)
        {
            // Up to five attempts are made. Each failed attempt increments retryCount, records a
            // wrapped exception and waits retryCount / 2 whole seconds. Integer division turns
            // that into 0, 1, 1, 2 and 2 seconds for attempts one to five, so the last wait
            // happens even though no attempt follows it.
            var retryCount = 0;
            JallanorApiException exception = null;

            while (retryCount < 5)
            {
                try
                {
                    // No API access token is attached, because this call is the one that obtains
                    // it.
                    var uri = $"token?fb_access_token={facebookAccessToken}";
                    var httpRequestMessage = new JallanorHttpRequestMessage(HttpMethod.Get, uri);
                    var response = await _client.SendAsync(httpRequestMessage);
                    response.EnsureSuccessStatusCode();
                    var json = await response.Content.ReadAsStringAsync();
                    // Success returns straight out of the loop, with the JSON string body
                    // deserialized to a plain string.
                    return JsonConvert.DeserializeObject<string>(json);
                }
                catch (HttpRequestException ex)
                {
                    retryCount++;
                    exception = new JallanorApiHttpException(ex);
                }
                catch (JsonSerializationException ex)
                {
                    // Only JsonSerializationException lands here; a JsonReaderException from
                    // malformed JSON falls to the general catch below and is reported as an
                    // unknown error.
                    retryCount++;
                    exception = new JallanorApiDeserializationException(ex);
                }
                catch (Exception ex)
                {
                    // This also catches the TaskCanceledException raised by a client timeout, so
                    // timeouts are retried like other failures.
                    retryCount++;
                    exception = new JallanorApiException("Unknown error.", ex);
                }

                //retry more slowly each time.
                await Task.Delay(TimeSpan.FromSeconds(retryCount / 2));
            }
            // Every catch sets exception, so after five failures the caller receives the error
            // from the last attempt.
            if (exception != null)
            {
                throw exception;
            }
            throw new JallanorApiException("Api exceeded retry count.");
        }

        public async Task<User> GetUser(string apiAccessToken)
        {
            try
            {

                var uri = $"profile";
                var httpRequestMessage = new JallanorHttpRequestMessage(HttpMethod.Get, uri, apiAccessToken);

                // No CancellationToken is taken, so the caller cannot cancel this request.
                var response = await _client.SendAsync(httpRequestMessage);
                response.EnsureSuccessStatusCode();
                var json = await response.Content.ReadAsStringAsync();
                var user = JsonConvert.DeserializeObject<User>(json);

                return user;
            }
            catch (HttpRequestException ex)
            {
                if (ex.Message.Contains("401"))
                {
                    return null;
                }
                throw new JallanorApiHttpException(ex);
            }
            catch (JsonException ex)
            {
                throw new JallanorApiDeserializationException(ex);
            }
        }

        public async Task<UserProfile> GetUserProfile(CancellationToken cancellationToken, string apiAccessToken)
        {
            try
            {
                // Unlike GetUser, which reads profile into a User, this reads users/profile/async
                // into a UserProfile and honours the caller's token.
                var uri = $"users/profile/async";
                var httpRequestMessage = new JallanorHttpRequestMessage(HttpMethod.Get, uri, apiAccessToken);

                var response = await _client.SendAsync(httpRequestMessage, cancellationToken);
                response.EnsureSuccessStatusCode();
                var json = await response.Content.ReadAsStringAsync();
                UserProfile userprofile = JsonConvert.DeserializeObject<UserProfile>(json);
                return userprofile;
            }
            catch (HttpRequestException ex)
            {
                if (ex.Message.Contains("401"))
                {
                    return null;
                }
                throw new JallanorApiHttpException(ex);
            }
            catch (JsonException ex)
            {
                throw new JallanorApiDeserializationException(ex);
            }
        }

        public async Task UploadPhoto(CancellationToken cancellationToken, Stream photoStream, string apiAccessToken)
        {

            try
            {
                var uri = $"profile/uploadavatar";
                var mpContent = new MultipartFormDataContent();
                // StreamContent reads photoStream from its current position when the request is
                // sent, so the stream must stay open and be positioned at the start of the photo
                // until SendAsync completes.
                var scContent = new StreamContent(photoStream);
                mpContent.Add(scContent);
                var httpRequestMessage = new JallanorHttpRequestMessage(HttpMethod.Post, uri, apiAccessToken);
                httpRequestMessage.Content = mpContent;
                var response = await _client.SendAsync(httpRequestMessage, cancellationToken);
                // Only the response status is checked; the response body is ignored and nothing is
                // returned.
                response.EnsureSuccessStatusCode();
            }
            catch (HttpRequestException ex)
            {
                throw new JallanorApiHttpException(ex);
            }
        }

        public async Task UploadPhoto(CancellationToken cancellationToken, MemoryStream photoStream, string apiAccessToken)
        {

            try
            {
                // A caller whose argument is statically a MemoryStream gets this overload instead
                // of the Stream one above.
                var uri = $"profile/uploadavatar";
                var httpRequestMessage = new JallanorHttpRequestMessage(HttpMethod.Post, uri, apiAccessToken);

                // ToArray copies the whole buffer regardless of the stream's Position, so a stream
                // that was just written needs no rewinding, unlike with the Stream overload.
                var content = new ByteArrayContent(photoStream.ToArray());
                // The multipart boundary is a fixed string rather than one generated for each
                // request.
                var multiPartFormDataContent = new MultipartFormDataContent("---8d0f01e6b3b5dafaaadaada")
                {
                    content
                };
                httpRequestMessage.Content = multiPartFormDataContent;
                var response = await _client.SendAsync(httpRequestMessage, cancellationToken);
                response.EnsureSuccessStatusCode();
            }
            catch (HttpRequestException ex)
            {
                throw new JallanorApiHttpException(ex);
            }
        }

        public async Task<string> CheckAvailability(CancellationToken cancellationToken, string firstname, string lastname, string username)
        {
            try
            {
                // Each of the three values is URL-encoded, so spaces or ampersands in a name
                // cannot break the query; no access token is sent.
                var uri = $"users/checkusernameavailability?username={WebUtility.UrlEncode(username)}&firstname={WebUtility.UrlEncode(firstname)}&lastname={WebUtility.UrlEncode(lastname)}";
                var httpRequestMessage = new JallanorHttpRequestMessage(HttpMethod.Get, uri);

                var response = await _client.SendAsync(httpRequestMessage, cancellationToken);
                // Any non-success status returns null rather than throwing; a success returns the
                // deserialized string.
                if (response.IsSuccessStatusCode)
                {
                    var json = await response.Content.ReadAsStringAsync();
                    var availability = JsonConvert.DeserializeObject<string>(json);
                    return availability.ToString();
                }
                else
                {
                    return null;
                }
            }
            catch (HttpRequestException ex)
            {
                if (ex.Message.Contains("401"))
                {
                    return null;
                }
                throw new JallanorApiHttpException(ex);
            }
            catch (JsonException ex)
            {
                throw new JallanorApiDeserializationException(ex);
            }
        }

        public async Task<IEnumerable<User>> GetLeaderboards(CancellationToken cancellationToken, string apiAccessToken, bool byAccuracy, int page, int count)
        {
            try
            {
                // Concatenation renders the bool as True or False, so page 2, count 20 and
                // byAccuracy true give leaderboard?page=2&pageSize=20&byAccuracy=True.
                var uri = "leaderboard?page=" + page + "&pageSize=" + count + "&byAccuracy=" + byAccuracy;
                var httpRequestMessage = new JallanorHttpRequestMessage(HttpMethod.Get, uri, apiAccessToken);

                var response = await _client.SendAsync(httpRequestMessage, cancellationToken);
                response.EnsureSuccessStatusCode();
                var json = await response.Content.ReadAsStringAsync();
                var users = JsonConvert.DeserializeObject<IEnumerable<User>>(json);
                return users;
            }
            catch (HttpRequestException ex)
            {
                if (ex.Message.Contains("401"))
                {
                    return null;
                }
                throw new JallanorApiHttpException(ex);
            }
            catch (JsonException ex)
            {
                throw new JallanorApiDeserializationException(ex);
            }
        }

        public async Task<AccessTokenResult> Login(TokenRequest tokenRequest)
        {
            // Login retries like Authenticate, up to five attempts, but a 400 ends the loop at
            // once and a fifth failure breaks before waiting.
            var retryCount = 0;
            JallanorApiException exception = null;

            while (retryCount < 5)
            {
                try
                {
                    // The token request is posted as a UTF-8 JSON body serialized with default
                    // Newtonsoft settings.
                    var httpRequestMessage = new JallanorHttpRequestMessage(HttpMethod.Post, "token/withSource");
                    httpRequestMessage.Content = new StringContent(JsonConvert.SerializeObject(tokenRequest),
                        Encoding.UTF8, "application/json");
                    var response = await _client.SendAsync(httpRequestMessage);
                    if (response.IsSuccessStatusCode)
                    {
                        var json = await response.Content.ReadAsStringAsync();
                        return JsonConvert.DeserializeObject<AccessTokenResult>(json);
                    }
                    else if (response.StatusCode == HttpStatusCode.BadRequest)
                    {
                        var json = await response.Content.ReadAsStringAsync();
                        // The 400 body is parsed as AccessTokenResult and its Message becomes the
                        // exception text; if parsing throws, the catches below record that error
                        // and the loop carries on retrying instead of stopping.
                        var result = JsonConvert.DeserializeObject<AccessTokenResult>(json);
                        exception = new JallanorApiException((int)ApiError.NoNetwork, result.Message);
                        // Setting retryCount to 5 together with break skips both the delay and any
                        // further attempts.
                        retryCount = 5;
                        break;
                    }
                    // Other non-success statuses use up an attempt without setting an exception.
                    // If all five attempts end this way, a plain JallanorApiException is thrown.
                    retryCount++;
                }
                catch (HttpRequestException ex)
                {
                    retryCount++;
                    exception = new JallanorApiHttpException(ex);
                }
                catch (JsonSerializationException ex)
                {
                    retryCount++;
                    exception = new JallanorApiDeserializationException(ex);
                }
                catch (Exception ex)
                {
                    retryCount++;
                    exception = new JallanorApiException(ex);
                }
                // Breaking here skips the wait after the fifth failure. When every attempt fails,
                // the waits are 0, 1, 1 and 2 seconds, and then the loop stops.
                if (retryCount == 5) break;
                //retry more slowly each time.
                await Task.Delay(TimeSpan.FromSeconds(retryCount / 2));
            }
            throw exception ?? new JallanorApiException();
        }

        /// <summary>
        /// The \A and \Z anchors make the whole input match; Register applies the pattern with
        /// IgnoreCase, so upper-case letters are accepted although the classes list only lower
        /// case.
        /// </summary>
        public const string EmailPattern = @"\A(?:[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?)\Z";

        public async Task<AccessTokenResult> Register(string email, string password, string confirmPassword, string username,
            string firstName = "", string lastName = "", string gender = "", RegistrationSource registrationSource = RegistrationSource.Mobile, string registrationSourceId = "")
        {
            var retryCount = 0;
            JallanorApiException exception = null;
            // All validation runs before any request, in a fixed order, and the first failing rule
            // throws with a readable message tagged ApiError.NoNetwork. For example, empty names
            // throw before the email is looked at, and the password abc fails the length rule
            // before the match check.
            if (string.IsNullOrEmpty(firstName))
            {
                throw new JallanorApiException((int)ApiError.NoNetwork, "First name is required.");
            }
            if (string.IsNullOrEmpty(lastName))
            {
                throw new JallanorApiException((int)ApiError.NoNetwork, "Last name is required.");
            }
            if (string.IsNullOrEmpty(username))
            {
                throw new JallanorApiException((int)ApiError.NoNetwork, "Username is required.");
            }
            if (string.IsNullOrEmpty(email))
            {
                throw new JallanorApiException((int)ApiError.NoNetwork, "Email is required.");
            }
            if (!Regex.IsMatch(email, EmailPattern, RegexOptions.IgnoreCase))
                throw new JallanorApiException((int)ApiError.NoNetwork, "Please enter a valid email address");
            if (string.IsNullOrEmpty(password))
            {
                throw new JallanorApiException((int)ApiError.NoNetwork, "Password is required.");
            }
            // A password of exactly 4 characters passes, while 3 or fewer throw.
            if (password.Length < 4)
            {
                throw new JallanorApiException((int)ApiError.NoNetwork, "Password must be at least 4 characters long.");
            }
            if (password != confirmPassword)
            {
                throw new JallanorApiException((int)ApiError.NoNetwork, "Passwords must match.");
            }
            while (retryCount < 5)
            {
                try
                {
                    // The body is form-URL-encoded with each text value escaped; a null gender is
                    // passed as null, which string.Format renders as empty, and registrationSource
                    // is sent as its integer value.
                    string body = string.Format("email={0}&password={1}&username={2}&firstName={3}&lastName={4}&gender={5}&registrationSource={6}&registrationSourceId={7}",
                        WebUtility.UrlEncode(email), WebUtility.UrlEncode(password),
                        WebUtility.UrlEncode(username), WebUtility.UrlEncode(firstName), WebUtility.UrlEncode(lastName),
                        gender != null ? WebUtility.UrlEncode(gender) : gender, (int)registrationSource, WebUtility.UrlEncode(registrationSourceId));
                    var httpRequestMessage = new JallanorHttpRequestMessage(HttpMethod.Post, "users");
                    httpRequestMessage.Content = new StringContent(body, Encoding.UTF8, "application/x-www-form-urlencoded");

                    var result = await _client.SendAsync(httpRequestMessage);

                    if (result.IsSuccessStatusCode)
                    {
                        var json = await result.Content.ReadAsStringAsync();
                        return JsonConvert.DeserializeObject<AccessTokenResult>(json);
                    }
                    // On a 400 the exception carries the response's ReasonPhrase, not text from
                    // the body.
                    if (result.StatusCode == HttpStatusCode.BadRequest)
                    {
                        var json = await result.Content.ReadAsStringAsync();
                        
                        exception = new JallanorApiException((int)ApiError.NoNetwork, result.ReasonPhrase);
                        retryCount = 5;
                        break;
                    }
                    // Other non-success statuses use up an attempt without recording an exception;
                    // if every attempt ends that way, a plain JallanorApiException is thrown at
                    // the end.
                    retryCount++;
                }
                catch (HttpRequestException ex)
                {
                    retryCount++;
                    exception = new JallanorApiHttpException(ex);
                }
                catch (JsonSerializationException ex)
                {
                    retryCount++;
                    exception = new JallanorApiDeserializationException(ex);
                }
                catch (Exception ex)
                {
                    retryCount++;
                    exception = new JallanorApiException(ex);
                }
                //retry more slowly each time.
                await Task.Delay(TimeSpan.FromSeconds(retryCount / 2));
            }
            // Unlike Login there is no break before the delay, so the fifth failure still waits 5
            // / 2 = 2 seconds before this throw, while a 400 breaks out without waiting.
            throw exception ?? new JallanorApiException();
        }

        public async Task RequestResetPasswordCode(string email)
        {
            try
            {
                // Sent without an access token, with the email URL-encoded.
                var uri = $"users/resetpassword?email={WebUtility.UrlEncode(email)}";
                var httpRequestMessage = new JallanorHttpRequestMessage(HttpMethod.Get, uri);

                var result = await _client.SendAsync(httpRequestMessage);
                // A 400 is checked before EnsureSuccessStatusCode so the server's message can be
                // read from the body and raised as a RequestPasswordReset error; any other
                // non-success status throws below and is wrapped as JallanorApiHttpException.
                if (result.StatusCode == HttpStatusCode.BadRequest)
                {
                    var json = await result.Content.ReadAsStringAsync();
                    
                    // This method has no JsonException catch, so a 400 body that cannot be parsed
                    // reaches the caller as the raw Newtonsoft exception.
                    var errorResponse = JsonConvert.DeserializeObject<JallanorHttpResponseMessage>(json);
                    throw new JallanorApiException((int)ApiError.RequestPasswordReset, errorResponse.Message);
                }
                result.EnsureSuccessStatusCode();
            }
            catch (HttpRequestException ex)
            {
                throw new JallanorApiHttpException(ex);
            }
        }

        public async Task RequestResetPassword(string email, string code, string password, string confirmPassword)
        {
            try
            {
                // Email, code and new password all travel URL-encoded in the query string of a
                // POST that has no body.
                var uri = "users/newpassword?" +
                          $"email={WebUtility.UrlEncode(email)}&code={WebUtility.UrlEncode(code)}&password={ WebUtility.UrlEncode(password)}";

                var httpRequestMessage = new JallanorHttpRequestMessage(HttpMethod.Post, uri);

                var result = await _client.SendAsync(httpRequestMessage);
                // Error handling is the same as in RequestResetPasswordCode, but a 400 is reported
                // under RequestNewPasswordReset.
                if (result.StatusCode == HttpStatusCode.BadRequest)
                {
                    var json = await result.Content.ReadAsStringAsync();
                    var errorResponse = JsonConvert.DeserializeObject<JallanorHttpResponseMessage>(json);
                    throw new JallanorApiException((int)ApiError.RequestNewPasswordReset, errorResponse.Message);
                }
                result.EnsureSuccessStatusCode();
            }
            catch (HttpRequestException ex)
            {
                throw new JallanorApiHttpException(ex);
            }
        }
    }
}
