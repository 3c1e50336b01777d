// Stand-in for the access-control server of driver 086 (see 086_dralariadriversupremamodule.csproj), written from
// what the driver sends and parses: a login that hands out the session header, device and door searches, door status
// and commands that change it, an event log searched by index, users, user groups, schedules, access levels and access
// groups kept as the JSON objects the driver writes, and an audit log of the user and user group changes.
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace BioStarServer;

public class BioStarServer
{
    // Door mode flags and alarm flags as the status answer names them.
    public record Door(string Id, string Name, string DeviceId)
    {
        public bool Opened, Unlocked;
        public string Status = "Normal", Alarm = "None";
    }

    public record Device(string Id, string Name)
    {
        public int Status = 1;
    }

    private readonly object _lock = new();
    private readonly string _login, _password;
    private readonly HashSet<string> _sessions = [];
    private readonly List<JsonObject> _events = [], _audit = [];
    private readonly Dictionary<string, JsonObject> _users = [], _groups = [], _schedules = [], _levels = [], _accessGroups = [];
    private int _nextId = 100;
    private WebApplication? _app;

    public List<Device> Devices { get; } = [new("541530001", "BioStation Lobby"), new("541530002", "BioEntry Store")];
    public List<Door> Doors { get; } = [new("1", "Lobby door", "541530001"), new("2", "Store door", "541530002")];
    public int Port { get; private set; }

    public BioStarServer(int port, string login = "admin", string password = "secret")
    {
        Port = port;
        _login = login;
        _password = password;
        _groups["1"] = new JsonObject { ["id"] = "1", ["name"] = "All Users" };
        _schedules["1"] = new JsonObject { ["id"] = "1", ["name"] = "Always", ["daily_schedules"] = new JsonArray() };
        _users["1"] = new JsonObject { ["user_id"] = "1", ["name"] = "Administrator", ["user_group_id"] = new JsonObject { ["id"] = "1", ["name"] = "All Users" } };
        Raise("12544", Devices[0].Id, null, null);
    }

    private static IResult ok(JsonObject? body = null)
    {
        body ??= [];
        body["Response"] = new JsonObject { ["code"] = "0", ["message"] = "Success" };
        return Results.Text(body.ToJsonString(), "application/json");
    }

    private static IResult fail(int status, string code, string message) =>
        Results.Text(new JsonObject { ["Response"] = new JsonObject { ["code"] = code, ["message"] = message } }.ToJsonString(), "application/json", statusCode: status);

    private static async Task<JsonObject> body(HttpRequest request) =>
        (await JsonNode.ParseAsync(request.Body))?.AsObject() ?? [];

    private string newId() => (++_nextId).ToString();

    public async Task Start()
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.UseUrls($"http://127.0.0.1:{Port}");
        var app = _app = builder.Build();
        app.Use(async (context, next) =>
        {
            var session = context.Request.Headers["bs-session-id"].ToString();
            if (context.Request.Path.StartsWithSegments("/api") && context.Request.Path != "/api/login" && !_sessions.Contains(session))
            {
                await fail(401, "10", "Login required").ExecuteAsync(context);
                return;
            }
            await next();
        });
        app.MapPost("/api/login", async (HttpRequest request, HttpResponse response) =>
        {
            var user = (await body(request))["User"];
            if ((string?)user?["login_id"] != _login || (string?)user?["password"] != _password)
                return fail(401, "11", "Login failed: wrong login or password");
            var session = Guid.NewGuid().ToString("N");
            lock (_lock) _sessions.Add(session);
            response.Headers["bs-session-id"] = session;
            return ok();
        });
        app.MapPost("/api/logout", (HttpRequest request) =>
        {
            lock (_lock) _sessions.Remove(request.Headers["bs-session-id"].ToString());
            return ok();
        });
        // The version answer is a fixed string here, whereas a running server reports the version
        // it actually runs.
        app.MapGet("/js/info.json", () => Results.Json(new { biostar2 = "2.9.6" }));
        app.MapPost("/api/v2/devices/search", async (HttpRequest request) =>
        {
            var query = await body(request);
            int offset = (int?)query["offset"] ?? 0, limit = (int?)query["limit"] ?? 1000;
            lock (_lock)
                return ok(new JsonObject
                {
                    ["DeviceCollection"] = new JsonObject
                    {
                        ["total"] = Devices.Count.ToString(),
                        ["rows"] = new JsonArray(Devices.Skip(offset).Take(limit).Select(d => (JsonNode)new JsonObject { ["id"] = d.Id, ["name"] = d.Name, ["status"] = d.Status.ToString() }).ToArray())
                    }
                });
        });
        app.MapPost("/api/v2/doors/search", () =>
        {
            lock (_lock)
                return ok(new JsonObject
                {
                    ["DoorCollection"] = new JsonObject
                    {
                        ["total"] = Doors.Count.ToString(),
                        ["rows"] = new JsonArray(Doors.Select(d => (JsonNode)new JsonObject { ["id"] = d.Id, ["name"] = d.Name, ["status"] = "0", ["entry_device_id"] = new JsonObject { ["id"] = d.DeviceId } }).ToArray())
                    }
                });
        });
        app.MapPost("/api/doors/status", () =>
        {
            lock (_lock)
                return ok(new JsonObject
                {
                    ["DoorStatusCollection"] = new JsonObject
                    {
                        ["rows"] = new JsonArray(Doors.Select(d => (JsonNode)new JsonObject
                        {
                            ["door_id"] = new JsonObject { ["id"] = d.Id, ["name"] = d.Name },
                            ["opened"] = d.Opened ? "true" : "false",
                            ["unlocked"] = d.Unlocked ? "true" : "false",
                            ["alarm"] = d.Alarm,
                            ["status"] = d.Status
                        }).ToArray())
                    }
                });
        });
        app.MapPost("/api/doors/{command}", async (string command, HttpRequest request) =>
        {
            var rows = (await body(request))["DoorCollection"]?["rows"]?.AsArray() ?? [];
            foreach (var row in rows)
            {
                var door = Doors.FirstOrDefault(d => d.Id == row?["id"]?.ToString());
                if (door is null) return fail(404, "202", $"Door {row?["id"]} not found");
                Command(door, command);
            }
            return ok();
        });
        app.MapPost("/api/events/search", async (HttpRequest request) =>
        {
            var query = (await body(request))["Query"];
            var limit = int.TryParse((string?)query?["limit"], out var l) ? l : 100;
            var range = query?["conditions"]?.AsArray().FirstOrDefault(c => (string?)c?["column"] == "index")?["values"]?.AsArray();
            lock (_lock)
            {
                IEnumerable<JsonObject> rows = range is null
                    ? Enumerable.Reverse(_events)
                    : _events.Where(e => (int)e["index"]! >= int.Parse((string)range[0]!) && (int)e["index"]! <= int.Parse((string)range[1]!));
                var array = new JsonArray(rows.Take(Math.Max(limit, 1)).Select(e => (JsonNode)JsonNode.Parse(e.ToJsonString())!).ToArray());
                foreach (var row in array) row!["index"] = row["index"]!.ToString();
                return ok(new JsonObject { ["EventCollection"] = new JsonObject { ["rows"] = array } });
            }
        });
        app.MapPost("/api/audit/search", async (HttpRequest request) =>
        {
            var query = (await body(request))["Query"];
            var conditions = query?["conditions"]?.AsArray() ?? [];
            string[] values(string column) => conditions.FirstOrDefault(c => (string?)c?["column"] == column)?["values"]?.AsArray().Select(v => (string)v!).ToArray() ?? [];
            var dates = values("DATE").Select(d => DateTime.Parse(d, null, System.Globalization.DateTimeStyles.RoundtripKind)).ToArray();
            int offset = int.Parse((string?)query?["offset"] ?? "0"), limit = int.Parse((string?)query?["limit"] ?? "50");
            lock (_lock)
            {
                var rows = _audit.Where(a =>
                    values("MENU").Contains((string)a["MENU"]!) && values("METHOD").Contains((string)a["METHOD"]!) &&
                    (dates.Length < 2 || (DateTime.Parse((string)a["DATE"]!, null, System.Globalization.DateTimeStyles.RoundtripKind) is var date && date >= dates[0] && date <= dates[1])));
                return ok(new JsonObject { ["AuditCollection"] = new JsonObject { ["rows"] = new JsonArray(rows.Skip(offset).Take(limit).Select(a => JsonNode.Parse(a.ToJsonString())).ToArray()) } });
            }
        });
        app.MapGet("/api/users/next_user_id", () => { lock (_lock) return ok(new JsonObject { ["User"] = new JsonObject { ["user_id"] = newId() } }); });
        app.MapGet("/api/users/{id}", (string id) =>
        {
            lock (_lock)
                return _users.TryGetValue(id, out var user) ? ok(new JsonObject { ["User"] = user.DeepClone() }) : fail(200, "404", $"User {id} not found");
        });
        app.MapPost("/api/users", async (HttpRequest request) => saveUser((await body(request))["User"]?.AsObject(), null));
        app.MapPut("/api/users/{id}", async (string id, HttpRequest request) => saveUser((await body(request))["User"]?.AsObject(), id));
        app.MapDelete("/api/users", (string id) =>
        {
            lock (_lock)
                foreach (var userId in id.Split('+'))
                {
                    if (!_users.Remove(userId, out var user)) return fail(200, "404", $"User {userId} not found");
                    Audit("user", "4", $"{user["name"]}({userId})");
                }
            return ok();
        });
        app.MapPost("/api/v2/users/advance_search", async (HttpRequest request) =>
        {
            var query = await body(request);
            var groups = query["user_group_ids"]?.AsArray().Select(g => g!.ToString()).ToHashSet() ?? [];
            int offset = (int?)query["offset"] ?? 0, limit = (int?)query["limit"] ?? 50;
            lock (_lock)
            {
                var users = _users.Values.Where(u => groups.Count == 0 || groups.Contains(u["user_group_id"]?["id"]?.ToString() ?? "1") || groups.Contains("1"))
                    .OrderBy(u => (string)u["user_id"]!, StringComparer.Ordinal).ToList();
                return ok(new JsonObject
                {
                    ["UserCollection"] = new JsonObject
                    {
                        ["total"] = users.Count.ToString(),
                        ["rows"] = new JsonArray(users.Skip(offset).Take(limit).Select(u => (JsonNode)new JsonObject { ["user_id"] = u["user_id"]!.ToString(), ["name"] = u["name"]?.ToString() }).ToArray())
                    }
                });
            }
        });
        app.MapGet("/api/user_groups", () => { lock (_lock) return ok(collection("UserGroupCollection", _groups.Values)); });
        app.MapPost("/api/user_groups", async (HttpRequest request) =>
        {
            var group = (await body(request))["UserGroup"]?.AsObject() ?? [];
            lock (_lock)
            {
                var id = newId();
                group["id"] = id;
                group["parent_id"] = new JsonObject { ["id"] = group["parent_id"]?["id"]?.ToString() ?? "1" };
                _groups[id] = group;
                Audit("user_group", "1", $"{group["name"]}({id})");
                return ok(new JsonObject { ["UserGroup"] = new JsonObject { ["id"] = id, ["name"] = group["name"]?.ToString() } });
            }
        });
        app.MapDelete("/api/user_groups", (string id) => remove(_groups, id, "user_group"));
        app.MapGet("/api/schedules", (int limit, int offset) => { lock (_lock) return ok(collection("ScheduleCollection", _schedules.Values.Skip(offset).Take(limit))); });
        app.MapGet("/api/schedules/{id}", (string id) => get(_schedules, id, "Schedule"));
        app.MapPost("/api/schedules", async (HttpRequest request) => create(_schedules, (await body(request))["Schedule"]?.AsObject(), "Schedule"));
        app.MapDelete("/api/schedules/{id}", (string id) => remove(_schedules, id, null));
        app.MapGet("/api/access_levels/{id}", (string id) => get(_levels, id, "AccessLevel"));
        app.MapPost("/api/access_levels", async (HttpRequest request) => create(_levels, (await body(request))["AccessLevel"]?.AsObject(), "AccessLevel"));
        app.MapDelete("/api/access_levels/{id}", (string id) => remove(_levels, id, null));
        app.MapPost("/api/v2/access_groups/search", () => { lock (_lock) return ok(collection("AccessGroupCollection", _accessGroups.Values)); });
        app.MapGet("/api/access_groups/{id}", (string id) => get(_accessGroups, id, "AccessGroup"));
        app.MapPost("/api/access_groups", async (HttpRequest request) => create(_accessGroups, (await body(request))["AccessGroup"]?.AsObject(), "AccessGroup"));
        app.MapDelete("/api/access_groups", (string id) => remove(_accessGroups, id, null));
        await app.StartAsync();
        Port = new Uri(app.Urls.First()).Port;
    }

    private static JsonObject collection(string name, IEnumerable<JsonObject> rows)
    {
        var array = new JsonArray(rows.Select(r => r.DeepClone()).ToArray());
        return new JsonObject { [name] = new JsonObject { ["total"] = array.Count.ToString(), ["rows"] = array } };
    }

    private IResult get(Dictionary<string, JsonObject> store, string id, string name)
    {
        lock (_lock)
            return store.TryGetValue(id, out var item) ? ok(new JsonObject { [name] = item.DeepClone() }) : fail(200, "404", $"{name} {id} not found");
    }

    /// <summary>
    /// The server answers every id as a string, whichever form the request gave it.
    /// </summary>
    private static void stringIds(JsonNode? node)
    {
        if (node is JsonArray array) foreach (var item in array) stringIds(item);
        if (node is not JsonObject obj) return;
        foreach (var (key, value) in obj.ToList())
            if (key == "id" && value is JsonValue) obj[key] = value.ToString();
            else stringIds(value);
    }

    private IResult create(Dictionary<string, JsonObject> store, JsonObject? item, string name)
    {
        if (item is null) return fail(400, "400", $"{name} missing");
        stringIds(item);
        lock (_lock)
        {
            var id = newId();
            item["id"] = id;
            store[id] = item;
            return ok(new JsonObject { [name] = new JsonObject { ["id"] = id, ["name"] = item["name"]?.ToString() } });
        }
    }

    private IResult remove(Dictionary<string, JsonObject> store, string id, string? auditMenu)
    {
        lock (_lock)
        {
            if (!store.Remove(id, out var item)) return fail(200, "404", $"{id} not found");
            if (auditMenu is not null) Audit(auditMenu, "4", $"{item["name"]}({id})");
            return ok();
        }
    }

    private IResult saveUser(JsonObject? user, string? id)
    {
        id ??= (string?)user?["user_id"];
        if (user is null || string.IsNullOrEmpty(id)) return fail(400, "400", "User missing");
        lock (_lock)
        {
            var existed = _users.ContainsKey(id);
            user["user_id"] = id;
            var groupId = user["user_group_id"]?["id"]?.ToString() ?? "1";
            if (!_groups.TryGetValue(groupId, out var group)) return fail(200, "600", $"User group {groupId} does not exist");
            user["user_group_id"] = new JsonObject { ["id"] = groupId, ["name"] = group["name"]?.ToString() };
            _users[id] = user;
            Audit("user", existed ? "3" : "1", $"{user["name"]}({id})");
            return ok();
        }
    }

    private void Audit(string menu, string method, string target)
    {
        _audit.Add(new JsonObject { ["USRID"] = _login, ["DATE"] = DateTime.UtcNow.ToString("o"), ["MENU"] = menu, ["METHOD"] = method, ["TARGET"] = target, ["CONTENT"] = "" });
        Console.WriteLine($"audit {menu} {method} {target}");
    }

    /// <summary>
    /// Applies a door command and logs its event: lock and unlock hold the door by the operator, release returns it
    /// to normal, open unlocks and opens it for three seconds, clear_alarm clears its alarms.
    /// </summary>
    public void Command(Door door, string command)
    {
        lock (_lock)
        {
            switch (command)
            {
                case "lock": door.Status = "OperatorLocked"; door.Unlocked = false; Raise("23812", door.DeviceId, door, null); break;
                case "unlock": door.Status = "OperatorUnlocked"; door.Unlocked = true; Raise("24068", door.DeviceId, door, null); break;
                case "release": door.Status = "Normal"; door.Unlocked = false; Raise("23556", door.DeviceId, door, null); break;
                case "clear_alarm": door.Alarm = "None"; Raise("22272", door.DeviceId, door, null); break;
                case "open":
                    door.Unlocked = door.Opened = true;
                    Raise("20992", door.DeviceId, door, null);
                    _ = Task.Delay(3000).ContinueWith(_ =>
                    {
                        lock (_lock)
                        {
                            door.Opened = false;
                            door.Unlocked = door.Status == "OperatorUnlocked";
                            Raise("21248", door.DeviceId, door, null);
                        }
                    });
                    break;
            }
        }
    }

    /// <summary>
    /// A card at a device: unknown cards fail, a user with an access group whose levels hold a door of that device
    /// is let in (the door opens), any other user is denied by access group.
    /// </summary>
    public string AddUser(string id, string name, string? card)
    {
        var user = new JsonObject { ["user_id"] = id, ["name"] = name };
        if (card is not null) user["cards"] = new JsonArray(new JsonObject { ["card_id"] = card, ["display_card_id"] = card });
        saveUser(user, id);
        return id;
    }

    public string Card(string deviceId, string card)
    {
        lock (_lock)
        {
            var user = _users.Values.FirstOrDefault(u => u["cards"]?.AsArray().Any(c => (string?)c?["card_id"] == card) == true);
            if (user is null) return Raise("4354", deviceId, null, null);
            var doors = Doors.Where(d => d.DeviceId == deviceId).Select(d => d.Id).ToHashSet();
            var granted = user["access_groups"]?.AsArray()
                .Select(g => _accessGroups.GetValueOrDefault(g?["id"]?.ToString() ?? ""))
                .SelectMany(g => g?["access_levels"]?.AsArray() ?? [])
                .Select(l => _levels.GetValueOrDefault(l?["id"]?.ToString() ?? ""))
                .SelectMany(l => l?["access_level_items"]?.AsArray() ?? [])
                .SelectMany(i => i?["doors"]?.AsArray() ?? [])
                .Any(d => doors.Contains(d?["id"]?.ToString() ?? "")) == true;
            return Raise(granted ? "4102" : "6401", deviceId, null, user);
        }
    }

    /// <summary>
    /// Appends an event to the log with the next index and returns its name as the console shows it.
    /// </summary>
    public string Raise(string code, string deviceId, Door? door, JsonObject? user)
    {
        lock (_lock)
        {
            var device = Devices.FirstOrDefault(d => d.Id == deviceId);
            var row = new JsonObject
            {
                ["id"] = (_events.Count + 1).ToString(),
                ["index"] = _events.Count + 1,
                ["datetime"] = DateTime.UtcNow.ToString("o"),
                ["server_datetime"] = DateTime.UtcNow.ToString("o"),
                ["event_type_id"] = new JsonObject { ["code"] = code },
                ["device_id"] = new JsonObject { ["id"] = deviceId, ["name"] = device?.Name }
            };
            if (door is not null) row["door_id"] = new JsonArray(new JsonObject { ["id"] = door.Id, ["name"] = door.Name });
            if (user is not null)
            {
                row["user_id"] = new JsonObject { ["user_id"] = user["user_id"]?.ToString(), ["name"] = user["name"]?.ToString(), ["photo_exists"] = "false" };
                row["user_group_id"] = user["user_group_id"]?.DeepClone();
            }
            _events.Add(row);
            Console.WriteLine($"event {_events.Count}: code {code} device {deviceId}{(door is null ? "" : " door " + door.Id)}{(user is null ? "" : " user " + user["user_id"])}");
            return code;
        }
    }

    public Task WaitForShutdown() => _app!.WaitForShutdownAsync();

    public async Task Stop()
    {
        if (_app is not null) await _app.StopAsync();
    }
}
