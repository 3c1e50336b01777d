// Stand-in for the access-control server: its token endpoint, setup tree (controllers and their doors,
// inputs and outputs), device log and device-server commands, kept in memory. Every call but the token
// takes the bearer token the token endpoint hands out (else 401). A command logs the event of the state
// it gives; a timed unlock or activation logs the way back when its time is up.
using System.Net;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

public class VaultServer(string login, string password)
{
    private record Entity(int Id, int ControllerId, string Kind, string Name);

    private static readonly Entity[] Entities =
    [
        new(1, 0, "Controller", "Controller 1"), new(11, 1, "AccessPoint", "Door 11"), new(12, 1, "AccessPoint", "Door 12"),
        new(21, 1, "Input", "Input 21"), new(31, 1, "Output", "Output 31")
    ];

    /// <summary>
    /// The event codes a command gives, by entity type (1 door, 2 input, 3 output) and action (1, 2),
    /// and the code that ends a timed command.
    /// </summary>
    private static readonly Dictionary<(int Type, int Action), (string Kind, int Code, int Back)> Commands = new()
    {
        [(1, 1)] = ("AccessPoint", 1103, 1102), [(1, 2)] = ("AccessPoint", 1102, 0),
        [(2, 1)] = ("Input", 1206, 0), [(2, 2)] = ("Input", 1205, 0),
        [(3, 1)] = ("Output", 1300, 1301), [(3, 2)] = ("Output", 1301, 0)
    };

    private static readonly JsonSerializerOptions Pascal = new();
    private readonly object _lock = new();
    private readonly HashSet<string> _tokens = [];
    private readonly List<JsonObject> _log = [];
    private WebApplication? _app;

    public int LogReads { get; private set; }

    public long LastId { get { lock (_lock) return _log.Count; } }

    public IEnumerable<(string Name, int Code)> States
    {
        get { lock (_lock) return Entities.Select(e => (e.Name, (int)_log.Last(l => (int)l["EntityId"]! == e.Id)["EventId"]!)).ToArray(); }
    }

    public async Task<int> StartAsync(int port)
    {
        foreach (var e in Entities)
            Log(e.Id, e.Kind switch { "Controller" => 1005, "AccessPoint" => 1102, "Input" => 1200, _ => 1301 }, null);
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, port));
        var app = _app = builder.Build();
        app.MapPost("/vaultnext/token", (HttpRequest request) =>
        {
            var form = request.Form;
            if (form["username"] != login || form["password"] != password || form["grant_type"] != "password")
                return Results.Json(new JsonObject { ["error"] = "invalid_grant" }, statusCode: 400);
            var token = Guid.NewGuid().ToString("N");
            lock (_lock) _tokens.Add(token);
            return Results.Json(new JsonObject { ["access_token"] = token, ["token_type"] = "bearer" });
        });
        map(app, "GetUsers", _ => new JsonObject { ["Results"] = new JsonArray() });
        map(app, "GetSetupTreeData", _ => new JsonObject
        {
            ["controllers"] = new JsonArray(Entities.Where(e => e.Kind == "Controller")
                .Select(e => (JsonNode)new JsonObject { ["Id"] = e.Id, ["Name"] = e.Name, ["Used"] = true }).ToArray()),
            ["videoRecorders"] = new JsonArray(), ["externalSystems"] = new JsonArray()
        });
        foreach (var (endpoint, kind) in new[] { ("GetAccessPointsWithoutUsed", "AccessPoint"), ("GetInputsWithoutUsed", "Input"), ("GetOutputsWithoutUsed", "Output") })
            map(app, endpoint, filter =>
            {
                var controller = int.Parse(Regex.Match(filter, @"DeviceId eq (\d+)").Groups[1].Value);
                return new JsonArray(Entities.Where(e => e.Kind == kind && e.ControllerId == controller)
                    .Select(e => (JsonNode)new JsonObject { ["Id"] = e.Id, ["DeviceId"] = e.ControllerId, ["Name"] = e.Name, ["Enabled"] = true }).ToArray());
            });
        app.MapGet("/vaultnext/breeze/Cogito/GetDeviceLogTable", (HttpRequest request) =>
        {
            if (!Authorized(request)) return Results.Unauthorized();
            string filter = request.Query["$filter"].ToString(), order = request.Query["$orderby"].ToString();
            var top = int.TryParse(request.Query["$top"], out var t) ? t : int.MaxValue;
            lock (_lock)
            {
                IEnumerable<JsonObject> rows = _log;
                // Only two $filter shapes are read here: a whole filter of the form "Id gt n", and
                // "EntityId eq n" with its "EventId eq" terms. Any other expression is ignored and
                // every row comes back, where an OData service applies the full filter. Likewise
                // $orderby only reverses the log on a trailing " desc", whatever property it
                // names.
                if (Regex.Match(filter, @"^Id gt (\d+)$") is { Success: true } after)
                {
                    LogReads++;
                    rows = rows.Where(r => (long)r["Id"]! > long.Parse(after.Groups[1].Value));
                }
                if (Regex.Match(filter, @"EntityId eq (\d+)") is { Success: true } entity)
                {
                    var codes = Regex.Matches(filter, @"EventId eq (\d+)").Select(m => int.Parse(m.Groups[1].Value)).ToHashSet();
                    rows = rows.Where(r => (int)r["EntityId"]! == int.Parse(entity.Groups[1].Value) && codes.Contains((int)r["EventId"]!));
                }
                rows = order.EndsWith(" desc") ? rows.Reverse() : rows;
                return Results.Json(new JsonArray(rows.Take(top).Select(r => r.DeepClone()).ToArray()));
            }
        });
        app.MapPost("/DeviceService/localhost/api/DeviceServer/ProcessMessage", async (HttpRequest request) =>
        {
            if (!Authorized(request)) return Results.Unauthorized();
            // The body is a JSON string holding the message, whose MessageString holds the commands.
            var outer = JsonNode.Parse((string)JsonNode.Parse(await new StreamReader(request.Body).ReadToEndAsync())!)!;
            foreach (var command in JsonNode.Parse((string)outer["MessageString"]!)!.AsArray())
            {
                var message = command!["Message"]!;
                if (!Commands.TryGetValue(((int)message["Type"]!, (int)message["Action"]!), out var effect))
                    return Results.BadRequest("Unknown command");
                var ids = ((string)message["EntityIds"]!).Split(',', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
                if (ids.Any(id => Entities.All(e => e.Id != id || e.Kind != effect.Kind)))
                    return Results.BadRequest("Unknown entity");
                var duration = (int)message["EntityDuration"]!;
                foreach (var id in ids)
                {
                    Log(id, effect.Code, "Command");
                    if (effect.Back != 0 && duration > 0)
                        _ = Task.Delay(TimeSpan.FromSeconds(duration)).ContinueWith(_ => Log(id, effect.Back, "Command time is up"));
                }
            }
            return Results.Ok();
        });
        await app.StartAsync();
        return new Uri(app.Urls.First()).Port;
    }

    /// <summary>
    /// Appends an event of the given code for an object to the device log.
    /// </summary>
    public bool Log(int id, int code, string? message)
    {
        if (Entities.FirstOrDefault(e => e.Id == id) is not { } entity) return false;
        lock (_lock)
            _log.Add(new JsonObject
            {
                ["Id"] = (long)_log.Count + 1, ["EventId"] = code, ["DeviceTS"] = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ"),
                ["EntityId"] = id, ["EntityType"] = entity.Kind, ["EntityName"] = entity.Name, ["PartitionName"] = "Default",
                ["Message"] = message ?? $"{entity.Name}: event {code}"
            });
        return true;
    }

    public Task WaitForShutdownAsync() => _app!.WaitForShutdownAsync();

    private bool Authorized(HttpRequest request)
    {
        var header = request.Headers.Authorization.ToString();
        // Only the exact prefix "Bearer " with a capital B passes here, while HTTP matches
        // authentication scheme names without regard to case, so a header starting "bearer " gets
        // 401 from this stub.
        lock (_lock) return header.StartsWith("Bearer ") && _tokens.Contains(header[7..]);
    }

    private void map(WebApplication app, string endpoint, Func<string, JsonNode> answer) =>
        app.MapGet($"/vaultnext/breeze/Cogito/{endpoint}", (HttpRequest request) =>
            Authorized(request) ? Results.Json(answer(request.Query["$filter"].ToString()), Pascal) : Results.Unauthorized());
}
