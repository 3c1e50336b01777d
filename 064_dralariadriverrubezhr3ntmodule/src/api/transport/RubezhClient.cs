/*
 * Wraps an HttpClient for a Rubezh REST API; every method sends a relative path, which relies on
 * the HttpClient's BaseAddress. All calls except GetConfigurationAsync first pass the HttpClient
 * to ITokenService.GetAccessTokenAsync and ignore its result. GET calls go through SendRequest,
 * which turns a non-200 status, an empty body or null JSON into an exception. GetCommandAsync
 * instead posts JSON and reports failure inside a CommandResult rather than throwing.
 */
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using Microsoft.Extensions.Logging;
using dralaria.driver.rubezh_r3_nt.module.api.models;
using dralaria.driver.rubezh_r3_nt.module.models;
using dralaria.driver.rubezh_r3_nt.module.services;

namespace dralaria.driver.rubezh_r3_nt.module.api.transport;

internal class RubezhClient : IRubezhHttpClient
{
    private readonly ILogger _logger;
    private readonly HttpClient _client;
    private readonly ITokenService _tokenService;

    /// <summary>
    /// Not used to build requests here; it is exposed so callers can key stored state by server.
    /// </summary>
    public string BaseUrl { get; }

    public RubezhClient(ILogger<RubezhClient> logger, ITokenService tokenService, HttpClient client,
        string baseUrl, string addr, int port)
    {
        _logger = logger;
        _client = client;
        _tokenService = tokenService;
        BaseUrl = baseUrl;
    }

    public async ValueTask<IReadOnlyCollection<Device>> GetDevicesAsync(string projectUid, CancellationToken token)
    {
        await _tokenService.GetAccessTokenAsync(_client, token);

        var action = $"projects/{projectUid}/devices";
        return await SendRequest<IReadOnlyCollection<Device>>(action, token);
    }

    public async ValueTask<IReadOnlyCollection<Region>> GetRegionsAsync(string projectUid, CancellationToken token)
    {
        await _tokenService.GetAccessTokenAsync(_client, token);

        var action = $"projects/{projectUid}/regions";
        return await SendRequest<IReadOnlyCollection<Region>>(action, token);
    }
    public async ValueTask<CommandResult> GetCommandAsync(RegionRequest request, CancellationToken token)
    {
        await _tokenService.GetAccessTokenAsync(_client, token);

        const string action = "issues";
        // Serialized with default System.Text.Json options, so property names are written as
        // declared on RegionRequest.
        var json = JsonSerializer.Serialize(request);
        var jsonContent = new StringContent(json, Encoding.UTF8, "application/json");

        using var response = await _client.PostAsync(action, jsonContent, token);
        // Only 200 counts as success: any other status, including other 2xx codes, returns that
        // code with empty Data. Transport errors still throw.
        if (response.StatusCode != System.Net.HttpStatusCode.OK)
        {
            var message = $"Request isn't completed. Status code: {response.StatusCode}";
            _logger.LogError(DriverConstants.LogID, message);
            return new CommandResult
            {
                StatusCode = (int)response.StatusCode,
                Data = "",
                Message = message
            };
        }

        var responseString = await response.Content.ReadAsStringAsync(token);
        return new CommandResult
        {
            StatusCode = (int)response.StatusCode,
            Data = responseString,
            Message = ""
        };
    }

    public async ValueTask<GetEventResponse> GetEventAsync(GetEventRequest request, CancellationToken token)
    {
        await _tokenService.GetAccessTokenAsync(_client, token);

        var parameters = string.Empty;
        if (request.OccurredAfter != null)
        {
            // Converted to UTC before formatting, e.g. 12:30:00.5 at +03:00 is sent as
            // 09:30:00.500Z.
            var dateTimeUtc = request.OccurredAfter.Value.ToUniversalTime();
            // Without a cursor no query string is added, so events are requested unfiltered.
            parameters = $"?receivedAfter={dateTimeUtc:yyyy-MM-ddTHH:mm:ss.fffZ}";
        }

        var action = $"events{parameters}";
        return await SendRequest<GetEventResponse>(action, token);
    }

    public async ValueTask<GetConfigurationResponse> GetConfigurationAsync(CancellationToken token)
    {
        const string action = "projects/active";
        return await SendRequest<GetConfigurationResponse>(action, token);
    }

    public async ValueTask<IReadOnlyCollection<Project>> GetProjectsAsync(CancellationToken token)
    {
        await _tokenService.GetAccessTokenAsync(_client, token);
        
        const string action = "projects";
        return await SendRequest<IReadOnlyCollection<Project>>(action, token);
    }

    private async Task<T> SendRequest<T>(string action, CancellationToken token)
    {
        using var response = await _client.GetAsync(action, token);
        // Any status other than 200 throws HttpRequestException carrying the status code.
        if (response.StatusCode != System.Net.HttpStatusCode.OK)
        {
            _logger.LogError(DriverConstants.LogID, "{Action} request isn't completed {StatusCode}", action,
                response.StatusCode);
            throw new HttpRequestException($"{action} request isn't completed", null, response.StatusCode);
        }

        var responseString = await response.Content.ReadAsStringAsync();
        if (string.IsNullOrEmpty(responseString))
        {
            _logger.LogError(DriverConstants.LogID, "{Action} response is empty", action);
            // An empty body surfaces as NullReferenceException rather than as an HTTP error.
            throw new NullReferenceException($"{action} response is empty");
        }

        // Default options match JSON names case-sensitively to the model properties. A JSON null
        // literal becomes ArgumentException, while malformed JSON throws JsonException from the
        // serializer.
        return JsonSerializer.Deserialize<T>(responseString)
               ?? throw new ArgumentException("Invalid JSON structure");
    }

    public void Dispose()
    {
        // The injected HttpClient is disposed here, so it cannot be used after this client is
        // disposed.
        _client.Dispose();
    }
}
