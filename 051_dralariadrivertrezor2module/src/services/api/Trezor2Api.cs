/*
 * Talks to the Trezor2 REST service over one HttpClient using bearer tokens. LoginAsync must run
 * first, because it sets the base URL and stores the credentials and token that later requests
 * reuse. Reads and command posts go through SendWithRetryAsync. That method refreshes a token that
 * is close to expiry, sends with a 30 second limit linked to the caller's token, and on 401 or 403
 * logs in again and retries once. Mode changes use their own 120 second path, and the health check
 * sends no token.
 */
using dralaria.driver.trezor2.module.services.api.models;
using Microsoft.Extensions.Logging;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.trezor2.module.services.api
{
    /// <summary>
    /// HTTP client for Trezor2 LinkExpress REST API on port :9443.
    /// </summary>
    internal class Trezor2Api : ITrezor2Api, IDisposable
    {
        #region Const

        // Default timeout
        private const int HTTP_TIMEOUT_SEC = 30;

        // Mode change are slow operation (up to 60s sometimes)
        const int MODE_CHANGE_TIMEOUT_SEC = 120;

        /// <summary>
        /// Shared by every serialize and deserialize call in this class; server property names bind
        /// regardless of letter case.
        /// </summary>
        private static readonly JsonSerializerOptions JSON_OPTS = new()
        {
            PropertyNameCaseInsensitive = true
        };

        #endregion

        #region Private Members

        private readonly HttpClient _http;
        private readonly ILogger _logger;

        // Authorization
        private string _baseUrl = "";
        /// <summary>
        /// Kept from the last LoginAsync so that ReLoginAsync can sign in again without the caller.
        /// </summary>
        private string _username = "";
        private string _password = "";
        private string? _token;
        /// <summary>
        /// Only meaningful once _token is set; it comes from the login response, or is set to one
        /// hour after login if the response value does not parse.
        /// </summary>
        private DateTimeOffset _tokenExpires;

        // Check if the token is about to expire
        private bool IsTokenExpiringSoon => _token is not null
            && DateTimeOffset.UtcNow >= _tokenExpires.AddMinutes(-1);

        #endregion

        #region CTOR

        public Trezor2Api(HttpClient http, ILogger<Trezor2Api> logger)
        {
            _http = http;
            // The client-wide timeout is raised to the 120 second mode-change limit so it never
            // cuts ChangeModeAsync short; other calls narrow this to 30 seconds through
            // CreateTimeoutSource.
            _http.Timeout = TimeSpan.FromSeconds(MODE_CHANGE_TIMEOUT_SEC);
            _logger = logger;
        }

        #endregion

        #region Authorization

        /// <inheritdoc />
        public async Task LoginAsync(string baseUrl, string username, string password, CancellationToken token)
        {
            // Every path is appended with a leading slash, so a base of "x/" would otherwise give
            // "x//v1/login".
            _baseUrl = baseUrl.TrimEnd('/');
            _username = username;
            _password = password;

            var request = new LoginRequest(username, password);
            using var loginCts = CreateTimeoutSource(token);
            using var response = await _http.PostAsJsonAsync($"{_baseUrl}/v1/login", request, JSON_OPTS, loginCts.Token);
            response.EnsureSuccessStatusCode();

            // The body read is bound only to the caller's token. An empty or JSON null body
            // throws, and _token keeps its previous value.
            var login = await response.Content.ReadFromJsonAsync<LoginResponse>(JSON_OPTS, token)
                ?? throw new InvalidOperationException("Login response is null");

            _token = login.Token;

            // Parse ISO 8601 with UTC offset: "2006-01-02T15:04:05Z" or "2006-01-02T15:04:05+01:00"
            if (DateTimeOffset.TryParse(TruncateSubSeconds(login.Expires), out var parsed))
                _tokenExpires = parsed;
            else
                _tokenExpires = DateTimeOffset.UtcNow.AddHours(1);

            _logger.LogInformation(Consts.LOG_ID, "Logged in, token expires at {Expires}", _tokenExpires);
        }

        #endregion

        #region Public Methods

        /// <inheritdoc />
        public async Task<SchemeResponse> GetSchemeAsync(CancellationToken token)
        {
            return await AuthenticatedGetAsync<SchemeResponse>("/v1/scheme", token);
        }

        /// <inheritdoc />
        public async Task<ApiCircle> GetCircleAsync(string circleId, CancellationToken token)
        {
            return await AuthenticatedGetAsync<ApiCircle>($"/v1/scheme/circle/{Uri.EscapeDataString(circleId)}", token);
        }

        /// <inheritdoc />
        public async Task<CommandResponse> RunCommandAsync(string circleId, int deviceId, string commandName, object[] inArgs, CancellationToken token)
        {
            // A null argument list is sent as an empty array.
            var request = new CommandRequest(circleId, deviceId, commandName, inArgs ?? []);
            return await AuthenticatedPostAsync<CommandRequest, CommandResponse>("/v1/commands", request, token);
        }

        /// <inheritdoc />
        public async Task<EventsResponse> GetEventsAsync(DateTimeOffset begin, DateTimeOffset end, string lang, CancellationToken token)
        {
            // Round-trip format keeps the offset and fractional seconds; the values are escaped so
            // the "+" of an offset survives inside the query.
            var path = $"/v1/events?begin={Uri.EscapeDataString(begin.ToString("o"))}&end={Uri.EscapeDataString(end.ToString("o"))}&lang={Uri.EscapeDataString(lang)}";
            return await AuthenticatedGetAsync<EventsResponse>(path, token);
        }

        /// <inheritdoc />
        public async Task<bool> HealthCheckAsync(CancellationToken token)
        {
            try
            {
                using var healthCts = CreateTimeoutSource(token);
                // No bearer header is attached, so this probe does not depend on the token; the
                // URL still uses the base set by LoginAsync.
                using var response = await _http.GetAsync($"{_baseUrl}/health", healthCts.Token);

                // True when server is reachable and respond, even with error codes like 400/401/404
                return response.StatusCode != (System.Net.HttpStatusCode)523;
            }
            catch (OperationCanceledException) when (token.IsCancellationRequested)
            {
                // Only cancellation from the caller propagates. When the 30 second limit fires,
                // the caller's token is not set, so the exception falls to the handler below and
                // the method returns false.
                throw;
            }

            // Network unreachable, connection refused, timeout, DNS failure
            catch (Exception ex)
            {
                _logger.LogWarning(Consts.LOG_ID, ex, "Health check request failed");
                return false;
            }
        }

        /// <inheritdoc />
        public async Task ChangeModeAsync(string action, string type, string id, CancellationToken token)
        {
            // The token is refreshed first if it is near expiry. This path has no re-login on 401
            // or 403, so EnsureSuccessStatusCode below throws for those statuses.
            await EnsureTokenAsync(token);

            var url = $"/v1/service/mode/{Uri.EscapeDataString(action)}/{Uri.EscapeDataString(type)}/{Uri.EscapeDataString(id)}";
            _logger.LogTrace(Consts.LOG_ID, "ChangeModeAsync GET {Path}", url);

            using var cts = CancellationTokenSource.CreateLinkedTokenSource(token);
            // The linked source lets this call outlive the shorter client timeout while still
            // honouring the caller's token. The HttpClient timeout is set to this same limit, and
            // other calls apply the shorter default themselves.
            cts.CancelAfter(TimeSpan.FromSeconds(MODE_CHANGE_TIMEOUT_SEC));

            using var request = new HttpRequestMessage(HttpMethod.Get, $"{_baseUrl}{url}");
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _token);

            using var response = await _http.SendAsync(request, cts.Token);
            // The status is logged before the success check, so failed mode changes still leave
            // their code in the log.
            _logger.LogInformation(Consts.LOG_ID, "ChangeModeAsync {Action}/{Type}/{Id} => {Status}", action, type, id, (int)response.StatusCode);
            response.EnsureSuccessStatusCode();
        }

        #endregion

        #region Private Methods

        private Task<T> AuthenticatedGetAsync<T>(string path, CancellationToken token)
            => SendWithRetryAsync<T>(HttpMethod.Get, path, null, token);

        /// <summary>
        /// The body is passed as a factory because a request message cannot be sent twice; the
        /// retry needs a fresh JsonContent.
        /// </summary>
        private Task<TResponse> AuthenticatedPostAsync<TRequest, TResponse>(string path, TRequest body, CancellationToken token)
            => SendWithRetryAsync<TResponse>(HttpMethod.Post, path, () => JsonContent.Create(body, options: JSON_OPTS), token);

        /// <summary>
        /// Returns the deserialized body of a successful response, using at most two sends. The
        /// second send happens only after a 401 or 403 and is rebuilt with the token from a new
        /// login. Any other failure status, or a second 401 or 403, throws from
        /// EnsureSuccessStatusCode, and a null body throws InvalidOperationException.
        /// </summary>
        private async Task<T> SendWithRetryAsync<T>(HttpMethod method, string path, Func<HttpContent>? createBody, CancellationToken token)
        {
            await EnsureTokenAsync(token);

            _logger.LogTrace(Consts.LOG_ID, "{Method} {Path}", method, path);

            using var request = new HttpRequestMessage(method, $"{_baseUrl}{path}");
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _token);
            if (createBody is not null) request.Content = createBody();

            using var sendCts = CreateTimeoutSource(token);
            var response = await _http.SendAsync(request, sendCts.Token);

            if (response.StatusCode is System.Net.HttpStatusCode.Unauthorized or System.Net.HttpStatusCode.Forbidden)
            {
                var status = (int)response.StatusCode;
                // Disposed here because the variable is reassigned below, and the using at the end
                // covers only the final response.
                response.Dispose();
                _logger.LogWarning(Consts.LOG_ID, "Got {Status} on {Method} {Path}, re-authenticating", status, method, path);
                await ReLoginAsync(token);

                using var retryRequest = new HttpRequestMessage(method, $"{_baseUrl}{path}");
                retryRequest.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _token);
                if (createBody is not null) retryRequest.Content = createBody();
                using var retryCts = CreateTimeoutSource(token);
                response = await _http.SendAsync(retryRequest, retryCts.Token);
            }

            using var result = response;
            result.EnsureSuccessStatusCode();
            return await result.Content.ReadFromJsonAsync<T>(JSON_OPTS, token)
                ?? throw new InvalidOperationException($"Null response from {method} {path}");
        }

        private async Task EnsureTokenAsync(CancellationToken token)
        {
            // Nothing happens while _token is null, so no login is attempted before LoginAsync has
            // set a token. Otherwise, a token within one minute of expiry triggers a full login
            // with the stored credentials.
            if (IsTokenExpiringSoon)
            {
                _logger.LogInformation(Consts.LOG_ID, "Token expiring soon, refreshing");
                await ReLoginAsync(token);
            }
        }

        private Task ReLoginAsync(CancellationToken token)
            => LoginAsync(_baseUrl, _username, _password, token);

        /// <summary>
        /// The caller must dispose the returned source. It cancels when the caller's token does, or
        /// after 30 seconds, whichever comes first.
        /// </summary>
        private static CancellationTokenSource CreateTimeoutSource(CancellationToken token)
        {
            var cts = CancellationTokenSource.CreateLinkedTokenSource(token);
            cts.CancelAfter(TimeSpan.FromSeconds(HTTP_TIMEOUT_SEC));
            return cts;
        }

        /// <summary>
        /// Truncates sub-second digits that exceed seven decimal places.
        /// </summary>
        /// <remarks>
        /// .NET since some version uses by default 7 decimal digits, 
        /// but Trezor return irrtional long (e.g. 9 digits).
        /// </remarks>
        private static string TruncateSubSeconds(string? timestamp)
        {
            // A null expiry becomes an empty string, which TryParse rejects, so LoginAsync falls
            // back to one hour.
            if (timestamp is null) return "";
            var dot = timestamp.IndexOf('.');
            if (dot < 0) return timestamp;
            var end = dot + 1;
            while (end < timestamp.Length && char.IsDigit(timestamp[end])) end++;
            // Example: "05.123456789+01:00" has its dot at index 2 and nine digits, so end is 12.
            // The span up to index 10 keeps "05.1234567", and "+01:00" is appended. Seven digits
            // or fewer return the input unchanged.
            return (end - dot - 1) > 7
                ? string.Concat(timestamp.AsSpan(0, dot + 8), timestamp.AsSpan(end))
                : timestamp;
        }

        /// <summary>
        /// Disposing the API also disposes the HttpClient it was given.
        /// </summary>
        public void Dispose() => _http.Dispose();

        #endregion
    }
}
