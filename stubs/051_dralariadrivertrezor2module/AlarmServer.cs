// Stand-in for the alarm system server: its login with expiring tokens, the scheme of circles,
// devices and ports, the event log read by time window, the health check and the mode service that
// enables and disables circles and devices, kept in memory. Every call but login and health takes
// the bearer token login hands out (else 401). A change on the input or by the mode service updates
// the scheme and logs the event the server reports for it.
using System.Net;
using System.Text.Json.Nodes;

public class AlarmServer(string username, string password)
{
    private class Device(string type, int ports)
    {
        public string Type = type;
        public bool Missing, Enabled = true, Tamper;
        public Dictionary<int, Dictionary<string, bool>> Ports = Enumerable.Range(1, ports).ToDictionary(p => p, _ => NewPort());
    }

    private class Circle
    {
        public string Status = "normal";
        public bool Enabled = true;
        public Dictionary<int, Device> Devices = new() { [1] = new("BIS-A", 2), [2] = new("IR-4", 1) };
    }

    private static Dictionary<string, bool> NewPort() => new() { ["alarm"] = false, ["fault"] = false, ["off"] = false, ["cable_break"] = false, ["cable_short_circuit"] = false };

    /// <summary>
    /// The port flag each input command sets, and the event type the server logs for it.
    /// </summary>
    private static readonly Dictionary<string, (string Flag, string Type)> PortCommands = new()
    {
        ["alarm"] = ("alarm", "alarm"), ["fault"] = ("fault", "fault"), ["break"] = ("cable_break", "cable break"),
        ["short"] = ("cable_short_circuit", "cable short circuit"), ["normal"] = ("", "normal state")
    };

    private readonly object _lock = new();
    private readonly HashSet<string> _tokens = [];
    private readonly Dictionary<string, Circle> _circles = new() { ["1"] = new() };
    private readonly List<JsonObject> _events = [];
    private WebApplication? _app;

    public async Task<int> StartAsync(int port)
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, port));
        var app = _app = builder.Build();
        app.MapPost("/v1/login", (JsonObject body) =>
        {
            if ((string?)body["username"] != username || (string?)body["password"] != password)
                return Results.Json(new JsonObject { ["message"] = "invalid credentials", ["error_type"] = "unauthorized" }, statusCode: 401);
            var token = Guid.NewGuid().ToString("N");
            lock (_lock) _tokens.Add(token);
            // The server writes nanoseconds, more digits than .NET parses.
            return Results.Json(new JsonObject { ["token"] = token, ["expires"] = DateTime.UtcNow.AddHours(1).ToString("yyyy-MM-ddTHH:mm:ss.fffffff") + "00Z" });
        });
        app.MapGet("/health", () => Results.Ok());
        map(app, "/v1/scheme", _ => new JsonObject { ["circles"] = new JsonObject(_circles.Select(c => KeyValuePair.Create(c.Key, (JsonNode?)Json(c.Key, c.Value)))) });
        map(app, "/v1/scheme/circle/{id}", request =>
            _circles.TryGetValue((string)request.RouteValues["id"]!, out var circle) ? Json((string)request.RouteValues["id"]!, circle) : null);
        map(app, "/v1/events", request =>
        {
            DateTimeOffset at(string key) => DateTimeOffset.Parse(request.Query[key].ToString());
            var (begin, end) = (at("begin"), at("end"));
            return new JsonObject
            {
                ["begin"] = begin.ToString("o"), ["end"] = end.ToString("o"),
                ["events"] = new JsonArray(_events.Where(e => DateTimeOffset.Parse((string)e["time"]!) is var t && t >= begin && t <= end)
                    .Select(e => (JsonNode)e.DeepClone()).ToArray())
            };
        });
        map(app, "/v1/service/mode/{action}/{type}/{id}", request =>
        {
            var (action, type, id) = ((string)request.RouteValues["action"]!, (string)request.RouteValues["type"]!, (string)request.RouteValues["id"]!);
            if (action is not ("enable" or "disable")) return null;
            var parts = id.Split('.');
            if (!_circles.TryGetValue(parts[0], out var circle)) return null;
            if (type == "circle" && parts.Length == 1) circle.Enabled = action == "enable";
            else if (type == "device" && parts.Length == 2 && int.TryParse(parts[1], out var d) && circle.Devices.TryGetValue(d, out var device))
                device.Enabled = action == "enable";
            else return null;
            Log("activate/deactivate", $"{type} {id} {action}d", parts[0], type == "device" ? int.Parse(parts[1]) : null, null);
            return new JsonObject();
        });
        await app.StartAsync();
        return new Uri(app.Urls.First()).Port;
    }

    /// <summary>
    /// Applies an input command to a circle, a device or a port and logs its event.
    /// </summary>
    public bool Raise(string command, string circleId, params int[] address)
    {
        lock (_lock)
        {
            if (!_circles.TryGetValue(circleId, out var circle)) return false;
            if (command is "broken" or "restored" && address.Length == 0)
            {
                circle.Status = command == "broken" ? "broken" : "normal";
                Log(command == "broken" ? "circle broken" : "broken circle restored", null, circleId, null, null);
                return true;
            }
            if (address.Length == 0 || !circle.Devices.TryGetValue(address[0], out var device)) return false;
            if (command is "tamper" or "missing" or "found" && address.Length == 1)
            {
                if (command == "tamper") device.Tamper = true;
                else device.Missing = command == "missing";
                Log(command == "tamper" ? "tamper" : $"device {command}", null, circleId, address[0], null);
                return true;
            }
            if (address.Length != 2 || !PortCommands.TryGetValue(command, out var effect) || !device.Ports.TryGetValue(address[1], out var port)) return false;
            foreach (var flag in port.Keys.Where(k => k != "off").ToArray()) port[flag] = flag == effect.Flag;
            Log(effect.Type, $"port {address[1]}: {effect.Type}", circleId, address[0], address[1]);
            return true;
        }
    }

    public Task WaitForShutdownAsync() => _app!.WaitForShutdownAsync();

    private void Log(string type, string? message, string circleId, int? deviceId, int? portId) =>
        _events.Add(new JsonObject
        {
            ["id"] = _events.Count + 1, ["time"] = DateTimeOffset.UtcNow.ToString("o"), ["type"] = type, ["message"] = message,
            ["device_type"] = deviceId is { } d ? _circles[circleId].Devices[d].Type : null, ["circle_id"] = circleId,
            ["device_id"] = deviceId, ["port_id"] = portId
        });

    private static JsonObject Json(string id, Circle circle) => new()
    {
        ["id"] = id, ["type"] = "RS-485", ["enabled"] = circle.Enabled, ["active"] = true, ["status"] = circle.Status,
        ["devices"] = new JsonObject(circle.Devices.Select(d => KeyValuePair.Create(d.Key.ToString(), (JsonNode?)new JsonObject
        {
            ["type"] = d.Value.Type, ["description"] = $"{d.Value.Type} {d.Key}", ["active"] = true, ["enabled"] = d.Value.Enabled,
            ["missing"] = d.Value.Missing, ["block_opening"] = d.Value.Tamper, ["commands"] = new JsonObject(),
            ["ports"] = new JsonObject(d.Value.Ports.Select(p =>
            {
                var port = new JsonObject { ["id"] = p.Key, ["description"] = $"Port {p.Key}", ["active"] = true };
                foreach (var (flag, value) in p.Value) port[flag] = flag == "off" ? !d.Value.Enabled || value : value;
                return KeyValuePair.Create(p.Key.ToString(), (JsonNode?)port);
            }))
        })))
    };

    private void map(WebApplication app, string path, Func<HttpRequest, JsonNode?> answer) =>
        app.MapMethods(path, ["GET"], (HttpRequest request) =>
        {
            var header = request.Headers.Authorization.ToString();
            lock (_lock)
            {
                if (!header.StartsWith("Bearer ") || !_tokens.Contains(header[7..]))
                    return Results.Json(new JsonObject { ["message"] = "token required", ["error_type"] = "unauthorized" }, statusCode: 401);
                return answer(request) is { } node ? Results.Json(node) : Results.Json(new JsonObject { ["message"] = "not found", ["error_type"] = "not_found" }, statusCode: 404);
            }
        });
}
