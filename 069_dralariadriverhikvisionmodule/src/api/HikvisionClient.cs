using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using dralaria.driver.hikvision.module.models;

namespace dralaria.driver.hikvision.module.api;

/// <summary>
/// JSON over HTTP to the receiver at the connection's address, answering its authentication challenge
/// with the login and password.
/// </summary>
public sealed class HikvisionClient : IDisposable
{
    private readonly HttpClient _client;

    public HikvisionClient(ConnectionSettings connectionSettings)
    {
        var handler = new HttpClientHandler { Credentials = new NetworkCredential(connectionSettings.Login, connectionSettings.Password) };
        _client = new HttpClient(handler) { BaseAddress = new Uri($"http://{connectionSettings.Ip}:{connectionSettings.Port}") };
    }

    /// <summary>
    /// Sends the body as JSON and reads the answer as T; an error status throws with the status the
    /// receiver gives.
    /// </summary>
    public async Task<T> SendRequest<T>(HttpMethod method, string url, object? body, CancellationToken token)
    {
        using var request = new HttpRequestMessage(method, url);
        if (body is not null)
            request.Content = JsonContent.Create(body, body.GetType());

        using var response = await _client.SendAsync(request, token);
        if (!response.IsSuccessStatusCode)
        {
            var text = await response.Content.ReadAsStringAsync(token);
            var status = text.StartsWith('{') ? JsonSerializer.Deserialize<ResponseStatus>(text) : null;
            throw new HttpRequestException($"{(int)response.StatusCode} {status?.StatusString ?? response.ReasonPhrase}: {status?.ErrorMsg}", null, response.StatusCode);
        }

        return (await response.Content.ReadFromJsonAsync<T>(token))!;
    }

    public void Dispose() => _client.Dispose();
}
