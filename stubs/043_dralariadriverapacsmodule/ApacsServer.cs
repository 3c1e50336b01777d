// Stand-in for the access-control server: its object tree (root, server, a controller with a door and its lock
// relay, a detector and an output relay), their status codes, the web API session and the event subscription,
// kept in memory. Written from what the driver sends and parses: a login gives a token that every later call
// carries ("Authorization: token T"); the objects are read by id, children and parent; a ping answers "online";
// "object/execCmd/ID/CMD" runs a command the object's class takes, changes its status and publishes a "notify"
// with the new bCurrStatus and an event; the RabbitMQ steps connect to the broker with the login the driver
// sends, declare the exchange and queue it names, bind them and publish there. An unknown object, command or
// token is answered with an error body (errCode, errText).
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using RabbitMQ.Client;

public class ApacsServer(string login, string password)
{
    private record Obj(string Id, string ClassId, string Name, string? Parent, string[] Commands)
    {
        public int? Status;
    }

    private readonly List<Obj> _objects =
    [
        new("1", "TApcRoot", "APACS", null, []),
        new("2", "TApcPC", "Server", "1", []),
        new("3", "TApcAAMControllerAC", "Controller 1", "2", ["cmdKGGetDeviceTime", "cmdReactivate", "cmdRefreshStatus"]) { Status = 1 },
        new("4", "TApcAAMDoorAC", "Door 1", "3", ["cmdUnlock", "cmdLock", "cmdDoorBlock", "cmdDoorFixOpen", "cmdSetFromCfg"]) { Status = 0 },
        new("5", "TApcAAMDoorAC_RelayMain", "Door 1 lock", "4", []) { Status = 1 },
        new("6", "TApcAAMAccDetector", "Detector 1", "3", ["cmdKGResetAlarm"]) { Status = 0 },
        new("7", "TApcAAMOutputRelay", "Relay 1", "3", ["cmdRelayOn", "cmdRelayOff", "cmdPulse"]) { Status = 1 },
    ];
    private readonly object _lock = new();
    private string? _token;
    private IConnection? _broker;
    private IModel? _channel;
    private (string Exchange, string RoutingKey)? _events;

    /// <summary>Cancelled when the server is told to stop (Ctrl+C or a termination signal).</summary>
    public CancellationToken Stopping { get; private set; }

    public async Task<int> StartAsync(int port)
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, port));
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        var app = builder.Build();
        app.Map("/v1/webapi/v3/{**path}", async (HttpRequest request, string path) =>
        {
            var body = await new StreamReader(request.Body).ReadToEndAsync();
            lock (_lock)
                try
                {
                    if (path != "session/login" && request.Headers.Authorization.ToString() != $"token {_token}")
                        return Error(401, 2, "Session is not open");
                    return Results.Text(Answer(request.Method, path.TrimEnd('/'), body), "application/json");
                }
                catch (KeyNotFoundException e) { return Error(404, 3, e.Message); }
                catch (ArgumentException e) { return Error(400, 4, e.Message); }
                catch (Exception e) { return Error(500, 5, e.Message); }
        });
        await app.StartAsync();
        Stopping = app.Lifetime.ApplicationStopping;
        return new Uri(app.Urls.First()).Port;
    }

    private static IResult Error(int status, int code, string text) =>
        Results.Text(JsonSerializer.Serialize(new { errCode = code, errText = text }), "application/json", statusCode: status);

    private string Answer(string method, string path, string body) => (method, path.Split('/')) switch
    {
        ("POST", ["session", "login"]) => Login(JsonNode.Parse(body)!),
        ("DELETE", ["session", "logout"]) => Logout(),
        ("PUT", ["webapi", "ping"]) => JsonSerializer.Serialize(new { time = DateTime.Now, state = "online" }),
        ("PUT", ["event", "subscribe" or "unsubscribe"]) => "{}",
        ("PUT", ["callback", "rmq", "init"]) => Broker(JsonNode.Parse(body)!),
        ("PUT", ["callback", "rmq", "cfg_and_bind"]) => Bind(JsonNode.Parse(body)!),
        ("PUT", ["callback", "rmq", "subscribe"]) => Subscribe(JsonNode.Parse(body)!),
        ("GET", ["object", "root"]) => Info(_objects[0]),
        ("GET", ["object", "id", var id]) => Full(Find(id)),
        ("GET", ["object", "children", var id]) => JsonSerializer.Serialize(_objects.Where(o => o.Parent == Find(id).Id).Select(Summary)),
        ("GET", ["object", "parentSA", var id]) => JsonSerializer.Serialize(Summary(Find(Find(id).Parent ?? throw new KeyNotFoundException("The root has no parent")))),
        ("PUT", ["object", "execCmd", var id, var command]) => Execute(Find(id), command),
        _ => throw new KeyNotFoundException($"{method} {path} is not found")
    };

    private string Login(JsonNode request)
    {
        if ((string?)request["login"] != login || (string?)request["password"] != password)
            throw new ArgumentException("Wrong login or password");
        _token = Guid.NewGuid().ToString("N");
        return JsonSerializer.Serialize(new { token = _token });
    }

    private string Logout()
    {
        _token = null;
        return "{}";
    }

    /// <summary>Connects to the broker with the host, port, virtual host and login the driver gives.</summary>
    private string Broker(JsonNode request)
    {
        _broker?.Dispose();
        _broker = new ConnectionFactory
        {
            HostName = (string)request["host"]!, Port = (int)request["port"]!, VirtualHost = (string)request["vhost"]!,
            UserName = (string)request["login"]!, Password = (string)request["password"]!
        }.CreateConnection();
        _channel = _broker.CreateModel();
        return "{}";
    }

    private string Bind(JsonNode request)
    {
        var channel = _channel ?? throw new ArgumentException("The broker is not initialized");
        var (exchange, queue, bind) = (request["exchange"]!, request["queue"]!, request["bind"]!);
        channel.ExchangeDeclare((string)exchange["name"]!, (string)exchange["type"]!, (bool)exchange["durable"]!, (bool)exchange["auto_delete"]!);
        channel.QueueDeclare((string)queue["name"]!, (bool)queue["durable"]!, (bool)queue["exclusive"]!, (bool)queue["auto_delete"]!);
        channel.QueueBind((string)bind["queue"]!, (string)bind["exchange"]!, (string)bind["routing_key"]!);
        return "{}";
    }

    private string Subscribe(JsonNode request)
    {
        _events = ((string)request["events"]!["exchange"]!, (string)request["events"]!["routing_key"]!);
        return "{}";
    }

    private Obj Find(string id) => _objects.FirstOrDefault(o => o.Id == id) ?? throw new KeyNotFoundException($"Object {id} is not found");

    private static object Summary(Obj o) => new { sysAddrID = o.Id, strClassID = o.ClassId };

    private static string Info(Obj o) => JsonSerializer.Serialize(new { sysAddrID = o.Id, strClassID = o.ClassId, strName = o.Name, strDesc = "", strAlias = "" });

    private static string Full(Obj o) => o.Status is { } status
        ? JsonSerializer.Serialize(new { sysAddrID = o.Id, strClassID = o.ClassId, strName = o.Name, strDesc = "", strAlias = "", bCurrStatus = status })
        : Info(o);

    private string Execute(Obj o, string command)
    {
        if (!o.Commands.Contains(command))
            throw new ArgumentException($"{o.Name} does not take {command}");
        if (command == "cmdKGGetDeviceTime")
            return JsonSerializer.Serialize(new Dictionary<string, string> { ["0"] = DateTime.Now.ToString("s") });
        var status = command switch
        {
            "cmdUnlock" or "cmdDoorFixOpen" => 2,
            "cmdLock" or "cmdDoorBlock" => 1,
            "cmdRelayOn" or "cmdPulse" => 0,
            "cmdRelayOff" => 1,
            "cmdReactivate" => 1,
            _ => 0
        };
        if (o.ClassId == "TApcAAMDoorAC")
            _objects.First(r => r.Parent == o.Id).Status = status == 2 ? 0 : 1;
        SetStatus(o.Id, status);
        return "{}";
    }

    /// <summary>Sets an object's status code and publishes the notify and a state event (type 50) for it.</summary>
    public string SetStatus(string id, int status)
    {
        lock (_lock)
        {
            var o = Find(id);
            o.Status = status;
            Publish(new { msgType = "notify", msgSubType = "objChanged", fromThisSession = false, sysAddrID = o.Id, strClassID = o.ClassId, strName = o.Name,
                newValues = new { bCurrStatus = status } });
            return Event(id, "50");
        }
    }

    /// <summary>A card at a door: passage granted (type 1).</summary>
    public string Card(string id, long number, string holder)
    {
        lock (_lock)
        {
            var o = Find(id);
            Publish(new { msgType = "event", strEventTypeID = "1", dtRealDateTime = DateTime.Now, dtRegisterTime = DateTime.Now, SysAddrInitObj = o.Id,
                strInitObjName = o.Name, SysAddrEventID = Guid.NewGuid().ToString("N"), u64CardNumber = number, SysAddrCard = "", SysAddrHolder = "",
                strHolderName = holder, isOffLineEvent = false });
            return $"card {number} at {o.Name}";
        }
    }

    public string Event(string id, string type)
    {
        lock (_lock)
        {
            var o = Find(id);
            Publish(new { msgType = "event", strEventTypeID = type, dtRealDateTime = DateTime.Now, dtRegisterTime = DateTime.Now, SysAddrInitObj = o.Id,
                strInitObjName = o.Name, SysAddrEventID = Guid.NewGuid().ToString("N") });
            return $"event {type} at {o.Name}";
        }
    }

    private void Publish(object message)
    {
        if (_channel is { IsOpen: true } channel && _events is var (exchange, routingKey))
            channel.BasicPublish(exchange, routingKey, null, Encoding.UTF8.GetBytes(JsonSerializer.Serialize(message)));
    }

    public string List()
    {
        lock (_lock)
            return string.Join('\n', _objects.Select(o => $"{o.Id} {o.ClassId} \"{o.Name}\" parent {o.Parent} status {o.Status}"));
    }
}
