// Stand-in for the access-control server: its token service (database login over the API's basic
// login), the site tree, door and alarm-point status, the card event log read by time window and the
// door commands, kept in memory. A call needs the API's basic login and the database named in the
// query (else 401), and its body the token handed out (else result 1 with the reason). A door
// command changes the door's relay, position or mode, which the status then shows.
using System.Net;
using System.Text;
using System.Text.Json.Nodes;

/// <summary>
/// Serves on the loopback address an in-memory model of an access-control API: gettoken checks the
/// basic login, the db query value and uid/pwd, then stores a new GUID token; every other POST
/// under /CCSACM/{endpoint} checks the login and db, then, under one lock, picks its reply by
/// method and endpoint, giving result 1 for an unknown token. Each reply echoes access_id and
/// defaults result to 0. Card, SetDoor and SetAlarm change the same doors, alarm points and event
/// list that the queries report; GetCardEvent keeps events whose time strings fall ordinally
/// between from and to. StartAsync must run before WaitForShutdownAsync.
/// </summary>
public class DissServer(string login, string password, string db, string dbLogin, string dbPassword)
{
    private class Door
    {
        public bool Closed = true, Relay, Link = true;
        public string Mode = "SECURE";
    }

    private const string Format = "yyyy-MM-dd HH:mm:ss";
    private readonly object _lock = new();
    private readonly HashSet<string> _tokens = [];
    private readonly Dictionary<string, Door> _doors = new() { ["Door 1"] = new(), ["Door 2"] = new() };
    private readonly Dictionary<string, int> _alarms = new() { ["Alarm 1"] = 0 };
    private readonly List<JsonObject> _events = [];
    private WebApplication? _app;

    public async Task<int> StartAsync(int port)
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, port));
        var app = _app = builder.Build();
        app.MapPost("/CCSACM/gettoken", (HttpRequest request) =>
        {
            if (!Authorized(request) || request.Query["uid"] != dbLogin || request.Query["pwd"] != dbPassword)
                return Results.Unauthorized();
            var token = Guid.NewGuid().ToString("N");
            lock (_lock) _tokens.Add(token);
            return Results.Json(new JsonObject
            {
                ["accessTime"] = DateTime.Now.ToString(Format), ["accessToken"] = token, ["expiredTime"] = DateTime.Now.AddHours(1).ToString(Format)
            });
        });
        app.MapPost("/CCSACM/{endpoint}", (string endpoint, HttpRequest request, JsonObject body) =>
        {
            if (!Authorized(request)) return Results.Unauthorized();
            lock (_lock)
            {
                var reply = !_tokens.Contains((string?)body["accessToken"] ?? "") ? Refused("Invalid token") : ((string?)body["method"], endpoint) switch
                {
                    ("GetAllSiteUnits", "accessSystem") => new JsonObject { ["sites"] = Sites() },
                    ("GetDoorStatus", "accessSystem") => new JsonObject { ["status"] = new JsonArray(_doors.Select(d => (JsonNode)new JsonObject
                    {
                        ["door_name"] = d.Key, ["door_closed"] = d.Value.Closed, ["push_button_short"] = false, ["alarm0_short"] = false,
                        ["alarm1_short"] = false, ["door_relay_on"] = d.Value.Relay, ["alarm_relay_on"] = false, ["door_mode"] = d.Value.Mode,
                        ["link_status"] = d.Value.Link
                    }).ToArray()) },
                    ("GetAlarmListStatus", "accessAlarm") => new JsonObject { ["alarm_list_status"] = new JsonArray(_alarms.Select(a => (JsonNode)new JsonObject
                    {
                        ["alarm_unit"] = a.Key, ["controller_name"] = "Controller 1", ["door_name"] = "", ["status"] = a.Value
                    }).ToArray()) },
                    ("GetCardEvent", "accessEvent") => new JsonObject { ["events"] = new JsonArray(_events
                        .Where(e => string.CompareOrdinal((string)e["access_time"]!, (string)body["from"]!) >= 0 && string.CompareOrdinal((string)e["access_time"]!, (string)body["to"]!) <= 0)
                        .Select(e => (JsonNode)e.DeepClone()).ToArray()) },
                    ("UnlockDoor" or "LockDoor" or "SetAccessMode", "accessSystem") => Command(body),
                    _ => Refused("Unknown method")
                };
                reply["access_id"] = (int?)body["access_id"] ?? 0;
                reply["result"] ??= 0;
                reply["error_msg"] ??= "";
                return Results.Json(reply);
            }
        });
        await app.StartAsync();
        return new Uri(app.Urls.First()).Port;
    }

    /// <summary>
    /// Logs a card presented at a door, granted or denied.
    /// </summary>
    public bool Card(string door, long card, bool granted, string reader)
    {
        lock (_lock)
        {
            if (!_doors.ContainsKey(door)) return false;
            _events.Add(new JsonObject
            {
                ["access_time"] = DateTime.Now.ToString(Format), ["card_no"] = card, ["access_unit"] = door,
                ["access_reader"] = reader, ["access_result"] = granted ? "Access Grant" : "Access Deny"
            });
            return true;
        }
    }

    public bool SetDoor(string door, bool closed)
    {
        lock (_lock) return _doors.TryGetValue(door, out var d) && (d.Closed = closed) == closed;
    }

    public bool SetAlarm(string point, int status)
    {
        lock (_lock) return _alarms.ContainsKey(point) && (_alarms[point] = status) == status;
    }

    public Task WaitForShutdownAsync() => _app!.WaitForShutdownAsync();

    private JsonObject Command(JsonObject body)
    {
        if (!_doors.TryGetValue((string?)body["door_name"] ?? "", out var door)) return Refused("Unknown door");
        switch ((string)body["method"]!)
        {
            case "UnlockDoor":
                (door.Relay, door.Closed) = (true, false);
                break;
            case "LockDoor":
                (door.Relay, door.Closed) = (false, true);
                break;
            default:
                if ((string?)body["mode"] is not ("SECURE" or "LOCK" or "UNLOCK") || (door.Mode = (string)body["mode"]!) is null)
                    return Refused("Unknown mode");
                break;
        }
        return new JsonObject();
    }

    private static JsonArray Sites() => new(new JsonObject
    {
        ["site_name"] = "HQ",
        ["buildings"] = new JsonArray(new JsonObject
        {
            ["building_name"] = "Main",
            ["floors"] = new JsonArray(new JsonObject
            {
                ["floor_name"] = "Floor 1", ["units"] = new JsonArray("Lobby"), ["secured_units"] = new JsonArray("Door 1", "Door 2"),
                ["alarmpoints"] = new JsonArray("Alarm 1")
            })
        })
    });

    private static JsonObject Refused(string reason) => new() { ["result"] = 1, ["error_msg"] = reason };

    private bool Authorized(HttpRequest request) =>
        request.Headers.Authorization.ToString() == "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes($"{login}:{password}"))
        && request.Query["db"] == db;
}
