// Stand-in for the access-control server: its sign-in with a session cookie, panels, doors with their
// readers, cardholders and their credentials, door commands, and the SignalR hub that pushes panel
// links, door statuses and reader notifications to the sessions subscribed. Kept in memory. Every call
// but sign-in takes the session cookie (else 401); a refused command answers its ResponseStatus with
// 400 or 404.
using System.Collections.Concurrent;
using System.Net;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.SignalR;

public class OdysseyServer(string userName, string password, int panels)
{
    public class Panel(int id)
    {
        public int Id = id;
        public string Mac = $"00A0C8{id:X6}";
        public bool Online = true;
    }

    public class Door(int id, Panel panel)
    {
        public int Id = id;
        public Panel Panel = panel;
        public string Position = "Closed", Lock = "Locked", TimeZone = "Card", Override = "NoOverride";
        public int InsideReader => Id * 10 + 1;
        public int OutsideReader => Id * 10 + 2;
    }

    public record Cardholder(int Id, string FirstName, string LastName, int SiteCode, int CardNumber);

    /// <summary>
    /// The hub sessions reach: subscriptions by the MAC addresses of their panels.
    /// </summary>
    public class Hub(OdysseyServer server) : Microsoft.AspNetCore.SignalR.Hub
    {
        public void Init(object? first, object? second) { }

        public Guid SubscribeToStatus(string[] macAddresses) => server.Subscribe(Context.ConnectionId, macAddresses);

        public Guid SubscribeToDevices(string deviceType, int[] ids) => server.Subscribe(Context.ConnectionId,
            server._doors.Where(d => deviceType == "Door" && ids.Contains(d.Id)).Select(d => d.Panel.Mac).ToArray());

        public Guid RenewStatus(Guid id) => server._subscriptions.ContainsKey(id) ? id : Guid.Empty;

        public override Task OnDisconnectedAsync(Exception? exception)
        {
            foreach (var s in server._subscriptions.Where(s => s.Value.Connection == Context.ConnectionId))
                server._subscriptions.TryRemove(s.Key, out _);
            return Task.CompletedTask;
        }
    }

    private readonly object _lock = new();
    private readonly HashSet<string> _sessions = [];
    private readonly List<Panel> _panels = Enumerable.Range(1, panels).Select(i => new Panel(i)).ToList();
    private readonly List<Door> _doors = [];
    private readonly List<Cardholder> _users = [];
    private readonly ConcurrentDictionary<Guid, (string Connection, string[] Macs)> _subscriptions = [];
    private long _notification;
    private WebApplication? _app;
    private IHubContext<Hub> Clients => _app!.Services.GetRequiredService<IHubContext<Hub>>();

    public IEnumerable<Door> Doors { get { lock (_lock) return _doors.ToList(); } }

    public int Subscriptions => _subscriptions.Count;

    public async Task<int> StartAsync(int port)
    {
        foreach (var panel in _panels)
            _doors.AddRange([new Door(panel.Id * 2 - 1, panel), new Door(panel.Id * 2, panel)]);
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, port));
        builder.Services.AddSignalR();
        builder.Services.AddSingleton(this);
        var app = _app = builder.Build();
        app.MapPost("/api/auth", (JsonObject body, HttpResponse response) =>
        {
            if ((string?)body["UserName"] != userName || (string?)body["Password"] != password)
                return Refused(401, "Unauthorized", "Invalid UserName or Password");
            var session = Guid.NewGuid().ToString("N");
            lock (_lock) _sessions.Add(session);
            response.Cookies.Append("ss-id", session);
            return Results.Json(new { SessionId = session, UserName = userName, ReferrerUrl = "" });
        });
        Map(app, "POST", "/api/auth/logout", request =>
        {
            _sessions.Remove(request.Cookies["ss-id"]!);
            return Results.Json(new { });
        });
        Map(app, "GET", "/api/auth/details", _ => Results.Json(new { SoftwareVersion = "3.0.0", Administrator = new { FirstName = userName } }));
        Map(app, "GET", "/api/panels", request => Page(request, _panels.Select(p => new
        {
            p.Id, Name = $"Panel {p.Id}", PanelMacAddress = p.Mac, PanelModel = "ODY-2", Installed = true
        })));
        Map(app, "GET", "/api/panels/online", _ => Results.Json(new
        {
            PanelsOnline = _panels.Where(p => p.Online).Select(p => p.Mac),
            PanelsOffline = _panels.Where(p => !p.Online).Select(p => p.Mac)
        }));
        Map(app, "POST", "/api/panels/{mac}/disconnect", request =>
        {
            var panel = _panels.FirstOrDefault(p => p.Mac == (string)request.RouteValues["mac"]!);
            if (panel is null) return Refused(404, "NotFound", $"No panel {request.RouteValues["mac"]}");
            // The panel drops its link and dials in again three seconds later.
            SetOnline(panel.Id, false);
            _ = Task.Delay(3000).ContinueWith(_ => SetOnline(panel.Id, true));
            return Results.Json(new { MacAddress = panel.Mac });
        });
        Map(app, "GET", "/api/doors", request => Page(request, _doors.Select(d => new
        {
            d.Id, Name = $"Door {d.Id}", ParentPanelId = d.Panel.Id, InsideReaderId = d.InsideReader,
            OutsideReaderId = d.OutsideReader, DoorType = "Standard", IndexOnPanel = (d.Id - 1) % 2
        })));
        Map(app, "GET", "/api/doors/{id:int}/status", request =>
            _doors.FirstOrDefault(d => d.Id == int.Parse((string)request.RouteValues["id"]!)) is { } door
                ? Results.Json(new
                {
                    Category = "Door", StatusId = $"door-{door.Id}", door.Position, door.Lock, door.TimeZone, door.Override,
                    Connection = door.Panel.Online ? "Online" : "Offline", EntityType = "Door", EntityId = door.Id
                })
                : Refused(404, "NotFound", "No such door"));
        Map(app, "POST", "/api/doors/pulse", (request, body) => Command(body, (door, _) =>
        {
            // The lock opens for the door's unlock time, three seconds.
            Change(door, lockState: "Unlocked");
            Task.Delay(3000).ContinueWith(_ => { lock (_lock) if (door.TimeZone != "Unlock") Change(door, lockState: "Locked"); });
        }));
        Map(app, "POST", "/api/doors/resume", (_, body) => Command(body, (door, _) =>
            Change(door, "Card", "NoOverride")));
        Map(app, "POST", "/api/doors/override", (_, body) => Command(body, (door, body) =>
            Change(door, (string)body["TimeZoneMode"]!, (string?)body["OverrideType"] switch
            {
                "Schedule" => "OverriddenUntilNextSchedule",
                "Resume" => "OverriddenUntilResume",
                _ => "OverriddenUntilTimeDuration"
            })));
        Map(app, "GET", "/api/readers", request => Page(request, _doors.SelectMany(d => new[]
        {
            new { Id = d.InsideReader, Name = $"Door {d.Id} inside", IndexOnPanel = 0 },
            new { Id = d.OutsideReader, Name = $"Door {d.Id} outside", IndexOnPanel = 1 }
        })));
        Map(app, "GET", "/api/users/{id:int}", request =>
            _users.FirstOrDefault(u => u.Id == int.Parse((string)request.RouteValues["id"]!)) is { } user
                ? Results.Json(new { user.Id, user.FirstName, user.LastName })
                : Refused(404, "NotFound", "No such user"));
        Map(app, "GET", "/api/users/{id:int}/credentials", request => Results.Json(_users
            .Where(u => u.Id == int.Parse((string)request.RouteValues["id"]!))
            .Select(u => new { Id = u.Id, Name = "Card", Type = "CardAndPin", u.CardNumber, u.SiteCode, CardType = 26 })));
        // The hub takes only signed-in sessions.
        app.Use((context, next) => context.Request.Path.StartsWithSegments("/rt") && !Signed(context.Request)
            ? Refused(401, "Unauthorized", "Not signed in").ExecuteAsync(context) : next(context));
        app.MapHub<Hub>("/rt/notificationHub");
        await app.StartAsync();
        return new Uri(app.Urls.First()).Port;
    }

    public Task StopAsync() => _app!.StopAsync();

    public Task WaitForShutdownAsync() => _app!.WaitForShutdownAsync();

    private bool Signed(HttpRequest request)
    {
        lock (_lock) return request.Cookies["ss-id"] is { } session && _sessions.Contains(session);
    }

    private void Map(WebApplication app, string method, string pattern, Func<HttpRequest, IResult> handler) =>
        Map(app, method, pattern, (request, _) => handler(request));

    private void Map(WebApplication app, string method, string pattern, Func<HttpRequest, JsonObject, IResult> handler) =>
        app.MapMethods(pattern, [method], async (HttpRequest request) =>
        {
            if (!Signed(request)) return Refused(401, "Unauthorized", "Not signed in");
            var body = request.HasJsonContentType() ? await request.ReadFromJsonAsync<JsonObject>() ?? [] : [];
            lock (_lock) return handler(request, body);
        });

    private static IResult Refused(int status, string code, string message) =>
        Results.Json(new { ResponseStatus = new { ErrorCode = code, Message = message } }, statusCode: status);

    private static IResult Page<T>(HttpRequest request, IEnumerable<T> all)
    {
        var list = all.ToList();
        var number = int.TryParse(request.Query["PageNumber"], out var n) ? n : 1;
        var perPage = int.TryParse(request.Query["PerPage"], out var p) && p > 0 ? p : 25;
        return Results.Json(new { TotalRecords = list.Count, OrderedBy = "Id", Results = list.Skip((number - 1) * perPage).Take(perPage) });
    }

    /// <summary>
    /// A door command for the doors of the body's DoorIds; a door that is missing or whose panel is
    /// offline refuses it.
    /// </summary>
    private IResult Command(JsonObject body, Action<Door, JsonObject> apply)
    {
        var doors = body["DoorIds"]!.AsArray().Select(id => _doors.FirstOrDefault(d => d.Id == (int)id!)).ToList();
        if (doors.Any(d => d is null)) return Refused(404, "NotFound", "No such door");
        if (doors.FirstOrDefault(d => !d!.Panel.Online) is { } offline)
            return Refused(400, "PanelOffline", $"Panel {offline.Panel.Mac} is offline");
        foreach (var door in doors) apply(door!, body);
        return Results.Json(new { DoorsByPanel = doors.GroupBy(d => d!.Panel.Mac).ToDictionary(g => g.Key, g => g.Select(d => d!.Id)) });
    }

    /// <summary>
    /// Sets a door's states and pushes what changed: the door status to the sessions subscribed to
    /// its panel and a notification for each part to every session.
    /// </summary>
    private void Change(Door door, string? timeZone = null, string? overrideState = null, string? lockState = null, string? position = null)
    {
        lockState ??= timeZone is null ? null : timeZone == "Unlock" ? "Unlocked" : "Locked";
        var status = new JsonObject { ["statusType"] = "Door", ["statusId"] = $"door-{door.Id}", ["SourceId"] = door.Id };
        foreach (var (key, type, value, old) in new[]
                 {
                     ("TimeZoneMode", "DOOR_TZ_STATE", timeZone, door.TimeZone), ("OverrideState", "DOOR_OVERRIDE_STATE", overrideState, door.Override),
                     ("Lock", "DOOR_LOCK_STATE", lockState, door.Lock), ("PositionState", "DOOR_CONTACT_STATE", position, door.Position)
                 })
        {
            if (value is null || value == old) continue;
            status[key] = value;
            Notify(type, door.Id, $"Door {door.Id}", value);
        }
        (door.TimeZone, door.Override, door.Lock, door.Position) =
            (timeZone ?? door.TimeZone, overrideState ?? door.Override, lockState ?? door.Lock, position ?? door.Position);
        Push(door.Panel.Mac, "status", status);
    }

    private void Notify(string type, int sourceId, string sourceName, string stateValues, int userId = 0) =>
        _ = Clients.Clients.All.SendAsync("notification", new
        {
            Id = Interlocked.Increment(ref _notification), SourceId = sourceId, SourceType = "Door", SourceName = sourceName,
            Date = DateTime.UtcNow, Message = $"{type} {stateValues}", UserId = userId, NotificationType = type, StateValues = stateValues
        });

    private void Push(string mac, string method, params object[] args)
    {
        foreach (var connection in _subscriptions.Values.Where(s => s.Macs.Contains(mac)).Select(s => s.Connection).Distinct())
            _ = Clients.Clients.Client(connection).SendCoreAsync(method, args);
    }

    private Guid Subscribe(string connection, string[] macs)
    {
        var id = Guid.NewGuid();
        _subscriptions[id] = (connection, macs);
        return id;
    }

    public string SetPosition(int doorId, string position)
    {
        lock (_lock)
        {
            if (_doors.FirstOrDefault(d => d.Id == doorId) is not { } door) return $"no door {doorId}";
            Change(door, position: position);
            return $"door {doorId} {position}";
        }
    }

    public string SetOnline(int panelId, bool online)
    {
        lock (_lock)
        {
            if (_panels.FirstOrDefault(p => p.Id == panelId) is not { } panel) return $"no panel {panelId}";
            panel.Online = online;
            if (online) Push(panel.Mac, "connected", panel.Mac, false);
            else Push(panel.Mac, "disconnected", panel.Mac);
            return $"panel {panel.Mac} {(online ? "online" : "offline")}";
        }
    }

    public string AddUser(string firstName, string lastName, int siteCode, int cardNumber)
    {
        lock (_lock)
        {
            _users.Add(new Cardholder(_users.Count + 1, firstName, lastName, siteCode, cardNumber));
            return $"user {_users.Count} {firstName} {lastName} card {siteCode}:{cardNumber}";
        }
    }

    /// <summary>
    /// A card at a reader: a cardholder's card is granted, any other denied as invalid.
    /// </summary>
    public string Present(int readerId, int siteCode, int cardNumber)
    {
        lock (_lock)
        {
            if (_doors.FirstOrDefault(d => d.InsideReader == readerId || d.OutsideReader == readerId) is not { } door)
                return $"no reader {readerId}";
            var user = _users.FirstOrDefault(u => u.SiteCode == siteCode && u.CardNumber == cardNumber);
            var type = user is null ? "READER_ACCESS_DENIED" : "READER_ACCESS_GRANTED";
            Notify(type, readerId, $"Reader {readerId}", $"{(user is null ? "CARD_INVALID" : "ACCESS_GRANTED")}:{siteCode}:{cardNumber}", user?.Id ?? 0);
            return $"{type} at door {door.Id}";
        }
    }
}
