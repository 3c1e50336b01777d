// Stand-in for the access-control server's SOAP service (http://127.0.0.1:PORT/ProtegeGXSOAPService/service.svc,
// SOAP 1.1), written from what driver module 073 sends and parses; the WCF client library's own converter reads
// and writes the module's message contracts. It keeps one site with one controller, its doors, area, outputs,
// inputs and trouble input, each with its three status values, and an event log. Every call with another user
// name or password answers false with error code 1. A command changes the device's status and logs an event; an
// unlock relocks and a timed output turns off after 5 s. The status numbers are this stand-in's own: door lock
// 0 locked, 1 unlocked, 2 latched, door position 0 closed, 1 open, lockout 0 none, 1 entry, 2 exit, 3 both; area
// 0 disarmed, 1 armed, 2 stay, 3 24-hour, alarm 0/1, flags bit 0 walk test, bit 1 alarm silenced; output 0 off,
// 1 on; input 0 closed, 1 open, bypass 0/1.
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Xml;
using System.Xml.Serialization;
using dralaria.driver.protege.module.consts;
using GXSV;
using GXWCF2;

namespace ProtegeServer;

/// <summary>
/// One record of the server: its table, parent, type number (door 1, area 2, output 3, input 4, trouble input 5)
/// and status values.
/// </summary>
public class Device(long table, long id, long parent, long type, string name, long status1, long status2, long status3)
{
    public long Table = table, Id = id, Parent = parent, Type = type, Status1 = status1, Status2 = status2, Status3 = status3;
    public string Name = name;
    public override string ToString() => $"{Name} (type {Type}, id {Id}): {Status1} {Status2} {Status3}";
}

public class ProtegeServer(string userName, string password)
{
    private readonly object _lock = new();
    private WebApplication? _app;
    public const long SiteId = 1, ControllerId = 10;
    public List<Device> Devices { get; } =
    [
        new(103, SiteId, 0, 0, "Head office", -1, -1, -1),
        new(105, ControllerId, SiteId, 0, "Controller 1", -1, -1, -1),
        new(102, 1, ControllerId, 1, "Front door", 0, 0, 0),
        new(102, 2, ControllerId, 1, "Back door", 0, 0, 0),
        new(110, 1, ControllerId, 2, "Office area", 0, 0, 0),
        new(113, 1, ControllerId, 3, "Siren", 0, -1, -1),
        new(113, 2, ControllerId, 3, "Strobe", 0, -1, -1),
        new(108, 1, ControllerId, 4, "Hall sensor", 0, 0, -1),
        new(108, 2, ControllerId, 4, "Window sensor", 0, 0, -1),
        new(117, 1, ControllerId, 5, "Mains fail", 0, -1, -1),
    ];
    public List<EventReportData> Log { get; } = [];
    public int Port { get; private set; }

    /// <summary>
    /// Serves the SOAP service on 127.0.0.1 (port 0 takes a free port).
    /// </summary>
    public async Task Start(int port)
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
        _app = builder.Build();
        _app.MapPost("/ProtegeGXSOAPService/service.svc", Serve);
        await _app.StartAsync();
        Port = new Uri(_app.Urls.First()).Port;
        AddEvent("Server started");
    }

    public async Task Stop()
    {
        if (_app is not null) await _app.DisposeAsync();
    }

    /// <summary>
    /// Reads the request's message contract from the SOAP 1.1 envelope by its SOAPAction, answers it and writes
    /// the response's message contract; an action the driver does not call answers 404.
    /// </summary>
    private async Task Serve(HttpContext context)
    {
        var action = context.Request.Headers["SOAPAction"].ToString().Trim('"');
        Func<object, object>? handle = action.Split('/').Last() switch
        {
            "GetVersion" => r => GetVersion((GetVersionRequest)r),
            "ListRecords" => r => ListRecords((ListRecordsRequest)r),
            "GetDeviceStatus" => r => GetDeviceStatus((GetDeviceStatusRequest)r),
            "GetLatestEvents" => r => GetLatestEvents((GetLatestEventsRequest)r),
            "ControlDevice" => r => ControlDevice((ControlDeviceRequest)r),
            _ => null
        };
        var requestType = typeof(GetVersionRequest).Assembly.GetType($"GXSV.{action.Split('/').Last()}Request");
        if (handle == null || requestType == null)
        {
            context.Response.StatusCode = 404;
            return;
        }
        using var body = new MemoryStream();
        await context.Request.Body.CopyToAsync(body);
        body.Position = 0;
        var message = Message.CreateMessage(XmlReader.Create(body), int.MaxValue, MessageVersion.Soap11);
        var response = handle(TypedMessageConverter.Create(requestType, action).FromMessage(message)!);
        var reply = TypedMessageConverter.Create(response.GetType(), action + "Response").ToMessage(response, MessageVersion.Soap11);
        // A SOAP 1.1 reply carries no addressing headers.
        reply.Headers.Clear();
        using var output = new MemoryStream();
        using (var writer = XmlDictionaryWriter.CreateTextWriter(output))
        {
            reply.WriteMessage(writer);
        }
        context.Response.ContentType = "text/xml; charset=utf-8";
        await context.Response.Body.WriteAsync(output.ToArray());
    }

    private bool valid(Logon? logon) => logon?.UserName == userName && logon.Password == password;

    public GetVersionResponse GetVersion(GetVersionRequest request) =>
        valid(request.L) ? new(true, "1.0", 0, "") : new(false, "", 1, "<Error>Logon failed</Error>");

    public ListRecordsResponse ListRecords(ListRecordsRequest request)
    {
        if (!valid(request.LD)) return new(false, request.bAtStart, true, null, 1, "<Error>Logon failed</Error>");
        lock (_lock)
        {
            var all = Devices.Where(d => d.Table == request.nTableID && d.Parent == request.nParentID).ToList();
            var page = all.Skip((int)request.nStart).Take((int)request.nNumberOfRows)
                .Select(d => new DeviceName { ID = d.Id, Name1 = d.Name }).ToArray();
            return new(true, false, request.nStart + page.Length >= all.Count, new DeviceNames { RecordData = page }, 0, "");
        }
    }

    public GetDeviceStatusResponse GetDeviceStatus(GetDeviceStatusRequest request)
    {
        if (!valid(request.LD)) return new(false, -1, -1, -1, 1);
        lock (_lock)
        {
            var d = find(request.nControllerID, request.nType, request.nAddress);
            return d == null ? new(false, -1, -1, -1, 2) : new(true, d.Status1, d.Status2, d.Status3, 0);
        }
    }

    public GetLatestEventsResponse GetLatestEvents(GetLatestEventsRequest request)
    {
        if (!valid(request.LD)) return new(false, "", "", "", 0, request.nLastID, 0, 1);
        lock (_lock)
        {
            // Newest first, those after the last id the caller has.
            var events = new ArrayOfEventReportData
            {
                EventReportData = Log.Where(e => e.SiteID == request.nSiteID && e.EventID > request.nLastID)
                    .OrderByDescending(e => e.EventID).Take((int)request.nMostRecentCount).ToList()
            };
            using var writer = new StringWriter();
            new XmlSerializer(typeof(ArrayOfEventReportData)).Serialize(writer, events);
            var newLast = events.EventReportData.Count > 0 ? events.EventReportData[0].EventID : request.nLastID;
            return new(true, "", writer.ToString(), "", 0, newLast, 0, 0);
        }
    }

    public ControlDeviceResponse ControlDevice(ControlDeviceRequest request)
    {
        if (!valid(request.LD)) return new(false, 1);
        lock (_lock)
        {
            var d = find(request.nControllerID, request.nControlType, request.nControlIndex);
            if (d == null || request.nSiteID != SiteId || !apply(d, request.nControlOperation)) return new(false, 2);
            AddEvent($"{d.Name}: operation {request.nControlOperation} by operator {request.LD.UserName}");
            return new(true, 0);
        }
    }

    private Device? find(long controller, long type, long id) =>
        Devices.FirstOrDefault(d => d.Parent == controller && d.Type == type && d.Id == id);

    /// <summary>
    /// Changes the device's status by the operation that its type takes; false for an operation it does not take.
    /// </summary>
    private bool apply(Device d, long operation)
    {
        switch (d.Type, operation)
        {
            case (1, 0): d.Status1 = 0; break;
            case (1, 1): d.Status1 = 1; later(5, () => { if (d.Status1 == 1) { d.Status1 = 0; AddEvent($"{d.Name} relocked"); } }); break;
            case (1, 2): d.Status1 = 2; break;
            case (1, >= 3 and <= 5): d.Status3 = operation - 2; break;
            case (1, 6): d.Status3 = 0; break;
            case (2, 0 or 2): d.Status1 = 0; d.Status2 = 0; d.Status3 &= ~2; break;
            case (2, 1): if (d.Status1 == 3) d.Status1 = 0; break;
            case (2, >= 3 and <= 6): d.Status1 = 1; break;
            case (2, 7): d.Status3 |= 1; break;
            case (2, 8): d.Status3 &= ~1; break;
            case (2, 9): if (d.Status2 == 1) d.Status3 |= 2; break;
            case (2, 10): d.Status1 = 2; break;
            case (2, 11): d.Status1 = 3; break;
            case (3, 0 or 1): d.Status1 = operation; break;
            case (3, 2): d.Status1 = 1; later(5, () => { if (d.Status1 == 1) { d.Status1 = 0; AddEvent($"{d.Name} off"); } }); break;
            case (4, 0 or 1): d.Status2 = operation; break;
            default: return false;
        }
        return true;
    }

    private void later(int seconds, Action act) =>
        _ = Task.Delay(TimeSpan.FromSeconds(seconds)).ContinueWith(_ => { lock (_lock) act(); });

    /// <summary>
    /// Sets an input's or a door's state from the console: an input that opens unbypassed while the area is armed
    /// sets the area's alarm.
    /// </summary>
    public string Set(long type, long id, bool open)
    {
        lock (_lock)
        {
            var d = find(ControllerId, type, id) ?? throw new ArgumentException($"No device of type {type} with id {id}");
            if (type == 1) d.Status2 = open ? 1 : 0; else d.Status1 = open ? 1 : 0;
            AddEvent($"{d.Name} {(open ? "open" : "closed")}");
            var area = Devices.First(x => x.Type == 2);
            if (type == 4 && open && d.Status2 == 0 && area.Status1 != 0)
            {
                area.Status2 = 1;
                AddEvent($"{area.Name} alarm from {d.Name}");
            }
            return d.ToString();
        }
    }

    public void AddEvent(string text)
    {
        lock (_lock)
        {
            Log.Add(new EventReportData
            {
                EventID = Log.Count + 1, SiteID = (int)SiteId, ControllerID = (int)ControllerId, Desc = text,
                Field = DateTime.Now, Logged = DateTime.Now, AcknowledgedTime = DateTime.Now
            });
        }
        Console.WriteLine($"[server] event {Log.Count}: {text}");
    }

    public string List()
    {
        lock (_lock) return string.Join("\n", Devices.Where(d => d.Type > 0).Select(d => $"[server] {d}"));
    }
}
