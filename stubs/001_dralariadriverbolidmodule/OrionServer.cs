// Stand-in for the access-control server's SOAP web service (http://127.0.0.1:PORT/soap/IOrionPro,
// RPC/encoded SOAP 1.1), written from what driver module 001 sends and parses. It keeps a computer
// with its port, controllers and their loops, readers and relays, sections, access zones and an
// entry point; the people, keys, access levels and time windows the driver uploads; the items'
// states and an event log. A login token is handed out for the login and password (MD5 of the
// password) and every call that carries a token is refused without a live one. A command puts
// each item in the state of the command's number and logs an event of that number.
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace OrionServer;

public class OrionServer
{
    private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
    private static readonly XNamespace Enc = "http://schemas.xmlsoap.org/soap/encoding/";
    private static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
    private static readonly XNamespace Xsd = "http://www.w3.org/2001/XMLSchema";
    private static readonly XNamespace Types = "urn:OrionProIntf";
    private static readonly XNamespace Service = "urn:OrionProIntf-IOrionPro";

    private readonly TcpListener _listener;
    private readonly string _login;
    private readonly string _password;
    private readonly HashSet<string> _tokens = [];
    private readonly object _lock = new();
    private int _nextId = 100;

    public List<TComputer> Computers { get; } = [new() { Id = 1, Name = "SERVER", Ip = "127.0.0.1" }];
    public List<TComPort> ComPorts { get; } = [new() { Id = 1, Number = 1, ComputerId = 1 }];
    public List<TDevice> Devices { get; } =
    [
        new() { Id = 1, Address = 1, Name = "Controller 1", ComPortId = 1, ComputerId = 1 },
        new() { Id = 2, Address = 2, Name = "Device 2", PKUId = 1, ComputerId = 1 },
    ];
    public List<TDeviceItem> DeviceItems { get; } =
    [
        new() { Id = 1, ItemType = "RELAY", Name = "Relay 1", DeviceId = 1 },
        new() { Id = 1, ItemType = "LOOP", Name = "Loop 1", DeviceId = 2 },
        new() { Id = 2, ItemType = "LOOP", Name = "Loop 2", DeviceId = 2 },
        new() { Id = 1, ItemType = "READER", Name = "Reader 1", DeviceId = 2 },
        new() { Id = 2, ItemType = "RELAY", Name = "Relay 2", DeviceId = 2 },
    ];
    public List<TAccessZone> AccessZones { get; } = [new() { Id = 1, Name = "Outside" }, new() { Id = 2, Name = "Office" }];
    public List<TEntryPoint> EntryPoints { get; } = [new() { Id = 1, Name = "Door 1", EnterAccessZoneId = 2, ExitAccessZoneId = 1, Readers = [1] }];
    public List<TSection> Sections { get; } = [];
    public List<TSectionsGroup> SectionsGroups { get; } = [];

    public ConcurrentDictionary<(string Type, int Id), int> States { get; } = new();
    public List<TEvent> Events { get; } = [];
    public ConcurrentDictionary<int, TPersonData> People { get; } = new();
    public ConcurrentDictionary<int, TKeyData> Keys { get; } = new();
    public ConcurrentDictionary<int, TAccessLevel> AccessLevels { get; } = new();
    public ConcurrentDictionary<int, TTimeWindow> TimeWindows { get; } = new();

    public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

    public OrionServer(int port, string login, string password)
    {
        _listener = new TcpListener(IPAddress.Loopback, port);
        _listener.Start();
        _login = login;
        _password = password;
        var loops = DeviceItems.Where(x => x.ItemType == "LOOP").ToArray();
        Sections.Add(new() { Id = 1, Number = 1, ComputerId = 1, Name = "Hall", Items = loops });
        SectionsGroups.Add(new() { Id = 1, Number = 1, ComputerId = 1, Name = "Ground floor", Items = [Sections[0]] });
        foreach (var item in DeviceItems)
            States[(item.ItemType, item.Id)] = 1;
        foreach (var point in EntryPoints)
            States[("ACCESSPOINT", point.Id)] = 1;
        foreach (var device in Devices)
            States[("DEVICE", device.Id)] = 1;
        foreach (var zone in AccessZones)
            States[("ACCESSZONE", zone.Id)] = 1;
        // The server's own records: levels 1 (nowhere) and 2 (everywhere), time window 1 (always).
        AccessLevels[1] = new() { Id = 1, Name = "Nowhere" };
        AccessLevels[2] = new() { Id = 2, Name = "Everywhere" };
        TimeWindows[1] = new() { Id = 1, Name = "Always" };
        States[("SECTION", 1)] = 1;
        States[("SECTIONGROUP", 1)] = 1;
    }

    /// <summary>
    /// Logs an event on an item, as the server does for what its devices report; an event with a
    /// card names the person who holds that key (0 when no one does).
    /// </summary>
    public TEvent RaiseEvent(string itemType, int itemId, int eventType, string card = "")
    {
        var personId = card == "" ? 0 : Keys.Values.FirstOrDefault(k => k.Code.Equals(card, StringComparison.OrdinalIgnoreCase))?.PersonId ?? 0;
        var section = itemType == "LOOP" ? Sections.FirstOrDefault(s => s.Items.Any(i => i.Id == itemId))?.Id ?? 0 : 0;
        lock (_lock)
        {
            var ev = new TEvent
            {
                Id = Events.Count + 1, EventId = Guid.NewGuid().ToString(), EventTypeId = eventType, EventDate = DateTime.UtcNow,
                Description = $"Event {eventType}", CardNo = card, PersonId = personId, ItemType = itemType, ItemId = itemId,
                SectionId = section, ReaderId = itemType == "READER" ? itemId : 0,
            };
            Events.Add(ev);
            return ev;
        }
    }

    public async Task Run(CancellationToken token)
    {
        try
        {
            while (!token.IsCancellationRequested)
                _ = serve(await _listener.AcceptTcpClientAsync(token), token);
        }
        catch (OperationCanceledException) { }
        finally { _listener.Stop(); }
    }

    /// <summary>
    /// HTTP/1.1 with keep-alive: each request's body is one SOAP envelope.
    /// </summary>
    private async Task serve(TcpClient client, CancellationToken token)
    {
        using var _ = client;
        var stream = client.GetStream();
        try
        {
            while (!token.IsCancellationRequested)
            {
                var head = new StringBuilder();
                var one = new byte[1];
                while (!head.ToString().EndsWith("\r\n\r\n"))
                {
                    if (await stream.ReadAsync(one, token) == 0) return;
                    head.Append((char)one[0]);
                }
                var lines = head.ToString().Split("\r\n");
                var length = lines.Select(l => l.Split(':', 2)).Where(p => p.Length == 2 && p[0].Trim().Equals("Content-Length", StringComparison.OrdinalIgnoreCase))
                    .Select(p => int.Parse(p[1].Trim())).FirstOrDefault();
                var body = new byte[length];
                await stream.ReadExactlyAsync(body, token);
                var (status, answer) = lines[0].Contains("/soap/IOrionPro") ? handle(Encoding.UTF8.GetString(body)) : (404, "");
                var bytes = Encoding.UTF8.GetBytes(answer);
                var reply = $"HTTP/1.1 {status} {(status == 200 ? "OK" : status == 500 ? "Internal Server Error" : "Not Found")}\r\nContent-Type: text/xml; charset=utf-8\r\nContent-Length: {bytes.Length}\r\n\r\n";
                await stream.WriteAsync(Encoding.ASCII.GetBytes(reply), token);
                await stream.WriteAsync(bytes, token);
            }
        }
        catch (Exception e) when (e is IOException or OperationCanceledException or SocketException) { }
    }

    private (int, string) handle(string request)
    {
        var body = XDocument.Parse(request).Root!.Element(Soap + "Body")!;
        var call = body.Elements().First(e => e.Attribute("id") is null);
        var op = call.Name.LocalName;
        XElement arg(string name) => resolve(body, call.Elements().First(e => e.Name.LocalName == name));
        T get<T>(string name) => (T)read(body, arg(name), typeof(T))!;
        try
        {
            var result = answer();
            return (200, envelope(new XElement(Service + (op + "Response"), write("return", result))).ToString(SaveOptions.DisableFormatting));
        }
        catch (InvalidOperationException e)
        {
            var fault = new XElement(Soap + "Fault", new XElement("faultcode", "soap:Client"), new XElement("faultstring", e.Message));
            return (500, envelope(fault).ToString(SaveOptions.DisableFormatting));
        }

        object answer()
        {
            // Calls that carry a token need a live one.
            if (call.Elements().Any(e => e.Name.LocalName == "Token") && !live(get<string>("Token")))
                return refused("Token is not valid");
            lock (_lock)
                return op switch
                {
                    "GetServiceInfo" => ok(new TServiceInfo { ServerTime = DateTime.UtcNow, ServiceVersion = "2.0.0", SoftwareName = "Stand-in", SoftwareVersion = "1", DatabaseVersion = "1" }),
                    "GetReplService" => true,
                    "GetLoginToken" => login(get<string>("Login"), get<string>("Md5Passw")),
                    "ExtendTokenExpiration" => ok(get<string>("Token")),
                    "GetAccessZones" => ok(AccessZones.ToArray()),
                    "GetEntryPointsCount" => ok(EntryPoints.Count),
                    "GetEntryPoints" => ok(page(EntryPoints, get<int>("Offset"), get<int>("Count"))),
                    "GetComputers" => ok(Computers.ToArray()),
                    "GetComPorts" => ok(ComPorts.ToArray()),
                    "GetDevices" => ok(Devices.ToArray()),
                    "GetDeviceItems" => ok(DeviceItems.Where(x => x.DeviceId == get<int>("DeviceId")).ToArray()),
                    "GetSectionsCount" => ok(Sections.Count),
                    "GetSections" => ok(page(Sections, get<int>("Offset"), get<int>("Count"))),
                    "GetSectionsGroupsCount" => ok(SectionsGroups.Count),
                    "GetSectionsGroups" => ok(page(SectionsGroups, get<int>("Offset"), get<int>("Count"))),
                    "GetItemsStates" => ok(get<TItem[]>("Items").Where(x => States.ContainsKey((x.ItemType, x.ItemId))).Select(state).ToArray()),
                    "ControlItems" => get<TItem[]>("Items") is var items && items.All(x => States.ContainsKey((x.ItemType, x.ItemId)))
                        ? ok(items.Select(x => command(x, get<int>("Command"))).ToArray()) : refused("Unknown item"),
                    "GetEventsCount" => ok(window(get<DateTime>("BeginTime"), get<DateTime>("EndTime")).Count()),
                    "GetEvents" => ok(window(get<DateTime>("BeginTime"), get<DateTime>("EndTime")).Skip(get<int>("Offset")).Take(get<int>("Count")).ToArray()),
                    "GetPersonsCount" => ok(People.Count),
                    "GetPersons" => ok(page(People.Values.OrderBy(x => x.Id).ToList(), get<int>("Offset"), get<int>("Count"))),
                    "GetPersonById" => found(People.GetValueOrDefault(get<int>("Id"))),
                    "GetPersonByTabNumber" => found(People.Values.FirstOrDefault(x => x.TabNum == get<string>("TabNum"))),
                    "AddPerson" => ok(put(People, get<TPersonData>("PersonData"), x => x.Id, (x, id) => x.Id = id)),
                    "UpdatePerson" => People.ContainsKey(get<TPersonData>("PersonData").Id) ? ok(People[get<TPersonData>("PersonData").Id] = get<TPersonData>("PersonData")) : refused("Person not found"),
                    "DeletePerson" => People.TryRemove(get<TPersonData>("PersonData").Id, out var gone) ? ok(new[] { gone.TabNum }) : refused("Person not found"),
                    "BlockPerson" => block(get<TPersonData>("PersonData").Id, get<bool>("Blocked")),
                    "GetAccessLevelsCount" => ok(AccessLevels.Count),
                    "GetAccessLevels" => ok(page(AccessLevels.Values.OrderBy(x => x.Id).ToList(), get<int>("Offset"), get<int>("Count"))),
                    "GetAccessLevelById" => found(AccessLevels.GetValueOrDefault(get<int>("Id"))),
                    "CreateAccessLevel" => ok(put(AccessLevels, get<TAccessLevel>("AccessLevel"), x => x.Id, (x, id) => x.Id = id)),
                    "DeleteAccessLevel" => AccessLevels.TryRemove(get<TAccessLevel>("AccessLevel").Id, out var level) ? ok(level) : refused("Access level not found"),
                    "GetTimeWindows" => ok(TimeWindows.Values.OrderBy(x => x.Id).ToArray()),
                    "GetTimeWindowById" => found(TimeWindows.GetValueOrDefault(get<int>("Id"))),
                    "CreateTimeWindow" => ok(put(TimeWindows, get<TTimeWindow>("TimeWindow"), x => x.Id, (x, id) =>
                    {
                        x.Id = id;
                        foreach (var interval in x.TimeIntervals)
                            (interval.Id, interval.TimeWindowId) = (++_nextId, id);
                    })),
                    "DeleteTimeWindow" => TimeWindows.TryRemove(get<TTimeWindow>("TimeWindow").Id, out var timeWindow) ? ok(timeWindow) : refused("Time window not found"),
                    "DeleteTimeInterval" => TimeWindows.Values.FirstOrDefault(w => w.TimeIntervals.Any(i => i.Id == get<TTimeInterval>("TimeInterval").Id)) is { } owner
                        ? done(owner.TimeIntervals = owner.TimeIntervals.Where(i => i.Id != get<TTimeInterval>("TimeInterval").Id).ToArray())
                        : refused("Time interval not found"),
                    "GetKeysCount" => ok(keys(get<int>("CodeType"), get<int>("PersonId")).Count()),
                    "GetKeys" => ok(keys(get<int>("CodeType"), get<int>("PersonId")).Skip(get<int>("Offset")).Take(get<int>("Count")).ToArray()),
                    "GetKeyData" => found(Keys.Values.FirstOrDefault(x => x.Code == get<string>("CardNo") && x.CodeType == get<int>("CodeType"))),
                    "AddKey" => ok(put(Keys, get<TKeyData>("KeyData"), x => x.Id, (x, id) => x.Id = id)),
                    "UpdateKeyData" => Keys.ContainsKey(get<TKeyData>("KeyData").Id) ? ok(Keys[get<TKeyData>("KeyData").Id] = get<TKeyData>("KeyData")) : refused("Key not found"),
                    "DeletePass" => Keys.Values.FirstOrDefault(x => x.Code == get<string>("CardNo") && x.CodeType == get<int>("CodeType")) is { } key && Keys.TryRemove(key.Id, out _) ? ok(key.Code) : refused("Pass not found"),
                    "ConvertPinToTouchMemory" => long.TryParse(get<string>("Pin"), out var pin) ? ok(pin.ToString("X16")) : refused("Wrong PIN"),
                    "GetPinFromTouchMemory" => long.TryParse(get<string>("Tm"), System.Globalization.NumberStyles.HexNumber, null, out var tm) ? ok(tm.ToString()) : refused("Wrong code"),
                    "ConvertWiegandToTouchMemory" => ok(get<long>("Code").ToString("X16")),
                    _ => throw new InvalidOperationException($"Unknown operation {op}"),
                };
        }
    }

    private bool live(string token) { lock (_lock) return _tokens.Contains(token); }

    private object login(string login, string md5)
    {
        var expected = Convert.ToHexStringLower(MD5.HashData(Encoding.GetEncoding(1251).GetBytes(_password)));
        if (login != _login || md5 != expected)
            return refused("Wrong login or password");
        var token = Guid.NewGuid().ToString("N");
        _tokens.Add(token);
        return ok(token);
    }

    private TItem state(TItem item) => new() { ItemType = item.ItemType, ItemId = item.ItemId, State = States[(item.ItemType, item.ItemId)], Timestamp = DateTime.UtcNow };

    private TItem command(TItem item, int command)
    {
        States[(item.ItemType, item.ItemId)] = command;
        RaiseEvent(item.ItemType, item.ItemId, command);
        return state(item);
    }

    private object block(int id, bool blocked)
    {
        if (!People.TryGetValue(id, out var person))
            return refused("Person not found");
        person.IsInBlackList = blocked;
        return ok(Keys.Values.Where(k => k.PersonId == id).Select(k => { k.IsBlocked = blocked; return k.Code; }).ToArray());
    }

    private IEnumerable<TKeyData> keys(int codeType, int personId) => Keys.Values.Where(x => x.CodeType == codeType && (personId == 0 || x.PersonId == personId)).OrderBy(x => x.Id);

    private IEnumerable<TEvent> window(DateTime begin, DateTime end) => Events.Where(x => x.EventDate >= begin && x.EventDate <= end).ToArray();

    private static T[] page<T>(List<T> list, int offset, int count) => list.Skip(offset).Take(count).ToArray();

    private T put<T>(ConcurrentDictionary<int, T> store, T value, Func<T, int> id, Action<T, int> setId)
    {
        if (id(value) <= 0)
            setId(value, ++_nextId);
        return store[id(value)] = value;
    }

    private static Result ok(object value) => new(true, new TServiceError(), value);
    private static Result found(object? value) => value is null ? refused("Not found") : ok(value);
    private static Result done(object _) => new(true, new TServiceError(), null);
    private static Result refused(string reason) => new(false, new TServiceError { ErrorCode = "1", Description = reason }, null);

    /// <summary>
    /// The operation result the service answers with: Success, ServiceError and the result.
    /// </summary>
    private record Result(bool Success, TServiceError ServiceError, object? OperationResult);

    private static XElement envelope(XElement content) => new(Soap + "Envelope",
        new XAttribute(XNamespace.Xmlns + "soap", Soap), new XAttribute(XNamespace.Xmlns + "xsi", Xsi), new XAttribute(XNamespace.Xmlns + "xsd", Xsd),
        new XAttribute(XNamespace.Xmlns + "soapenc", Enc), new XAttribute(XNamespace.Xmlns + "ns", Types),
        new XElement(Soap + "Body", new XAttribute(Soap + "encodingStyle", Enc.NamespaceName), content));

    private static XElement resolve(XElement body, XElement e)
        => (string?)e.Attribute("href") is { } href ? body.Descendants().First(x => (string?)x.Attribute("id") == href[1..]) : e;

    /// <summary>
    /// An encoded value: a reference is followed to its element, an array's items are read by the
    /// element type, and a record's members by name.
    /// </summary>
    private static object? read(XElement body, XElement e, Type type)
    {
        e = resolve(body, e);
        if ((string?)e.Attribute(Xsi + "nil") == "true")
            return null;
        if (type == typeof(object) || type == typeof(string)) return e.Value;
        if (type == typeof(int)) return XmlConvert.ToInt32(e.Value);
        if (type == typeof(long)) return XmlConvert.ToInt64(e.Value);
        if (type == typeof(bool)) return XmlConvert.ToBoolean(e.Value);
        if (type == typeof(DateTime)) return DateTime.SpecifyKind(XmlConvert.ToDateTime(e.Value, XmlDateTimeSerializationMode.RoundtripKind) is var d && d.Kind == DateTimeKind.Local ? d.ToUniversalTime() : d, DateTimeKind.Utc);
        if (type == typeof(byte[])) return Convert.FromBase64String(e.Value);
        if (type.IsArray)
        {
            var items = e.Elements().Select(x => read(body, x, type.GetElementType()!)).ToArray();
            var array = Array.CreateInstance(type.GetElementType()!, items.Length);
            Array.Copy(items, array, items.Length);
            return array;
        }
        var value = Activator.CreateInstance(type)!;
        foreach (var p in type.GetProperties())
            if (e.Elements().FirstOrDefault(x => x.Name.LocalName == p.Name) is { } member)
                p.SetValue(value, read(body, member, p.PropertyType));
        return value;
    }

    private static XElement write(string name, object? value)
    {
        var e = new XElement(name);
        switch (value)
        {
            case null: e.Add(new XAttribute(Xsi + "nil", "true")); break;
            case Array array when array is not byte[]:
                var itemType = array.GetType().GetElementType()!;
                e.Add(new XAttribute(Xsi + "type", "soapenc:Array"), new XAttribute(Enc + "arrayType", $"{typeName(itemType)}[{array.Length}]"));
                foreach (var item in array) e.Add(write("item", item));
                break;
            case Result or TServiceError or TServiceInfo or TItem or TComputer or TComPort or TDevice or TDeviceItem or TSection or TSectionsGroup or TAccessZone
                or TEntryPoint or TEvent or TPersonData or TKeyData or TAccessLevelItem or TAccessLevel or TTimeInterval or TTimeWindow:
                // The operation result goes untyped: the client reads it as the result type the
                // operation names.
                if (value is not Result)
                    e.Add(new XAttribute(Xsi + "type", typeName(value.GetType())));
                foreach (var p in value.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.Name != "EqualityContract"))
                    e.Add(write(p.Name, p.GetValue(value)));
                break;
            default:
                e.Add(new XAttribute(Xsi + "type", typeName(value.GetType())), value switch
                {
                    bool b => XmlConvert.ToString(b),
                    DateTime d => XmlConvert.ToString(d, XmlDateTimeSerializationMode.Utc),
                    byte[] bytes => Convert.ToBase64String(bytes),
                    _ => Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture),
                });
                break;
        }
        return e;
    }

    private static string typeName(Type type) => type == typeof(string) ? "xsd:string" : type == typeof(int) ? "xsd:int" : type == typeof(long) ? "xsd:long"
        : type == typeof(bool) ? "xsd:boolean" : type == typeof(DateTime) ? "xsd:dateTime" : type == typeof(byte[]) ? "xsd:base64Binary"
        : "ns:" + type.Name;
}
