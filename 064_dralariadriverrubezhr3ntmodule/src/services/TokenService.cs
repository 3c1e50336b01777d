/*
 * Caches a bearer token and renews it through a JSON login request when it is missing or near
 * expiry. Callers go through GetAccessTokenAsync, which serializes access with a semaphore, and a
 * successful renewal also installs the token as the client's default Authorization header.
 */
using dralaria.driver.rubezh_r3_nt.module.models;
using Microsoft.Extensions.Logging;
using System.Net.Http.Headers;
using System.Net.Http.Json;

namespace dralaria.driver.rubezh_r3_nt.module.services;

public class TokenService : ITokenService
{
    private readonly ILogger _logger;
    private readonly string _login;
    private readonly string _password;
    /// <summary>
    /// With a single slot, one caller at a time checks and renews the token, so concurrent callers
    /// do not each log in.
    /// </summary>
    private readonly SemaphoreSlim _semaphore = new(1, 1);

    private string? _accessToken;
    private DateTime _accessExpiration;

    public TokenService(string login, string password, ILogger<TokenService> logger)
    {
        _login = login;
        _password = password;
        _logger = logger;
    }

    private async Task<InternalAuthResponse?> RefreshTokenAsync(HttpClient client, CancellationToken token)
    {
        try
        {
            var req = new InternalAuthRequest(_login, _password);

            using var authResult = await client.PostAsJsonAsync("auth_tokens/jwt", req, token);

            // Failures are logged in the catch below and then rethrown.
            if (!authResult.IsSuccessStatusCode) throw new Exception("Auth has failed");

            var authResponse = await authResult.Content.ReadFromJsonAsync<InternalAuthResponse>(token);

            if (string.IsNullOrEmpty(authResponse!.AccessToken)) throw new Exception("Auth has failed");

            _accessToken = authResponse.AccessToken;
            _accessExpiration = authResponse.AccessExpiration;

            // Setting the header on the passed client means every later request on that client
            // carries the new token.
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", _accessToken);

            return authResponse;
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Exception occurred during token refresh.");
            throw;
        }
    }

    public async Task<string> GetAccessTokenAsync(HttpClient client, CancellationToken token)
    {
        await _semaphore.WaitAsync(token);
        try
        {
            // Renews when fewer than 110 seconds remain: a token expiring at 12:00:00 and checked
            // at 11:58:15 has 105 seconds left, so it is renewed.
            if (_accessToken == null || _accessExpiration - DateTime.Now < TimeSpan.FromSeconds(110))
                await RefreshTokenAsync(client, token);

            return _accessToken ?? throw new InvalidOperationException("Access token is null.");
        }
        finally
        {
            _semaphore.Release();
        }
    }
}
