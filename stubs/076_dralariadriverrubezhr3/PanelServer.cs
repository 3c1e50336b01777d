// Stand-in for the fire panel server: its device tree, driver classes with their control commands,
// zones, device and zone states and the event journal, kept in memory. Written from what the driver
// sends and parses: every request is a POST to "/" whose body names it. "Config" answers the
// configuration (driver classes, zones, the device tree under the computer), "DeviceRegistry" each
// class's "Control$" commands, "States" and "ZoneStates" the current states, "LastEventID" the last
// journal number and "Events:N:0" the journal after N. "ResetFire", "ResetAlarm", "ResetMalfunctions"
// and "ResetTests" clear those states everywhere, "Zone:Guard:Set|Unset:NO" and "Zone:Ignore:Add|Rem:NO"
// guard or ignore a zone, "Device:GUID:G:Control$CMD" runs a command of the device's class; each
// command is journaled. An unknown device, zone or command is answered 400.
using System.Net;
using System.Xml;
using System.Xml.Linq;

/// <summary>
/// Answers the driver's POST requests from an in-memory device tree, two zones and a journal. The
/// HTTP handler, Set, Journal and List all read and change these under one shared lock. Answer
/// splits each body on colons and picks a reply by the shape of the parts. Devices walks the tree
/// depth-first, so States and List keep tree order. Every state change appends a journal entry
/// numbered one past the journal's length, which is why LastEventID can report that length. A
/// zone's shown code is worked out again on each query from its own states and its member devices'
/// states.
/// </summary>
public class PanelServer
{
    private record DriverClass(int Idx, string Name, string Id, params string[] Commands);

    private record Device(int Addr, string Guid, string Name, DriverClass Class, int Zone, params Device[] Children)
    {
        public readonly SortedSet<string> States = [];
    }

    private record Zone(int No, string Guid, string Name)
    {
        public readonly SortedSet<string> States = [];
    }

    private record Entry(int Id, DateTime Time, string Desc, string Device, string Zone);

    private static readonly string[] RelayCommands = ["Control$Run", "Control$Stop", "Control$RunWODelay", "Control$RunNoDelay",
        "Control$RunWithParam", "Control$Pause", "Control$AutoOn", "Control$AutoOff", "Control$Open", "Control$Close", "Control$Restore"];
    private static readonly DriverClass Computer = new(0, "Computer", "F8340ECE-C950-498D-88AD-A9C2B9CE7D05");
    private static readonly DriverClass Channel = new(1, "Ethernet channel", "04804559-2905-47DF-A40E-7DDB047C5C1E");
    private static readonly DriverClass Controller = new(2, "Panel", "CE7F4EB8-0C18-46A7-AE74-6B988A9B980E", "Control$Enable", "Control$Disable");
    private static readonly DriverClass Loop = new(3, "Loop", "BB31599B-2601-48EB-B56F-33B880918633", "Control$LineBreak", "Control$LineRestore");
    private static readonly DriverClass Sensor = new(4, "Smoke detector", "FA99574C-65FB-4B01-AFF6-2BC297EBB3D5",
        "Control$Enable", "Control$Disable", "Control$Block", "Control$Unblock", "Control$Normal", "Control$RunWithParam");
    private static readonly DriverClass LoopRelay = new(5, "Sounder", "8F6AF35D-DF1C-480C-9E4C-5FCB752134FB", RelayCommands);
    private static readonly DriverClass Relay = new(6, "Relay", "610BAAFD-EF70-4861-8548-0F9354EFC48C", RelayCommands);
    private static readonly DriverClass Usb = new(7, "USB panel", "931D65AE-337A-4FAE-A22D-613D51D3A84B");
    private static readonly DriverClass Service = new(8, "Video service", "C18F1ED0-F2C4-4FD9-801D-C320B6473B4B");
    private static readonly DriverClass[] Classes = [Computer, Channel, Controller, Loop, Sensor, LoopRelay, Relay, Usb, Service];

    private readonly Device _root = new(0, Id(0), "Computer", Computer, 0,
        new Device(1, Id(1), "Ethernet channel", Channel, 0,
            new Device(2, Id(2), "Panel 1", Controller, 0,
                new Device(3, Id(3), "Loop 1", Loop, 0,
                    new Device(4, Id(4), "Smoke detector 1.1", Sensor, 1),
                    new Device(5, Id(5), "Smoke detector 1.2", Sensor, 2),
                    new Device(6, Id(6), "Sounder 1.3", LoopRelay, 0)),
                new Device(7, Id(7), "Relay 1", Relay, 0))),
        new Device(8, Id(8), "USB panel", Usb, 0,
            new Device(9, Id(9), "Loop 1", Loop, 0,
                new Device(10, Id(10), "Smoke detector 1.1", Sensor, 1))),
        new Device(11, Id(11), "Panel 2", Controller, 0,
            new Device(12, Id(12), "Smoke detector 1", Sensor, 2)),
        new Device(13, Id(13), "Video service", Service, 0));

    private readonly Zone[] _zones = [new(1, "0076B000-0000-4000-8000-000000000001", "Zone 1"), new(2, "0076B000-0000-4000-8000-000000000002", "Zone 2")];
    private readonly List<Entry> _journal = [new(1, DateTime.Now, "Server started", "", "0")];
    private readonly object _lock = new();

    /// <summary>Cancelled when the server is told to stop (Ctrl+C or a termination signal).</summary>
    public CancellationToken Stopping { get; private set; }

    private static string Id(int addr) => $"0076A000-0000-4000-8000-{addr:D12}";

    private IEnumerable<Device> Devices(Device device) => device.Children.SelectMany(Devices).Prepend(device);

    public async Task<int> StartAsync(int port)
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, port));
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        var app = builder.Build();
        app.MapPost("/", async (HttpRequest request) =>
        {
            var body = await new StreamReader(request.Body).ReadToEndAsync();
            lock (_lock)
                try { return Results.Text(Answer(body.Trim()), "text/xml"); }
                catch (ArgumentException e) { return Results.Text(e.Message, statusCode: 400); }
        });
        await app.StartAsync();
        Stopping = app.Lifetime.ApplicationStopping;
        return new Uri(app.Urls.First()).Port;
    }

    private string Answer(string request) => request.Split(':') switch
    {
        ["Config"] => Xml("config", Classes.Select(c => new XElement("drv", new XAttribute("idx", c.Idx), new XAttribute("name", c.Name), new XAttribute("id", c.Id))),
            _zones.Select(z => new XElement("zone", new XAttribute("idx", z.No - 1), new XAttribute("no", z.No), new XAttribute("GUID", z.Guid), new XAttribute("name", z.Name))),
            Dev(_root)),
        ["DeviceRegistry"] => Xml("DeviceRegistry", Classes.Select(c => new XElement("drv", new XAttribute("name", c.Name), new XAttribute("id", c.Id),
            c.Commands.Select(n => new XElement("propInfo", new XAttribute("name", n), new XAttribute("editType", n == "Control$RunWithParam" ? "blink" : "")))))),
        ["States"] => Xml("States", Devices(_root).Where(d => d.States.Count > 0).Select(d => new XElement("dev", new XAttribute("guid", d.Guid), new XAttribute("name", d.Name),
            d.States.Select((s, i) => new XElement("state", new XAttribute("id", i), new XAttribute("code", s), new XAttribute("name", s)))))),
        ["ZoneStates"] => Xml("ZoneStates", _zones.Select(z => new XElement("zone", new XAttribute("id", z.No), new XAttribute("name", z.Name),
            new XElement("stateClass", new XAttribute("id", 0), new XAttribute("stateCode", ZoneCode(z)), new XAttribute("code", ZoneCode(z)), new XAttribute("name", ZoneCode(z)))))),
        ["LastEventID"] => _journal.Count.ToString(),
        ["Events", var last, _] => Xml("Events", _journal.Where(e => e.Id > int.Parse(last)).Select(e => new XElement("event", new XAttribute("IDEvents", e.Id),
            new XAttribute("DateTimeISO", XmlConvert.ToString(e.Time, XmlDateTimeSerializationMode.Local)), new XAttribute("EventDesc", e.Desc),
            new XAttribute("IDDevices", e.Device), new XAttribute("IDZones", e.Zone)))),
        ["ResetFire" or "ResetAlarm" or "ResetMalfunctions" or "ResetTests"] => Reset(request),
        ["Zone", "Guard" or "Ignore", var action, var no] => ZoneCommand($"{request.Split(':')[1]}:{action}", Find(int.Parse(no))),
        ["Device", "GUID", var guid, var command] => DeviceCommand(command, Devices(_root).FirstOrDefault(d => d.Guid == guid)
            ?? throw new ArgumentException($"Device {guid} is not found")),
        _ => throw new ArgumentException($"Unknown request {request}")
    };

    private static string Xml(string root, params object[] content) =>
        new XElement(root, new XAttribute("FS_Version", "1.0"), new XAttribute("DateTimeISO", XmlConvert.ToString(DateTime.Now, XmlDateTimeSerializationMode.Local)), content).ToString();

    private static XElement Dev(Device d) => new("dev", new XAttribute("drv", d.Class.Idx), new XAttribute("addr", d.Addr), new XAttribute("guid", d.Guid),
        new XAttribute("name", d.Name), new XAttribute("fullName", d.Name), d.Children.Select(Dev));

    /// <summary>A zone shows its members' fire or alarm first, then its own states, else NORM.</summary>
    private string ZoneCode(Zone zone)
    {
        var states = Devices(_root).Where(d => d.Zone == zone.No).SelectMany(d => d.States).Concat(zone.States).ToHashSet();
        return new[] { "FIRE", "ALARM", "FAULT", "IGNORE", "GUARD" }.FirstOrDefault(states.Contains) ?? "NORM";
    }

    private Zone Find(int no) => _zones.FirstOrDefault(z => z.No == no) ?? throw new ArgumentException($"Zone {no} is not found");

    private string Reset(string command)
    {
        var state = command switch { "ResetFire" => "FIRE", "ResetAlarm" => "ALARM", "ResetMalfunctions" => "FAULT", _ => "TEST" };
        foreach (var d in Devices(_root)) d.States.Remove(state);
        foreach (var z in _zones) z.States.Remove(state);
        return Journal(command, "", "0");
    }

    private string ZoneCommand(string command, Zone zone)
    {
        _ = command switch
        {
            "Guard:Set" => zone.States.Add("GUARD"),
            "Guard:Unset" => zone.States.Remove("GUARD"),
            "Ignore:Add" => zone.States.Add("IGNORE"),
            "Ignore:Rem" => zone.States.Remove("IGNORE"),
            _ => throw new ArgumentException($"Unknown zone command {command}")
        };
        return Journal($"{zone.Name}: {command}", "", zone.No.ToString());
    }

    private string DeviceCommand(string command, Device device)
    {
        if (!device.Class.Commands.Contains(command))
            throw new ArgumentException($"{device.Name} does not take {command}");
        var (add, remove) = command["Control$".Length..] switch
        {
            "Run" or "RunWODelay" or "RunNoDelay" or "RunWithParam" => ("ON", "PAUSED"),
            "Stop" => (null, "ON"),
            "Pause" => ("PAUSED", null),
            "Block" => ("BLOCKED", null),
            "Unblock" => (null, "BLOCKED"),
            "Disable" => ("DISABLED", null),
            "Enable" => (null, "DISABLED"),
            "AutoOff" => ("AUTO_OFF", null),
            "AutoOn" => (null, "AUTO_OFF"),
            "Open" => ("OPEN", null),
            "Close" => (null, "OPEN"),
            "LineBreak" => ("LINE_BREAK", null),
            "LineRestore" => (null, "LINE_BREAK"),
            _ => ((string?)null, (string?)null)
        };
        if (add is null && remove is null) device.States.Clear();
        if (remove is not null) device.States.Remove(remove);
        if (add is not null) device.States.Add(add);
        return Journal($"{device.Name}: {command}", device.Guid, "0");
    }

    /// <summary>Gives a device ("dev ADDR") or a zone ("zone NO") a state, or clears its states.</summary>
    public string Set(string kind, int number, string? code)
    {
        lock (_lock)
        {
            var states = kind == "zone" ? Find(number).States
                : Devices(_root).FirstOrDefault(d => d.Addr == number)?.States ?? throw new ArgumentException($"Device {number} is not found");
            if (code is null) states.Clear();
            else states.Add(code);
            var device = kind == "zone" ? "" : Id(number);
            return Journal(code is null ? $"{kind} {number}: states cleared" : $"{kind} {number}: {code}", device, kind == "zone" ? number.ToString() : "0");
        }
    }

    public string Journal(string text, string device, string zone)
    {
        lock (_lock)
        {
            _journal.Add(new Entry(_journal.Count + 1, DateTime.Now, text, device, zone));
            return $"event {_journal.Count}: {text}";
        }
    }

    public string List()
    {
        lock (_lock)
            return string.Join('\n', Devices(_root).Select(d => $"dev {d.Addr} {d.Guid} {d.Class.Name} \"{d.Name}\" zone {d.Zone}: {string.Join(',', d.States)}")
                .Concat(_zones.Select(z => $"zone {z.No} \"{z.Name}\": {ZoneCode(z)}")));
    }
}
