// Stand-in for the fire-alarm server: one active project (and an archived one) with a line, its detectors, a siren, a
// module with a detector, a control unit and two regions, kept in memory. JSON over HTTP under /api with the bearer
// token that auth_tokens/jwt gives; the journal is read by the time the server received each event. Region commands
// (issues) put a region on or off guard; detectors, devices and regions change state from the console.
using System.Collections.Concurrent;
using System.Net;
using System.Text.Json;

/// <summary>
/// A minimal-API HTTP server on loopback that keeps its devices, regions and journal in memory.
/// POST /api/auth_tokens/jwt sits outside the /api group, so it needs no token; with a matching
/// login and password it stores a random token for 30 minutes. Every other /api route goes through
/// the group filter, which wants that token in a "Bearer " header before its expiry. The Devices
/// list is the lock for devices, regions and events, and it is shared by the HTTP handlers and the
/// console's Raise and List. Region issues and Raise both add journal events with increasing "e"
/// ids and UTC received times, and /events returns only those received strictly after receivedAfter
/// once it is converted to UTC. StartAsync has to run first: it sets the _app that
/// WaitForShutdownAsync awaits, and it returns the bound port, which is a free one when the port is
/// 0.
/// </summary>
public class R3Server(string login, string password)
{
    public record Device(string Id, string Name, string Category, int Level, string? Parent, string ProjectId)
    {
        public string General { get; set; } = "norm";
        public List<string> Active { get; } = [];
    }

    public record Region(string Id, string Name)
    {
        public string General { get; set; } = "off_guard";
        public List<string> Active { get; } = [];
    }

    public record Journal(string Id, string Type, string Description, DateTime Received, string? Device, string? Region);

    public record AuthRequest(string UserName, string Password);

    public record Issue(string action, string projectId, IssueParameters parameters);

    public record IssueParameters(string regionId);

    public const string Project = "7d1c0000-0000-4000-8000-000000000001";
    private const string Archived = "7d1c0000-0000-4000-8000-000000000000";

    /// <summary>The devices; the list is also the lock that guards the server's state.</summary>
    public readonly List<Device> Devices =
    [
        new("d-line-1", "Line 1", "TRANSPORT", 1, null, Project),
        new("d-smoke-1", "Smoke detector 1.1", "SENSOR", 2, "d-line-1", Project),
        new("d-siren-1", "Siren 1.2", "EXECUTIVE", 2, "d-line-1", Project),
        new("d-module-1", "Module 1.3", "CONTAINER", 2, "d-line-1", Project),
        new("d-heat-1", "Heat detector 1.3.1", "SENSOR", 3, "d-module-1", Project),
        new("d-control-1", "Control unit", "OTHER", 0, null, Project),
        new("d-old-1", "Removed detector", "SENSOR", 2, "d-line-1", Archived),
    ];

    public readonly List<Region> Regions = [new("r-zone-1", "Zone 1"), new("r-zone-2", "Zone 2")];

    public readonly List<Journal> Events = [];

    private readonly ConcurrentDictionary<string, DateTime> _tokens = new();
    private int _eventId;
    private WebApplication? _app;

    /// <summary>Ends when the server is stopped (Ctrl+C or a termination signal).</summary>
    public Task WaitForShutdownAsync() => _app!.WaitForShutdownAsync();

    public async Task<int> StartAsync(int port)
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, port));
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);
        var app = _app = builder.Build();
        app.MapPost("/api/auth_tokens/jwt", (AuthRequest request) =>
        {
            if (request.UserName != login || request.Password != password)
                return Results.Text("Wrong login or password", statusCode: 401);
            var token = Guid.NewGuid().ToString("N");
            var expiration = DateTime.Now.AddMinutes(30);
            _tokens[token] = expiration;
            return Results.Ok(new { UserName = login, AccessToken = token, AccessExpiration = expiration });
        });
        var api = app.MapGroup("/api").AddEndpointFilter(async (context, next) =>
            context.HttpContext.Request.Headers.Authorization.ToString() is var header && header.StartsWith("Bearer ")
            && _tokens.TryGetValue(header[7..], out var expires) && expires > DateTime.Now
                ? await next(context)
                : Results.Text("Not authorized", statusCode: 401));
        api.MapGet("/projects", () => Results.Ok(new[] { project(Project, "ACTIVE"), project(Archived, "ARCHIVED") }));
        api.MapGet("/projects/active", () =>
        {
            lock (Devices)
                return Results.Ok(new
                {
                    project = project(Project, "ACTIVE"),
                    status = "ACTIVE",
                    activeProject = new { id = Project, stateGetDateTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() },
                    devices = Devices.Where(d => d.ProjectId == Project).Select(device).ToArray(),
                    regions = Regions.Select(region).ToArray(),
                    subsystems = new[] { new { subsystem = "FIRE", name = "Fire alarm" } },
                    scenarios = Array.Empty<object>()
                });
        });
        // Devices are listed by the project they were written into; the archived project's stay in the list.
        api.MapGet("/projects/{id}/devices", (string id) =>
        {
            lock (Devices)
                return id is Project or Archived ? Results.Ok(Devices.Select(device).ToArray()) : Results.NotFound();
        });
        api.MapGet("/projects/{id}/regions", (string id) =>
        {
            lock (Devices)
                return id == Project ? Results.Ok(Regions.Select(region).ToArray()) : Results.NotFound();
        });
        api.MapGet("/events", (DateTime? receivedAfter) =>
        {
            lock (Devices)
                return Results.Ok(new
                {
                    content = Events.Where(e => receivedAfter is null || e.Received > receivedAfter.Value.ToUniversalTime())
                        .Select(e => new
                        {
                            id = e.Id,
                            eventTypeId = e.Type,
                            description = e.Description,
                            received = e.Received,
                            deviceEventInfo = e.Device is null ? null : new { idRef = e.Device },
                            controlDeviceEventInfo = (object?)null,
                            regionEventInfo = e.Region is null ? null : new { idRef = e.Region },
                        }).ToArray()
                });
        });
        api.MapPost("/issues", (Issue issue) =>
        {
            lock (Devices)
            {
                if (issue.projectId != Project || Regions.FirstOrDefault(r => r.Id == issue.parameters.regionId) is not { } region)
                    return Results.NotFound();
                switch (issue.action)
                {
                    case "ENABLE_REGION_GUARD":
                        region.General = "on_guard";
                        journal("guard_on", $"{region.Name} on guard", null, region.Id);
                        break;
                    case "DISABLE_REGION_GUARD":
                        region.General = "off_guard";
                        journal("guard_off", $"{region.Name} off guard", null, region.Id);
                        break;
                    default:
                        return Results.BadRequest();
                }
                return Results.Ok(new { id = Guid.NewGuid(), status = "COMPLETED" });
            }
        });
        await app.StartAsync();
        return new Uri(app.Urls.First()).Port;
    }

    private static object project(string id, string status) => new
    {
        id, revision = 1, name = status == "ACTIVE" ? "Building" : "Building (old)", description = "", version = "1",
        userId = "admin", status, imported = false, validating = false,
        validatingResult = new { msgTag = "OK", msgLevel = "INFO" }, projectDriverId = "r3"
    };

    private static object device(Device d) => new
    {
        id = d.Id, revision = 1, deviceProfileId = d.Category.ToLowerInvariant(), deviceCategory = d.Category, projectId = d.ProjectId,
        crateUnitType = "", parentDeviceId = d.Parent, addressPath = d.Id, addressLevel = d.Level,
        generalStateCategoryView = new { stateCategoryId = d.General },
        activeStateViews = d.Active.Select(a => new { stateCategoryId = a }).ToArray(),
        firmwares = Array.Empty<object>(), subsystem = "FIRE", name = d.Name, description = "", regionId = (string?)null,
        regionName = (string?)null
    };

    private static object region(Region r) => new
    {
        id = r.Id, name = r.Name, generalStateView = new { stateCategoryId = r.General },
        activeStateViews = r.Active.Select(a => new { stateCategoryId = a }).ToArray()
    };

    private void journal(string type, string description, string? device, string? region) =>
        Events.Add(new Journal($"e{Interlocked.Increment(ref _eventId)}", type, description, DateTime.UtcNow, device, region));

    /// <summary>
    /// A device or region goes to fire, fault or back to norm, with the journal event of the change; false when the
    /// id names neither.
    /// </summary>
    public bool Raise(string id, string state)
    {
        lock (Devices)
        {
            if (Devices.FirstOrDefault(d => d.Id == id) is { } device)
            {
                device.General = state;
                journal(state, $"{device.Name}: {state}", device.Id, null);
                return true;
            }
            if (Regions.FirstOrDefault(r => r.Id == id) is not { } region)
                return false;
            region.Active.Clear();
            if (state != "norm")
                region.Active.Add(state);
            journal(state, $"{region.Name}: {state}", null, region.Id);
            return true;
        }
    }

    public IEnumerable<string> List()
    {
        lock (Devices)
            return Devices.Select(d => $"device {d.Id} {d.Name}: {d.General}")
                .Concat(Regions.Select(r => $"region {r.Id} {r.Name}: {r.General} {string.Join(",", r.Active)}")).ToList();
    }
}
