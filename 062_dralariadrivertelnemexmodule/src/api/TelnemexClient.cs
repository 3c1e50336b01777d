/*
 * Sends HTTP GET requests to the acrc.aspx endpoint of a device server, where each public method
 * only picks the query string, and turns the XML reply into an Acrc object. A query-only relative
 * URI keeps the base path and replaces only the query. An empty query requests the base address as
 * is. Non-success status codes and replies carrying a Blackbox error become exceptions, so callers
 * only ever receive error-free results.
 */
using dralaria.driver.telnemex.module.models;
using dralaria.driver.telnemex.module.models.api_models;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using dralaria.driver.telnemex.module.models.exceptions;

namespace dralaria.driver.telnemex.module.api;

public class TelnemexClient : IDisposable
{
    private readonly HttpClient _httpClient;
    private bool _disposed;

    public TelnemexClient(ConnectionSettings connectionSettings)
    {
        _httpClient = new HttpClient
        {
            BaseAddress = new Uri($"http://{connectionSettings.Ip}:{connectionSettings.Port}/bb/acrc.aspx")
        };
    }

    public Task<Acrc?> GetAlarmList(CancellationToken token) => sendRequest("", token);

    /// <summary>
    /// The timestamp has seven fractional-second digits and no offset or time-zone marker, so the
    /// server reads it without knowing its DateTime Kind.
    /// </summary>
    public Task<Acrc?> GetAlarmList(DateTime from, CancellationToken token) =>
        sendRequest($"?from={from:yyyy-MM-ddTHH:mm:ss.fffffff}", token);

    public Task<Acrc?> GetAlarmInfo(string alarmId, CancellationToken token) =>
        sendRequest($"?action=alarminfo&id={alarmId}&profile=1", token);

    public Task<Acrc?> GetDevicesInfo(CancellationToken token) => sendRequest("?action=current_state", token);

    private async Task<Acrc?> sendRequest(string query, CancellationToken token)
    {
        var response = await _httpClient.GetAsync(query, token);
        // Throws HttpRequestException on a non-2xx status before any XML parsing is tried.
        response.EnsureSuccessStatusCode();
        var stream = await response.Content.ReadAsStreamAsync();
        var serializer = new XmlSerializer(typeof(Acrc));
        var acrc = (Acrc?)serializer.Deserialize(stream);
        // A non-null Error element means the server reported a failure inside an otherwise
        // successful response; it is raised as ServerException instead of being returned.
        if (acrc!.Blackbox.Error != null)
        {
            throw new ServerException(acrc!.Blackbox.Error);
        }

        return acrc;
    }

    public void Dispose()
    {
        // The flag makes repeated Dispose calls do nothing after the first.
        if (!_disposed)
        {
            _httpClient.Dispose();
            _disposed = true;
        }
    }
}
