// Stand-in for the access-control server of driver 031 (see 031_dralariadrivervaubanversomodulei.csproj). The driver
// sends GET requests to PATH/COMMAND followed by "&NAME=VALUE" pairs; a session opened by Authentification (user name
// and the MD5 of "login#password&") lasts SessionTimeout seconds for the caller's address, and every other command
// answers 403 without one. Lists come back as {"Table": [...]}; UpdateReader changes a reader's mode and its door and
// logs the matching event; the event log is read from a start date, newest first.
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace VaubanServer;

public record Controller(int UnitIndex, string Name, string UnitAddress)
{
    public bool UnitEnabled { get; set; } = true;
}

public record Door(int DoorIndex, string Name, int ReaderIndex)
{
    public int State { get; set; }
}

public record Reader(int ReaderIndex, string Name, int UnitIndex)
{
    public int State { get; set; }
    public bool ReaderEnabled { get; set; } = true;
}

public record Event(int EventId, DateTime EventDate, string ReaderName, int EventTypeNumber, string EventType, string UserName, string UserFirstName, double Identifier);

public class VaubanServer
{
    // Reader modes as the list reports them, and the UpdateReader commands that set them.
    public const int RegularMode = 0, HeldOpened = 4, HeldClosed = 5;
    private const int DelayOpening = 0, RegularCommand = 1, HeldOpen = 2, HeldClose = 3;
    private readonly object _lock = new();
    private readonly Dictionary<IPAddress, DateTime> _sessions = [];
    private readonly List<Event> _events = [];
    private readonly string _login;
    private readonly string _password;
    private WebApplication? _app;

    public int Port { get; private set; }
    public int SecurityLevel { get; private set; } = 1;
    public List<Controller> Controllers { get; } = [new(1, "Controller 1", "1"), new(2, "Controller 2", "2")];
    // A door with two readers stands once per reader.
    public List<Door> Doors { get; } = [new(1, "Main entrance", 1), new(1, "Main entrance", 2), new(2, "Office", 3), new(3, "Car park", 4)];
    public List<Reader> Readers { get; } = [new(1, "Main entrance in", 1), new(2, "Main entrance out", 1), new(3, "Office in", 1), new(4, "Car park in", 2)];

    public VaubanServer(int port, string login = "admin", string password = "secret")
    {
        Port = port;
        _login = login;
        _password = password;
    }

    public static string Hash(string text) => Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(text)));

    public async Task Start()
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.UseUrls($"http://127.0.0.1:{Port}");
        builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);
        var app = _app = builder.Build();
        app.Run(context =>
        {
            // The command is the last segment of the path; the parameters follow it after '&' (or '?').
            var target = Uri.UnescapeDataString(context.Features.Get<IHttpRequestFeature>()!.RawTarget).Replace('?', '&').Split('&');
            var command = target[0].TrimEnd('/').Split('/')[^1];
            var query = target.Skip(1).Select(p => p.Split('=', 2)).ToDictionary(p => p[0], p => p.Length > 1 ? p[1] : "");
            var caller = context.Connection.RemoteIpAddress!;
            lock (_lock)
            {
                var result = command switch
                {
                    "Authentification" => login(caller, query),
                    _ when !(_sessions.TryGetValue(caller, out var until) && until > DateTime.Now) => Results.StatusCode(StatusCodes.Status403Forbidden),
                    "SessionEnd" => end(caller),
                    "GetUnitList" => table(Controllers.Select(c => new { c.UnitIndex, c.Name, c.UnitEnabled, c.UnitAddress, SiteIndex = 1,
                        UnitReaderNumber = Readers.Count(r => r.UnitIndex == c.UnitIndex), UnitEnabledReaderNumber = Readers.Count(r => r.UnitIndex == c.UnitIndex && r.ReaderEnabled) })),
                    "GetDoorList" => table(Doors.Select(d => new { d.DoorIndex, d.Name, d.State, d.ReaderIndex, SiteIndex = 1 })),
                    "GetReaderList" => table(Readers.Select(r => new { r.ReaderIndex, r.Name, r.State, r.ReaderEnabled, r.UnitIndex, SiteIndex = 1 })),
                    "GetSecurityLevel" => table([new { SecurityLevel, SiteIndex = 1 }]),
                    "UpdateSecurityLevel" when int.TryParse(query.GetValueOrDefault("SecurityLevel"), out var level) => Results.Ok(SecurityLevel = level),
                    "UpdateReader" when int.TryParse(query.GetValueOrDefault("ReaderIndex"), out var reader) && int.TryParse(query.GetValueOrDefault("State"), out var state) => updateReader(reader, state),
                    "GetEventList" => table(events(query)),
                    "UpdateSecurityLevel" or "UpdateReader" => Results.BadRequest("Missing or wrong parameter"),
                    _ => Results.NotFound(command),
                };
                return result.ExecuteAsync(context);
            }
        });
        await app.StartAsync();
        Port = new Uri(app.Urls.First()).Port;
    }

    private static IResult table<T>(IEnumerable<T> rows) => Results.Json(new { Table = rows.ToList() });

    private IResult login(IPAddress caller, Dictionary<string, string> query)
    {
        if (query.GetValueOrDefault("UserName") != _login || query.GetValueOrDefault("Credentials") != Hash($"{_login}#{_password}&"))
            return Results.StatusCode(StatusCodes.Status403Forbidden);
        _sessions[caller] = DateTime.Now.AddSeconds(int.TryParse(query.GetValueOrDefault("SessionTimeout"), out var seconds) ? seconds : 10);
        return Results.Ok();
    }

    private IResult end(IPAddress caller)
    {
        _sessions.Remove(caller);
        return Results.Ok();
    }

    private IEnumerable<Event> events(Dictionary<string, string> query)
    {
        IEnumerable<Event> found = _events;
        if (DateTime.TryParse(query.GetValueOrDefault("StartDate"), out var start)) found = found.Where(e => e.EventDate > start);
        if (DateTime.TryParse(query.GetValueOrDefault("EndDate"), out var end)) found = found.Where(e => e.EventDate <= end);
        found = found.Reverse();
        return int.TryParse(query.GetValueOrDefault("NumberOfEvents"), out var count) && count > 0 ? found.Take(count) : found;
    }

    /// <summary>
    /// Regular mode, hold open and hold closed set the reader's mode and open or close its door; a delayed opening
    /// opens the door for three seconds.
    /// </summary>
    private IResult updateReader(int index, int command)
    {
        if (Readers.FirstOrDefault(r => r.ReaderIndex == index) is not { } reader) return Results.NotFound(index);
        var door = Doors.Where(d => d.ReaderIndex == index).ToList();
        switch (command)
        {
            case RegularCommand: setReader(reader, door, RegularMode, 0, 48, "Switch to auto mode"); break;
            case HeldOpen: setReader(reader, door, HeldOpened, 1, 46, "Opening maintained"); break;
            case HeldClose: setReader(reader, door, HeldClosed, 0, 47, "Closure maintained"); break;
            case DelayOpening:
                setReader(reader, door, reader.State, 1, 49, "Remote opening");
                _ = Task.Delay(3000).ContinueWith(_ => door.ForEach(d => SetDoor(d.DoorIndex, 0)));
                break;
            default: return Results.BadRequest("Unknown reader command");
        }
        return Results.Ok();
    }

    private void setReader(Reader reader, List<Door> door, int mode, int doorState, int code, string text)
    {
        reader.State = mode;
        foreach (var d in Doors.Where(d => door.Any(x => x.DoorIndex == d.DoorIndex))) d.State = doorState;
        raise($"L{reader.ReaderIndex} {reader.Name}", code, text, "", "", 0);
    }

    private void raise(string source, int code, string text, string name, string firstName, double identifier)
    {
        // Dates are whole seconds, rounded up and each later than the one before, since the driver reads on from the
        // newest date it saw (sent in whole seconds).
        var now = DateTime.Now;
        var date = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second).AddSeconds(1);
        if (_events.Count > 0 && date <= _events[^1].EventDate) date = _events[^1].EventDate.AddSeconds(1);
        _events.Add(new Event(_events.Count + 1, date, source, code, text, name, firstName, identifier));
        Console.WriteLine($"event {_events.Count}: {date:HH:mm:ss} {source} {code} {text} {firstName} {name} {identifier}");
    }

    /// <summary>
    /// Logs an event of a device named by its kind and index (S server, V controller, D door, L reader), e.g. L1.
    /// </summary>
    public void Raise(string source, int code, string text = "", string name = "", string firstName = "", double identifier = 0)
    {
        lock (_lock) raise(source, code, text == "" ? $"Event {code}" : text, name, firstName, identifier);
    }

    public void SetDoor(int index, int state)
    {
        lock (_lock) foreach (var door in Doors.Where(d => d.DoorIndex == index)) door.State = state;
    }

    public void SetReader(int index, int? state = null, bool? enabled = null)
    {
        lock (_lock)
            foreach (var reader in Readers.Where(r => r.ReaderIndex == index))
                (reader.State, reader.ReaderEnabled) = (state ?? reader.State, enabled ?? reader.ReaderEnabled);
    }

    public void SetController(int index, bool enabled)
    {
        lock (_lock) foreach (var controller in Controllers.Where(c => c.UnitIndex == index)) controller.UnitEnabled = enabled;
    }

    public Task WaitForShutdown() => _app!.WaitForShutdownAsync();

    public async Task Stop()
    {
        if (_app is not null) await _app.StopAsync();
    }
}
