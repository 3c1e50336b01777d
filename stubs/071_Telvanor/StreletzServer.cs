// Stand-in for the Streletz-Integral server: the SignalR 2 transport its hubs speak over WebSockets
// (negotiate, connect, start, abort; hub calls {"H","M","A","I"} answered {"I","R"} or {"I","E"};
// hub events {"M":[{"H","M","A"}]}), sign-in on each hub, the system's objects with their states, its
// XML configuration and type names, commands by the driver's command ids, users and user groups, and
// the broadcasts of states, events, positions, analog values and connection states. Kept in memory.
using System.Collections.Concurrent;
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Xml.Linq;

public class StreletzServer(string login, string password)
{
    public class Node(int number, int parent, int nodeType, string kind, string name, int code)
    {
        public Guid Id = Id(number);
        public int Number = number, Parent = parent, NodeType = nodeType, Code = code;
        public string Kind = kind, Name = name;
        public bool Alarm, Fire, Break, Activation;
        public List<int> Children = [];
        public string Login = "";
    }

    class Client(WebSocket socket)
    {
        public WebSocket Socket = socket;
        public SemaphoreSlim Gate = new(1, 1);
        public bool Authenticated;
    }

    public static Guid Id(int number) => Guid.Parse($"00000000-0000-0000-0000-{number:D12}");

    static readonly JsonSerializerOptions Web = new(JsonSerializerDefaults.Web);

    readonly object _lock = new();
    readonly ConcurrentDictionary<string, Client> _clients = new();
    readonly Dictionary<int, Node> _nodes = new();
    readonly Dictionary<int, string> _types = new()
    {
        [99] = "System", [102] = "Segment", [68] = "RROP-I: wireless device controller", [96] = "RROP-I: radio expander",
        [301] = "Avrora-DT Pro: combined wireless detector", [306] = "Braslet Pro: personal call device",
        [70] = "BShS8-I: signalling loop unit", [115] = "Relay", [114] = "Signalling loop", [118] = "Local zone",
        [357] = "MKIP: cloud communication module", [104] = "Zone", [155] = "Zone group", [106] = "Output group",
        [108] = "User group", [107] = "User",
    };
    bool _segmentUp = true, _systemUp = true;
    long _eventId;
    int _nextNumber = 100;
    WebApplication? _app;

    // Command ids the driver sends, and what each does to the objects it names.
    static readonly Dictionary<Guid, string> Commands = new()
    {
        [Guid.Parse("1F9ECC39-C49E-4B41-A809-A1D7BAD867A2")] = "arm", [Guid.Parse("F989BE22-3743-4381-87E2-0AB6C4354172")] = "disarm",
        [Guid.Parse("49986087-D147-47BA-925F-5496F79060E9")] = "alarm", [Guid.Parse("19437BE8-24DB-469E-813C-4A06C1D6472D")] = "arm",
        [Guid.Parse("080EC455-612A-40BB-9D4C-63ED25712262")] = "arm", [Guid.Parse("1B12ED1F-3A01-4712-B697-AB126B015D95")] = "disarm",
        [Guid.Parse("06DD0066-303A-4956-8D83-C4F57374EB65")] = "alarm", [Guid.Parse("50958397-D303-4929-B6BF-9ACD2ED2683B")] = "arm",
        [Guid.Parse("4D736AD2-3857-4134-8C61-01FAB0AA9F01")] = "off", [Guid.Parse("3C33279F-241A-42AB-B4F5-9D4914517AE2")] = "on",
        [Guid.Parse("3E557B3A-CB9D-46FE-82A0-16E688BF697F")] = "on", [Guid.Parse("EA074E25-A9C1-4314-B21E-44BF0944EB95")] = "off",
        [Guid.Parse("EEE6EAD5-0C0E-48C1-BA41-598E4552EC40")] = "pulse",
        [Guid.Parse("FBB45A1A-5AB7-4CB6-99C3-65FE27F95116")] = "alarm", [Guid.Parse("5C7742F7-F2D5-4D70-B7B8-CE5F2576ED7F")] = "time",
        [Guid.Parse("2138B34F-CA92-4429-959C-D9F3F67A0E4A")] = "led green", [Guid.Parse("FDB99F41-17D8-4DFA-9864-27A5EDDB8643")] = "led red",
        [Guid.Parse("5262C5B1-048C-48D6-B9BA-BC426E9ED10E")] = "led off", [Guid.Parse("D79082F7-8041-498E-AF53-4B6515FCC6C8")] = "on",
        [Guid.Parse("26CA52DD-34EC-4C1F-AB9F-F5E407C0EED6")] = "off",
        [Guid.Parse("C2BE7A9C-1968-46CD-8B6C-D490249A251F")] = "message", [Guid.Parse("033D0402-3A3A-4BEC-9930-B50C021B6C53")] = "message",
    };

    public async Task<int> StartAsync(int port)
    {
        // The system: one segment with a wireless controller (expander, detector, bracelet), a loop unit
        // (relay, loop, local zone), a cloud module, a zone, a zone group, an output group and a user group.
        foreach (var node in new[]
                 {
                     new Node(1, 0, 99, "system", "Streletz-Integral", 1), new Node(2, 1, 102, "segment", "Segment 1", 1),
                     new Node(3, 2, 68, "device", "RROP-I", 1), new Node(4, 3, 96, "device", "Radio expander", 1),
                     new Node(5, 3, 301, "device", "Detector 1", 1), new Node(6, 3, 306, "device", "Bracelet 1", 1),
                     new Node(7, 2, 70, "device", "Loop unit", 1), new Node(8, 7, 115, "device", "Relay 1", 1),
                     new Node(9, 7, 114, "device", "Loop 1", 1), new Node(10, 7, 118, "zone", "Local zone 1", 2),
                     new Node(11, 2, 357, "device", "Cloud module", 1), new Node(12, 2, 104, "zone", "Zone 1", 2),
                     new Node(13, 2, 155, "group", "Zone group 1", 2) { Children = [12] },
                     new Node(14, 2, 106, "outputs", "Output group 1", 1) { Children = [8] },
                     new Node(15, 2, 108, "users", "Operators", 1), new Node(16, 15, 107, "user", "Operator 1", 1) { Login = "operator1" },
                 })
            _nodes[node.Number] = node;

        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, port));
        var app = _app = builder.Build();
        app.UseWebSockets();
        app.MapGet("/signalr/negotiate", (HttpRequest request) => Results.Json(new JsonObject
        {
            ["Url"] = "/signalr", ["ConnectionToken"] = Guid.NewGuid().ToString(), ["ConnectionId"] = Guid.NewGuid().ToString(),
            ["KeepAliveTimeout"] = 20.0, ["DisconnectTimeout"] = 30.0, ["ConnectionTimeout"] = 110.0, ["TryWebSockets"] = true,
            ["ProtocolVersion"] = request.Query["clientProtocol"].ToString(), ["TransportConnectTimeout"] = 5.0, ["LongPollDelay"] = 0.0,
        }));
        app.Map("/signalr/connect", Connect);
        app.Map("/signalr/reconnect", Connect);
        app.MapGet("/signalr/start", () => Results.Json(new JsonObject { ["Response"] = "started" }));
        app.MapGet("/signalr/ping", () => Results.Json(new JsonObject { ["Response"] = "pong" }));
        app.MapPost("/signalr/abort", (HttpRequest request) =>
        {
            if (_clients.TryRemove(request.Query["connectionToken"].ToString(), out var client))
                client.Socket.Abort();
            return Results.Ok();
        });
        await app.StartAsync();
        return new Uri(app.Urls.First()).Port;
    }

    public Task WaitForShutdownAsync() => _app!.WaitForShutdownAsync();

    public Task StopAsync() => _app!.StopAsync();

    async Task Connect(HttpContext context)
    {
        if (!context.WebSockets.IsWebSocketRequest)
        {
            context.Response.StatusCode = 400;
            return;
        }
        var token = context.Request.Query["connectionToken"].ToString();
        // Any connectionToken is accepted here, including one that negotiate never issued. An
        // ASP.NET SignalR 2 server refuses a connection token it cannot unprotect.
        var client = _clients[token] = new Client(await context.WebSockets.AcceptWebSocketAsync());
        await Send(client, "{\"C\":\"s-0,0\",\"S\":1,\"M\":[]}");
        using var keepAlive = new Timer(_ => _ = Send(client, "{}"), null, 5000, 5000);
        var buffer = new byte[1 << 16];
        var message = new MemoryStream();
        try
        {
            while (client.Socket.State == WebSocketState.Open)
            {
                var read = await client.Socket.ReceiveAsync(buffer, context.RequestAborted);
                if (read.MessageType == WebSocketMessageType.Close) break;
                message.Write(buffer, 0, read.Count);
                if (!read.EndOfMessage) continue;
                var text = Encoding.UTF8.GetString(message.ToArray());
                message.SetLength(0);
                await Send(client, Invoke(client, JsonNode.Parse(text)!.AsObject()));
            }
        }
        catch (Exception e) when (e is WebSocketException or OperationCanceledException)
        {
        }
        _clients.TryRemove(new(token, client));
    }

    static async Task Send(Client client, string text)
    {
        await client.Gate.WaitAsync();
        try
        {
            if (client.Socket.State == WebSocketState.Open)
                await client.Socket.SendAsync(Encoding.UTF8.GetBytes(text), WebSocketMessageType.Text, true, CancellationToken.None);
        }
        catch (WebSocketException)
        {
        }
        finally
        {
            client.Gate.Release();
        }
    }

    string Invoke(Client client, JsonObject call)
    {
        var id = call["I"]?.ToString();
        // The hub name in "H" is never read, so every method answers on any hub. ASP.NET SignalR 2
        // resolves the method within the named hub and fails a call to a hub it does not know.
        var method = call["M"]?.ToString() ?? "";
        var args = call["A"]?.AsArray().Select(a => a?.DeepClone()).ToArray() ?? [];
        var reply = new JsonObject { ["I"] = id };
        try
        {
            if (method != "AuthenticateAndGetClientData" && method != "LogOut" && !client.Authenticated)
                throw new InvalidOperationException("Not authenticated");
            lock (_lock)
                reply["R"] = Call(client, method, args);
        }
        catch (Exception e)
        {
            reply["E"] = e.Message;
        }
        return reply.ToJsonString();
    }

    JsonNode? Call(Client client, string method, JsonNode?[] a) => method switch
    {
        "AuthenticateAndGetClientData" => Authenticate(client, a[0]!),
        "LogOut" => null,
        "GetServerTime" => DateTime.Now.ToString("O"),
        "GetXmlConfiguration" => Configuration(),
        "GetConfigurationTypes" => Json(_types.Select(t => new { key = t.Key, description = t.Value })),
        "GetAllGeoDevices" or "GetGeoDevices" => Json(Of("device").Select(n => new { info = Info(n), state = State(n) })),
        "GetPartitionsInfos" => Json(Of("zone").Select(Logical)),
        "GetPartitionGroupsInfos" => Json(Of("group").Select(Logical)),
        "GetOutputGroupsInfos" => Json(Of("outputs").Select(Logical)),
        "GetFireAutomaticZonesInfos" or "GetAccessAreas" => new JsonArray(),
        "GetIntialAnalogValues" => Json(Analogs.Select(x => AnalogValues(_nodes[x.Key], x.Value))),
        "GetInitialGeodataInfoItems" => Json(Positions.Select(x => Position(_nodes[x.Key], x.Value.Lat, x.Value.Lon))),
        "GetInitialSystemConState" => SystemState(),
        "GetInitialSegmentConState" => new JsonArray(SegmentState()),
        "ExecuteCommands" => Execute(a[1]!.AsArray()),
        "GetSysUserGroups" => Json(Of("users").Select(UserGroup)),
        "GetSysUsers" => Json(Of("user").Where(n => n.Parent == Find(a[0]).Number).Select(User)),
        "AddUser" => AddUser(Find(a[2]), a[3]!),
        "UpdateUser" => Update(Find(a[2], "user"), a[3]!),
        "DeleteUser" => Delete(Find(a[2], "user")),
        "MoveUser" => Move(Find(a[2], "user"), Find(a[3], "users")),
        "AddUserGroup" => AddGroup(Find(a[2], "segment"), a[3]!),
        "UpdateUserGroup" => Update(Find(a[2], "users"), a[3]!),
        "DeleteUserGroup" => Delete(Find(a[2], "users")),
        "SaveSystem" => true,
        _ => throw new InvalidOperationException($"'{method}' method could not be resolved")
    };

    JsonNode Authenticate(Client client, JsonNode credentials)
    {
        var ok = Field(credentials, "UserLogin") == login && Field(credentials, "UserPassword") == password;
        client.Authenticated |= ok;
        return new JsonObject
        {
            ["userName"] = ok ? login : "", ["userRole"] = ok ? "Operator" : "",
            ["notAuthenticated"] = ok ? "" : "Incorrect login or password",
        };
    }

    static string? Field(JsonNode node, string name) =>
        node.AsObject().FirstOrDefault(p => string.Equals(p.Key, name, StringComparison.OrdinalIgnoreCase)).Value?.ToString();

    static JsonNode? Json(object value) => JsonSerializer.SerializeToNode(value, Web);

    IEnumerable<Node> Of(string kind) => _nodes.Values.Where(n => n.Kind == kind).OrderBy(n => n.Number);

    Node Find(JsonNode? id, string? kind = null) =>
        _nodes.Values.FirstOrDefault(n => n.Id == Guid.Parse(id!.ToString()) && (kind is null || n.Kind == kind))
        ?? throw new InvalidOperationException($"Object {id} not found");

    string Configuration() => new XElement("Configuration", _nodes.Values.OrderBy(n => n.Number).Select(n => new XElement("Element",
        new XAttribute("Id", n.Id), n.Parent > 0 ? new XAttribute("ParentId", Id(n.Parent)) : null, new XAttribute("NodeType", n.NodeType),
        new XAttribute("Address", n.Number), new XAttribute("Description", n.Name), n.Login != "" ? new XAttribute("Login", n.Login) : null,
        n.Kind == "device" ? new XAttribute("UID", 1000 + n.Number) : null))).ToString();

    object Info(Node n) => new { objectGuid = n.Id, number = n.Number, name = n.Name, description = "", type = n.NodeType, subtype = 0, icon = n.Kind };

    // Codes as the driver reads them: 0 off, 1 on, 2 disarmed, 4 fault, 5 armed, 7 activated, 9 alarm.
    object State(Node n) => new
    {
        objectGuid = n.Id, objectStateCode = n.Code, stateCssColor = n.Code switch { 9 => "red", 4 => "yellow", 5 => "green", _ => "gray" },
        objectState = n.Code switch { 0 => "Отключен", 2 => "Снят", 4 => "Неисправность", 5 => "Взят", 7 => "Включен", 9 => "Тревога", _ => "Норма" },
        flags = new { delaysGuardOn = false, warningGuard = n.Alarm, warningPanic = false, warningFire = n.Fire, warningTechnological = false,
            disrepairsDisrepair = n.Code == 4, @break = n.Break, block = false, activation = n.Activation },
    };

    object Logical(Node n) => new { info = Info(n), state = State(n), childObjectsList = n.Children.Select(Id) };

    readonly Dictionary<int, (string Temp, string Volts, string Fault)> Analogs = new() { [5] = ("21", "3.0", "Норма") };
    readonly Dictionary<int, (double Lat, double Lon)> Positions = new() { [6] = (55.751244, 37.618423) };

    object AnalogValues(Node n, (string Temp, string Volts, string Fault) v) => new
    {
        analogValuesInfo = new { objectGuid = n.Id, number = n.Number, name = n.Name, description = "", type = n.NodeType, subtype = 0,
            icon = n.Kind, segment = _nodes[2].Name, device = _nodes[n.Parent].Name },
        analogValuesState = new { objectGuid = n.Id, actuality = "Актуально", temp = v.Temp, op = v.Volts,
            opColor = double.Parse(v.Volts) < 2.5 ? "orangeredColor" : "greenColor", fault = v.Fault,
            faultColor = v.Fault == "Норма" ? "greenColor" : "orangeredColor", timePoint = DateTime.Now },
    };

    object Position(Node n, double lat, double lon) => new
    {
        objectGuid = n.Id, latitude = lat, longitude = lon, altitude = 0.0, precision = 5.0, timePoint = DateTime.Now, gnssOn = true,
        coordinatesFixed = true,
    };

    JsonNode SystemState() => new JsonObject
    {
        ["areAllConnectionsNormal"] = _systemUp && _segmentUp, ["serverConnectionState"] = _systemUp,
        ["guardantKeyStateText"] = "OK", ["statusText"] = _systemUp ? "Все соединения в норме" : "Нет связи с сервером оборудования",
    };

    JsonNode SegmentState() => new JsonObject
    {
        ["objectGuid"] = Id(2).ToString(), ["isStarted"] = true, ["hardwareServerError"] = false, ["deviceConnectionError"] = !_segmentUp,
        ["errorMessage"] = _segmentUp ? "" : "Нет связи с устройствами сегмента",
    };

    object UserGroup(Node n) => new
    {
        objectGuid = n.Id, description = n.Name, number = n.Number, allowPartitions = Of("zone").Select(z => z.Id),
        partitionsAllowGuardOn = true, partitionsAllowGuardOff = true, partitionsAllowResetAlarm = true, partitionsAllowRearming = true,
        partitionsAllowForcedGuardOff = false, allowRelayGroups = Of("outputs").Select(o => o.Id), relayGroupsAllowEnable = true,
        relayGroupsAllowActivate = true, configEnable = false, configIdentific = false, serviceEnable = false, doubleAction = "None",
        simpleAction = "None",
    };

    object User(Node n) => new
    {
        objectGuid = n.Id, description = n.Name, userNumber = n.Number, login = n.Login, passwordType = 0, password = "", webPassword = "",
        accessAreasList = Array.Empty<Guid>(), allowDevices = Array.Empty<Guid>(),
    };

    static JsonNode Done(string error = "") => new JsonObject { ["result"] = error == "" ? 0 : 1, ["errorMessage"] = error, ["errorCode"] = error == "" ? 0 : 1 };

    JsonNode AddUser(Node group, JsonNode info)
    {
        if (group.Kind != "users") return Done($"Object {group.Id} is no user group");
        var n = _nodes[++_nextNumber] = new Node(_nextNumber, group.Number, 107, "user", Field(info, "Description") ?? "", 1) { Login = Field(info, "Login") ?? "" };
        Console.WriteLine($"user {n.Number} {n.Name} added to {group.Name}");
        return Done();
    }

    JsonNode AddGroup(Node segment, JsonNode info)
    {
        var n = _nodes[++_nextNumber] = new Node(_nextNumber, segment.Number, 108, "users", Field(info, "Description") ?? "", 1);
        Console.WriteLine($"user group {n.Number} {n.Name} added");
        return Done();
    }

    static JsonNode Update(Node n, JsonNode info)
    {
        n.Name = Field(info, "Description") ?? n.Name;
        n.Login = Field(info, "Login") ?? n.Login;
        Console.WriteLine($"{n.Kind} {n.Number} is now {n.Name}");
        return Done();
    }

    JsonNode Delete(Node n)
    {
        if (_nodes.Values.Any(c => c.Parent == n.Number)) return Done($"{n.Name} is not empty");
        _nodes.Remove(n.Number);
        Console.WriteLine($"{n.Kind} {n.Number} {n.Name} deleted");
        return Done();
    }

    static JsonNode Move(Node user, Node group)
    {
        user.Parent = group.Number;
        Console.WriteLine($"user {user.Number} moved to {group.Name}");
        return Done();
    }

    JsonNode? Execute(JsonArray commands)
    {
        foreach (var command in commands)
        {
            var what = Commands.GetValueOrDefault(Guid.Parse(Field(command!, "CommandGuid")!))
                       ?? throw new InvalidOperationException($"Unknown command {Field(command!, "CommandGuid")}");
            var args = command!.AsObject().FirstOrDefault(p => p.Key.Equals("CommandArgsTemplate", StringComparison.OrdinalIgnoreCase)).Value?.AsArray();
            foreach (var target in command.AsObject().First(p => p.Key.Equals("ObjectsFor", StringComparison.OrdinalIgnoreCase)).Value!.AsArray())
                Apply(Find(target), what, args?.FirstOrDefault()?.ToString());
        }
        return null;
    }

    void Apply(Node n, string what, string? text)
    {
        var targets = n.Children.Count > 0 && n.Kind == "group" ? n.Children.Select(c => _nodes[c]).Prepend(n) : [n];
        foreach (var t in targets.ToList())
        {
            switch (what)
            {
                case "arm": Set(t, 5, false, "Взят на охрану", 0, false); break;
                case "disarm": Set(t, 2, false, "Снят с охраны", 0, true); break;
                case "alarm": Set(t, 9, true, "Тревога", 8, false); break;
                case "on": Set(t, t.Kind == "outputs" ? 7 : 1, false, "Включение", 3, false, true); break;
                case "off": Set(t, t.Kind == "outputs" ? 1 : 0, false, "Выключение", 3, false); break;
                case "pulse":
                    Set(t, 7, false, "Включение", 3, false, true);
                    _ = Task.Delay(3000).ContinueWith(_ => { lock (_lock) Set(t, 1, false, "Выключение", 3, false); });
                    break;
                case "time": Event(t, "Синхронизация времени выполнена", 3, false); break;
                case "message": Event(t, $"Сообщение доставлено: {text}", 3, false); break;
                default: Event(t, $"Индикация: {what}", 3, false); break;
            }
        }
    }

    void Set(Node n, int code, bool alarm, string text, int eventType, bool restored, bool activation = false)
    {
        n.Code = code;
        n.Alarm = alarm;
        n.Activation = activation;
        Broadcast("GeoDataHub", "broadcastObjectStateItems", Json(new[] { State(n) }));
        Event(n, text, eventType, restored);
    }

    void Event(Node n, string text, int eventType, bool restored)
    {
        var partition = n.Kind == "zone" ? n : _nodes.Values.FirstOrDefault(z => z.Kind == "zone" && z.Parent == n.Parent);
        Broadcast("GeoDataHub", "broadcastEventInfoItems", Json(new[]
        {
            new
            {
                eventId = ++_eventId, eventTime = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"), eventType, eventClassType = 3,
                isEventRestored = restored, eventDescription = text, color = eventType == 8 ? "red" : "black", deviceDescription = n.Name,
                deviceType = n.NodeType, deviceSubType = 0, sensorGuid = n.Id, sensorNumber = n.Number, sensorAddress = n.Number.ToString(),
                addressType = true, nodeNumber = 1, segmentDescription = _nodes[2].Name, partitionDescription = partition?.Name ?? "",
                partitionGuid = partition?.Id ?? Guid.Empty, pathDescription = $"{_nodes[2].Name}/{n.Name}", userGuid = Guid.Empty,
                userNumber = 0, userType = false, hex = $"{eventType:X2}{n.Number:X4}",
            }
        }));
    }

    void Broadcast(string hub, string name, JsonNode? payload)
    {
        var text = new JsonObject
        {
            ["C"] = $"s-0,{_eventId}", ["M"] = new JsonArray(new JsonObject { ["H"] = hub, ["M"] = name, ["A"] = new JsonArray(payload) }),
        }.ToJsonString();
        foreach (var client in _clients.Values.Where(c => c.Authenticated))
            _ = Send(client, text);
    }

    Node? Get(int number) => _nodes.GetValueOrDefault(number);

    public Task<string> Raise(string what, int number)
    {
        lock (_lock)
        {
            if (Get(number) is not { } n) return Task.FromResult($"no object {number}");
            switch (what)
            {
                case "alarm": Set(n, 9, true, "Тревога", 8, false); break;
                case "fire": n.Fire = true; Set(n, 9, false, "Пожар", 3, false); break;
                case "fault": n.Break = true; Set(n, 4, false, "Неисправность: обрыв", 3, false); break;
                case "access": Event(n, "Доступ предоставлен", 3, false); break;
                default: n.Fire = n.Break = false; Set(n, n.Kind is "zone" or "group" ? 2 : 1, false, "Восстановление", 8, true); break;
            }
            return Task.FromResult($"{what} on {n.Number} {n.Name}");
        }
    }

    public Task<string> Geo(int number, double lat, double lon)
    {
        lock (_lock)
        {
            if (Get(number) is not { } n) return Task.FromResult($"no object {number}");
            Positions[number] = (lat, lon);
            Broadcast("GeoDataHub", "broadcastGeoData", Json(new[] { Position(n, lat, lon) }));
            return Task.FromResult($"{n.Name} at {lat} {lon}");
        }
    }

    public Task<string> Analog(int number, string temp, string volts, string fault)
    {
        lock (_lock)
        {
            if (Get(number) is not { } n) return Task.FromResult($"no object {number}");
            Analogs[number] = (temp, volts, fault);
            Broadcast("AnalogValuesHub", "broadcastAnalogValuesInfos", Json(new[] { AnalogValues(n, Analogs[number]) }));
            return Task.FromResult($"{n.Name}: {temp} C, {volts} V, {fault}");
        }
    }

    public Task<string> Link(string what, bool up)
    {
        lock (_lock)
        {
            if (what == "segment")
            {
                _segmentUp = up;
                Broadcast("CommonHub", "broadcastSegmentConnectionState", new JsonArray(SegmentState()));
            }
            else
            {
                _systemUp = up;
                Broadcast("CommonHub", "broadcastSystemConnectionState", SystemState());
            }
            return Task.FromResult($"{what} {(up ? "up" : "down")}");
        }
    }

    public string List()
    {
        lock (_lock)
            return string.Join('\n', _nodes.Values.OrderBy(n => n.Number).Select(n =>
                $"{n.Number,3} {_types.GetValueOrDefault(n.NodeType, n.NodeType.ToString()),-45} {n.Name,-16} code {n.Code}{(n.Parent > 0 ? $" in {n.Parent}" : "")}"));
    }
}
