// Stand-in for the fire and security controller: its login sessions, line devices with their
// subdevices, access points and their modes, user-defined notifications, the access data it is sent
// (staff, cards, schedules, access profiles), its clock and its access and notification event logs,
// kept in memory. A presented card or a remote request is decided from that data, and every event
// also goes out on the event stream. Every call but login takes the bearer token that login hands
// out (else 401); a refused request answers {"success": false, "message": ...}.
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json.Nodes;
using System.Threading.Channels;

public class StrazhController(string login, string password)
{
    public const string Controller = "5b0c6a52-2f0e-4b8e-9d1a-7c3e00000001";
    private const string AlertNotice = "4a1e0000-0000-4000-8000-000000000201", WarnNotice = "4a1e0000-0000-4000-8000-000000000202";
    private static readonly string[] Modes = ["NORMAL", "BLOCKED", "GUARDED", "BLOCKED_SIDE_A", "BLOCKED_SIDE_B", "UNBLOCKED"];

    private readonly object _lock = new();
    private readonly HashSet<string> _tokens = [];
    private readonly List<JsonObject> _devices = [Device(1, "Door controller", "R-DOOR"), Device(2, "Turnstile controller", "R-GATE")];
    private readonly List<JsonObject> _points =
    [
        Point(1, "door", "Main door", 0, false),
        Point(2, "turnstile", "Turnstile", 5, true)
    ];
    private readonly List<JsonObject> _notices =
    [
        new() { ["uuid"] = AlertNotice, ["sensor_type"] = "NO", ["notification_type"] = "ALERT", ["state_description"] = "Glass break" },
        new() { ["uuid"] = WarnNotice, ["sensor_type"] = "NC", ["notification_type"] = "WARN", ["state_description"] = "Door held open" }
    ];
    private readonly Dictionary<string, Dictionary<string, JsonObject>> _records = new()
    {
        ["staff"] = [], ["cards"] = [], ["schedules"] = [], ["access_profiles"] = []
    };
    private readonly Dictionary<string, List<JsonObject>> _logs = new() { ["access_events"] = [], ["notification_events"] = [] };
    private readonly Dictionary<string, (JsonObject Point, string? User, string? Code, string Side)> _pending = [];
    private readonly List<Channel<string>> _streams = [];
    private long _clockOffset;
    private int _requests;
    private bool _ntp = true;
    private WebApplication? _app;

    public X509Certificate2 Certificate { get; } = CreateCertificate();

    public string CertificatePem => Certificate.ExportCertificatePem();

    /// <summary>
    /// Where the stand-in tells what the driver had it do.
    /// </summary>
    public Action<string> Log { get; set; } = _ => { };

    public int Count(string records) { lock (_lock) return _records[records].Count; }

    public string Mode(int point) { lock (_lock) return (string)_points[point - 1]["state"]!; }

    public string PointUuid(int point) => (string)_points[point - 1]["uuid"]!;

    public string DeviceUuid(int device) => (string)_devices[device - 1]["uuid"]!;

    public bool Ntp { get { lock (_lock) return _ntp; } }

    public int Streams { get { lock (_lock) return _streams.Count; } }

    public async Task<int> StartAsync(int port)
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, port, l => l.UseHttps(Certificate)));
        var app = _app = builder.Build();
        var api = app.MapGroup("/api/v1");
        api.AddEndpointFilter(async (context, next) =>
            context.HttpContext.Request.Path == "/api/v1/login" || authorized(context.HttpContext)
                ? await next(context)
                : Results.Json(Refusal("unauthorized"), statusCode: 401));
        api.MapPost("/login", (JsonObject body) =>
        {
            if ((string?)body["login"] != login || (string?)body["password"] != password)
                return Results.Json(Refusal("wrong login or password"), statusCode: 401);
            return Results.Json(new JsonObject { ["token"] = session(), ["user"] = User() });
        });
        api.MapPost("/extend_session", () => Results.Json(new JsonObject { ["token"] = session(), ["user"] = new JsonObject { ["data_"] = User() } }));
        api.MapGet("/devices/controllers_list", () => Results.Json(new JsonArray(Controller)));
        api.MapGet("/devices/by_controller/{uuid}", (string uuid) => Answer(() => Array(_devices.Where(d => (string?)d["controller"] == uuid))));
        api.MapGet("/access_points", () => Answer(() => Array(_points)));
        api.MapPost("/access_points/{uuid}/state/{state}", (string uuid, string state) => Answer(() => setMode(uuid, state)));
        api.MapGet("/notification_events/user_defined_notifications", () => Answer(() => Array(_notices)));
        api.MapGet("/date_time", () => Answer(() => new JsonObject
        {
            ["ntp"] = _ntp, ["timestamp"] = Now() + _clockOffset, ["timezone"] = TimeZoneInfo.Local.Id
        }));
        api.MapPost("/date_time", (JsonObject body) => Answer(() =>
        {
            _ntp = (bool?)body["ntp"] ?? _ntp;
            _clockOffset = ((long?)body["timestamp"] ?? Now()) - Now();
            Log($"clock set, ntp {(_ntp ? "on" : "off")}, {_clockOffset} ms from this machine's");
            return Success();
        }));
        api.MapPost("/request_access", (JsonObject body) => Answer(() => request(body)));
        api.MapPost("/access_confirmation", (JsonObject body) => Answer(() => confirm(body)));
        api.MapGet("/{name}/count", (string name, HttpRequest request) => Answer(() =>
            new JsonObject { ["count"] = range(name, request.Query).Count }));
        api.MapGet("/{name}", (string name, HttpRequest request) => Answer(() => list(name, request.Query)));
        api.MapPost("/{name}", (string name, JsonObject body) => Answer(() => save(name, body, false)));
        api.MapPut("/{name}/{id}", (string name, string id, JsonObject body) => Answer(() => save(name, body, true, id)));
        api.MapDelete("/{name}/{id}", (string name, string id) => Answer(() =>
            _records.TryGetValue(name, out var items) && items.Remove(id) ? Success() : Refusal($"{name}/{id} not found")));
        app.MapGet("/sse", stream);
        await app.StartAsync();
        return new Uri(app.Urls.First()).Port;
    }

    public Task WaitForShutdownAsync() => _app!.WaitForShutdownAsync();

    public Task StopAsync() => _app!.StopAsync();

    /// <summary>
    /// A card at an access point: refused when the controller does not know it, it expired, it has no
    /// holder, the point or its side is blocked, its privilege is below the point's, or no profile of
    /// the holder lets it through now; else passed, or held where the point asks the operator.
    /// </summary>
    public string Present(int point, string code, string side)
    {
        lock (_lock)
        {
            var ap = _points[point - 1];
            var card = _records["cards"].GetValueOrDefault(code);
            var holder = _records["staff"].Values.FirstOrDefault(s => s["cards"] is JsonArray cards && cards.Any(c => (string?)c == code));
            var reason = card is null ? "UNKNOWN CARD"
                : (long?)card["expire"] < Now() ? "CARD EXPIRED"
                : holder is null ? "NO CARD USER"
                : blocked(ap, side) ?? ((int?)card["privilege"] < (int)ap["privilege"]! ? "LOW CARD PRIVILEGE" : refusedByProfile(holder, ap));
            var user = (string?)holder?["uuid"];
            if (reason is not null)
                return access(ap, "FORBIDDEN", reason, user, code, side);
            return (bool)ap["host_mode"]!
                ? hold(ap, "ACCESS REQUEST", user, code, side)
                : access(ap, "EXECUTED", "ACCESS PROFILE", user, code, side);
        }
    }

    /// <summary>
    /// An input that its notification watches raises that notification when it fires: a normally open
    /// sensor on 1, a normally closed one on 0.
    /// </summary>
    public string SetInput(int device, string input, string state)
    {
        lock (_lock)
        {
            var dev = _devices[device - 1];
            var sub = ((JsonArray)dev["subdevices"]!).OfType<JsonObject>().Where(s => (string?)s["type"] == "input").ElementAt(int.Parse(input) - 1);
            sub["state"] = state;
            var notice = _notices.First(n => (string?)n["uuid"] == (string?)sub["notification"]);
            var fired = (string?)notice["sensor_type"] == "NO" ? state == "1" : state == "0";
            return fired
                ? notify((string)notice["notification_type"]!, (string)notice["state_description"]!, $"{dev["uuid"]}:{sub["address"]}", "input")
                : $"input {sub["address"]} is {state}";
        }
    }

    public string SetFault(int device, string kind, bool broken)
    {
        lock (_lock)
        {
            var dev = _devices[device - 1];
            var sub = ((JsonArray)dev["subdevices"]!).OfType<JsonObject>().First(s => (string?)s["type"] == kind);
            sub["error_status"] = broken ? (kind == "link" ? "NO_LINK" : "OPEN") : "";
            return notify(broken ? "ERROR" : "INFO", $"{sub["name"]} {(broken ? "fault" : "restored")}", $"{dev["uuid"]}:{sub["address"]}", kind);
        }
    }

    private JsonObject request(JsonObject body)
    {
        var ap = _points.FirstOrDefault(p => (string?)p["uuid"] == (string?)body["access_point_uuid"]);
        if (ap is null)
            return Refusal("access point not found");
        var side = (string?)body["from_side"] ?? "a";
        var reason = blocked(ap, side) ?? (((int?)body["privilege"] ?? 0) < (int)ap["privilege"]! ? "LOW CARD PRIVILEGE" : null);
        var (user, code) = ((string?)body["user_uuid"], (string?)body["card_code"]);
        if (reason is null && (bool)ap["host_mode"]!)
            hold(ap, "API REQUEST", user, code, side);
        else
            access(ap, reason is null ? "EXECUTED" : "FORBIDDEN", reason ?? "REMOTE BUTTON PRESSED", user, code, side);
        return Success();
    }

    private JsonObject confirm(JsonObject body)
    {
        if (!_pending.Remove((string?)body["request_uuid"] ?? "", out var request))
            return Refusal("no such request is waiting");
        var allowed = (string?)body["resolution"] == "ALLOWED";
        access(request.Point, allowed ? "EXECUTED" : "FORBIDDEN", "REMOTE BUTTON PRESSED", request.User, request.Code, request.Side);
        return Success();
    }

    private JsonObject setMode(string uuid, string state)
    {
        var ap = _points.FirstOrDefault(p => (string?)p["uuid"] == uuid);
        if (ap is null || !Modes.Contains(state))
            return Refusal(ap is null ? "access point not found" : $"unknown mode {state}");
        ap["state"] = state;
        Log($"{ap["name"]} is {state}");
        return Success();
    }

    /// <summary>
    /// Where the point asks the operator, a passage waits under a request uuid of its own (numbered
    /// 1, 2, ... in its last part) for a confirmation.
    /// </summary>
    private string hold(JsonObject ap, string reason, string? user, string? code, string side)
    {
        var uuid = $"5e9a0000-0000-4000-8000-{++_requests:D12}";
        _pending[uuid] = (ap, user, code, side);
        return access(ap, "REQUEST", reason, user, code, side, uuid);
    }

    private static string? blocked(JsonObject ap, string side) => (string?)ap["state"] switch
    {
        "BLOCKED" => "ACCESS POINT BLOCKED",
        "BLOCKED_SIDE_A" when side == "a" => "ACCESS POINT SIDE BLOCKED",
        "BLOCKED_SIDE_B" when side == "b" => "ACCESS POINT SIDE BLOCKED",
        _ => null
    };

    /// <summary>
    /// Null when a profile of the holder, valid now, holds the point with a schedule that is open now.
    /// </summary>
    private string? refusedByProfile(JsonObject holder, JsonObject ap)
    {
        var now = Now();
        var profiles = holder["access_profiles"] is JsonArray { Count: > 0 } list
            ? list.OfType<JsonObject>().Where(p => ((long?)p["from"] ?? 0) <= now && now <= ((long?)p["to"] ?? long.MaxValue)).Select(p => (string?)p["uuid"])
            : [(string?)holder["access_profile"]];
        var entries = profiles.Select(p => _records["access_profiles"].GetValueOrDefault(p ?? ""))
            .OfType<JsonObject>()
            .SelectMany(p => ((JsonArray?)p["access_points"])?.OfType<JsonObject>() ?? [])
            .Where(e => (string?)e["uuid"] == (string?)ap["uuid"])
            .ToList();
        return !profiles.Any(p => _records["access_profiles"].ContainsKey(p ?? "")) ? "NO PROFILE"
            : entries.Count == 0 ? "NOT IN PROFILE"
            : entries.Any(e => open((string?)e["schedule_uuid"] ?? "")) ? null
            : "NOT IN SCHEDULE";
    }

    /// <summary>
    /// An empty schedule is always open; else today's day type in the schedule's calendar picks the
    /// intervals, "HH:mm" to "HH:mm".
    /// </summary>
    private bool open(string schedule)
    {
        if (schedule == "")
            return true;
        if (!_records["schedules"].TryGetValue(schedule, out var s))
            return false;
        var now = DateTime.Now;
        var time = now.ToString("HH:mm");
        var type = ((JsonArray?)s["calendars"])?.FirstOrDefault(c => (int?)c?["year"] == now.Year)?["calendar"]?[$"{now.Day}.{now.Month}"]?.ToString();
        return type is not null && s["access_intervals"]?[type] is JsonArray intervals
               && intervals.Any(i => string.CompareOrdinal((string?)i?["from"], time) <= 0 && string.CompareOrdinal(time, (string?)i?["to"]) < 0);
    }

    private string access(JsonObject ap, string type, string reason, string? user, string? code, string side, string? uuid = null)
    {
        var holder = user is null ? null : _records["staff"].GetValueOrDefault(user);
        var (from, to) = side == "b" ? ("side_b_terra", "side_a_terra") : ("side_a_terra", "side_b_terra");
        return emit("access_events", "access", new JsonObject
        {
            ["uuid"] = uuid ?? Guid.NewGuid().ToString(), ["timestamp"] = Now(), ["type"] = type, ["reason"] = reason,
            ["user_uuid"] = user, ["user_name"] = holder is null ? null : $"{holder["surname"]} {holder["name"]}", ["card_code"] = code,
            ["access_point_uuid"] = (string?)ap["uuid"], ["access_point_name"] = (string?)ap["name"],
            ["from"] = (string?)ap[from], ["to"] = (string?)ap[to]
        });
    }

    private string notify(string type, string reason, string source, string sourceType) =>
        emit("notification_events", "notification", new JsonObject
        {
            ["uuid"] = Guid.NewGuid().ToString(), ["timestamp"] = Now(), ["type"] = type, ["reason"] = reason,
            ["controller"] = Controller, ["source_type"] = sourceType, ["source"] = source
        });

    /// <summary>
    /// Logs the event and sends it to every open event stream.
    /// </summary>
    private string emit(string log, string kind, JsonObject ev)
    {
        _logs[log].Add(ev);
        var json = ev.ToJsonString();
        foreach (var stream in _streams)
            stream.Writer.TryWrite($"event: {kind}\ndata: {json}\n\n");
        return $"{kind} {json}";
    }

    /// <summary>
    /// The logged events from..to (milliseconds, both included), oldest first.
    /// </summary>
    private List<JsonObject> range(string log, IQueryCollection query)
    {
        long from = long.Parse(query["from"].ToString()), to = long.Parse(query["to"].ToString());
        return _logs[log].Where(e => (long)e["timestamp"]! >= from && (long)e["timestamp"]! <= to).OrderBy(e => (long)e["timestamp"]!).ToList();
    }

    /// <summary>
    /// An event log answers a page at its cursor, blank on the last page; the records answer the
    /// page asked for (numbered from 1), or all.
    /// </summary>
    private JsonNode list(string name, IQueryCollection query)
    {
        if (_logs.ContainsKey(name))
        {
            var events = range(name, query);
            var size = int.Parse(query["page_size"].ToString());
            var offset = int.TryParse(query["cursor"].ToString(), out var cursor) ? cursor : 0;
            return new JsonObject
            {
                ["cursor"] = offset + size < events.Count ? $"{offset + size}" : "",
                ["events"] = Array(events.Skip(offset).Take(size))
            };
        }
        IEnumerable<JsonObject> items = _records[name].Values;
        if (int.TryParse(query["page"].ToString(), out var page) && int.TryParse(query["page_size"].ToString(), out var pageSize))
            items = items.Skip((page - 1) * pageSize).Take(pageSize);
        return Array(items);
    }

    private JsonObject save(string name, JsonObject body, bool replace, string? id = null)
    {
        var items = _records[name];
        id ??= (string?)body[name == "cards" ? "code" : "uuid"] ?? "";
        if (items.ContainsKey(id) != replace)
            return Refusal(replace ? $"{name}/{id} not found" : $"{name}/{id} already exists");
        items[id] = body;
        return Success();
    }

    private async Task stream(HttpContext context)
    {
        if (!authorized(context))
        {
            context.Response.StatusCode = 401;
            return;
        }
        var channel = Channel.CreateUnbounded<string>();
        lock (_lock) _streams.Add(channel);
        try
        {
            context.Response.ContentType = "text/event-stream";
            await context.Response.Body.FlushAsync(context.RequestAborted);
            await foreach (var message in channel.Reader.ReadAllAsync(context.RequestAborted))
            {
                await context.Response.WriteAsync(message, context.RequestAborted);
                await context.Response.Body.FlushAsync(context.RequestAborted);
            }
        }
        catch (OperationCanceledException)
        {
        }
        finally
        {
            lock (_lock) _streams.Remove(channel);
        }
    }

    private bool authorized(HttpContext context)
    {
        var header = context.Request.Headers.Authorization.ToString();
        lock (_lock) return header.StartsWith("Bearer ") && _tokens.Contains(header["Bearer ".Length..]);
    }

    private string session()
    {
        var token = Guid.NewGuid().ToString("N");
        lock (_lock) _tokens.Add(token);
        return token;
    }

    private IResult Answer(Func<JsonNode> body) { lock (_lock) return Results.Json(body()); }

    private JsonObject User() => new() { ["login"] = login, ["role"] = "admin", ["exp"] = "60" };

    private static JsonObject Success() => new() { ["success"] = true };

    private static JsonObject Refusal(string message) => new() { ["success"] = false, ["message"] = message };

    private static JsonArray Array(IEnumerable<JsonObject> items) => new(items.Select(i => i.DeepClone()).ToArray());

    private long Now() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

    private static JsonObject Device(int n, string name, string model) => new()
    {
        ["uuid"] = $"0d0e0f00-0000-4000-8000-00000000010{n}", ["controller"] = Controller, ["address"] = $"{n}", ["name"] = name,
        ["serial_num"] = $"SN-000{n}", ["model_name"] = model,
        ["subdevices"] = new JsonArray(
            Subdevice("link", "Line link", $"{n}.1", null), Subdevice("tamper", "Case", $"{n}.2", null),
            Subdevice("input", "Input 1", $"{n}.3", AlertNotice, "0"), Subdevice("input", "Input 2", $"{n}.4", WarnNotice, "1"))
    };

    private static JsonObject Subdevice(string type, string name, string address, string? notice, string? state = null) => new()
    {
        ["type"] = type, ["name"] = name, ["address"] = address, ["access_point"] = "", ["error_status"] = "",
        ["state"] = state, ["notification"] = notice, ["control"] = notice is not null, ["is_in_use"] = true
    };

    private static JsonObject Point(int n, string type, string name, int privilege, bool hostMode) => new()
    {
        ["uuid"] = $"7a9b0000-0000-4000-8000-00000000030{n}", ["type"] = type, ["name"] = name, ["state"] = "NORMAL",
        ["privilege"] = privilege, ["side_a_terra"] = "street", ["side_b_terra"] = "office", ["host_mode"] = hostMode
    };

    private static X509Certificate2 CreateCertificate()
    {
        using var key = RSA.Create(2048);
        var request = new CertificateRequest("CN=strazh-standin", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        var names = new SubjectAlternativeNameBuilder();
        names.AddIpAddress(IPAddress.Loopback);
        request.CertificateExtensions.Add(names.Build());
        return X509CertificateLoader.LoadPkcs12(
            request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(1)).Export(X509ContentType.Pfx), null);
    }
}
