/*
 * Owns one gRPC channel to the Bastion server and the bearer token used on it. Configure must run
 * first: it replaces any previous channel and installs an interceptor that reads the token on
 * every call, so later logins and refreshes apply without rebuilding the channel.
 * EnsureAuthorizedAsync logs in when no token is held and refreshes one that is near expiry. Token
 * changes there and in InvalidateTokenAsync happen under a one-slot semaphore, so concurrent
 * callers cause a single login or refresh.
 */
using dralaria.driver.bastion3.module.consts;
using Grpc.Core;
using Grpc.Net.Client;
using TelnoLio.Taurus.Roles.BWebApi.Grpc.Services;
using Google.Protobuf.WellKnownTypes;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.bastion3.module.api;

public class BastionConnectionManager(ILogger<BastionConnectionManager> logger)
    : IBastionConnectionManager, IDisposable
{
    private readonly ILogger<BastionConnectionManager> _logger = logger;
    private string? _ip;
    private string? _user;
    private string? _password;
    private int _port;

    private GrpcChannel? _channel;
    private AuthorizationService.AuthorizationServiceClient? _authClient;

    private string? _accessToken;
    private DateTime _tokenExpiresAt = DateTime.MinValue;

    /// <summary>
    /// Throws until Configure has run.
    /// </summary>
    public GrpcChannel Channel => _channel ?? throw new InvalidOperationException("Channel is not configured.");
    /// <summary>
    /// This is true once Configure has run and a login has succeeded. It does not check expiry.
    /// </summary>
    public bool IsConnected => _channel != null && !string.IsNullOrEmpty(_accessToken);

    public void Configure(string ip, int port, string user, string password, bool useSsl, bool checkCertificate)
    {
        // The old channel's auth client goes with it and is rebuilt at the end of this method.
        if (_channel != null)
        {
            _channel.Dispose();
            _channel = null;
        }

        _ip = ip;
        _port = port;
        _user = user;
        _password = password;

        var scheme = useSsl ? "https" : "http";
        var address = $"{scheme}://{_ip}:{_port}";

        var channelCreds = useSsl ? ChannelCredentials.SecureSsl : ChannelCredentials.Insecure;
        // The interceptor runs on every call. While there is no token yet, as during the login
        // call itself, no header is added.
        var callCreds = CallCredentials.FromInterceptor((context, metadata) =>
        {
            if (!string.IsNullOrEmpty(_accessToken))
            {
                metadata.Add("authorization", "Bearer " + _accessToken);
            }
            return Task.CompletedTask;
        });

        var options = new GrpcChannelOptions
        {
            Credentials = ChannelCredentials.Create(channelCreds, callCreds)
        };

        if (useSsl && !checkCertificate)
        {
            var httpHandler = new HttpClientHandler();
            httpHandler.ServerCertificateCustomValidationCallback =
                HttpClientHandler.DangerousAcceptAnyServerCertificateValidator;
            options.HttpHandler = httpHandler;
        }

        if (!useSsl)
        {
            options.UnsafeUseInsecureChannelCallCredentials = true;
        }

        _channel = GrpcChannel.ForAddress(address, options);
        _authClient = new AuthorizationService.AuthorizationServiceClient(_channel);
    }

    /// <summary>
    /// Configure must have run first, otherwise _authClient is null and the call throws
    /// NullReferenceException.
    /// </summary>
    public async ValueTask EnsureAuthorizedAsync(CancellationToken token)
    {
        await _authLock.WaitAsync(token);
        try
        {
            // Если токен валиден (минус 5 минут запаса)
            if (!string.IsNullOrEmpty(_accessToken) && DateTime.UtcNow < _tokenExpiresAt.AddMinutes(-5))
            {
                return;
            }

            if (string.IsNullOrEmpty(_accessToken))
            {
                var req = new LoginRequest
                {
                    UserAndPassword = new UserAndPasswordAuthenticationParameters
                    {
                        User = _user,
                        Password = _password
                    }
                };
                var resp = await _authClient!.LoginAsync(req, cancellationToken: token);
                _accessToken = resp.AccessToken;
                // Timestamp.ToDateTime yields UTC, which matches the UtcNow comparison above.
                _tokenExpiresAt = resp.AccessTokenExpireTime.ToDateTime();

                _logger.LogInformation(Bastion3Consts.LOG_ID, "Logged in successfully. Token expires at {TokenExpiresAt}", _tokenExpiresAt.ToLocalTime());
            }
            else
            {
                // The interceptor sends the current token with this call, and the server exchanges
                // it for a new one.
                var resp = await _authClient!.RefreshTokenAsync(new Empty(), cancellationToken: token);
                _accessToken = resp.AccessToken;
                _tokenExpiresAt = resp.AccessTokenExpireTime.ToDateTime();
                _logger.LogDebug(Bastion3Consts.LOG_ID, "Token refreshed successfully. New expiration: {TokenExpiresAt}", _tokenExpiresAt.ToLocalTime());
            }
        }
        finally
        {
            _authLock.Release();
        }
    }

    /// <summary>
    /// This runs without the semaphore. The token is cleared even when the server call fails, so
    /// the next EnsureAuthorizedAsync logs in again.
    /// </summary>
    public async ValueTask LogoutAsync(CancellationToken token)
    {
        if (_authClient != null && !string.IsNullOrEmpty(_accessToken))
        {
            try
            {
                await _authClient.LogoutAsync(new Empty(), cancellationToken: token);
            }
            catch
            {
                // Игнорируем ошибки выхода
            }

            _accessToken = null;
        }
    }

    /// <summary>
    /// Clearing both fields sends the next EnsureAuthorizedAsync down the full login path instead
    /// of a refresh.
    /// </summary>
    public async ValueTask InvalidateTokenAsync(CancellationToken token = default)
    {
        await _authLock.WaitAsync(token);
        try
        {
            _accessToken = null;
            _tokenExpiresAt = DateTime.MinValue;
            _logger.LogWarning(Bastion3Consts.LOG_ID, "Local token forcefully invalidated (server rejected authorization).");
        }
        finally
        {
            _authLock.Release();
        }
    }

    public void Dispose()
    {
        _channel?.Dispose();
        _authLock.Dispose();
    }

    /// <summary>
    /// With a single slot, only one login, refresh or invalidation runs at a time, and waiting
    /// callers honor their cancellation token.
    /// </summary>
    private readonly SemaphoreSlim _authLock = new(1, 1);
}
