// Stand-in for the Orion polling core that the 056 driver reaches: written from what the driver sends
// and parses, not from the maker's software. It keeps its COM-port settings, the consoles and devices
// on its lines with their inputs, readers and relays, the partitions it was told to control, the tables
// the driver writes (people, passwords, levels and the rest) and the keys each access controller holds.
// A request (a methodCall posted to 127.0.0.1:PORT) is answered at once; what follows from it (state
// changes, events, results of long operations) is posted as a methodCall to the listener the driver
// subscribed with, on loopback only. The state and event numbers are this stand-in's own (see below).
using System.Net;
using System.Threading.Channels;
using static XmlRpc;

public class Core(string login, string password, string consolePassword)
{
    // States: 1 norm, 3 alarm, 10 armed, 11 disarmed, 20 relay on, 21 relay off, 30 door closed,
    // 31 door open, 32 access blocked, 40 automatics on, 41 automatics off, 50 extinguishing,
    // 250 no link. Each change is also an event with the same number; 32 is an access granted to a
    // known key and 28 a key the controller does not hold.
    public const int Norm = 1, Alarm = 3, Armed = 10, Disarmed = 11, RelayOn = 20, RelayOff = 21, DoorClosed = 30,
        DoorOpen = 31, Blocked = 32, AutoOn = 40, AutoOff = 41, Extinguishing = 50, NoLink = 250, Granted = 32, UnknownKey = 28;
    public const int InputType = 3, DeviceType = 4, ReaderType = 8, RelayType = 9, PartitionType = 2, GroupType = 17;

    public class Element(int type, int address, int state)
    {
        public int Type = type, Address = address, State = state, Kept = state, Analog = 20 + address;
    }

    public class Device(int address, int type, int version, params Element[] elements)
    {
        public int Address = address, Type = type, Version = version, State = Norm;
        public List<Element> Elements = [.. elements];
        public bool ConfigurationRead;
        public SortedDictionary<int, byte[]> Keys = [];
        public bool HoldsKeys => Type is 4 or 16 or 34;
    }

    public record Port(int Number, int Protocol, int Priority, int Converter, int Baud, bool Active);

    public const int Line = 1, Pult = 1;
    readonly object _lock = new();
    // One console on line 1 with a fire and security device (2) and a two-door access controller (3).
    public readonly List<Device> Devices =
    [
        new(2, 3, 110, new(InputType, 1, Disarmed), new(InputType, 2, Disarmed), new(RelayType, 1, RelayOff)),
        new(3, 16, 220, new(ReaderType, 1, DoorClosed), new(ReaderType, 2, DoorClosed), new(RelayType, 1, RelayOff),
            new(RelayType, 2, RelayOff), new(InputType, 1, Disarmed))
    ];
    public List<Port> Ports = [new(Line, 2, 3, 2, 9600, true)];
    readonly Dictionary<(int Type, int Index), int> _partitions = [];
    public readonly Dictionary<string, SortedDictionary<int, Dictionary<string, object>>> Tables = new(StringComparer.OrdinalIgnoreCase);
    readonly Channel<(string, object)> _events = Channel.CreateUnbounded<(string, object)>();
    readonly HttpClient _http = new();
    string _session = "";
    Uri? _listener;

    /// <summary>Serves requests on 127.0.0.1:port (0 takes a free one) and returns the port.</summary>
    public async Task<int> StartAsync(int port)
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, port));
        var app = _app = builder.Build();
        app.MapPost("/", async (HttpContext context) =>
        {
            using var reader = new StreamReader(context.Request.Body, Cp1251);
            var answer = Handle(await reader.ReadToEndAsync());
            context.Response.ContentType = "text/xml; charset=windows-1251";
            await context.Response.Body.WriteAsync(answer);
        });
        pump();
        await app.StartAsync();
        return new Uri(app.Urls.First()).Port;
    }

    WebApplication? _app;

    public Task WaitForShutdownAsync() => _app!.WaitForShutdownAsync();

    void pump() => _ = Task.Run(async () =>
    {
        await foreach (var (method, value) in _events.Reader.ReadAllAsync())
        {
            try
            {
                if (_listener is { } to)
                    await _http.PostAsync(to, new ByteArrayContent(Call(method, value)));
            }
            catch (HttpRequestException) { }
        }
    });

    void post(string method, object value) => _events.Writer.TryWrite((method, value));

    public byte[] Handle(string body)
    {
        var (method, values) = ParseCall(body);
        var p = values.FirstOrDefault() as Dictionary<string, object> ?? Struct();
        lock (_lock)
        {
            // A request that carries a session needs the one of the last subscription.
            if (method != "SETSUBSCRIBE" && p.TryGetValue("GUID", out var guid) && ((string)guid != _session || _session == ""))
                return Fault(2, "Unknown session");
            try
            {
                return method switch
                {
                    "SETSUBSCRIBE" => subscribe(p),
                    "HELLO" => (string)p["GUID"] == _session ? Response(Struct()) : Fault(2, "Unknown session"),
                    "GetInfo" => Response(Struct(("RESULTDATA", Struct(("RPCXMLSERVER", Struct(("PRODUCTVERSION", "2.1.0"), ("FILEVERSION", "2.1.0.0"))))))),
                    "GETCONFIGURATIONHWSERVER" => Response(Struct(("RESULTDATA", Struct(("PORTS", Ports.Select(portStruct).ToList()))))),
                    "SETCONFIGURATIONHWSRV" => configure(p),
                    "GetDeviceList" => Response(Struct(("ComPortList", Ports.Select(deviceList).ToList()))),
                    "CONTROLRELAY" => controlRelay(p),
                    "CONTROLACCESS" => controlAccess(p),
                    "RsCommand" => rsCommand(p),
                    "CONTROLOBJECTS" => controlObjects(p),
                    "LAUNCHFIREGUARD" => setPartition(PartitionType, Int(p, "INDEXOBJECT"), (string)p["COMMAND"] == "Start" ? Extinguishing : Disarmed),
                    "GetDeviceConfigurationStatus" => Response(Struct(("DEVICELIST", Devices.Select(d => address(d, Struct(
                        ("DeviceConfigurationStatus", d.ConfigurationRead), ("KeysCount", d.Keys.Count)))).ToList()))),
                    "ReadConfiguration" => readConfiguration(p),
                    "DeleteKeys" => deleteKeys(p),
                    "WRITECONFTOPKU" => writeConsole(p),
                    "RefreshTablesData" => refreshTables(p),
                    "SynchronizeKeys" or "SynchronizeOneKey" => synchronizeKeys(p),
                    "GETDEVICELISTWITHNOTWANTEDKEYS" => unwantedKeys(p),
                    "DELETENOTWANTEDKEYS" => deleteUnwantedKeys(p),
                    _ => Fault(1, $"Unknown method {method}")
                };
            }
            catch (Exception e) when (e is KeyNotFoundException or InvalidCastException or NullReferenceException)
            {
                return Fault(4, $"Bad request {method}: {e.Message}");
            }
        }
    }

    public static int Int(Dictionary<string, object> s, string name) => (int)s[name];

    byte[] subscribe(Dictionary<string, object> p)
    {
        if ((string)p["LOGIN"] != login || (string)p["PASSWORD"] != password)
            return Fault(5, "Authorization failed");
        // Events go to the driver's listener on this machine only.
        if (!IPAddress.TryParse((string)p["IPSERVER"], out var ip) || !IPAddress.IsLoopback(ip))
            return Fault(6, "The event listener must be on loopback");
        _listener = new Uri($"http://{ip}:{Int(p, "PORTSERVER")}/xml-rpc");
        _session = Guid.NewGuid().ToString();
        return Response(Struct(("RESULTDATA", Struct(("GUID", _session)))));
    }

    static Dictionary<string, object> portStruct(Port p) => Struct(("TYPEPORT", "COM"), ("NUMBERPORT", p.Number),
        ("TYPEPROTOCOL", p.Protocol), ("TYPECONVERTER", p.Converter), ("PORTPRIORITY", p.Priority), ("PORTBAUD", p.Baud),
        ("PORTSTATE", "OPEN"), ("LOOPSTATE", p.Active ? "ACTIVE" : "DISACTIVE"));

    byte[] configure(Dictionary<string, object> p)
    {
        Ports = ((List<object>)p["PORTS"]).Cast<Dictionary<string, object>>().Select(s => new Port(Int(s, "NUMBERPORT"),
            Int(s, "TYPEPROTOCOL"), Int(s, "PORTPRIORITY"), Int(s, "TYPECONVERTER"), Int(s, "PORTBAUD"), (string)s["LOOPSTATE"] == "ACTIVE")).ToList();
        return Response(Struct(("RESULTDATA", Struct(("COUNTPORTS", Ports.Count)))));
    }

    static List<object> states(int state) => [Struct(("VALUE", state))];

    // The hardware shows only on a configured and polled line.
    Dictionary<string, object> deviceList(Port port) => Struct(("COMPORT", port.Number), ("DEVICELIST",
        port.Number != Line || !port.Active ? new List<object>() : [Struct(("DEVICEADDRESS", Pult), ("DeviceType", 0), ("DeviceVersion", 150),
            ("State", Norm), ("LONGSTATE", states(Norm)), ("DEVICELIST", Devices.Select(d => Struct(("DEVICEADDRESS", d.Address),
                ("DeviceType", d.Type), ("DeviceVersion", d.Version), ("State", d.State), ("LONGSTATE", states(d.State)),
                ("ShleifList", children(d, InputType)), ("ReaderList", children(d, ReaderType)), ("RelayList", children(d, RelayType)))).ToList()))]));

    static List<object> children(Device d, int type) => d.Elements.Where(e => e.Type == type)
        .Select(e => (object)Struct(("Address", e.Address), ("State", e.State), ("LONGSTATE", states(e.State)))).ToList();

    static Dictionary<string, object> address(Device d, Dictionary<string, object> rest)
    {
        rest["COMPORT"] = Line; rest["PKUADDRESS"] = Pult; rest["DEVICEADDRESS"] = d.Address;
        return rest;
    }

    Device device(Dictionary<string, object> p, string port = "COMPORT", string console = "PKUADDRESS", string dev = "DEVICEADDRESS") =>
        Int(p, port) == Line && Int(p, console) == Pult && Devices.FirstOrDefault(d => d.Address == Int(p, dev)) is { } found
            ? found : throw new KeyNotFoundException($"no device {Int(p, port)}.{Int(p, console)}.{Int(p, dev)}");

    static Element element(Device d, int address, params int[] types) =>
        types.Select(t => d.Elements.FirstOrDefault(e => e.Type == t && e.Address == address)).FirstOrDefault(e => e != null)
        ?? throw new KeyNotFoundException($"no element {address} on device {d.Address}");

    /// <summary>A new state of an element (or of the device itself), posted as a state change and an event.</summary>
    public void Change(Device d, Element? e, int state, Dictionary<string, object>? extended = null)
    {
        if (e != null) e.State = state; else d.State = state;
        var address = Struct(("ADDRPORT", Line), ("ADDRPULT", Pult), ("ADDRDEVICE", d.Address), ("ADDRELEMENT", e?.Address ?? 0));
        var id = Line << 16 | d.Address << 8 | (e?.Address ?? 0);
        post("ONCHANGESTATEELEMENTS", Struct(("TYPE", e?.Type ?? DeviceType), ("ID", id), ("ADDRESS", address), ("STATE", state), ("LONGSTATE", states(state))));
        raise(e?.Type ?? DeviceType, id, address, state, extended);
    }

    void raise(int type, int id, Dictionary<string, object> address, int code, Dictionary<string, object>? extended)
    {
        var data = Struct(("TYPE", type), ("ID", id), ("INDEX", id), ("ADDRESS", address), ("FULLDATETIME", DateTime.Now), ("EVENT", code));
        if (extended != null) data["EXTENDEDDATA"] = extended;
        post("ONRSEVENT", Struct(("DATAEVENTS", data)));
    }

    byte[] controlRelay(Dictionary<string, object> p)
    {
        var d = device(p);
        var e = element(d, Int(p, "AGGREGATEADDRESS"), RelayType, InputType);
        var state = Int(p, "COMMAND") switch { 0 or 2 or 4 => RelayOff, 1 or 3 or (>= 5 and <= 10) => RelayOn, 12 => e.State, var c => throw new KeyNotFoundException($"command {c}") };
        Change(d, e, state);
        return Response(Struct());
    }

    byte[] controlAccess(Dictionary<string, object> p)
    {
        var d = device(p);
        var reader = element(d, Int(p, "AGGREGATEADDRESS"), ReaderType);
        Change(d, reader, Int(p, "COMMAND") switch { 0 or 7 => DoorOpen, 1 or 2 or 3 => DoorClosed, 4 or 5 or 6 => Blocked, var c => throw new KeyNotFoundException($"command {c}") });
        return Response(Struct());
    }

    static int commandValue(Dictionary<string, object> command, int number)
    {
        var data = ((List<object>)command["COLLECTDATA"]).Cast<Dictionary<string, object>>().First(c => Int(c, "NUMBER") == number);
        var value = (Dictionary<string, object>)data[(string)data["TYPEDATA"]];
        return Int((Dictionary<string, object>)((List<object>)value["VALUES"])[0], "VALUE");
    }

    /// <summary>Command 19 controls the inputs of a device (0 for all), command 27 reads an input's analog value.</summary>
    byte[] rsCommand(Dictionary<string, object> p)
    {
        var target = (Dictionary<string, object>)((List<object>)((Dictionary<string, object>)p["RSCOMMANDDEVICE"])["DEVICES"])[0];
        var d = device((Dictionary<string, object>)target["ADDRESS"], "ADDRPORT", "ADDRPULT", "ADDRDEVICE");
        var command = (Dictionary<string, object>)target["RSCOMMANDPARAMS"];
        var number = commandValue(command, 1);
        var inputs = d.Elements.Where(e => e.Type == InputType && (number == 0 || e.Address == number)).ToList();
        if (inputs.Count == 0)
            throw new KeyNotFoundException($"no input {number} on device {d.Address}");
        switch (Int(command, "NUMBER"))
        {
            case 19:
                var action = commandValue(command, 2);
                foreach (var input in action is 3 or 4 ? d.Elements.Where(e => e.Type == InputType).ToList() : inputs)
                {
                    var state = action switch
                    {
                        1 or 3 => Armed, 2 or 4 => Disarmed, 5 => input.State == Alarm ? input.Kept : input.State,
                        6 => AutoOn, 7 => AutoOff, _ => throw new KeyNotFoundException($"action {action}")
                    };
                    if (state is Armed or Disarmed) input.Kept = state;
                    Change(d, input, state);
                }
                break;
            case 27:
                post((string)target["RESULTRETURNMETHOD"], Struct(("RESULTDATA", Struct(("DEVICES", Struct(
                    ("ADDRESS", Struct(("ADDRPORT", Line), ("ADDRPULT", Pult), ("ADDRDEVICE", d.Address))),
                    ("RSCOMMANDANSWER", Struct(("NAME", "ДАННЫЕ ТЕЛЕИЗМЕРЕНИЯ(АЦП)"), ("COLLECTDATA", new List<object>
                    {
                        Struct(("DATA", Struct(("NAME", "Номер ШС (0-запрос напряжения питания)"), ("VALUES", states(inputs[0].Address))))),
                        Struct(("DATA", Struct(("NAME", "Значение АЦП"), ("VALUES", states(inputs[0].Analog)))))
                    })))))))));
                break;
            default:
                return Fault(3, $"Unknown command {Int(command, "NUMBER")}");
        }
        return Response(Struct());
    }

    byte[] controlObjects(Dictionary<string, object> p) => setPartition((string)p["TYPE"] == "GROUPRZD" ? GroupType : PartitionType,
        Int(p, "INDEXOBJECT"), (string)p["COMMAND"] switch { "ARM" => Armed, "DISARM" => Disarmed, var c => throw new KeyNotFoundException($"command {c}") });

    byte[] setPartition(int type, int index, int state)
    {
        _partitions[(type, index)] = state;
        var address = Struct(("ADDRPORT", 0));
        post("ONCHANGESTATEELEMENTS", Struct(("TYPE", type), ("ID", index), ("INDEX", index), ("ADDRESS", address), ("STATE", state), ("LONGSTATE", states(state))));
        raise(type, index, address, state, null);
        return Response(Struct());
    }

    /// <summary>The read is accepted at once; its progress (0, 50, 100) follows as results.</summary>
    byte[] readConfiguration(Dictionary<string, object> p)
    {
        var d = device(p);
        var answer = (string)p["MethodNameForAnswer"];
        _ = Task.Run(async () =>
        {
            foreach (var progress in new[] { 0, 50, 100 })
            {
                await Task.Delay(300);
                var result = address(d, Struct(("Progress", progress)));
                if (progress == 100)
                {
                    lock (_lock) d.ConfigurationRead = true;
                    result["EverythingIsComplete"] = true;
                }
                post(answer, result);
            }
        });
        return Response(Struct());
    }

    byte[] deleteKeys(Dictionary<string, object> p)
    {
        var d = device(p);
        d.Keys.Clear();
        post((string)p["MethodNameForAnswer"], address(d, Struct(("EverythingIsComplete", true), ("Progress", 100))));
        return Response(Struct());
    }

    byte[] writeConsole(Dictionary<string, object> p)
    {
        var to = (Dictionary<string, object>)p["DEVICEADDRESS"];
        if (Int(to, "COMPORT") != Line || Int(to, "PKUADDRESS") != Pult)
            return Fault(3, "No console at that address");
        if (consolePassword != "" && (string)p["AUTHORITYPASSWORD"] != consolePassword)
            return Fault(7, "Wrong authority password");
        var answer = (string)p["MethodNameForAnswer"];
        var objects = ((List<object>)p["BROADCASTOBJECTLIST"]).Count;
        post(answer, Struct(("Progress", 50)));
        post(answer, Struct(("Progress", 100), ("EverythingIsComplete", true), ("Comment", $"{objects} records")));
        return Response(Struct());
    }

    /// <summary>Inserts and updates rows by ID; a delete with no rows empties the table.</summary>
    byte[] refreshTables(Dictionary<string, object> p)
    {
        var names = new List<string>();
        foreach (Dictionary<string, object> table in (List<object>)p["TableList"])
        {
            var name = (string)table["TableName"];
            var rows = Tables.TryGetValue(name, out var t) ? t : Tables[name] = [];
            var data = ((List<object>)table["DataList"]).Cast<Dictionary<string, object>>().ToList();
            switch (Int(table, "Action"))
            {
                case 2 when data.Count == 0: rows.Clear(); break;
                case 2: data.ForEach(r => rows.Remove(Int(r, "ID"))); break;
                default: data.ForEach(r => rows[Int(r, "ID")] = r); break;
            }
            names.Add($"{name} {rows.Count}");
        }
        post((string)p["MethodNameForAnswer"], Struct(("MethodName", "RefreshTablesData"), ("Comment", $"Tables: {string.Join(", ", names)}")));
        return Response(Struct());
    }

    static byte[] code(Dictionary<string, object> row) => ((List<object>)row["CODE"]).Select(v => (byte)(int)v).ToArray();

    /// <summary>Writes the passwords (all, or the one with ID) into every access controller that holds keys.</summary>
    byte[] synchronizeKeys(Dictionary<string, object> p)
    {
        var answer = (string)p["MethodNameForAnswer"];
        var passwords = Tables.TryGetValue("PASSWORDS", out var t) ? t.Values.ToList() : [];
        if (p.ContainsKey("ID"))
            passwords = passwords.Where(r => Int(r, "ID") == Int(p, "ID")).ToList();
        foreach (var d in Devices.Where(d => d.HoldsKeys))
            foreach (var row in passwords)
            {
                d.Keys[Int(row, "ID")] = code(row);
                post(answer, address(d, Struct(("MethodName", "SynchronizeKeys"), ("PasswordID", Int(row, "ID")), ("PasswordStatus", true),
                    ("KEYCODE", Convert.ToHexString(code(row))))));
            }
        post(answer, Struct(("ShowKeysProgress", true), ("EverythingIsComplete", true), ("Progress", 100)));
        return Response(Struct());
    }

    IEnumerable<(Device Device, int Index, byte[] Code)> unwanted()
    {
        var passwords = Tables.TryGetValue("PASSWORDS", out var t) ? t : [];
        return Devices.SelectMany(d => d.Keys.Where(k => !passwords.ContainsKey(k.Key)).Select(k => (d, k.Key, k.Value)));
    }

    byte[] unwantedKeys(Dictionary<string, object> p)
    {
        post((string)p["MethodNameForAnswer"], Struct(("DEVICELIST", unwanted().GroupBy(k => k.Device).Select(g => address(g.Key, Struct(("KEYLIST",
            g.Select(k => (object)Struct(("INDEX", k.Index), ("KEYCODE", Convert.ToHexString(k.Code)))).ToList())))).ToList())));
        return Response(Struct());
    }

    byte[] deleteUnwantedKeys(Dictionary<string, object> p)
    {
        foreach (Dictionary<string, object> entry in (List<object>)p["DEVICELIST"])
        {
            var d = device(entry);
            foreach (Dictionary<string, object> key in (List<object>)entry["KEYLIST"])
                d.Keys.Remove(Int(key, "INDEX"));
        }
        post((string)p["MethodNameForAnswer"], Struct(("EverythingIsComplete", true)));
        return Response(Struct());
    }

    /// <summary>
    /// A key (its eight code bytes) presented at a reader: a key the controller holds is granted, with
    /// the door open for two seconds; any other is reported as unknown.
    /// </summary>
    public string Present(int device, int reader, byte[] key)
    {
        lock (_lock)
        {
            var d = Devices.First(x => x.Address == device);
            var r = element(d, reader, ReaderType);
            var known = d.Keys.Any(k => k.Value.SequenceEqual(key));
            raise(ReaderType, Line << 16 | device << 8 | reader, Struct(("ADDRPORT", Line), ("ADDRPULT", Pult), ("ADDRDEVICE", device), ("ADDRELEMENT", reader)),
                known ? Granted : UnknownKey, Struct(("CODETYPE", 3), ("CODE", key.Select(b => (object)(int)b).ToList())));
            if (!known)
                return "unknown key";
            Change(d, r, DoorOpen);
            _ = Task.Delay(2000).ContinueWith(_ => { lock (_lock) Change(d, r, DoorClosed); });
            return "access granted";
        }
    }

    /// <summary>Console input: the input goes to alarm, back to its armed or disarmed state, or a device loses and regains its link.</summary>
    public void Set(int device, int? input, Func<Element?, int> state)
    {
        lock (_lock)
        {
            var d = Devices.First(x => x.Address == device);
            var e = input is { } a ? element(d, a, InputType) : null;
            Change(d, e, state(e));
        }
    }

    public void SetAnalog(int device, int input, int value)
    {
        lock (_lock) element(Devices.First(x => x.Address == device), input, InputType).Analog = value;
    }
}
