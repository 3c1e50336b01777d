/*
 * Talks to the supervisor: Connect logs in and opens the event socket, after which the device and
 * panel calls send JSON requests and map the answers. Every call goes through send, which builds
 * the address from _baseUri and returns the body or the error as an ApiResult. read deserializes
 * the body to T, while command keeps only success and error. The HTTP handler and the web socket
 * share one cookie container, which is how the login session carries over. Calls made before
 * Connect fail with "Not connected".
 */
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json;
using dralaria.driver.oblerex.module.consts;
using dralaria.driver.oblerex.module.services.api.interfaces;
using dralaria.driver.oblerex.module.services.api.models;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace dralaria.driver.oblerex.module.services.api;

/// <summary>
/// Client of the supervisor: requests are JSON over HTTP(S) under /api, with the session cookie
/// that the login sets; events come over the web socket /api/events opened with the same cookie.
/// </summary>
internal class SprvsrPlusApi : ISprvsrPlusApi
{
    /// <summary>
    /// _cookies is set by its field initializer before this body runs, so the handler gets the
    /// container. With ValidateCertificate false, any server certificate is accepted; with it true,
    /// the default check applies.
    /// </summary>
    public SprvsrPlusApi(ILogger logger, IOptions<OblerexOptions> options)
    {
        _logger = logger;
        _validate = options.Value.ValidateCertificate;
        _client = new HttpClient(new HttpClientHandler
        {
            CookieContainer = _cookies,
            ServerCertificateCustomValidationCallback = _validate ? null : (_, _, _, _) => true
        });
    }

    public async Task<ApiResult<ClientWebSocket>> Connect(ConnectionSettings settings, CancellationToken token)
    {
        _logger.LogDebug(DriverConsts.LogId, "{0}: Connect. Settings: {1}", nameof(SprvsrPlusApi), settings);
        var secure = settings.SecureConnection ? "s" : "";
        try
        {
            // The trailing slash matters: new Uri(_baseUri, "devices/focus") gives
            // .../api/devices/focus, while without the slash the relative path would replace api.
            _baseUri = new Uri($"http{secure}://{settings.Address}:{settings.Port}/api/");
            // Login comes first, and the cookie it sets is what the socket sends, so a failed
            // login returns before any socket is opened.
            var login = await send(HttpMethod.Post, "login", new LoginRequestData(settings.UserName, settings.Password), token);
            if (!login.Success)
                return new(false, null, login.Error);

            _webSocket = new ClientWebSocket();
            _webSocket.Options.Cookies = _cookies;
            if (!_validate)
                _webSocket.Options.RemoteCertificateValidationCallback = (_, _, _, _) => true;
            await _webSocket.ConnectAsync(new Uri($"ws{secure}://{settings.Address}:{settings.Port}/api/events"), token);
            return new(true, _webSocket);
        }
        catch (Exception e) when (e is UriFormatException or WebSocketException)
        {
            // Only a bad URI or a socket failure becomes a failed result here; cancellation and
            // other exceptions reach the caller.
            return new(false, null, e.Message);
        }
    }

    public Task<ApiResult<OblerexDeviceAdvancedResponse[]>> GetDevices(CancellationToken token)
        => read<OblerexDeviceAdvancedResponse[]>(HttpMethod.Get, "devices", null, token);

    public Task<ApiResult> Focus(DeviceRequestData data, CancellationToken token)
        => command("devices/focus", data, token);

    public Task<ApiResult> OutputActivation(DeviceRequestData data, CancellationToken token)
        => command("devices/output-activation", data, token);

    public Task<ApiResult> OutputPassivation(DeviceRequestData data, CancellationToken token)
        => command("devices/output-passivation", data, token);

    public Task<ApiResult<OblerexDeviceResponse>> GetAnalogueValueRequest(DeviceRequestData data, CancellationToken token)
        => read<OblerexDeviceResponse>(HttpMethod.Post, "devices/analogue-value", data, token);

    public Task<ApiResult<OblerexDeviceResponse>> GetDamperStatusInfo(DeviceRequestData data, CancellationToken token)
        => read<OblerexDeviceResponse>(HttpMethod.Post, "devices/damper-status", data, token);

    public Task<ApiResult<OblerexPanelResponse[]>> GetPanels(CancellationToken token)
        => read<OblerexPanelResponse[]>(HttpMethod.Get, "panels", null, token);

    public Task<ApiResult> Reset(PanelRequestData data, CancellationToken token)
        => command("panels/reset", data, token);

    public Task<ApiResult> Alarm(PanelRequestData data, CancellationToken token)
        => command("panels/alarm", data, token);

    public Task<ApiResult> SilenceBuzzer(PanelRequestData data, CancellationToken token)
        => command("panels/silence-buzzer", data, token);

    public Task<ApiResult> SilenceAlarm(PanelRequestData data, CancellationToken token)
        => command("panels/silence-alarm", data, token);

    public Task<ApiResult> Evacuation(PanelRequestData data, CancellationToken token)
        => command("panels/evacuation", data, token);

    /// <summary>
    /// The socket is disposed only if Connect created one, and disposing the client also disposes
    /// its handler.
    /// </summary>
    public void Dispose()
    {
        _webSocket?.Dispose();
        _client.Dispose();
    }

    /// <summary>
    /// The answer body is dropped, so only success and error reach the caller.
    /// </summary>
    private async Task<ApiResult> command(string path, object data, CancellationToken token)
    {
        var result = await send(HttpMethod.Post, path, data, token);
        return new(result.Success, result.Error);
    }

    private async Task<ApiResult<T>> read<T>(HttpMethod method, string path, object? data, CancellationToken token)
    {
        var result = await send(method, path, data, token);
        // A body that is not valid JSON for T throws JsonException, which read does not catch.
        return result.Success ? new(true, JsonSerializer.Deserialize<T>(result.Data!)) : new(false, default, result.Error);
    }

    /// <summary>
    /// An answer other than 2xx, or no answer at all, gives a failed result with its reason.
    /// </summary>
    private async Task<ApiResult<string>> send(HttpMethod method, string path, object? data, CancellationToken token)
    {
        // _baseUri is set only by Connect, so every call before Connect fails here without sending
        // a request.
        if (_baseUri is null)
            return new(false, null, "Not connected");
        using var request = new HttpRequestMessage(method, new Uri(_baseUri, path));
        // GET calls pass null and go without a body; other calls send data as UTF-8 JSON.
        if (data is not null)
            request.Content = new StringContent(JsonSerializer.Serialize(data), Encoding.UTF8, "application/json");
        try
        {
            using var response = await _client.SendAsync(request, token);
            // The body is read and logged even for a failed status, so its text ends up in the
            // error.
            var body = await response.Content.ReadAsStringAsync(token);
            _logger.LogTrace(DriverConsts.LogId, "{0}: {1} {2} answered {3}\n{4}", nameof(SprvsrPlusApi), method, path,
                (int)response.StatusCode, body);
            // For example, a 401 with reason Unauthorized and an empty body gives "401
            // Unauthorized." once Trim drops the trailing space.
            return response.IsSuccessStatusCode
                ? new(true, body)
                : new(false, null, $"{(int)response.StatusCode} {response.ReasonPhrase}. {body}".Trim());
        }
        catch (HttpRequestException e)
        {
            // Network failures become failed results. A timeout surfaces as a cancellation and
            // propagates.
            return new(false, null, e.Message);
        }
    }

    private readonly ILogger _logger;
    private readonly bool _validate;
    private readonly CookieContainer _cookies = new();
    private readonly HttpClient _client;
    /// <summary>
    /// Null until Connect builds it; send checks it to tell whether Connect has run.
    /// </summary>
    private Uri? _baseUri;
    private ClientWebSocket? _webSocket;
}
