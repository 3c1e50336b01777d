// Stand-in for the SSOI controller of driver 074 (see IntegralController.csproj), written from what the driver
// sends and parses: EnableExtendedInterface enables the extended interface for the session its ident names,
// GetDevicesList answers a session with the devices (ip, model, serial, class, active); a request without a
// session is refused. Events go to the driver's event server as SOAP 1.2 wsn Notify envelopes whose producer is
// this controller's address.
using System.Security;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace IntegralController;

public record Device(string Ip, string Model, string Serial, int DeviceClass)
{
    public bool Active { get; set; } = true;
}

public class Controller
{
    private readonly WebApplication _app;
    private readonly HttpClient _client = new();
    public int Port { get; private set; }
    public int EventPort { get; }
    public List<Device> Devices { get; } =
    [
        new("10.74.0.1", "Gate", "AC-01", 1), new("10.74.0.2", "Fire panel", "FA-02", 2), new("10.74.0.3", "Gas analyser", "GA-03", 3),
        new("10.74.0.4", "X-ray", "IS-04", 4), new("10.74.0.5", "Arch", "MD-05", 5), new("10.74.0.6", "Neutron probe", "NP-06", 6),
        new("10.74.0.7", "Portal", "RM-07", 7), new("10.74.0.8", "Vapour sensor", "SD-08", 8), new("10.74.0.9", "Video server", "VS-09", 9),
        new("10.74.0.10", "Vehicle scanner", "VI-10", 10)
    ];

    public Controller(int port, int eventPort)
    {
        EventPort = eventPort;
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
        _app = builder.Build();
        _app.MapPost("/extension", extension);
    }

    public async Task Start()
    {
        await _app.StartAsync();
        Port = new Uri(_app.Urls.First()).Port;
    }

    public Task WaitForShutdown() => _app.WaitForShutdownAsync();

    public Task Stop() => _app.StopAsync();

    private async Task<IResult> extension(HttpRequest request)
    {
        var body = JsonNode.Parse(await new StreamReader(request.Body).ReadToEndAsync());
        var ident = (string?)body?["ident"] ?? "";
        switch ((string?)body?["request"])
        {
            case "EnableExtendedInterface" when ident != "":
                Console.WriteLine($"extended interface enabled for session {ident}");
                return Results.Json(new { response = "ok" });
            case "GetDevicesList" when ident != "":
                lock (Devices)
                    return Results.Json(new
                    {
                        response = "ok",
                        data = Devices.Select(d => new { ip = d.Ip, model = d.Model, serial = d.Serial, deviceClass = d.DeviceClass, active = d.Active })
                    });
            case "GetDevicesList":
                return Results.Json(new { response = "no session" });
            default:
                return Results.Json(new { response = "unknown request" });
        }
    }

    /// <summary>
    /// Changes a device's activity and notifies it under the topic of device states.
    /// </summary>
    public async Task<bool> SetOnline(string ip, bool online)
    {
        if (Devices.FirstOrDefault(d => d.Ip == ip) is not { } device) return false;
        device.Active = online;
        await Notify("DeviceState", new() { ["ip"] = ip, ["online"] = online ? "true" : "false" });
        return true;
    }

    /// <summary>
    /// Posts one notification to the driver's event server; the topic is put after "tns1:Integral/".
    /// </summary>
    public async Task<string> Notify(string topic, Dictionary<string, string> items)
    {
        var source = items.Where(i => i.Key == "ip").Select(item);
        var data = items.Where(i => i.Key != "ip").Select(item);
        var xml = $"""
            <?xml version="1.0" encoding="UTF-8"?>
            <env:Envelope xmlns:env="http://www.w3.org/2003/05/soap-envelope" xmlns:wsnt="http://docs.oasis-open.org/wsn/b-2" xmlns:tt="http://www.onvif.org/ver10/schema">
            <env:Body><wsnt:Notify><wsnt:NotificationMessage>
            <wsnt:SubscriptionReference><wsnt:Address>http://127.0.0.1:{Port}/subscription</wsnt:Address></wsnt:SubscriptionReference>
            <wsnt:Topic Dialect="http://www.onvif.org/ver10/tev/topicExpression/ConcreteSet">tns1:Integral/{SecurityElement.Escape(topic)}</wsnt:Topic>
            <wsnt:ProducerReference><wsnt:Address>http://127.0.0.1:{Port}/extension</wsnt:Address></wsnt:ProducerReference>
            <wsnt:Message><tt:Message UtcTime="{DateTime.UtcNow:yyyy-MM-ddTHH:mm:ssZ}" PropertyOperation="Changed">
            <tt:Source>{string.Concat(source)}</tt:Source><tt:Data>{string.Concat(data)}</tt:Data>
            </tt:Message></wsnt:Message>
            </wsnt:NotificationMessage></wsnt:Notify></env:Body></env:Envelope>
            """;
        using var response = await _client.PostAsync($"http://127.0.0.1:{EventPort}/onvif/events/NotifyEvent",
            new StringContent(xml, Encoding.UTF8, "application/soap+xml"));
        return $"{(int)response.StatusCode} {await response.Content.ReadAsStringAsync()}";

        static string item(KeyValuePair<string, string> i) =>
            $"<tt:SimpleItem Name=\"{SecurityElement.Escape(i.Key)}\" Value=\"{SecurityElement.Escape(i.Value)}\"/>";
    }
}
