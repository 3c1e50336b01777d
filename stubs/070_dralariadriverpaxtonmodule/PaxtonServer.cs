// Stand-in for the access-control server of driver 070 (see 070_dralariadriverpaxtonmodule.csproj): bearer tokens
// for a login and password, its doors and the readers' peripheral names in SQLite (answering the SELECT queries of
// /api/v1/customquery/querydb), door commands that change the doors' status flags, and an event log read from an id.
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace PaxtonServer;

public record DoorEvent(ulong Id, string Address, string EventType, string Description, DateTime Time);

public class PaxtonServer
{
    // The status flags of a door: intruder alarm, PSU good, tamper good, contact closed, alarm tripped, door open.
    public const int IntruderAlarm = 0x01, PsuOk = 0x02, TamperGood = 0x04, ContactClosed = 0x08, AlarmTripped = 0x10, DoorOpen = 0x20;
    private readonly SqliteConnection _db = new("Data Source=:memory:");
    private readonly List<DoorEvent> _events = [];
    private readonly HashSet<string> _tokens = [];
    private readonly object _lock = new();
    private readonly string _login;
    private readonly string _password;
    private WebApplication? _app;

    public int Port { get; private set; }

    /// <summary>
    /// Doors 1000001 "Main entrance" (readers on sub-addresses 1 and 2) and 1000002 "Store room" (reader 1).
    /// </summary>
    public PaxtonServer(int port, string login = "admin", string password = "secret")
    {
        Port = port;
        _login = login;
        _password = password;
        _db.Open();
        execute("ATTACH ':memory:' AS sdk");
        execute("CREATE TABLE devices (Address TEXT PRIMARY KEY, Name TEXT, StatusFlag INTEGER)");
        execute("CREATE TABLE sdk.PeripheralNames (SerialNumber TEXT, SubAddress INTEGER, PeripheralName TEXT)");
        const int normal = PsuOk | TamperGood | ContactClosed;
        execute("INSERT INTO devices VALUES ('1000001', 'Main entrance', $f), ('1000002', 'Store room', $f)", ("$f", normal));
        execute("INSERT INTO sdk.PeripheralNames VALUES ('1000001', 1, 'Main entrance in'), ('1000001', 2, 'Main entrance out'), ('1000002', 1, 'Store room in')");
    }

    private int execute(string sql, params (string name, object value)[] parameters)
    {
        lock (_lock)
        {
            using var command = _db.CreateCommand();
            command.CommandText = sql;
            foreach (var (name, value) in parameters) command.Parameters.AddWithValue(name, value);
            return command.ExecuteNonQuery();
        }
    }

    private List<Dictionary<string, object?>> query(string sql, params (string name, object value)[] parameters)
    {
        lock (_lock)
        {
            using var command = _db.CreateCommand();
            command.CommandText = sql;
            foreach (var (name, value) in parameters) command.Parameters.AddWithValue(name, value);
            using var reader = command.ExecuteReader();
            var rows = new List<Dictionary<string, object?>>();
            while (reader.Read())
                rows.Add(Enumerable.Range(0, reader.FieldCount).ToDictionary(reader.GetName, i => reader.IsDBNull(i) ? null : reader.GetValue(i)));
            return rows;
        }
    }

    public async Task Start()
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.UseUrls($"http://127.0.0.1:{Port}");
        builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);
        var app = _app = builder.Build();
        app.Use(async (context, next) =>
        {
            var header = context.Request.Headers.Authorization.ToString();
            if (context.Request.Path != "/api/v1/authorization/tokens" && !(header.StartsWith("Bearer ") && _tokens.Contains(header[7..])))
            {
                context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                return;
            }
            await next();
        });
        app.MapPost("/api/v1/authorization/tokens", (HttpRequest request) =>
        {
            var form = request.Form;
            if (form["username"] != _login || form["password"] != _password)
                return Results.BadRequest(new { error = "invalid_grant" });
            var token = Guid.NewGuid().ToString("N");
            // Tokens issued here are kept until the server stops and are never expired or revoked,
            // even though the reply gives expires_in 3600. An OAuth 2 token server stops accepting
            // a token once its expires_in has passed.
            lock (_lock) _tokens.Add(token);
            return Results.Json(new Dictionary<string, object> { ["access_token"] = token, ["token_type"] = "bearer", ["expires_in"] = 3600 });
        });
        app.MapGet("/api/v1/doors", () => query("SELECT Address, Name FROM devices ORDER BY Address").Select(r => new { Id = int.Parse((string)r["Address"]!), Name = r["Name"] }));
        app.MapGet("/api/v1/customquery/querydb", (string query) =>
        {
            if (!query.TrimStart().StartsWith("SELECT", StringComparison.OrdinalIgnoreCase)) return Results.BadRequest("Only SELECT queries are run");
            try
            {
                return Results.Json(new { rows = this.query(query) });
            }
            catch (SqliteException ex)
            {
                return Results.BadRequest(ex.Message);
            }
        });
        app.MapGet("/api/v1/events", (ulong after) => { lock (_lock) return _events.Where(e => e.Id > after).ToList(); });
        app.MapPost("/api/v1/events/alarms/acknowledge", (string address) =>
        {
            var count = execute("UPDATE devices SET StatusFlag = StatusFlag & ~$f WHERE Address = $a AND StatusFlag & $f", ("$f", AlarmTripped | IntruderAlarm), ("$a", address));
            if (count > 0) Raise(address, "ALARM_ACKNOWLEDGED", "Alarms acknowledged");
            return Results.Json($"{count} alarms acknowledged");
        });
        app.MapPost("/api/v1/commands/door/open", (Command command) => open(command.DoorId, 5000, "Opened"));
        app.MapPost("/api/v1/commands/door/holdopen", (Command command) => open(command.DoorId, 0, "Held open"));
        app.MapPost("/api/v1/commands/door/close", (Command command) =>
        {
            if (!setFlag(command.DoorId.ToString(), DoorOpen, false)) return Results.NotFound();
            Raise(command.DoorId.ToString(), "DOOR_CLOSED", "Closed");
            return Results.Json(new { command.DoorId, Succeeded = true });
        });
        app.MapPost("/api/v1/commands/door/control", (RelayCommand command) =>
        {
            if (command.RelayFunction.RelayAction != "TimedOpen") return Results.BadRequest("Unknown relay action");
            var result = open(command.DoorId, command.RelayFunction.RelayOpenTime, $"{command.RelayFunction.RelayId} open for {command.RelayFunction.RelayOpenTime} ms");
            return result is IStatusCodeHttpResult { StatusCode: 404 } ? result : Results.Json(new { command.DoorId, command.RelayFunction.RelayId, Succeeded = true });
        });
        await app.StartAsync();
        Port = new Uri(app.Urls.First()).Port;
    }

    public record Command(int DoorId);

    public record RelayFunction(string RelayId, string RelayAction, int RelayOpenTime);

    public record RelayCommand(int DoorId, RelayFunction RelayFunction, int LedFlash);

    /// <summary>
    /// Opens the door's relay; after the given milliseconds it closes again, 0 holds it open.
    /// </summary>
    private IResult open(int doorId, int milliseconds, string description)
    {
        var address = doorId.ToString();
        if (!setFlag(address, DoorOpen, true)) return Results.NotFound();
        Raise(address, "DOOR_OPENED", description);
        if (milliseconds > 0)
            _ = Task.Delay(milliseconds).ContinueWith(_ => { setFlag(address, DoorOpen, false); Raise(address, "DOOR_CLOSED", "Closed"); });
        return Results.Json(new { DoorId = doorId, Succeeded = true });
    }

    private bool setFlag(string address, int flag, bool on)
        => execute(on ? "UPDATE devices SET StatusFlag = StatusFlag | $f WHERE Address = $a" : "UPDATE devices SET StatusFlag = StatusFlag & ~$f WHERE Address = $a", ("$f", flag), ("$a", address)) > 0;

    /// <summary>
    /// Sets or clears one of the door's status flags (for the console and the tests).
    /// </summary>
    public bool SetFlag(string address, int flag, bool on) => setFlag(address, flag, on);

    public int Flags(string address) => Convert.ToInt32(query("SELECT StatusFlag FROM devices WHERE Address = $a", ("$a", address)).Single()["StatusFlag"]);

    public void Raise(string address, string eventType, string description)
    {
        lock (_lock)
        {
            _events.Add(new DoorEvent((ulong)_events.Count + 1, address, eventType, description, DateTime.UtcNow));
            Console.WriteLine($"event {_events.Count}: {address} {eventType} {description}");
        }
    }

    public Task WaitForShutdown() => _app!.WaitForShutdownAsync();

    public async Task Stop()
    {
        if (_app is not null) await _app.StopAsync();
    }
}
