/*
 * HTTP transport to the panel: every request is a POST to the root path of the base address, with
 * a plain-text body that names the operation, such as Config, States or LastEventID. Typed reads
 * go through a generic helper that throws on non-OK statuses and empty bodies and deserializes the
 * XML body into the requested model. Command sends wrap the status and body in a Response without
 * throwing. Events are read in two steps: GetLastEventsId returns an integer id, which GetEvents
 * then puts into its Events request. The client owns its HttpClient and disposes it.
 */
using dralaria.driver.rubezh_r3.module.api.models;

using Microsoft.Extensions.Logging;

using System.Net;
using System.Net.Http;
using System.Text;
using System.Xml.Serialization;

namespace dralaria.driver.rubezh_r3.module.api.transport;
internal class RubezhClient : IRubezhHttpClient, IDisposable
{
    private readonly ILogger _logger;
    private readonly HttpClient _client;

    /// <summary>
    /// BaseAddress is set here, before any request, because HttpClient refuses changes to it once a
    /// request has been sent; baseUrl must be an absolute URI or the Uri constructor throws.
    /// </summary>
    public RubezhClient(ILogger<RubezhClient> logger, HttpClient client, string baseUrl)
    {
        _logger = logger;
        _client = client;
        _client.BaseAddress = new Uri(baseUrl);
    }

    public async ValueTask<Config> GetConfiguration(CancellationToken token)
    {
        return await sendRequest<Config>("Config",token);
    }
    public async ValueTask<ZoneStates> GetZoneState(CancellationToken token)
    {
        return await sendRequest<ZoneStates>("ZoneStates", token);
    }
    public async ValueTask<States> GetState(CancellationToken token)
    {
        return await sendRequest<States>("States", token);
    }
    public ValueTask<DeviceRegistry?> GetDeviceRegistry(CancellationToken token) 
        => sendRequest<DeviceRegistry?>("DeviceRegistry", token);

    private async ValueTask<T> sendRequest<T>(string action, CancellationToken token)
    {
        _logger.LogTrace(DriverConstants.LogID,"{0} request", action);

        // The action name is the whole request body, sent as UTF-8 plain text by StringContent's
        // defaults.
        StringContent content = new(action);
        using HttpResponseMessage response = await _client.PostAsync("/", content, token);

        // Only 200 counts as success; any other code, including other 2xx codes, throws with the
        // status attached.
        if (response.StatusCode != System.Net.HttpStatusCode.OK)
        {
            _logger.LogError(DriverConstants.LogID,"{Action} request isn't completed {StatusCode}", action, response.StatusCode);
            throw new HttpRequestException($"{action} request isn't completed", null, response.StatusCode);
        }

        byte[] results = await response.Content.ReadAsByteArrayAsync(token);


        // The body is decoded as UTF-8 regardless of any charset the response declares.
        string xmlString = Encoding.UTF8.GetString(results);

        // GetString never returns null for an array, so this check catches a zero-length body.
        if(string.IsNullOrEmpty(xmlString))
        {
            _logger.LogError(DriverConstants.LogID,"{Action} response is empty", action);
            throw new NullReferenceException($"{action} response is empty");
        }

        XmlSerializer serilazer= new(typeof(T));
        using StringReader reader = new(xmlString);
        // Malformed XML, or a root element that does not match T, makes Deserialize throw
        // InvalidOperationException, which is not caught here.
        object? config = serilazer.Deserialize(reader);
        // The pattern test also rejects a null result, so this helper never returns null to its
        // callers.
        if (config is T configResult)
        {
            return configResult;
        }
        _logger.LogError(DriverConstants.LogID,"{Action} deserialization failed", action);
        throw new NullReferenceException($"{action} deserialization failed");
        
    }

    /// <summary>
    /// Unlike the typed reads, a failed command does not throw; callers must inspect StatusCode or
    /// ErrorMessage on the returned Response.
    /// </summary>
    public async ValueTask<Response> SendCommand(StringContent content, CancellationToken token)
    {
        return await sendRequest(content, token);
    }
    private async ValueTask<Response> sendRequest(StringContent content, CancellationToken token)
    {
        string url = "/";
        using HttpResponseMessage response = await _client.PostAsync(url, content, token);

        if (response.StatusCode != System.Net.HttpStatusCode.OK)
        {
            string message=$"Request isn't completed. Status code: {response.StatusCode}";
            _logger.LogError(DriverConstants.LogID, message);
            return new Response()
            {
                StatusCode =(int)response.StatusCode,
                Data="",
                ErrorMessage =message,
            };
        }

        string result = await response.Content.ReadAsStringAsync(token);

        return new Response()
        {
            StatusCode =(int)response.StatusCode,
            Data = result,
            ErrorMessage = "",
        };

    }
    
    public void Dispose()
        => _client.Dispose();

    public async ValueTask<int> GetLastEventsId(CancellationToken token)
    {
        _logger.LogTrace(DriverConstants.LogID, "Last Event Id request");

        string url = "/";

        StringContent content = new("LastEventID");
        using HttpResponseMessage response = await _client.PostAsync(url, content, token);

        if (response.StatusCode != System.Net.HttpStatusCode.OK)
        {
            _logger.LogError(DriverConstants.LogID,"GetLastEvensId isn't completed. Status code: {0}", response.StatusCode);
            throw new HttpRequestException("GetLastEvensId isn't completed", null, response.StatusCode);
        }

        string result = await response.Content.ReadAsStringAsync(token);
                      

        // int.TryParse with default settings allows surrounding whitespace and a sign, so a body
        // of "1523\r\n" yields 1523, while an XML or empty body fails.
        if(!int.TryParse(result, out int lastId))
        {
            _logger.LogError(DriverConstants.LogID,"Last event Id isn't int");
            throw new NullReferenceException($"Last event Id isn't int");
        }
        return lastId;
    }
    public async ValueTask<Events> GetEvents(int lastId, CancellationToken token)
    {
        _logger.LogTrace(DriverConstants.LogID, "Get events request");
         
        string url = "/";

        // With lastId 42 the body becomes Events:42:0.
        StringContent content = new($"Events:{lastId}:0");
        using HttpResponseMessage response = await _client.PostAsync(url, content, token);

        if (response.StatusCode != System.Net.HttpStatusCode.OK)
        {
            _logger.LogError(DriverConstants.LogID,"Get events request isn't completed. Status code: {0}", response.StatusCode);
            throw new HttpRequestException("Get events request isn't completed", null, response.StatusCode);
        }

        byte[] results = await response.Content.ReadAsByteArrayAsync(token);
        string result = Encoding.UTF8.GetString(results, 0, results.Length);

        XmlSerializer serializer = new(typeof(Events));
        // Pre-set so that if deserialization throws and the error is only logged below, the method
        // still returns an empty Events rather than null.
        Events events = new();
        // An empty body means there are no new events, and the method returns an empty list
        // instead of throwing.
        if(result==string.Empty)
        {
            _logger.LogTrace(DriverConstants.LogID, "There are no new events");
            return new Events();
        }
        using(TextReader reader=new StringReader(result))
        {
            try
            {
                events = (Events)serializer.Deserialize(reader);
            }
            catch (Exception ex)
            {
                _logger.LogWarning(DriverConstants.LogID, "Deserializing events error: {0}", ex);
            }
        }

        // Reached only when Deserialize itself returns null, since a thrown error leaves the
        // pre-set empty instance in place.
        if(events == null)
        {
            _logger.LogError(DriverConstants.LogID, "Events is null");
            throw new NullReferenceException("Events is null");
        }
        return events;
    }
}
