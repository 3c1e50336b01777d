// Stand-in for the biometric hub: its gateway's login, reader search and registration, relay
// controllers, hub and reader settings, employees, clock, diagnostics and the event log, kept in
// memory. Every call but login needs the token login hands out (else 401); a refused request answers
// {"code", "message"}.
using System.Net;
using System.Text.Json.Nodes;

public class SmartHubStandIn(string login, string password)
{
    private class Reader(long serial, string firmware)
    {
        public long Serial = serial;
        public string Firmware = firmware;
        public bool Linked, Connected = true;
        // A linked reader comes with its internal relay controller.
        public JsonArray? Relay = new() { new JsonObject { ["serial"] = serial, ["openTime"] = 5000L, ["waitPass"] = false } };
        public Dictionary<string, JsonObject> Settings = ReaderDefaults();
    }

    private readonly object _lock = new();
    private readonly HashSet<string> _tokens = [];
    private readonly Dictionary<long, Reader> _readers = new() { [1001] = new(1001, "2.1.4") { Linked = true }, [1002] = new(1002, "2.1.4") { Relay = null } };
    private readonly Dictionary<long, JsonObject> _employees = [];
    private readonly List<JsonObject> _events = [];
    private Dictionary<string, JsonObject> _hubSettings = HubDefaults();
    private TimeSpan _clock;
    private WebApplication? _app;

    public int EmployeeCount { get { lock (_lock) return _employees.Count; } }

    public bool IsBlocked(long employee) { lock (_lock) return _employees[employee]["access"]!.AsArray().Any(a => (long?)a!["blocked"] is > 0); }

    public JsonNode? Setting(long device, string id) { lock (_lock) return (device == 0 ? _hubSettings : _readers[device].Settings)[id]; }

    public JsonArray? Relay(long serial) { lock (_lock) return _readers[serial].Relay; }

    public DateTime Now { get { lock (_lock) return DateTime.Now + _clock; } }

    private static JsonObject Uint(string id, long value) => new() { ["id"] = id, ["valueUint"] = new JsonObject { ["value"] = value } };
    private static JsonObject Bool(string id, bool value) => new() { ["id"] = id, ["valueBool"] = new JsonObject { ["value"] = value } };
    private static JsonObject Double(string id, double value) => new() { ["id"] = id, ["valueDouble"] = new JsonObject { ["value"] = value } };

    private static Dictionary<string, JsonObject> HubDefaults() => new[]
    {
        Uint("common.direction", 0), Bool("logevents.save_event_images", false), Bool("common.auto_update_readers", false),
        Uint("identification.quality", 65), Bool("identification.antispoofing.use", false),
        Uint("identification.delay.success", 1500), Uint("identification.delay.failed", 500)
    }.ToDictionary(p => (string)p["id"]!);

    private static Dictionary<string, JsonObject> ReaderDefaults() => new[]
    {
        Uint("identification.mode", 0), Uint("common.direction", 0), Bool("temperature_sensor.use", false),
        Double("temperature_sensor.compensation", 0), Double("temperature_sensor.min", 34), Double("temperature_sensor.max", 38),
        Bool("temperature_sensor.grant_access_on_fail", false), Uint("temperature_sensor.measure_try_count", 5)
    }.ToDictionary(p => (string)p["id"]!);

    public async Task<int> StartAsync(int port)
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, port));
        var app = _app = builder.Build();
        app.Use(async (context, next) =>
        {
            var bearer = context.Request.Headers.Authorization.ToString().Replace("Bearer ", "");
            bool known;
            lock (_lock) known = _tokens.Contains(bearer);
            if (known || context.Request.Path == "/api/v1/login") await next();
            else { context.Response.StatusCode = 401; await context.Response.WriteAsync("Unauthorized"); }
        });
        app.MapPost("/api/v1/login", (JsonObject body) =>
        {
            if ((string?)body["login"] != login || (string?)body["password"] != password)
                return Error(401, "wrong login or password");
            var token = Guid.NewGuid().ToString("N");
            lock (_lock) _tokens.Add(token);
            return Results.Json(new { token });
        });
        app.MapPost("/api/v1/devices/find", (JsonObject body) => Locked(() =>
        {
            // A manual search finds every reader on the network; otherwise the hub lists its own.
            var manual = (string?)body["searchType"] == "Manual";
            var found = _readers.Values.Where(r => manual || r.Linked).Select(Info);
            return Results.Json(new { device = found });
        }));
        app.MapPost("/api/v1/devices", (JsonObject body) => Locked(() =>
        {
            if (!_readers.TryGetValue((long)body["serial"]!, out var reader)) return NotFound(body["serial"]);
            reader.Linked = true;
            return Success();
        }));
        app.MapPost("/api/v1/relay_controllers", (JsonObject body) => Locked(() => SetRelay(body)));
        app.MapPut("/api/v1/relay_controllers/actions", (JsonObject body) => Locked(() =>
            _readers.TryGetValue((long)body["uid"]!, out var reader) && reader.Relay != null ? SetRelay(body) : NotFound(body["uid"])));
        app.MapGet("/api/v1/devices/{device}/settings", (long device) => Locked(() =>
            Settings(device) is { } settings
                ? Results.Json(new { settings = new { parameter = settings.Values } })
                : NotFound(device)));
        app.MapPut("/api/v1/settings", (JsonObject body) => Locked(() =>
        {
            if (Settings((long)body["device"]!) is not { } settings) return NotFound(body["device"]);
            foreach (var parameter in body["settings"]!["parameter"]!.AsArray())
                settings[(string)parameter!["id"]!] = parameter.DeepClone().AsObject();
            return Success();
        }));
        app.MapGet("/api/v1/diagnostics", () => Locked(() => Results.Json(new
        {
            deviceState = _readers.Values.Where(r => r.Linked).Select(r => new
            {
                info = Info(r),
                connected = r.Connected,
                userCount = _employees.Values.Count(e => Access(e, r.Serial) != null),
                biometricsCount = _employees.Values.Count(e => (bool?)Access(e, r.Serial)?["biometrics"] == true)
            })
        })));
        app.MapPost("/api/v1/monitoring", (JsonObject body) => Locked(() =>
        {
            var devices = body["device"]!.AsArray().Select(d => (long)d!).ToHashSet();
            var events = _events.Where(e => devices.Contains((long)e["device"]!)).ToList();
            _events.RemoveAll(events.Contains);
            return Results.Json(new { events });
        }));
        app.MapPut("/api/v1/time", (JsonObject body) => Locked(() =>
        {
            var (date, time) = (body["date"]!, body["time"]!);
            _clock = new DateTime((int)date["year"]!, (int)date["month"]!, (int)date["day"]!, (int)time["hour"]!, (int)time["minute"]!, (int)time["second"]!) - DateTime.Now;
            return Success();
        }));
        app.MapPost("/api/v1/devices/{device}/initialize", (long device) => Locked(() =>
        {
            // Initializing the hub empties its employee base; a reader must be linked.
            if (device == 0) _employees.Clear();
            else if (!_readers.TryGetValue(device, out var reader) || !reader.Linked) return NotFound(device);
            return Success();
        }));
        app.MapPost("/api/v1/devices/{device}/reset", (long device) => Locked(() =>
        {
            if (device == 0) _hubSettings = HubDefaults();
            else if (_readers.TryGetValue(device, out var reader) && reader.Linked) reader.Settings = ReaderDefaults();
            else return NotFound(device);
            return Success();
        }));
        app.MapPost("/api/v1/employees", (JsonObject body) => Locked(() =>
        {
            var unlinked = body["access"]!.AsArray().Select(a => (long)a!["device"]!).FirstOrDefault(d => !_readers.TryGetValue(d, out var r) || !r.Linked);
            if (unlinked != 0) return Error(400, $"device {unlinked} is not linked");
            _employees[(long)body["employee"]!["id"]!] = body;
            return Success();
        }));
        app.MapDelete("/api/v1/employees/{id}", (long id) => Locked(() => _employees.Remove(id) ? Success() : NotFound(id)));
        app.MapPut("/api/v1/employees/{id}/{block}", (long id, string block) => Locked(() =>
        {
            if (!_employees.TryGetValue(id, out var employee)) return NotFound(id);
            foreach (var access in employee["access"]!.AsArray()) access!["blocked"] = block == "block" ? 1L : 0L;
            return Success();
        }));
        await app.StartAsync();
        return new Uri(app.Urls.First()).Port;
    }

    /// <summary>
    /// A card presented to a linked, connected reader: logs event 39 with the employee who holds the
    /// card there (subject 0 when none does).
    /// </summary>
    public void Present(long serial, string card)
    {
        lock (_lock)
        {
            if (!_readers.TryGetValue(serial, out var reader) || !reader.Linked || !reader.Connected) return;
            var holder = _employees.Values.FirstOrDefault(e => e["employee"]!["cards"]!.AsArray().Any(c => (string?)c!["uid"] == card) && Access(e, serial) != null);
            var now = DateTime.Now + _clock;
            _events.Add(new JsonObject
            {
                ["device"] = serial, ["event"] = 39, ["subject"] = (long?)holder?["employee"]!["id"] ?? 0, ["card"] = card,
                ["timestamp"] = new JsonObject
                {
                    ["date"] = new JsonObject { ["year"] = now.Year, ["month"] = now.Month, ["day"] = now.Day },
                    ["time"] = new JsonObject { ["hour"] = now.Hour, ["minute"] = now.Minute, ["second"] = now.Second }
                }
            });
        }
    }

    public Task WaitForShutdownAsync() => _app!.WaitForShutdownAsync();

    /// <summary>
    /// Every token handed out so far expires, as when the hub restarts.
    /// </summary>
    public void ExpireTokens() { lock (_lock) _tokens.Clear(); }

    public void SetConnected(long serial, bool connected) { lock (_lock) _readers[serial].Connected = connected; }

    private IResult Locked(Func<IResult> handle) { lock (_lock) return handle(); }

    private Dictionary<string, JsonObject>? Settings(long device) => device == 0 ? _hubSettings : _readers.TryGetValue(device, out var r) && r.Linked ? r.Settings : null;

    private IResult SetRelay(JsonObject body)
    {
        if (!_readers.TryGetValue((long)body["uid"]!, out var reader) || !reader.Linked) return NotFound(body["uid"]);
        reader.Relay = body["relay"]!.DeepClone().AsArray();
        return Success();
    }

    private static JsonNode? Access(JsonObject employee, long serial) => employee["access"]!.AsArray().FirstOrDefault(a => (long)a!["device"]! == serial);

    private static object Info(Reader r) => new { serial = r.Serial, host = "127.0.0.1", port = 5000, firmware = r.Firmware };

    private static IResult Success() => Results.Json(new { status = "Success" });

    private static IResult NotFound(object? device) => Error(404, $"device {device} not found");

    private static IResult Error(int status, string message) => Results.Json(new { code = status switch { 404 => 5, 401 => 16, _ => 3 }, message }, statusCode: status);
}
