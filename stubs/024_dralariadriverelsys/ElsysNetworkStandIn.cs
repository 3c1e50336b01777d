// Stand-in for the access-control network that driver module 024 reaches over HTTP: XML envelopes
// posted to /xmlapi/std, each signed in its ECNC-Auth header (HMAC-SHA1 under the password over the
// session id, nonce, creation time, method, path and body). It keeps one network controller with a
// line, a controller holding a zone, an output, two parts and a door with its entry and exit readers,
// and a global part and part group; it pages out its configuration, carries out control commands,
// keeps the cards, access levels and time blocks the driver changes, decides card access from them and
// reports events (kept until a reply's SID is acknowledged), changed states, memory counters and links.
using System.Buffers.Binary;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace dralaria.standin.elsys;

public sealed class ElsysNetworkStandIn(string password)
{
    public const string Path = "/xmlapi/std";

    // Object ids, unique over the network, as the driver finds its units by them.
    public const int Network = 1, Line = 2, Controller = 3, Zone = 10, Output = 11, Part = 12, Door = 13,
        EntryReader = 14, ExitReader = 15, LocalPart = 16, GlobalPart = 20, PartGroup = 21;

    // Device types as the network writes them.
    private const int DoorType = 3, ControllerType = 5, OutType = 10, ZoneType = 12, PartType = 13, ReaderType = 19,
        PartGroupType = 27, NetworkType = 28;

    private sealed record Item(int Id, int Type, string Name, int Addr)
    {
        public int State { get; set; }
        public bool Linked { get; set; } = true;
    }

    private sealed record Card(int Level, DateTime Start, DateTime End);

    private sealed record Interval(TimeSpan Start, TimeSpan End, int Days);

    private readonly object _lock = new();
    private readonly Dictionary<int, Item> _items = new[]
    {
        new Item(Network, NetworkType, "Network controller", 1), new Item(Line, 55, "Line 1", 1),
        new Item(Controller, ControllerType, "Controller 1", 1),
        new Item(Zone, ZoneType, "Zone 1", 1) { State = 6 }, new Item(Output, OutType, "Output 1", 1) { State = 9 },
        new Item(Part, PartType, "Part 1", 1) { State = 6 }, new Item(LocalPart, PartType, "Part 2", 2) { State = 6 },
        new Item(Door, DoorType, "Door 1", 1) { State = 1 },
        new Item(EntryReader, ReaderType, "Entry reader", 1), new Item(ExitReader, ReaderType, "Exit reader", 2),
        new Item(GlobalPart, PartType, "Global part", 1) { State = 6 }, new Item(PartGroup, PartGroupType, "Part group", 2) { State = 6 },
    }.ToDictionary(i => i.Id);

    // The controller's access data: cards by number, levels (time block and reader pairs) and time blocks by number.
    private readonly Dictionary<long, Card> _cards = [];
    private readonly Dictionary<int, List<(int TimeBlock, int Reader)>> _levels = [];
    private readonly Dictionary<int, List<Interval>> _timeBlocks = [];

    private readonly List<XElement> _events = [];
    private readonly HashSet<int> _changed = [];
    private readonly Guid _configuration = Guid.NewGuid();
    private List<XElement> _inFlight = [];
    private int _sid, _inFlightSid;
    private bool _countsChanged;
    private WebApplication? _app;

    public int CardCount { get { lock (_lock) return _cards.Count; } }

    public int State(int id) { lock (_lock) return _items[id].State; }

    public async Task<int> StartAsync(int port)
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, port));
        var app = _app = builder.Build();
        app.MapPost(Path, async context =>
        {
            using var buffer = new MemoryStream();
            await context.Request.Body.CopyToAsync(buffer);
            var body = buffer.ToArray();
            if (!Signed(context.Request.Headers["ECNC-Auth"].ToString(), body))
            {
                context.Response.StatusCode = 401;
                return;
            }
            context.Response.ContentType = "text/xml";
            await context.Response.WriteAsync(Answer(XDocument.Parse(Encoding.UTF8.GetString(body)).Root!.Element("Body")!));
        });
        await app.StartAsync();
        return new Uri(app.Urls.First()).Port;
    }

    public Task WaitForShutdownAsync() => _app!.WaitForShutdownAsync();

    public ValueTask DisposeAsync() => _app?.DisposeAsync() ?? ValueTask.CompletedTask;

    private bool Signed(string header, byte[] body)
    {
        var fields = header.Split(',').Select(f => f.Trim().Split('=', 2)).Where(f => f.Length == 2)
            .ToDictionary(f => f[0], f => f[1].Trim('"'));
        if (!fields.TryGetValue("SessionID", out var session) || !fields.TryGetValue("Nonce", out var nonce)
            || !fields.TryGetValue("Created", out var created) || !fields.TryGetValue("Digest", out var digest))
            return false;
        byte[] signed = [.. Encoding.ASCII.GetBytes(session), .. Convert.FromBase64String(nonce), .. Encoding.ASCII.GetBytes(created + "POST" + Path), .. body];
        return Convert.ToBase64String(HMACSHA1.HashData(Encoding.ASCII.GetBytes(password), signed)) == digest;
    }

    private string Answer(XElement request)
    {
        lock (_lock)
        {
            var acknowledged = (int?)request.Element("SIDResp") ?? 0;
            if (acknowledged != 0 && acknowledged == _inFlightSid) _inFlight = [];
            var reply = new XElement("Body", new XElement("CIDResp", (int?)request.Element("CID") ?? 0),
                new XElement("SID", ++_sid), new XElement("ConfigGUID", _configuration));
            if (request.Element("GetSysConfig") is { } get) reply.Add(Configuration((int)get.Element("CmdNo")!));
            else if (request.Element("ControlCmds") is { } commands) reply.Add(Commands(commands));
            else if (request.Element("Changes") is { } changes) reply.Add(Apply(changes));
            // A request that acknowledges nothing opens a session: no news in its answer, and every
            // object's state is queued for the session's polls.
            else if (acknowledged == 0) QueueStates();
            else Poll(reply);
            return new XElement("Envelope", reply).ToString();
        }
    }

    private void QueueStates() => _changed.UnionWith(_items.Values.Where(i => i.State != 0).Select(i => i.Id));

    /// <summary>
    /// One kind of news a poll: the unacknowledged events, else changed states, else memory counters;
    /// the links always.
    /// </summary>
    private void Poll(XElement reply)
    {
        if (_inFlight.Count == 0)
        {
            _inFlight = [.. _events];
            _events.Clear();
        }
        if (_inFlight.Count > 0)
        {
            _inFlightSid = _sid;
            reply.Add(new XElement("Events", _inFlight));
        }
        else if (_changed.Count > 0)
        {
            reply.Add(new XElement("DevStates", _changed.Select(id => new XElement("DevItem",
                new XElement("ID", id), new XElement("DevState", _items[id].State)))));
            _changed.Clear();
        }
        else if (_countsChanged)
        {
            _countsChanged = false;
            reply.Add(new XElement("NumericalHWParams", new XElement("DevItem", new XElement("ID", Controller),
                new XElement("DevType", ControllerType), new XElement("CardCount", _cards.Count),
                new XElement("CardTmCount", _timeBlocks.Count), new XElement("TZItemCount", _timeBlocks.Values.Sum(t => t.Count)),
                new XElement("ALItemCount", _levels.Values.Sum(l => l.Count)), new XElement("HolidayCount", 0))));
        }
        foreach (var (name, type, linked) in new[] { ("ConnectedDevices", ControllerType, true), ("DisconnectedDevices", ControllerType, false),
                     ("ConnectedMBNets", NetworkType, true), ("DisconnectedMBNets", NetworkType, false) })
            reply.Add(new XElement(name, _items.Values.Where(i => i.Type == type && i.Linked == linked).Select(i => new XElement("ID", i.Id))));
    }

    /// <summary>
    /// Two pages: the network and its line, then the controller with its objects and the network's own
    /// parts. After the last page every state is reported again, for the units just built.
    /// </summary>
    private XElement Configuration(int page)
    {
        var answer = new XElement("GetSysConfigResponse", new XElement("Result", page is 1 or 2), new XElement("NextCmdNo", page == 1 ? 2 : -1));
        XElement sub(int id, bool mnops = false, int door = 0, bool exit = false) => new("SubDevice",
            new XElement("ID", id), new XElement("Name", _items[id].Name), new XElement("DevType", _items[id].Type),
            new XElement("Addr", _items[id].Addr), new XElement("IsGroup", false), new XElement("ParentDoor", door == 0 ? 0 : _items[door].Addr),
            new XElement("ParentDoorID", door), new XElement("ReaderRole", exit), new XElement("UseMNOPS", mnops));
        if (page == 1)
            answer.Add(
                new XElement("MBNets", new XElement("MBNet", new XElement("ID", Network), new XElement("Name", _items[Network].Name),
                    new XElement("MBNetType", "Master"), new XElement("MNAddr", 1))),
                new XElement("Lines", new XElement("Line", new XElement("ID", Line), new XElement("Name", _items[Line].Name),
                    new XElement("RS485", false), new XElement("MasterMNAddr", 1))));
        else if (page == 2)
        {
            answer.Add(
                new XElement("Devices", new XElement("Device", new XElement("ID", Controller), new XElement("Name", _items[Controller].Name),
                    new XElement("CUAddr", 1), new XElement("MBType", 0), new XElement("LineID", Line),
                    new XElement("SubDevices", sub(Zone), sub(Output), sub(Part), sub(LocalPart, mnops: true), sub(Door),
                        sub(EntryReader, door: Door), sub(ExitReader, door: Door, exit: true)))),
                new XElement("MNSubDevices", new XElement("MBNet", new XElement("MBNetID", Network),
                    new XElement("SubDevices", new[] { GlobalPart, PartGroup }.Select(id => new XElement("SubDevice",
                        new XElement("ID", id), new XElement("Name", _items[id].Name), new XElement("DevType", _items[id].Type),
                        new XElement("Addr", _items[id].Addr)))))));
            QueueStates();
        }
        return answer;
    }

    private XElement Commands(XElement commands)
    {
        var done = commands.Elements("ControlCmd").Select(c => Execute((int)c.Element("DevID")!, (int)c.Element("Action")!)).ToList();
        return new XElement("ControlCmdsResponse", new XElement("Result", done.Count > 0 && done.All(d => d)));
    }

    /// <summary>
    /// Door: 1 open, 2 lock, 3 unlock, 4 normal mode; zone: 1 arm, 2 disarm; output: 1 on, 2 off;
    /// part and part group: 1 arm, 2 disarm. States: 1 normal, 2 open, 3 locked, 4 unlocked, 5 armed,
    /// 6 disarmed, 7 alarm, 8 on, 9 off.
    /// </summary>
    private bool Execute(int id, int action)
    {
        if (!_items.TryGetValue(id, out var item)) return false;
        (int State, int Event)? outcome = (item.Type, action) switch
        {
            (DoorType, 1) => (2, 0x09), (DoorType, 2) => (3, 0x44), (DoorType, 3) => (4, 0x45), (DoorType, 4) => (1, 0x46),
            (ZoneType, 1) => (5, 0x05), (ZoneType, 2) => (6, 0x09),
            (OutType, 1) => (8, 0x01), (OutType, 2) => (9, 0x02),
            (PartType or PartGroupType, 1) => (5, 0x01), (PartType or PartGroupType, 2) => (6, 0x02),
            _ => null
        };
        if (outcome is not { } o) return false;
        Queue(item, o.Event, o.State, 0);
        return true;
    }

    private void Queue(Item item, int code, int? state, long card)
    {
        if (state is { } s && s != item.State)
        {
            item.State = s;
            _changed.Add(item.Id);
        }
        var number = new byte[8];
        BinaryPrimitives.WriteInt64BigEndian(number, card);
        _events.Add(new XElement("Event", new XElement("DateTime", XmlConvert.ToString(DateTime.Now, XmlDateTimeSerializationMode.Local)),
            new XElement("ID", item.Id), new XElement("DevType", item.Type), new XElement("EventCode", code),
            new XElement("DevState", item.State), new XElement("CardNo", card == 0 ? "" : Convert.ToHexString(number))));
    }

    public bool Raise(int id, int code, int? state)
    {
        lock (_lock)
        {
            if (!_items.TryGetValue(id, out var item)) return false;
            Queue(item, code, state, 0);
            return true;
        }
    }

    public void Link(int id, bool linked)
    {
        lock (_lock) _items[id].Linked = linked;
    }

    /// <summary>
    /// A card at the door's entry or exit reader: granted (1 entry, 3 exit) when the card is valid now
    /// and its level pairs that reader with a time block open now, else denied (15 entry, 37 exit).
    /// </summary>
    public void Present(int door, long card, bool exit)
    {
        lock (_lock)
        {
            var reader = exit ? ExitReader : EntryReader;
            var now = DateTime.Now;
            var granted = _cards.TryGetValue(card, out var c)
                          && (c.Start == DateTime.MinValue || c.Start <= now) && (c.End == DateTime.MinValue || now <= c.End.AddDays(1))
                          && _levels.TryGetValue(c.Level, out var level)
                          && level.Any(l => l.Reader == reader && _timeBlocks.TryGetValue(l.TimeBlock, out var block)
                                            && block.Any(i => (i.Days & (1 << ((int)now.DayOfWeek + 6) % 7)) != 0
                                                              && i.Start <= now.TimeOfDay && now.TimeOfDay <= i.End));
            Queue(_items[door], (granted, exit) switch { (true, false) => 0x01, (true, true) => 0x03, (false, false) => 0x0F, _ => 0x25 }, null, card);
        }
    }

    public string AccessData()
    {
        lock (_lock)
            return string.Join(Environment.NewLine,
                _cards.Select(c => $"card {c.Key}: level {c.Value.Level}")
                    .Concat(_levels.Select(l => $"level {l.Key}: {string.Join(", ", l.Value.Select(x => $"reader {x.Reader} in time block {x.TimeBlock}"))}"))
                    .Concat(_timeBlocks.Select(t => $"time block {t.Key}: {string.Join(", ", t.Value)}")));
    }

    private static readonly string[] Known = ["DelAllCards", "DelAllAL", "DelAllTB", "DelAllHolidays", "AddCard", "UpdCard", "DelCard",
        "AddAL", "UpdAL", "DelAL", "AddTB", "UpdTB", "DelTB"];

    /// <summary>
    /// Each change is taken whole or refused whole (error code 1): every item must name a known action
    /// for this controller, the only one that holds access data.
    /// </summary>
    private XElement Apply(XElement changes)
    {
        List<XElement> appended = [], rejected = [];
        foreach (var change in changes.Elements("Change"))
        {
            var items = change.Element("ChangeItems")?.Elements("ChangeItem").ToList() ?? [];
            var devices = change.Element("Devices")?.Elements("ID").Select(x => (int)x).ToList() ?? [];
            var valid = items.All(i => Known.Contains((string?)i.Element("Action"))
                                       && ((i.Element("Devices")?.Elements("ID").Select(x => (int)x).ToList() ?? devices) is var targets)
                                       && targets.Count > 0 && targets.All(d => d == Controller));
            var id = new XElement("ID", (int?)change.Element("ID") ?? 0);
            if (!valid)
            {
                rejected.Add(new XElement("Change", id));
                continue;
            }
            items.ForEach(ApplyItem);
            appended.Add(new XElement("Change", id, new XElement("CmdCount", items.Count)));
            _countsChanged = true;
        }
        return new XElement("ChangesResponse", new XElement("Result", rejected.Count == 0), new XElement("ErrCode", rejected.Count == 0 ? 0 : 1),
            new XElement("Busy", false), new XElement("AppendChanges", appended), new XElement("RejectedChanges", rejected));
    }

    private void ApplyItem(XElement item)
    {
        static long number(XElement? hex) => BinaryPrimitives.ReadInt64BigEndian(Convert.FromHexString(((string?)hex ?? "").PadLeft(16, '0')));
        switch ((string)item.Element("Action")!)
        {
            case "DelAllCards": _cards.Clear(); break;
            case "DelAllAL": _levels.Clear(); break;
            case "DelAllTB": _timeBlocks.Clear(); break;
            case "DelAllHolidays": break;
            case "AddCard" or "UpdCard":
                var card = item.Element("Card")!;
                _cards[number(card.Element("CardNo"))] = new Card((int)card.Element("ALNo")!,
                    XmlConvert.ToDateTime((string)card.Element("StartDate")!, XmlDateTimeSerializationMode.Unspecified),
                    XmlConvert.ToDateTime((string)card.Element("EndDate")!, XmlDateTimeSerializationMode.Unspecified));
                break;
            case "DelCard": _cards.Remove(number(item.Element("CardNo"))); break;
            case "AddAL" or "UpdAL":
                var level = item.Element("AccessLevel")!;
                _levels[(int)level.Element("ALNo")!] = level.Element("ALItems")?.Elements("ALItem")
                    .Select(a => ((int)a.Element("TBNo")!, (int)a.Element("RdrID")!)).ToList() ?? [];
                break;
            case "DelAL": _levels.Remove((int)item.Element("ALNo")!); break;
            case "AddTB" or "UpdTB":
                var block = item.Element("TimeBlock")!;
                _timeBlocks[(int)block.Element("TBNo")!] = block.Element("TimeIntervals")?.Elements("TimeInterval")
                    .Select(i => new Interval(TimeSpan.Parse((string)i.Element("StartTime")!), TimeSpan.Parse((string)i.Element("EndTime")!),
                        (int)i.Element("ActiveDays")!)).ToList() ?? [];
                break;
            case "DelTB": _timeBlocks.Remove((int)item.Element("TBNo")!); break;
        }
    }
}
