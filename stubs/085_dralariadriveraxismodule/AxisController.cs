// Stand-in for the network door controller: its doors (mode, door and lock position, alarm), access
// points, identification points, users, credentials, access profiles, schedules and event log, kept in
// memory. Every request is a POST of one JSON object whose only key names the command, and needs HTTP
// digest login (MD5, qop auth); an unknown command or token, or a command the door's mode refuses,
// answers 400 with a fault.
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

public class AxisController(string login, string password)
{
    private class Door(int n)
    {
        public string Token = $"Axis-door-{n}", Name = $"Door {n}", Mode = "Locked", Position = "Closed", Alarm = "Normal";
        public CancellationTokenSource? Access;
    }

    private class Point(int n, int door, string direction)
    {
        public string Token = $"Axis-accesspoint-{n}", IdPoint = $"Axis-idpoint-{n}", Direction = direction;
        public int Door = door;
        public bool Enabled = true;
    }

    private const string Realm = "AXIS_ACCC8E000085";
    private static readonly JsonSerializerOptions Plain = new();
    private static readonly JsonNodeOptions Insensitive = new() { PropertyNameCaseInsensitive = true };
    private static readonly string[] Locking = ["Locked", "Blocked", "DoubleLocked", "LockedDown"];
    private readonly object _lock = new();
    private readonly HashSet<string> _nonces = [];
    private readonly List<Door> _doors = [new(1), new(2)];
    private readonly List<Point> _points = [new(1, 1, "in"), new(2, 1, "out"), new(3, 2, "in")];
    private readonly Dictionary<string, JsonObject> _users = [], _credentials = [], _profiles = [], _schedules = [];
    private readonly List<JsonObject> _events = [];
    private int _next = 1, _rowid;
    private WebApplication? _app;

    public async Task<int> StartAsync(int port)
    {
        foreach (var standard in new[] { "standard_always", "standard_office_hours", "standard_weekends", "standard_after_hours" })
            _schedules[standard] = new JsonObject { ["token"] = standard, ["Name"] = standard, ["ScheduleDefinition"] = "" };
        Enable(1, true);
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, port));
        var app = _app = builder.Build();
        app.MapPost("/vapix/{service}", async (HttpContext context, string service) =>
        {
            if (!Authorized(context.Request))
            {
                var nonce = Convert.ToHexStringLower(RandomNumberGenerator.GetBytes(16));
                lock (_lock) _nonces.Add(nonce);
                context.Response.Headers.WWWAuthenticate = $"Digest realm=\"{Realm}\", nonce=\"{nonce}\", qop=\"auth\", algorithm=MD5";
                return Results.StatusCode(401);
            }
            var body = JsonNode.Parse(await new StreamReader(context.Request.Body).ReadToEndAsync(), Insensitive) as JsonObject;
            if (body is null || body.Count != 1 || body.First().Value is not JsonObject args)
                return Fault("ter:InvalidArgs", "One command object is expected");
            lock (_lock) return Handle(service, body.First().Key, args);
        });
        await app.StartAsync();
        return new Uri(app.Urls.First()).Port;
    }

    private bool Authorized(HttpRequest request)
    {
        var header = request.Headers.Authorization.ToString();
        if (!header.StartsWith("Digest ")) return false;
        var f = header[7..].Split(',').Select(p => p.Split('=', 2)).Where(p => p.Length == 2)
            .ToDictionary(p => p[0].Trim(), p => p[1].Trim().Trim('"'));
        string get(string key) => f.GetValueOrDefault(key, "");
        string md5(string text) => Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(text)));
        // The uri directive from the header goes into HA2 as sent and is never compared with the
        // request path, whereas RFC 7616 has a digest server check that the uri directive names
        // the resource actually requested.
        var (ha1, ha2) = (md5($"{login}:{Realm}:{password}"), md5($"{request.Method}:{get("uri")}"));
        var expected = f.ContainsKey("qop")
            ? md5($"{ha1}:{get("nonce")}:{get("nc")}:{get("cnonce")}:{get("qop")}:{ha2}")
            : md5($"{ha1}:{get("nonce")}:{ha2}");
        lock (_lock) return get("username") == login && _nonces.Contains(get("nonce")) && get("response") == expected;
    }

    private IResult Handle(string service, string command, JsonObject a) => (service, command) switch
    {
        ("doorcontrol", "tdc:GetServiceCapabilities") => Ok(new { Capabilities = new { MaxLimit = 100, GetDoorSupported = true, SetDoorSupported = false, PriorityConfigurationSupported = false } }),
        ("doorcontrol", "axtdc:GetDoorList") => Ok(new
        {
            Door = _doors.Select(d => new
            {
                token = d.Token, d.Name, Description = "", AccessTime = "PT5S", OpenTooLongTime = "PT15S", PreAlarmTime = "PT10S",
                ExtendedAccessTime = "PT30S", ExtendedOpenTooLongTime = "PT30S", HeartbeatInterval = "PT600S"
            })
        }),
        ("doorcontrol", "tdc:GetDoorState") => DoorOf(a) is { } d ? Ok(new
        {
            DoorState = new
            {
                DoorMode = d.Mode, DoorPhysicalState = d.Position, LockPhysicalState = Locking.Contains(d.Mode) ? "Locked" : "Unlocked",
                DoubleLockPhysicalState = d.Mode == "DoubleLocked" ? "Locked" : "Unlocked", d.Alarm
            }
        }) : Fault("ter:NotFound", "No such door"),
        ("doorcontrol", _) when command.StartsWith("tdc:") => Command(command[4..], a),
        ("pacs", "pacsaxis:GetAccessControllerList") => Ok(new
        {
            AccessController = new[] { new { token = "Axis-accesscontroller-1", Name = "Controller 1", Description = "", AccessPoint = _points.Select(p => p.Token) } }
        }),
        ("pacs", "pacsaxis:GetAccessPointList") => Ok(new
        {
            AccessPoint = _points.Select(p => new
            {
                token = p.Token, Name = $"Access point {p.Token[^1]}", Description = "", AreaFrom = "", AreaTo = "", EntityType = "axtdc:door",
                Entity = _doors[p.Door - 1].Token, p.Enabled, DoorDeviceUUID = "", IdPointDevice = new[] { new { IdPoint = p.IdPoint, DeviceUUID = "" } },
                AuthenticationProfile = Array.Empty<string>(), Attribute = new[] { new { type = "string", Name = "Direction", Value = p.Direction } },
                ActionArgument = Array.Empty<object>(), Action = "Access"
            })
        }),
        ("idpoint", "axtid:GetIdPointList") => Ok(new
        {
            IdPoint = _points.Select(p => new { token = p.IdPoint, Name = $"Reader {p.Token[^1]}", Description = "", Location = "", Area = "", Action = "", EndOfPIN = "#", MinPINSize = 4, MaxPINSize = 6, Timeout = "PT10S", HeartbeatInterval = "PT600S" })
        }),
        ("pacs", "axudb:SetUser") => Set(_users, a["User"], "user"),
        ("pacs", "axudb:RemoveUser") => Remove(_users, a),
        ("pacs", "axudb:GetUserInfoList") => Ok(new JsonObject { ["UserInfo"] = Infos(_users.Values) }),
        ("pacs", "axudb:GetUserInfoByCredentialToken") => Ok(new JsonObject
        {
            ["UserInfo"] = Infos(_users.Values.Where(u => _credentials.TryGetValue((string?)a["CredentialToken"] ?? "", out var c) && (string?)c["UserToken"] == (string?)u["token"]))
        }),
        ("pacs", "pacsaxis:SetCredential") => Set(_credentials, a["Credential"], "credential"),
        ("pacs", "pacsaxis:RemoveCredential") => Remove(_credentials, a),
        ("pacs", "pacsaxis:GetCredentialList") => Ok(new JsonObject { ["Credential"] = new JsonArray(_credentials.Values.Select(c => (JsonNode)c.DeepClone()).ToArray()) }),
        ("pacs", "pacsaxis:GetCredential") => Ok(new JsonObject
        {
            ["Credential"] = new JsonArray(Tokens(a).Where(_credentials.ContainsKey).Select(t => (JsonNode)_credentials[t].DeepClone()).ToArray())
        }),
        ("pacs", "pacsaxis:SetAccessProfile") => Set(_profiles, a["AccessProfile"], "profile"),
        ("pacs", "pacsaxis:RemoveAccessProfile") => Remove(_profiles, a),
        ("pacs", "pacsaxis:GetAccessProfileList") => Ok(new JsonObject { ["AccessProfile"] = new JsonArray(_profiles.Values.Select(p => (JsonNode)p.DeepClone()).ToArray()) }),
        ("schedule", "axsch:SetSchedule") => Set(_schedules, a["Schedule"], "schedule"),
        ("schedule", "axsch:RemoveSchedule") => Remove(_schedules, a),
        ("schedule", "axsch:GetScheduleList") => Ok(new JsonObject { ["Schedule"] = new JsonArray(_schedules.Values.Select(s => (JsonNode)s.DeepClone()).ToArray()) }),
        ("eventlogger", "axlog:FetchEvents") => Fetch((int?)a["Limit"] ?? 1, (bool?)a["Descending"] ?? true),
        _ => Fault("ter:InvalidArgs", $"Unknown command {command} on /vapix/{service}")
    };

    /// <summary>
    /// A locked-down door takes only the lockdown release, a locked-open one only its release or a
    /// lockdown; an access returns to Locked after its access time.
    /// </summary>
    private IResult Command(string command, JsonObject a)
    {
        if (DoorOf(a) is not { } door) return Fault("ter:NotFound", "No such door");
        if (door.Mode == "LockedDown" && command != "LockDownReleaseDoor" || door.Mode == "LockedOpen" && command is not ("LockOpenReleaseDoor" or "LockDownDoor"))
            return Fault("ter:Failure", $"The door is {door.Mode}");
        if (command == "LockDownReleaseDoor" && door.Mode != "LockedDown" || command == "LockOpenReleaseDoor" && door.Mode != "LockedOpen")
            return Fault("ter:Failure", $"The door is {door.Mode}");
        var mode = command switch
        {
            "AccessDoor" => "Accessed", "UnlockDoor" => "Unlocked", "BlockDoor" => "Blocked", "DoubleLockDoor" => "DoubleLocked",
            "LockDownDoor" => "LockedDown", "LockOpenDoor" => "LockedOpen",
            "LockDoor" or "ReleaseDoor" or "LockDownReleaseDoor" or "LockOpenReleaseDoor" => "Locked",
            _ => null
        };
        if (mode is null) return Fault("ter:InvalidArgs", $"Unknown command {command}");
        door.Access?.Cancel();
        door.Mode = mode;
        if (mode == "Accessed")
        {
            var seconds = int.Parse(((string?)a["AccessTime"] ?? "PT5S").Trim('P', 'T', 'S'));
            var access = door.Access = new CancellationTokenSource();
            _ = Task.Delay(TimeSpan.FromSeconds(seconds), access.Token).ContinueWith(t =>
            {
                lock (_lock) if (!t.IsCanceled) door.Mode = "Locked";
            });
        }
        Console.WriteLine($"{door.Name}: {command} -> {mode}");
        return Ok(new { });
    }

    private IResult Set(Dictionary<string, JsonObject> store, JsonNode? items, string kind)
    {
        var tokens = new JsonArray();
        foreach (var item in items?.AsArray().OfType<JsonObject>() ?? [])
        {
            var copy = item.DeepClone().AsObject();
            var token = (string?)copy["token"] is { Length: > 0 } given ? given : $"Axis-{kind}-{_next++}";
            if ((string?)copy["token"] is { Length: > 0 } && !store.ContainsKey(token)) return Fault("ter:NotFound", $"No {kind} {token}");
            copy["token"] = token;
            store[token] = copy;
            tokens.Add(token);
        }
        return Ok(new JsonObject { ["Token"] = tokens });
    }

    private IResult Remove(Dictionary<string, JsonObject> store, JsonObject a)
    {
        var tokens = Tokens(a);
        if (tokens.FirstOrDefault(t => !store.ContainsKey(t)) is { } missing) return Fault("ter:NotFound", $"No such token {missing}");
        foreach (var token in tokens) store.Remove(token);
        return Ok(new { });
    }

    private IResult Fetch(int limit, bool descending)
    {
        var ordered = descending ? _events.AsEnumerable().Reverse() : _events;
        return Ok(new JsonObject
        {
            ["Event"] = new JsonArray(ordered.Take(limit).Select(e => (JsonNode)e.DeepClone()).ToArray()),
            ["More"] = _events.Count > limit
        });
    }

    /// <summary>
    /// A card is granted where an enabled credential holds it as its CardNr and one of the credential's
    /// access profiles has a policy for the access point, which must be enabled.
    /// </summary>
    public string Present(int point, string card)
    {
        lock (_lock)
        {
            var ap = _points[point - 1];
            var credential = _credentials.Values.FirstOrDefault(c => c["IdData"]?.AsArray().Any(d => (string?)d!["Name"] == "CardNr" && (string?)d["Value"] == card) == true);
            if (credential is null)
                return Log(ap, "AccessControl", "Denied", "CredentialNotFound", "Card", ("CardNr", card));
            var allowed = credential["CredentialAccessProfile"]?.AsArray().Any(cp => _profiles.TryGetValue((string?)cp!["AccessProfile"] ?? "", out var profile)
                && profile["AccessPolicy"]?.AsArray().Any(p => (string?)p!["AccessPoint"] == ap.Token) == true) == true;
            var reason = !ap.Enabled ? "AccessPointDisabled" : (bool?)credential["Enabled"] != true ? "CredentialDisabled" : !allowed ? "NoAccessProfile" : null;
            var token = ("CredentialToken", (string)credential["token"]!);
            return reason is null
                ? Log(ap, "AccessControl", "AccessGranted", "Credential", null, token)
                : Log(ap, "AccessControl", "Denied", "Credential", null, token, ("Reason", reason));
        }
    }

    /// <summary>
    /// Opening a door whose lock is locked, or forcing it, raises the forced-open alarm; closing it
    /// clears the alarm.
    /// </summary>
    public void Move(int number, string how)
    {
        lock (_lock)
        {
            var door = _doors[number - 1];
            door.Position = how == "close" ? "Closed" : "Open";
            door.Alarm = how == "force" || how == "open" && Locking.Contains(door.Mode) ? "DoorForcedOpen" : "Normal";
            Console.WriteLine($"{door.Name}: {door.Position}, alarm {door.Alarm}");
        }
    }

    public void Enable(int point, bool enabled)
    {
        lock (_lock)
        {
            var ap = _points[point - 1];
            ap.Enabled = enabled;
            Log(ap, "AccessPoint", "State", null, null, ("State", enabled ? "1" : "0"));
        }
    }

    public string Mode(int door) { lock (_lock) return _doors[door - 1].Mode; }

    public string[] Users { get { lock (_lock) return _users.Values.Select(u => (string)u["Name"]!).Order().ToArray(); } }

    public string List()
    {
        lock (_lock)
            return string.Join("\n", _doors.Select(d => $"{d.Name} {d.Token}: {d.Mode}, {d.Position}, alarm {d.Alarm}")
                .Concat(_points.Select(p => $"Access point {p.Token[^1]} {p.Token}: door {p.Door} {p.Direction}, {(p.Enabled ? "enabled" : "disabled")}"))
                .Concat(_users.Values.Select(u => $"User {u["token"]}: {u["Name"]}")));
    }

    private string Log(Point ap, string topic0, string topic1, string? topic2, string? topic3, params (string Key, string Value)[] values)
    {
        var keys = new List<(string Key, string? Value)> { ("topic0", topic0), ("topic1", topic1), ("topic2", topic2), ("topic3", topic3), ("AccessPointToken", ap.Token) };
        keys.AddRange(values.Select(v => (v.Key, (string?)v.Value)));
        var rowid = ++_rowid;
        _events.Add(new JsonObject
        {
            ["rowid"] = rowid, ["token"] = $"Axis-event-{rowid}", ["UUID"] = Guid.NewGuid().ToString(), ["UtcTime"] = DateTime.UtcNow,
            ["KeyValues"] = new JsonArray(keys.Where(k => k.Value is not null).Select(k => (JsonNode)new JsonObject { ["Key"] = k.Key, ["Value"] = k.Value, ["Tags"] = new JsonArray() }).ToArray()),
            ["Tags"] = new JsonArray()
        });
        return $"event {rowid}: {string.Join(" ", keys.Where(k => k.Value is not null).Select(k => $"{k.Key}={k.Value}"))}";
    }

    private Door? DoorOf(JsonObject a) => _doors.FirstOrDefault(d => d.Token == (string?)a["Token"]);

    private static List<string> Tokens(JsonObject a) => a["Token"]?.AsArray().Select(t => (string)t!).ToList() ?? [];

    private static JsonArray Infos(IEnumerable<JsonObject> users) =>
        new(users.Select(u => (JsonNode)new JsonObject { ["token"] = (string?)u["token"], ["Name"] = (string?)u["Name"], ["Description"] = (string?)u["Description"] }).ToArray());

    private static IResult Ok(object value) => Results.Json(value, Plain);

    private static IResult Fault(string subCode, string message) => Results.Json(new
    {
        Fault = "env:Sender", FaultCode = "env:Sender", FaultSubCode = subCode, FaultReason = "Invalid", FaultMsg = message
    }, Plain, statusCode: 400);

    public async Task StopAsync() => await _app!.StopAsync();
}
