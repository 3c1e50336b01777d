// Stand-in for the face and fingerprint terminal server: its login and session tokens, terminal list,
// card formats, personnel, access levels and event log with snapshots, kept in memory. Every call but
// login takes the token login hands out in its body (else 401); a refused request answers
// {"isSuccess": false}.
using System.Net;
using System.Text;
using System.Text.Json.Nodes;

public class FaceServer(string login, string password)
{
    public class Terminal(int id, int type, string serial, string name)
    {
        public int Id = id, Type = type;
        public string Serial = serial, Name = name;
        public bool Online = true;
    }

    private class Level(int id, string name, int[] devices)
    {
        public int Id = id;
        public string Name = name;
        public int[] Devices = devices;
    }

    private readonly object _lock = new();
    private readonly HashSet<string> _tokens = [];
    private readonly List<Terminal> _terminals = [new(1, 1000, "FR-0001", "Entrance face terminal"), new(2, 1001, "FP-0002", "Office fingerprint terminal")];
    private readonly Dictionary<int, JsonObject> _formats = [];
    private readonly Dictionary<int, JsonObject> _personnel = [];
    private readonly Dictionary<int, Level> _levels = [];
    private readonly List<JsonObject> _events = [];
    private readonly Dictionary<int, string> _images = [];
    private int _nextId = 1, _nextEvent = 1000;
    private WebApplication? _app;

    public int PersonnelCount { get { lock (_lock) return _personnel.Count; } }

    public JsonObject? Person(string card) { lock (_lock) return _personnel.Values.FirstOrDefault(p => (string?)p["encodeNumber"] == card); }

    public string[] Levels { get { lock (_lock) return _levels.Values.Select(l => $"{l.Name}:{string.Join(",", l.Devices)}").ToArray(); } }

    public async Task<int> StartAsync(int port)
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, port));
        var app = _app = builder.Build();
        app.MapPost("/Api/Login", (JsonObject body) =>
        {
            if ((string?)body["accountName"] != login || (string?)body["password"] != password)
                return Results.Json(new { isSuccess = false }, statusCode: 401);
            var token = Guid.NewGuid().ToString("N");
            lock (_lock) _tokens.Add(token);
            return Results.Json(new { isSuccess = true, token, canEditPersonnel = true, canEditDevice = true });
        });
        map(app, "/Api/Heartbeat", _ => Success());
        map(app, "/Api/Device/QueryDeviceInfos", _ => Success(new
        {
            deviceInfos = _terminals.Where(t => t.Type == 1000).Select(t => new
            {
                id = t.Id, deviceID = t.Id, deviceName = t.Name, deviceSN = t.Serial, ipAddress = $"127.0.0.{10 + t.Id}",
                onLineState = t.Online ? 1 : 2, deviceParams = new { useRecognitionModes = true, recognitionModes = new[] { 3 } }
            })
        }));
        map(app, "/Api/FPDevice/QueryDeviceInfos", _ => Success(new
        {
            deviceInfos = _terminals.Where(t => t.Type == 1001).Select(t => new
            {
                id = t.Id, deviceID = t.Id, deviceName = t.Name, deviceSN = t.Serial, ipAddress = $"127.0.0.{10 + t.Id}", isConnected = t.Online
            })
        }));
        map(app, "/Api/CardFormat/QueryCardFmtInfos", _ => Success(new { cardFmtInfos = _formats.Values }));
        map(app, "/Api/CardFormat/AddCardFmtInfo", body =>
        {
            var id = _nextId++;
            _formats[id] = Copy(body, id);
            return Success(new { cardFmtID = id });
        });
        // A person needs a known card format and, when given, a known access level.
        map(app, "/Api/Personnel/AddPersonnelInfo", body => SavePerson(body, _nextId++));
        map(app, "/Api/Personnel/UpdatePersonnelInfo", body =>
            _personnel.ContainsKey((int)body["personnelID"]!) ? SavePerson(body, (int)body["personnelID"]!) : Refused());
        map(app, "/Api/Personnel/DletetePersonnelInfo", body => _personnel.Remove((int)body["personnelID"]!) ? Success() : Refused());
        map(app, "/Api/Personnel/QueryPersonnelInfo", body =>
            _personnel.Values.FirstOrDefault(p => (string?)p["encodeNumber"] == (string?)body["encodeNumber"]) is { } person
                ? Success(new { personnelInfo = person }) : Refused());
        // Clearing a terminal removes the personnel it holds: those whose level grants it.
        map(app, "/Api/Device/ClearPersonnelForDevice", body => ClearTerminal(body, 1000));
        map(app, "/Api/FPDevice/ClearPersonnelForDevice", body => ClearTerminal(body, 1001));
        map(app, "/Api/AccessLevel/QueryAccessLevels", _ => Success(new
        {
            accessLevelInfos = _levels.Values.Select(l => new
            {
                accessLevel = new { id = l.Id, levelName = l.Name, describe = "" },
                accessLevelItems = l.Devices.Select(d => new { itemID = d, levelID = l.Id, deviceID = d, deviceName = _terminals.First(t => t.Id == d).Name })
            })
        }));
        map(app, "/Api/AccessLevel/AddAccessLevel", body => SaveLevel(body, _nextId++));
        map(app, "/Api/AccessLevel/UpdateAccessLevel", body =>
            _levels.ContainsKey((int)body["levelID"]!) ? SaveLevel(body, (int)body["levelID"]!) : Refused());
        map(app, "/Api/AccessLevel/DeleteAccessLevel", body =>
        {
            var id = (int)body["levelID"]!;
            if (!_levels.Remove(id)) return Refused();
            foreach (var person in _personnel.Values.Where(p => (int?)p["accessLevelID"] == id)) person["accessLevelID"] = null;
            return Success(new { levelID = id });
        });
        // The log is listed newest first, a page at a time; snapshots are read one event at a time.
        map(app, "/Api/DeviceEvent/QueryDeviceEvents", body =>
        {
            var (page, size) = ((int)body["page"]!, (int)body["pageMaxNum"]!);
            return Success(new
            {
                count = _events.Count, page, pageMaxNum = size,
                deviceEvents = _events.AsEnumerable().Reverse().Skip((page - 1) * size).Take(size)
            });
        });
        map(app, "/Api/DeviceEvent/QueryDeviceEventImage", body =>
            _images.TryGetValue((int)body["eventID"]!, out var image) ? Success(new { imageData = image }) : Refused());
        await app.StartAsync();
        return new Uri(app.Urls.First()).Port;
    }

    private void map(WebApplication app, string path, Func<JsonObject, IResult> handle) =>
        app.MapPost(path, (JsonObject body) =>
        {
            lock (_lock)
                return _tokens.Contains((string?)body["token"] ?? "") ? handle(body) : Results.Json(new { isSuccess = false }, statusCode: 401);
        });

    private IResult SavePerson(JsonObject body, int id)
    {
        if (!_formats.ContainsKey((int?)body["cardFmtID"] ?? 0) || (int?)body["accessLevelID"] is { } level && !_levels.ContainsKey(level))
            return Refused();
        _personnel[id] = Copy(body, id);
        _personnel[id]["state"] = 1;
        return Success(new { personnelID = id });
    }

    private IResult SaveLevel(JsonObject body, int id)
    {
        var devices = body["updateLevelItems"]!.AsArray().Select(i => (int)i!["deviceID"]!).ToArray();
        if (devices.Any(d => _terminals.All(t => t.Id != d))) return Refused();
        _levels[id] = new Level(id, (string)body["levelName"]!, devices);
        return Success(new { levelID = id });
    }

    private IResult ClearTerminal(JsonObject body, int type)
    {
        var id = (int)body["deviceID"]!;
        if (!_terminals.Any(t => t.Id == id && t.Type == type)) return Refused();
        foreach (var person in _personnel.Where(p => Grants(p.Value, id)).ToList()) _personnel.Remove(person.Key);
        return Success();
    }

    private bool Grants(JsonObject person, int terminal) =>
        (int?)person["accessLevelID"] is { } level && _levels.TryGetValue(level, out var l) && l.Devices.Contains(terminal);

    /// <summary>
    /// A card presented at a terminal: admitted (a legal event) when a person holds the card and their
    /// level grants the terminal, else rejected, a stranger's event when nobody holds it. Returns the
    /// event's id, 0 when no terminal has the serial.
    /// </summary>
    public int Present(string serial, string card)
    {
        lock (_lock)
        {
            if (_terminals.FirstOrDefault(t => t.Serial == serial) is not { } terminal) return 0;
            var holder = _personnel.Values.FirstOrDefault(p => (string?)p["encodeNumber"] == card);
            var id = _nextEvent++;
            _events.Add(new JsonObject
            {
                ["id"] = id, ["deviceType"] = terminal.Type, ["eventType"] = holder is null ? 0 : 1,
                ["eventResult"] = holder is not null && Grants(holder, terminal.Id) ? 1 : 2,
                ["deviceDateTime"] = DateTime.Now, ["localDateTime"] = DateTime.Now, ["deviceName"] = terminal.Name,
                ["deviceSN"] = serial, ["ipAddress"] = $"127.0.0.{10 + terminal.Id}", ["userName"] = (string?)holder?["userName"] ?? "",
                ["encodeNumber"] = card, ["recognitionMode"] = 2
            });
            // The event snapshot is the Base64 of a short text naming the event id, serial and
            // card, not image data as a real terminal's snapshot would be.
            _images[id] = Convert.ToBase64String(Encoding.UTF8.GetBytes($"snapshot {id} {serial} {card}"));
            return id;
        }
    }

    public void SetOnline(string serial, bool online) { lock (_lock) _terminals.First(t => t.Serial == serial).Online = online; }

    /// <summary>
    /// Every token handed out so far expires, as when the server restarts.
    /// </summary>
    public void ExpireTokens() { lock (_lock) _tokens.Clear(); }

    public Task WaitForShutdownAsync() => _app!.WaitForShutdownAsync();

    private static JsonObject Copy(JsonObject body, int id)
    {
        var copy = body.DeepClone().AsObject();
        copy.Remove("token");
        copy["id"] = id;
        return copy;
    }

    private static IResult Success(object? fields = null)
    {
        var reply = fields is null ? new JsonObject() : System.Text.Json.JsonSerializer.SerializeToNode(fields, System.Text.Json.JsonSerializerOptions.Web)!.AsObject();
        reply["isSuccess"] = true;
        return Results.Json(reply);
    }

    private static IResult Refused() => Results.Json(new { isSuccess = false });
}
