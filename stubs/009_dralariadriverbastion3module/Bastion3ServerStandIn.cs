// Stand-in for the access-control and security server that driver module 009 reaches over gRPC: its authorization,
// driver-info, device-search, protocol, live-message and update-data services (040's protos/) over TLS with a
// certificate of its own, checking the bearer token of every call but Login. It keeps one driver host with three
// driver instances (ELSYS, Zarya 258, Punktir 379) and their devices, each device's state code, the protocol (the
// event log, numbered by global id) and the persons, cards and passes it is sent. A command changes the device's
// state and raises the event the driver's mapper parses; the event goes to the protocol and to every live stream.
// Written from what the driver sends and parses.
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Channels;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using Grpc.Core.Interceptors;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services;
using TelnoLio.Taurus.Roles.BWebApi.Grpc.Messages.Services;
using TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services;
using TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services;
using TelnoLio.Taurus.Roles.BWebApi.Grpc.Services;
using DeviceType = TelnoLio.Taurus.Roles.BWebApi.Grpc.Messages.Services.DeviceType;

/// <summary>
/// Commands and card presentations both end in Raise. Under one lock, Raise sets the device's state
/// code, appends a protocol message whose global id is its 1-based position in the list, and writes
/// the same event to each open live channel. Execute takes the first Rule that matches the device's
/// driver, type and command code, after sending reader card-code commands to PresentCard and
/// lamp-controller commands to that controller's lamps. Update maps each batch's negative ids to
/// new ones and returns that map. StartAsync must run before WaitForShutdownAsync. The Bearer
/// interceptor accepts tokens that Issue stores for an hour.
/// </summary>
public class Bastion3ServerStandIn
{
    public const int Elsys = (int)ExternalDrivers.ELSYS, Zarya = 258, Punktir = 379;

    public class Node(Device device, int driver)
    {
        public Device Device = device;
        public int Driver = driver, State = 1;
    }

    /// <summary>
    /// What a command does: the event it raises on the device and the state code it leaves (-1 keeps the state).
    /// </summary>
    private record Rule(int Driver, int[] Types, int Command, int Message, int State);

    private static readonly int[] ElsysDoors = [(int)DeviceType.DOOR, (int)DeviceType.GATE, (int)DeviceType.TURNSTILE_EL];
    private static readonly int[] ElsysSensors = [(int)DeviceType.SENSOR, (int)DeviceType.NO_BYPASS_SENSOR, (int)DeviceType.ALARM_LOOP_SENSOR];
    private static readonly int[] ElsysPartitions = [(int)DeviceType.PARTITION_ALARM_ZONES, (int)DeviceType.PARTITION_SECURITY_ZONES];

    private static readonly Rule[] Rules =
    [
        new(Elsys, ElsysDoors, (int)DeviceCommand.OPEN, 78, 16),
        new(Elsys, ElsysDoors, (int)DeviceCommand.LOCK_BY_BUTTON, 68, 42),
        new(Elsys, ElsysDoors, (int)DeviceCommand.NORMAL_MODE, 70, 1),
        new(Elsys, ElsysDoors, (int)DeviceCommand.UNLOCK, 69, 44),
        new(Elsys, ElsysDoors, (int)DeviceCommand.ACCESS_CONFIRM, 1, -1),
        new(Elsys, ElsysDoors, (int)DeviceCommand.ACCESS_DENIED, 12, -1),
        new(Elsys, ElsysDoors, (int)DeviceCommand.CLOSE, 79, 1),
        new(Elsys, ElsysDoors, (int)DeviceCommand.STOP, 80, -1),
        new(Elsys, ElsysDoors, (int)DeviceCommand.GATE_OPEN, 78, 20),
        new(Elsys, ElsysDoors, (int)DeviceCommand.LOCK_BY_BUTTON_OUT, 71, 43),
        new(Elsys, ElsysDoors, (int)DeviceCommand.NORMAL_MODE_OUT, 73, 1),
        new(Elsys, ElsysDoors, (int)DeviceCommand.UNLOCK_OUT, 72, 45),
        new(Elsys, ElsysDoors, (int)DeviceCommand.BLOCK_TOTAL, 68, 42),
        new(Elsys, ElsysDoors, (int)DeviceCommand.NORMAL_MODE_TOTAL, 70, 1),
        new(Elsys, ElsysDoors, (int)DeviceCommand.UNLOCK_TOTAL, 69, 16),
        new(Elsys, [(int)DeviceType.CONTROLLER], (int)ControllerCommand.RESET_GLOBAL_ANTI_PASSBACK, 23, -1),
        new(Elsys, [(int)DeviceType.CONTROLLER], (int)ControllerCommand.RESET_DEVICES, 5, 1),
        new(Elsys, [(int)DeviceType.CONTROLLER], (int)ControllerCommand.RESET_STAFF_COUNTER, 20, -1),
        new(Elsys, ElsysSensors, (int)SensorCommand.ARM, 5, 1),
        new(Elsys, ElsysSensors, (int)SensorCommand.DISARM, 9, 3),
        new(Elsys, ElsysSensors, (int)SensorCommand.BYPASS, 19, 50),
        new(Elsys, ElsysSensors, (int)SensorCommand.UNBYPASS, 20, 3),
        new(Elsys, [(int)DeviceType.RELAY], (int)RelayCommands.TURN_ON, 1, 31),
        new(Elsys, [(int)DeviceType.RELAY], (int)RelayCommands.TURN_OFF, 2, 32),
        new(Elsys, [(int)DeviceType.RELAY], (int)RelayCommands.TURN_ON_OFF, 4, 31),
        new(Elsys, [(int)DeviceType.RELAY], (int)RelayCommands.TURN_ON_OFF_IMMED, 3, 32),
        new(Elsys, ElsysPartitions, (int)PartitionCommand.ARM, 1, 1),
        new(Elsys, ElsysPartitions, (int)PartitionCommand.DISARM, 2, 3),
        new(Elsys, [(int)DeviceType.READER], (int)ReaderCommands.LOCK, 18, 34),
        new(Elsys, [(int)DeviceType.READER], (int)ReaderCommands.NORMAL_MODE, 152, 1),
        new(Elsys, [(int)DeviceType.READER], (int)ReaderCommands.ACCESS_LIMIT, 20, -1),
        new(Elsys, [(int)DeviceType.READER], (int)ReaderCommands.ACCESS_UNLIMIT, 152, -1),
        new(Zarya, [13, 48], 10, 10, 1),
        new(Zarya, [13, 48], 11, 11, 34),
        new(Zarya, [13, 48], 12, 12, 4),
        new(Zarya, [13, 48], 13, 11, 34),
        new(Zarya, [6, 12], 30, 30, 1),
        new(Zarya, [6, 12], 31, 31, 3),
        new(Zarya, [10], 21, 21, 31),
        new(Zarya, [10], 20, 20, 32),
        new(Punktir, [5], 5, 59, -1),
        new(Punktir, [6], 1, 29, 1),
        new(Punktir, [6], 2, 28, 3),
        new(Punktir, [10], 3, 32, 31),
        new(Punktir, [10], 4, 33, 32),
        new(Punktir, [10], 9, 47, 31),
        new(Punktir, [12], 1, 29, 1),
        new(Punktir, [12], 2, 28, 3),
        new(Punktir, [13], 1, 101, 1),
        new(Punktir, [13], 2, 102, 3),
        new(Punktir, [35], 7, 29, 1),
        new(Punktir, [35], 8, 41, 34),
    ];

    private readonly object _lock = new();
    private readonly string _user, _password;
    private readonly Dictionary<string, DateTime> _tokens = [];
    private readonly List<DriverInstance> _instances = [];
    private readonly List<ProtocolMessage> _protocol = [];
    private readonly List<Channel<DeviceMessage>> _streams = [];
    private int _nextId = 1;
    private WebApplication? _app;

    public DriverHost Host { get; } = new() { SocketId = 1, Name = "Server 1" };
    public Dictionary<int, Node> Devices { get; } = [];
    public Dictionary<int, Person> Persons { get; } = [];
    public Dictionary<int, Card> Cards { get; } = [];
    public Dictionary<int, Pass> Passes { get; } = [];
    public List<(int Sdn, int Code, string Parameter)> Commands { get; } = [];

    public Bastion3ServerStandIn(string user, string password)
    {
        (_user, _password) = (user, password);
        Instance(1, Elsys, "ELSYS", 100, [
            (101, 0, (int)DeviceType.CONTROLLER, "Controller 1"), (102, 101, (int)DeviceType.DOOR, "Door 1"),
            (103, 101, (int)DeviceType.READER, "Reader 1"), (104, 101, (int)DeviceType.GATE, "Gate 1"),
            (105, 101, (int)DeviceType.TURNSTILE_EL, "Turnstile 1"), (106, 101, (int)DeviceType.SENSOR, "Zone 1"),
            (107, 101, (int)DeviceType.NO_BYPASS_SENSOR, "Zone 2"), (108, 101, (int)DeviceType.ALARM_LOOP_SENSOR, "Zone 3"),
            (109, 101, (int)DeviceType.RELAY, "Relay 1"), (110, 0, (int)DeviceType.PARTITION_ALARM_ZONES, "Partition 1"),
            (111, 0, (int)DeviceType.PARTITION_SECURITY_ZONES, "Partition 2"), (112, 0, (int)DeviceType.SERVICE, "Service"),
            (113, 0, (int)DeviceType.NET_CONTROLLER, "Network controller"), (114, 0, (int)DeviceType.STAFF_COUNTER_SECURITY_ZONES, "Staff counter")]);
        Instance(2, Zarya, "Zarya", 200, [
            (201, 0, 26, "Integration service"), (202, 0, 40, "Line 1"), (203, 202, 5, "KLS 1"), (204, 203, 48, "Lamp 1"),
            (205, 203, 48, "Lamp 2"), (206, 203, 13, "Lamp group 1"), (207, 203, 6, "Input 1"), (208, 203, 12, "Light sensor 1"),
            (209, 203, 10, "Output 1")]);
        Instance(3, Punktir, "Punktir", 300, [
            (301, 0, 26, "Integration service"), (302, 0, 5, "Controller 1"), (303, 302, 27, "Segment 1"), (304, 303, 6, "Sensor 1"),
            (305, 302, 10, "Relay output 1"), (306, 302, 12, "IO input 1"), (307, 302, 13, "Perimeter 1"), (308, 302, 35, "SCP 1"),
            (309, 302, 23, "Branch module 1")]);
    }

    /// <summary>
    /// A driver instance with its own root device (type 0) and the devices below it; parent 0 is the root.
    /// </summary>
    private void Instance(int din, int driver, string name, int rootSdn, (int Sdn, int Parent, int Type, string Name)[] devices)
    {
        _instances.Add(new DriverInstance { Din = din, SocketId = Host.SocketId, DriverId = driver, Name = name });
        Devices[rootSdn] = new Node(new Device { Sdn = rootSdn, Din = din, Name = name, Type = 0, IsActive = true }, driver);
        foreach (var d in devices)
            Devices[d.Sdn] = new Node(new Device
            {
                Sdn = d.Sdn, Din = din, ParentSdn = d.Parent == 0 ? rootSdn : d.Parent, Name = d.Name, Type = d.Type,
                Address = d.Sdn % 100, IsActive = true
            }, driver);
    }

    public int State(int sdn) { lock (_lock) return Devices[sdn].State; }

    /// <summary>
    /// Writes an event of a device to the protocol and sends it to every live stream; a state code of -1 keeps the
    /// device's state.
    /// </summary>
    public long Raise(int sdn, int code, int state = -1, ulong card = 0, string? text = null, params IMessage[] details)
    {
        lock (_lock)
        {
            var node = Devices.GetValueOrDefault(sdn) ?? throw new RpcException(new Status(StatusCode.NotFound, $"No device {sdn}"));
            if (state >= 0)
                node.State = state;
            var time = Timestamp.FromDateTime(DateTime.UtcNow);
            text ??= $"{node.Device.Name}: event {code}";
            var all = details.Append(new MessageType
            {
                DriverId = node.Driver, DeviceType = node.Device.Type, Code = code, Text = text, MessageTypeId = code
            }).Append(new Device { Sdn = sdn, Din = node.Device.Din, Name = node.Device.Name }).ToList();
            var message = new ProtocolMessage
            {
                Gid = _protocol.Count + 1, Id = _protocol.Count + 1, Time = time, SourceDeviceId = sdn, DeviceTypeId = node.Device.Type,
                MessageTypeId = code, MessageText = text
            };
            foreach (var detail in all)
                message.Details[DetailCode(detail)] = Any.Pack(detail);
            _protocol.Add(message);
            var live = new DeviceMessage
            {
                Id = message.Gid, Event = new DeviceEvent { Sdn = sdn, MessageCode = code, Time = time, CardCode = card },
                PreparedText = text, BaseText = text, Details = { all.Select(Any.Pack) }, CanBePassage = card != 0
            };
            foreach (var stream in _streams)
                stream.Writer.TryWrite(live);
            return message.Gid;
        }
    }

    private static string DetailCode(IMessage detail) => detail switch
    {
        Person => "AttachedPerson",
        Card => "AttachedCard",
        Pass => "AttachedPass",
        Device => "SourceDevice",
        _ => detail.Descriptor.Name
    };

    /// <summary>
    /// A card presented at a door or reader: an entry of the person whose pass holds the card, else an unknown card.
    /// </summary>
    public long PresentCard(int sdn, long code)
    {
        Card? card;
        Pass? pass;
        Person? person;
        int type;
        lock (_lock)
        {
            type = (Devices.GetValueOrDefault(sdn) ?? throw new RpcException(new Status(StatusCode.NotFound, $"No device {sdn}"))).Device.Type;
            card = Cards.Values.FirstOrDefault(c => c.FullCardCode == code);
            pass = card is null ? null : Passes.Values.FirstOrDefault(p => p.CardId == card.Id && p.Status == PassStatus.Active);
            person = pass is null ? null : Persons.GetValueOrDefault(pass.PersonId);
        }
        var reader = type == (int)DeviceType.READER;
        if (person is null)
            return Raise(sdn, 15, -1, (ulong)code, $"Card {code}: unknown card");
        return Raise(sdn, reader ? 148 : 1, -1, (ulong)code, $"Card {code}: {person.Name}", person, card!, pass!,
            new ControlArea { Id = 1, Name = "Area 1" });
    }

    /// <summary>
    /// A device command: the rule of the device's driver and type for the code changes its state and raises its event.
    /// A Zarya lamp controller passes the lamp commands to its lamps; a reader's card code is presented at the reader.
    /// </summary>
    public void Execute(int sdn, int code, string parameter)
    {
        Node node;
        List<Node> lamps;
        lock (_lock)
        {
            node = Devices.GetValueOrDefault(sdn) ?? throw new RpcException(new Status(StatusCode.NotFound, $"No device {sdn}"));
            Commands.Add((sdn, code, parameter));
            lamps = Devices.Values.Where(d => d.Device.ParentSdn == sdn && d.Device.Type == 48).ToList();
        }
        if (node.Driver == Elsys && node.Device.Type == (int)DeviceType.READER && code == (int)ReaderCommands.SEND_CARD_CODE)
        {
            PresentCard(sdn, long.TryParse(parameter, out var card) ? card : throw new RpcException(new Status(StatusCode.InvalidArgument, $"Bad card code {parameter}")));
            return;
        }
        if (node.Driver == Zarya && node.Device.Type == 5 && code is >= 10 and <= 13)
        {
            foreach (var lamp in lamps)
                Execute(lamp.Device.Sdn, code, parameter);
            Raise(sdn, 0, -1, 0, $"{node.Device.Name}: command {code} to its lamps");
            return;
        }
        var rule = Rules.FirstOrDefault(r => r.Driver == node.Driver && r.Types.Contains(node.Device.Type) && r.Command == code)
                   ?? throw new RpcException(new Status(StatusCode.InvalidArgument, $"{node.Device.Name} has no command {code}"));
        Raise(sdn, rule.Message, rule.State, 0, $"{node.Device.Name}: command {code}{(parameter.Length > 0 ? $" ({parameter})" : "")}");
    }

    /// <summary>
    /// Applies the operations in order; a negative id names a record added earlier in the same batch.
    /// </summary>
    public Dictionary<int, int> Update(IEnumerable<Any> operations)
    {
        var temp = new Dictionary<int, int>();
        int id(int value) => value < 0 ? temp.TryGetValue(value, out var real) ? real : throw new RpcException(new Status(StatusCode.InvalidArgument, $"Unknown id {value}")) : value;
        int add(int value) => value < 0 ? temp[value] = _nextId++ : value;
        void exists<T>(Dictionary<int, T> table, int key, string what)
        {
            if (!table.ContainsKey(key))
                throw new RpcException(new Status(StatusCode.NotFound, $"No {what} {key}"));
        }
        lock (_lock)
            foreach (var operation in operations)
            {
                if (operation.TryUnpack(out AddPerson addPerson))
                {
                    var person = addPerson.Person.Clone();
                    person.Id = add(person.Id);
                    Persons[person.Id] = person;
                }
                else if (operation.TryUnpack(out UpdatePerson updatePerson))
                {
                    exists(Persons, updatePerson.Person.Id, "person");
                    Persons[updatePerson.Person.Id] = updatePerson.Person;
                }
                else if (operation.TryUnpack(out DeletePerson deletePerson))
                {
                    exists(Persons, deletePerson.PersonId, "person");
                    Persons.Remove(deletePerson.PersonId);
                }
                else if (operation.TryUnpack(out AddCard addCard))
                {
                    var card = addCard.Card.Clone();
                    card.Id = add(card.Id);
                    Cards[card.Id] = card;
                }
                else if (operation.TryUnpack(out DeleteCard deleteCard))
                {
                    exists(Cards, deleteCard.CardId, "card");
                    Cards.Remove(deleteCard.CardId);
                }
                else if (operation.TryUnpack(out AddPass addPass))
                    SetPass(addPass.Pass.Clone(), true, id, add);
                else if (operation.TryUnpack(out UpdatePass updatePass))
                    SetPass(updatePass.Pass.Clone(), false, id, add);
                else if (operation.TryUnpack(out DeletePass deletePass))
                {
                    exists(Passes, deletePass.PassId, "pass");
                    Passes.Remove(deletePass.PassId);
                }
                else
                    throw new RpcException(new Status(StatusCode.InvalidArgument, $"Unknown operation {operation.TypeUrl}"));
            }
        return temp;
    }

    /// <summary>
    /// A changed pass keeps the card and status it had when the change names none.
    /// </summary>
    private void SetPass(Pass pass, bool adding, Func<int, int> id, Func<int, int> add)
    {
        pass.Id = adding ? add(pass.Id) : pass.Id;
        pass.PersonId = id(pass.PersonId);
        if (pass.CardId is { } cardId)
            pass.CardId = id(cardId);
        if (!adding)
        {
            var old = Passes.GetValueOrDefault(pass.Id) ?? throw new RpcException(new Status(StatusCode.NotFound, $"No pass {pass.Id}"));
            pass.CardId ??= old.CardId;
            if (pass.Status == PassStatus.Unspecified)
                pass.Status = old.Status;
        }
        if (!Persons.ContainsKey(pass.PersonId))
            throw new RpcException(new Status(StatusCode.NotFound, $"No person {pass.PersonId}"));
        Passes[pass.Id] = pass;
    }

    public async Task<int> StartAsync(int port)
    {
        using var key = RSA.Create(2048);
        var request = new CertificateRequest("CN=127.0.0.1", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        var certificate = X509CertificateLoader.LoadPkcs12(
            request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1)).Export(X509ContentType.Pfx), null);
        var builder = WebApplication.CreateBuilder();
        builder.Logging.ClearProviders();
        builder.Services.AddSingleton(this);
        builder.Services.AddGrpc(o => o.Interceptors.Add<Bearer>());
        builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, port, l =>
        {
            l.Protocols = HttpProtocols.Http2;
            l.UseHttps(certificate);
        }));
        _app = builder.Build();
        _app.MapGrpcService<Authorization>();
        _app.MapGrpcService<DriverInfo>();
        _app.MapGrpcService<SearchDevice>();
        _app.MapGrpcService<ProtocolInfo>();
        _app.MapGrpcService<MessageInfo>();
        _app.MapGrpcService<Updates>();
        await _app.StartAsync();
        return new Uri(_app.Urls.First()).Port;
    }

    public Task WaitForShutdownAsync() => _app!.WaitForShutdownAsync();

    public async Task StopAsync()
    {
        if (_app is not null)
            await _app.StopAsync();
    }

    private string Token(ServerCallContext context)
    {
        var token = context.RequestHeaders.GetValue("authorization") is { } header && header.StartsWith("Bearer ") ? header[7..] : "";
        lock (_lock)
            if (_tokens.TryGetValue(token, out var expires) && expires > DateTime.UtcNow)
                return token;
        throw new RpcException(new Status(StatusCode.Unauthenticated, "Not authorized"));
    }

    private (string Token, Timestamp Expires) Issue()
    {
        var token = Convert.ToHexString(RandomNumberGenerator.GetBytes(16));
        var expires = DateTime.UtcNow.AddHours(1);
        lock (_lock)
            _tokens[token] = expires;
        return (token, Timestamp.FromDateTime(expires));
    }

    /// <summary>
    /// Every call but Login carries "authorization: Bearer TOKEN" of a token that Login or RefreshToken gave.
    /// </summary>
    private class Bearer(Bastion3ServerStandIn server) : Interceptor
    {
        public override Task<TResponse> UnaryServerHandler<TRequest, TResponse>(TRequest request, ServerCallContext context, UnaryServerMethod<TRequest, TResponse> continuation)
        {
            if (request is not LoginRequest)
                server.Token(context);
            return continuation(request, context);
        }

        public override Task ServerStreamingServerHandler<TRequest, TResponse>(TRequest request, IServerStreamWriter<TResponse> responseStream, ServerCallContext context, ServerStreamingServerMethod<TRequest, TResponse> continuation)
        {
            server.Token(context);
            return continuation(request, responseStream, context);
        }
    }

    private class Authorization(Bastion3ServerStandIn server) : AuthorizationService.AuthorizationServiceBase
    {
        public override Task<LoginResponse> Login(LoginRequest request, ServerCallContext context)
        {
            if (request.UserAndPassword is not { } credentials || credentials.User != server._user || credentials.Password != server._password)
                throw new RpcException(new Status(StatusCode.Unauthenticated, "Wrong user or password"));
            var (token, expires) = server.Issue();
            return Task.FromResult(new LoginResponse { SessionId = 1, AccessToken = token, AccessTokenExpireTime = expires });
        }

        public override Task<RefreshTokenResponse> RefreshToken(Empty request, ServerCallContext context)
        {
            var old = server.Token(context);
            var (token, expires) = server.Issue();
            lock (server._lock)
                server._tokens.Remove(old);
            return Task.FromResult(new RefreshTokenResponse { AccessToken = token, AccessTokenExpireTime = expires });
        }

        public override Task<Empty> Logout(Empty request, ServerCallContext context)
        {
            var token = server.Token(context);
            lock (server._lock)
                server._tokens.Remove(token);
            return Task.FromResult(new Empty());
        }
    }

    private class DriverInfo(Bastion3ServerStandIn server) : DriverInfoService.DriverInfoServiceBase
    {
        public override Task<GetDriverHostsResponse> GetDriverHosts(GetDriverHostsRequest request, ServerCallContext context) =>
            Task.FromResult(new GetDriverHostsResponse { DriverHosts = { server.Host } });

        public override Task<GetDriverInstancesResponse> GetDriverInstances(GetDriverInstancesRequest request, ServerCallContext context)
        {
            lock (server._lock)
                return Task.FromResult(new GetDriverInstancesResponse
                {
                    DriverInstances =
                    {
                        server._instances.Where(i => (request.SocketId is not { } socket || i.SocketId == socket) &&
                                                     (request.DriverId is not { } driver || i.DriverId == driver))
                    }
                });
        }

        public override Task<GetDeviceStateResponse> GetDeviceState(GetDeviceStateRequest request, ServerCallContext context)
        {
            lock (server._lock)
            {
                var node = server.Devices.GetValueOrDefault(request.Sdn) ?? throw new RpcException(new Status(StatusCode.NotFound, $"No device {request.Sdn}"));
                return Task.FromResult(new GetDeviceStateResponse
                {
                    State = new DeviceState { Simple = new DeviceState.Types.Simple { Id = request.Sdn, Code = node.State, Time = Timestamp.FromDateTime(DateTime.UtcNow) } }
                });
            }
        }

        public override Task<ExecuteDeviceCommandResponse> ExecuteDeviceCommand(ExecuteDeviceCommandRequest request, ServerCallContext context)
        {
            server.Execute(request.Sdn, request.ActionTypeCode, request.Parameters ?? "");
            return Task.FromResult(new ExecuteDeviceCommandResponse());
        }
    }

    private class SearchDevice(Bastion3ServerStandIn server) : SearchDeviceService.SearchDeviceServiceBase
    {
        public override async Task SearchDevices(SearchDevicesRequest request, IServerStreamWriter<SearchDevicesResponse> responseStream, ServerCallContext context)
        {
            List<Device> devices;
            lock (server._lock)
                devices = server.Devices.Values.Select(d => d.Device).ToList();
            foreach (var device in devices)
                await responseStream.WriteAsync(new SearchDevicesResponse { Device = device });
        }
    }

    private class ProtocolInfo(Bastion3ServerStandIn server) : ProtocolInfoService.ProtocolInfoServiceBase
    {
        public override Task<GetLastProtocolMessageInfoResponse> GetLastProtocolMessageInfo(GetLastProtocolMessageInfoRequest request, ServerCallContext context)
        {
            lock (server._lock)
                return Task.FromResult(new GetLastProtocolMessageInfoResponse { Gid = server._protocol.Count });
        }

        /// <summary>
        /// The messages after the last global id of the term, in the order and number the query asks, each with the
        /// details whose codes are asked.
        /// </summary>
        public override async Task GetMessages(GetMessagesRequest request, IServerStreamWriter<GetMessagesResponse> responseStream, ServerCallContext context)
        {
            var after = request.Terms.Select(t => t.TryUnpack(out ProtocolMessageByLastGlobalIdSearchTerm term) ? term.LastGid : 0).DefaultIfEmpty().Max();
            var descending = request.QueryDescription?.SortDescriptions.Any(s => s.SortType == SortType.Descending) == true;
            List<ProtocolMessage> messages;
            lock (server._lock)
            {
                var found = server._protocol.Where(m => m.Gid > after);
                found = descending ? found.OrderByDescending(m => m.Gid) : found.OrderBy(m => m.Gid);
                messages = found.Take(request.QueryDescription?.Limit ?? int.MaxValue).Select(m =>
                {
                    var copy = m.Clone();
                    foreach (var code in copy.Details.Keys.Except(request.DetailCodes).ToList())
                        copy.Details.Remove(code);
                    return copy;
                }).ToList();
            }
            foreach (var message in messages)
                await responseStream.WriteAsync(new GetMessagesResponse { Message = message });
        }
    }

    private class MessageInfo(Bastion3ServerStandIn server) : MessageInfoService.MessageInfoServiceBase
    {
        public override async Task NewMessagesProcessed(NewMessagesProcessedRequest request, IServerStreamWriter<NewMessagesProcessedResponse> responseStream, ServerCallContext context)
        {
            var channel = Channel.CreateUnbounded<DeviceMessage>();
            lock (server._lock)
                server._streams.Add(channel);
            try
            {
                await foreach (var message in channel.Reader.ReadAllAsync(context.CancellationToken))
                    await responseStream.WriteAsync(new NewMessagesProcessedResponse { Messages = { message } });
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                lock (server._lock)
                    server._streams.Remove(channel);
            }
        }
    }

    private class Updates(Bastion3ServerStandIn server) : UpdateDataService.UpdateDataServiceBase
    {
        public override Task<UpdateDataResponse> UpdateData(UpdateDataRequest request, ServerCallContext context) =>
            Task.FromResult(new UpdateDataResponse { TempIdsMap = { server.Update(request.Operations) } });
    }
}
