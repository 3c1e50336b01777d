// Stand-in for the radiation-monitoring alarm server: its monitors and the alarms they raised, kept in
// memory and served as XML from the one page the driver polls, /bb/acrc.aspx. Written from what the
// driver sends and parses: no query lists every alarm, "from" the alarms since a time,
// "action=current_state" the monitors with their status, "action=alarminfo&id=" one alarm's level,
// type and count profile; an unknown alarm id is answered with an error element.
using System.Globalization;
using System.Net;
using System.Xml.Linq;

public class AlarmServer
{
    private record Monitor(string Id, string Type, string Name)
    {
        public int Status = 1;
    }

    private record AlarmRecord(string Id, Monitor Monitor, DateTime Time, int Level, string Type, (int Gamma, int Neutron)[] Counts);

    private const string TimeFormat = "yyyy-MM-ddTHH:mm:ss.fff";
    private readonly List<Monitor> _monitors = [];
    private readonly List<AlarmRecord> _alarms = [];
    private readonly object _lock = new();

    /// <summary>Cancelled when the server is told to stop (Ctrl+C or a termination signal).</summary>
    public CancellationToken Stopping { get; private set; }

    public async Task<int> StartAsync(int port)
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, port));
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        var app = builder.Build();
        app.MapGet("/bb/acrc.aspx", (HttpRequest request) =>
            Results.Content(Answer(request.Query["action"], request.Query["id"], request.Query["from"]).ToString(), "text/xml"));
        await app.StartAsync();
        Stopping = app.Lifetime.ApplicationStopping;
        return new Uri(app.Urls.First()).Port;
    }

    public void AddMonitor(string id, string type, string name)
    {
        lock (_lock) _monitors.Add(new Monitor(id, type, name));
    }

    /// <summary>0 is offline, 1 working, 2 faulty.</summary>
    public void SetStatus(string id, int status)
    {
        lock (_lock) find(id).Status = status;
    }

    /// <summary>Records an alarm of type "g" (gamma), "n" (neutron) or another, with its count profile.</summary>
    public string RaiseAlarm(string monitorId, string type, int level, params (int Gamma, int Neutron)[] counts)
    {
        lock (_lock)
        {
            var alarm = new AlarmRecord((_alarms.Count + 1).ToString(), find(monitorId), DateTime.Now, level, type, counts);
            _alarms.Add(alarm);
            return alarm.Id;
        }
    }

    private Monitor find(string id) => _monitors.First(m => m.Id == id);

    private XElement Answer(string? action, string? id, string? from)
    {
        lock (_lock)
        {
            object content = action switch
            {
                "current_state" => new XElement("devices", _monitors.Select(m => new XElement("device",
                    new XAttribute("id", m.Id), new XAttribute("type", m.Type),
                    new XElement("name", m.Name), new XElement("status", m.Status)))),
                "alarminfo" => _alarms.FirstOrDefault(a => a.Id == id) is { } alarm
                    ? new XElement("alarminfo", new XAttribute("id", alarm.Id), new XAttribute("level", alarm.Level),
                        new XAttribute("type", alarm.Type),
                        new XElement("profile", alarm.Counts.Select((c, i) => new XElement("count",
                            new XAttribute("time", alarm.Time.AddSeconds(i).ToString(TimeFormat)),
                            new XAttribute("gamma", c.Gamma), new XAttribute("neutron", c.Neutron)))))
                    : Error("alarminfo", 404, $"Alarm {id} is not found"),
                null => new XElement("alarms", _alarms
                    .Where(a => from is null || a.Time >= DateTime.Parse(from, CultureInfo.InvariantCulture))
                    .Select(a => new XElement("alarm", new XAttribute("id", a.Id),
                        new XAttribute("time", a.Time.ToString(TimeFormat)),
                        new XAttribute("devicename", a.Monitor.Name), new XAttribute("deviceid", a.Monitor.Id)))),
                _ => Error("action", 400, $"Unknown action {action}")
            };
            return new XElement("acrc", new XElement("blackbox", new XAttribute("version", "1.0"), content));
        }
    }

    private static XElement Error(string source, int code, string message) =>
        new("error", new XAttribute("source", source), new XAttribute("code", code), new XAttribute("message", message));
}
