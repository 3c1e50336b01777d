/*
 * Adds a bearer token to each outgoing request unless the request is marked anonymous. It logs in
 * once under a lock and reuses the cached token until a 401 answer clears it. A second handler
 * wraps the first and gives it its own certificate check.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Text.Json.Serialization;
using System.Net.Http.Json;

namespace dralaria.driver.paxton.module.handlers;

/// <summary>
/// Signs the client's requests with the server's bearer token, which it takes with the user's name and password
/// from "/api/v1/authorization/tokens" and takes again once the server refuses it.
/// </summary>
public class BearerTokenHandler(string username, string password) : DelegatingHandler
{
    /// <summary>
    /// Setting this option to true on a request sends it without an Authorization header and
    /// without logging in.
    /// </summary>
    public static readonly HttpRequestOptionsKey<bool> Anonymous = new("anonymous");

    /// <summary>
    /// Has one permit, so concurrent requests without a token log in only once.
    /// </summary>
    private readonly SemaphoreSlim _lock = new(1, 1);
    private string? _token;

    private class TokenResponse
    {
        [JsonPropertyName("access_token")]
        public string AccessToken { get; set; } = string.Empty;
    }

    protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
        if (request.Options.TryGetValue(Anonymous, out var anonymous) && anonymous)
        {
            return await base.SendAsync(request, cancellationToken);
        }
        // The login path replaces the request's path and keeps its scheme, host and port, so the
        // request URI must be absolute.
        request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", await token(request.RequestUri!, cancellationToken));
        var response = await base.SendAsync(request, cancellationToken);
        if (response.StatusCode == HttpStatusCode.Unauthorized)
        {
            // The 401 answer is still returned unchanged; only the next request logs in again.
            _token = null;
        }
        return response;
    }

    private async Task<string> token(Uri requestUri, CancellationToken cancellationToken)
    {
        await _lock.WaitAsync(cancellationToken);
        try
        {
            // Checked again inside the lock, so requests that waited behind a login reuse its
            // token.
            if (_token is not null) return _token;
            var login = new HttpRequestMessage(HttpMethod.Post, new Uri(requestUri, "/api/v1/authorization/tokens"))
            {
                Content = new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    ["username"] = username,
                    ["password"] = password,
                    ["grant_type"] = "password",
                }),
            };
            // Goes straight to the inner handler, because calling this handler's own SendAsync
            // would re-enter token() and wait forever on the one-permit lock.
            var response = await base.SendAsync(login, cancellationToken);
            if (!response.IsSuccessStatusCode)
            {
                throw new UnauthorizedAccessException($"Login of \"{username}\" refused: {(int)response.StatusCode}");
            }
            // A body that reads as null throws here and leaves the token unset.
            return _token = (await response.Content.ReadFromJsonAsync<TokenResponse>(cancellationToken))!.AccessToken;
        }
        finally
        {
            _lock.Release();
        }
    }
}

/// <summary>
/// The token handler over a connection that accepts the server's own certificate.
/// </summary>
public class BearerTokenHandlerWithCustomValidation : DelegatingHandler
{
    public BearerTokenHandlerWithCustomValidation(BearerTokenHandler bearerTokenHandler) : base(bearerTokenHandler)
    {
        // ??= keeps an inner handler that is already set. Only a missing one is replaced, with a
        // handler whose callback accepts any server certificate.
        bearerTokenHandler.InnerHandler ??= new HttpClientHandler { ServerCertificateCustomValidationCallback = HttpClientHandler.DangerousAcceptAnyServerCertificateValidator };
    }
}
