// Stand-in for the access-control server: its connection, data and configuration gRPC services (the
// module's protos/) over TLS with a certificate of its own, checking the Basic credentials of every
// call. It keeps one network with one device server and its drivers (a LAN-CAN converter with a CAN
// controller, a door and a turnstile; a virtual controller with a door; a key keeper; a face terminal;
// a key point), their states, the event log, the employees, keys, photos, schedules and access
// levels it is sent, and the week schedules made on it. Written from what the driver sends and parses.
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using dralaria.driver.beltano.grpc.common;
using dralaria.driver.beltano.grpc.dataservicecore;
using dralaria.driver.beltano.grpc.networkservicecore;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using Grpc.Core.Interceptors;
using Microsoft.AspNetCore.Server.Kestrel.Core;

public class BeltanoServerStandIn
{
    public class Driver(Uuid id, string name, string type, Uuid? parent)
    {
        public Uuid Id = id;
        public string Name = name, Type = type;
        public Uuid? Parent = parent;
        public DeviceStateEnum State = DeviceStateEnum.Ok;
        public Dictionary<string, string> Properties = [], States = [];
    }

    public class Employee(Uuid group, AcsEmployeeSlimBase data)
    {
        public Uuid Group = group;
        public AcsEmployeeSlimBase Data = data;
        public List<AcsKeySaveData> Keys = [];
        public Dictionary<int, ByteString> Photos = [];
        public HashSet<Uuid> Levels = [];
    }

    public record AccessLevel(string Name, Dictionary<Uuid, (Uuid Driver, Uuid Schedule)> Points);

    private const string Assembly = ", BeltaNo.Drivers";
    private readonly object _lock = new();
    private ulong _lastId;
    private readonly Uuid _net, _server;
    private readonly List<Driver> _drivers = [];
    private readonly List<LogMessage> _log = [];
    private readonly HashSet<dralaria.driver.beltano.grpc.main.Uuid> _sessions = [];
    private readonly Dictionary<Uuid, string> _groups = [];
    private readonly Dictionary<Uuid, AcsDaySchedule> _daySchedules = [];
    private readonly Dictionary<Uuid, AcsWeekScheduleFull> _weekSchedules = [];
    private readonly Dictionary<Uuid, AccessLevel> _levels = [];
    private readonly string _credentials;
    private WebApplication? _app;

    public Dictionary<Uuid, Employee> Employees { get; } = [];

    public BeltanoServerStandIn(string login, string password)
    {
        _credentials = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes($"{login}:{password}"));
        _net = NewId();
        _server = NewId();
        var converter = Add("Converter 1", "VVIInvestment.BeltaNo.Driver.Acs.LanCanConverterDriver", null, ("MacAddress", "73588229205"),
            ("IpAddress", "127.0.0.1"), ("NetMask", "255.0.0.0"), ("NetGateway", "127.0.0.1"), ("FirmwareMajorVersion", "3"), ("FirmwareMinorVersion", "7"));
        var controller = Add("Controller 1", "VVIInvestment.BeltaNo.Driver.Acs.CanControllerDriver", converter.Id, ("SID", "1193046"), ("BusAddress", "1"), ("ControllerHardwareType", "ACS-102"));
        controller.States["Tamper"] = "Norm";
        controller.States["Accumulator"] = "Norm";
        Door(Add("Door 1", "VVIInvestment.BeltaNo.Driver.Acs.TwoSidedDoorDriver", controller.Id));
        Add("Turnstile 1", "VVIInvestment.BeltaNo.Driver.Acs.TourniquetDriver", controller.Id);
        var @virtual = Add("Virtual controller", "VVIInvestment.BeltaNo.Driver.Acs.Drivers.Virtual.VirtualAcsControllerDriver", null);
        Door(Add("Door 2", "VVIInvestment.BeltaNo.Driver.Acs.OneSidedDoorDriver", @virtual.Id));
        Add("Key keeper", "BeltaNo.Driver.KeyKeeper.KeyKeeperControllerDriver", null);
        Add("Face terminal", "BeltaNo.Driver.Face.FaceRecognitionDriver", null, ("BeltaNoFaceServerAddress", "127.0.0.1"), ("BeltaNoFacePort", "8090"), ("FirmwareVersion", "1.2"));
        Add("Key 1", "BeltaNo.Driver.KeyKeeper.KeyPointDriver", null);
        foreach (var builtIn in new[] { AcsScheduleBuiltInType.Always, AcsScheduleBuiltInType.Never })
        {
            var id = NewId();
            _daySchedules[id] = new AcsDaySchedule { Base = new AcsScheduleBase { ID = id, BuiltInType = builtIn }, DayIntervals = new RGDayIntervals() };
        }
    }

    private Uuid NewId() => new() { High64 = 0xBE17A0, Low64 = ++_lastId };

    private Driver Add(string name, string type, Uuid? parent, params (string Key, string Value)[] properties)
    {
        var driver = new Driver(NewId(), name, type + Assembly, parent);
        foreach (var (key, value) in properties)
            driver.Properties[key] = value;
        _drivers.Add(driver);
        return driver;
    }

    private static void Door(Driver door)
    {
        door.States["IsBlocked"] = "False";
        door.States["OpenState"] = "Closed";
        door.States["Sensors"] = "OffGuard";
    }

    public Driver Find(string name) { lock (_lock) return _drivers.Single(d => d.Name == name); }

    public string? State(string name, string key) { lock (_lock) return Find(name).States.GetValueOrDefault(key); }

    public IReadOnlyCollection<AccessLevel> Levels { get { lock (_lock) return _levels.Values.ToList(); } }

    public int DaySchedules { get { lock (_lock) return _daySchedules.Count; } }

    /// <summary>
    /// Writes an entry of the event log; the driver reads the log by message id.
    /// </summary>
    public void Log(LogMsgSubType subType, string message, string details, Uuid? driver = null, Uuid? employee = null, LogMsgType type = LogMsgType.Information)
    {
        lock (_lock)
            _log.Add(new LogMessage
            {
                Id = _log.Count + 1, DateTime = Timestamp.FromDateTime(DateTime.UtcNow), LogMessageType = type, LogMessageSubType = subType,
                Message = new NullableString { Val = message }, Details = new NullableString { Val = details },
                DriverID = driver is null ? null : new NullableUuid { Id = driver }, EmployeeID = employee is null ? null : new NullableUuid { Id = employee }
            });
    }

    /// <summary>
    /// A key presented at a door: an entry or exit of the employee who holds it, or an unknown pass.
    /// </summary>
    public void Pass(string door, bool entry, long key)
    {
        Uuid? employee;
        var driver = Find(door);
        lock (_lock)
            employee = Employees.FirstOrDefault(e => e.Value.Keys.Any(k => k.KeyNumber == key)).Key;
        Log(employee is null ? LogMsgSubType.AccessPointPassUnknown : entry ? LogMsgSubType.AccessPointEntry : LogMsgSubType.AccessPointExit,
            door, $"Key {key}", driver.Id, employee);
    }

    public void SetState(string name, string key, string value, LogMsgSubType subType)
    {
        var driver = Find(name);
        lock (_lock)
            driver.States[key] = value;
        Log(subType, name, $"{key}: {value}", driver.Id);
    }

    /// <summary>
    /// A week schedule made on the server itself: its one week holds, on each of the given days, a day
    /// schedule of the given hours; the other days hold none.
    /// </summary>
    public void AddWeekSchedule(DayOfWeek[] days, params (TimeOnly From, TimeOnly To)[] hours)
    {
        static TimeOfDay time(TimeOnly t) => new() { Hours = t.Hour, Minutes = t.Minute };
        lock (_lock)
        {
            var day = new AcsDaySchedule { Base = new AcsScheduleBase { ID = NewId() }, DayIntervals = new RGDayIntervals
            {
                TimeIntervals = { hours.Select(h => new RGTimeInterval { StartTime = time(h.From), EndTime = time(h.To) }) }
            } };
            _daySchedules[day.Base.ID] = day;
            AcsDaySchedule? on(DayOfWeek d) => days.Contains(d) ? day : null;
            var id = NewId();
            _weekSchedules[id] = new AcsWeekScheduleFull
            {
                Base = new AcsScheduleBase { ID = id },
                Weeks = { new AcsWeekFull { Monday = on(DayOfWeek.Monday), Tuesday = on(DayOfWeek.Tuesday), Wednesday = on(DayOfWeek.Wednesday),
                    Thursday = on(DayOfWeek.Thursday), Friday = on(DayOfWeek.Friday), Saturday = on(DayOfWeek.Saturday), Sunday = on(DayOfWeek.Sunday) } }
            };
        }
    }

    /// <summary>
    /// A device command: it changes the driver's state and is written to the event log.
    /// </summary>
    private void Command(Uuid id, string method)
    {
        Driver driver;
        lock (_lock)
            driver = _drivers.FirstOrDefault(d => d.Id.Equals(id)) ?? throw new RpcException(new Status(StatusCode.NotFound, $"No device {id}"));
        var kind = driver.Type.Split(',')[0].Split('.')[^1];
        (string Key, string Value, LogMsgSubType Log)? change = (kind, method) switch
        {
            ("TwoSidedDoorDriver" or "OneSidedDoorDriver", "Block") => ("IsBlocked", "True", LogMsgSubType.AccessPointBlocked),
            ("TwoSidedDoorDriver" or "OneSidedDoorDriver", "Unblock") => ("IsBlocked", "False", LogMsgSubType.AccessPointUnblocked),
            ("TwoSidedDoorDriver" or "OneSidedDoorDriver", "ArmGuard") => ("Sensors", "OnGuard", LogMsgSubType.AccessPointArmedGuard),
            ("TwoSidedDoorDriver" or "OneSidedDoorDriver", "DisarmGuard") => ("Sensors", "OffGuard", LogMsgSubType.AccessPointDisarmedGuard),
            ("TwoSidedDoorDriver" or "OneSidedDoorDriver", "Open") => ("OpenState", "Opened", LogMsgSubType.DriverMethodCall),
            ("TwoSidedDoorDriver" or "OneSidedDoorDriver", "LongOpen") => ("OpenState", "Opened", LogMsgSubType.AccessPointDoorLongOpened),
            ("TwoSidedDoorDriver" or "OneSidedDoorDriver", "Close") => ("OpenState", "Closed", LogMsgSubType.DriverMethodCall),
            ("TwoSidedDoorDriver" or "OneSidedDoorDriver", "TurnOnSiren") => ("Siren", "On", LogMsgSubType.DriverMethodCall),
            ("TwoSidedDoorDriver" or "OneSidedDoorDriver", "TurnOffSiren") => ("Siren", "Off", LogMsgSubType.DriverMethodCall),
            ("TwoSidedDoorDriver" or "OneSidedDoorDriver", "ResetAntiPassback") => ("AntiPassback", "Reset", LogMsgSubType.DriverMethodCall),
            ("CanControllerDriver" or "VirtualAcsControllerDriver" or "KeyKeeperControllerDriver", "SynchronizeTime") => ("Time", DateTime.Now.ToString("s"), LogMsgSubType.DriverMethodCall),
            ("CanControllerDriver" or "VirtualAcsControllerDriver" or "KeyKeeperControllerDriver", "RestartController") => ("Restarted", DateTime.Now.ToString("s"), LogMsgSubType.DriverMethodCall),
            ("FaceRecognitionDriver", "RestartBiometricDevice1") => ("Restarted", DateTime.Now.ToString("s"), LogMsgSubType.DriverMethodCall),
            _ => null
        };
        if (change is not { } c)
            throw new RpcException(new Status(StatusCode.InvalidArgument, $"{driver.Name} has no method {method}"));
        lock (_lock)
            driver.States[c.Key] = c.Value;
        Log(c.Log, driver.Name, method, driver.Id);
    }

    private LDriverFullInfo Info(Driver d)
    {
        static IEnumerable<LResourcePropertyValue> values(Dictionary<string, string> items) =>
            items.Select(p => new LResourcePropertyValue { PropertyName = p.Key, Value = new NullableString { Val = p.Value } });
        return new LDriverFullInfo
        {
            Id = d.Id, Name = new NullableString { Val = d.Name }, DriverType = new NullableString { Val = d.Type },
            ParentId = d.Parent is null ? null : new NullableUuid { Id = d.Parent }, State = d.State,
            Properties = { values(d.Properties) }, States = { values(d.States) }
        };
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
        builder.Services.AddGrpc(o => o.Interceptors.Add<Credentials>());
        builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, port, l =>
        {
            l.Protocols = HttpProtocols.Http2;
            l.UseHttps(certificate);
        }));
        _app = builder.Build();
        _app.MapGrpcService<Connection>();
        _app.MapGrpcService<Data>();
        _app.MapGrpcService<Configuration>();
        await _app.StartAsync();
        return new Uri(_app.Urls.First()).Port;
    }

    public Task WaitForShutdownAsync() => _app!.WaitForShutdownAsync();

    public async Task StopAsync()
    {
        if (_app is not null)
            await _app.StopAsync();
    }

    /// <summary>
    /// Every call carries "authorization: Basic base64(login:password)".
    /// </summary>
    private class Credentials(BeltanoServerStandIn server) : Interceptor
    {
        public override Task<TResponse> UnaryServerHandler<TRequest, TResponse>(TRequest request, ServerCallContext context, UnaryServerMethod<TRequest, TResponse> continuation)
        {
            if (context.RequestHeaders.GetValue("authorization") != server._credentials)
                throw new RpcException(new Status(StatusCode.Unauthenticated, "Wrong login or password"));
            return continuation(request, context);
        }
    }

    private class Connection(BeltanoServerStandIn server) : ILNetworkService.ILNetworkServiceBase
    {
        public override Task<ConnectResponse> Connect(ConnectRequest request, ServerCallContext context)
        {
            var id = new dralaria.driver.beltano.grpc.main.Uuid { High64 = 0x5E5, Low64 = (ulong)Random.Shared.NextInt64() };
            lock (server._lock)
                server._sessions.Add(id);
            return Task.FromResult(new ConnectResponse { Id = id });
        }

        public override Task<ProcessResponse> Process(ProcessRequest request, ServerCallContext context)
        {
            lock (server._lock)
                if (!server._sessions.Contains(request.ConnectionId))
                    throw new RpcException(new Status(StatusCode.Unauthenticated, "No such connection"));
            var device = request.Operation.DeviceId;
            server.Command(new Uuid { High64 = device.High64, Low64 = device.Low64 }, request.Operation.MethodName.Val);
            return Task.FromResult(new ProcessResponse());
        }
    }

    private class Data(BeltanoServerStandIn server) : ILDataService.ILDataServiceBase
    {
        private T Read<T>(Func<T> read) { lock (server._lock) return read(); }

        public override Task<GetAllNetsResponse> GetAllNets(GetAllNetsRequest request, ServerCallContext context) =>
            Task.FromResult(new GetAllNetsResponse { Values = { new LNetInfo { Id = server._net, GatewayUrl = new NullableString { Val = context.Host } } } });

        public override Task<GetNetServersResponse> GetNetServers(GetNetServersRequest request, ServerCallContext context) =>
            Task.FromResult(request.Id.Equals(server._net)
                ? new GetNetServersResponse { Values = { new LServerInfo { Id = server._server, Url = new NullableString { Val = $"https://{context.Host}" }, ServerType = ServerType.DeviceServer } } }
                : new GetNetServersResponse());

        public override Task<GetVariableResponse> GetVariable(GetVariableRequest request, ServerCallContext context) =>
            request.Name.Val == "version"
                ? Task.FromResult(new GetVariableResponse { Value = new Variable { Name = request.Name, Value = new NullableString { Val = "2.4.1" } } })
                : throw new RpcException(new Status(StatusCode.NotFound, $"No variable {request.Name.Val}"));

        public override Task<GetLastEventResponse> GetLastEvent(GetLastEventRequest request, ServerCallContext context) =>
            Task.FromResult(new GetLastEventResponse { Value = new LogData { Messages = { Read(() => server._log.TakeLast(1).ToList()) } } });

        public override Task<GetEventsResponse> GetEvents(GetEventsRequest request, ServerCallContext context) =>
            Task.FromResult(new GetEventsResponse { Value = new LogData { Messages = { Read(() => server._log.Where(m => m.Id > request.FromMessageId).Take(request.PageSize).ToList()) } } });

        public override Task<GetServerDriversFullInfoResponse> GetServerDriversFullInfo(GetServerDriversFullInfoRequest request, ServerCallContext context) =>
            Task.FromResult(new GetServerDriversFullInfoResponse { Values = { Read(() => request.ServerId.Equals(server._server) ? server._drivers.Select(server.Info).ToList() : []) } });

        public override Task<GetDriverResponse> GetDriver(GetDriverRequest request, ServerCallContext context) =>
            Task.FromResult(new GetDriverResponse
            {
                Value = Read(() => server._drivers.FirstOrDefault(d => d.Id.Equals(request.DriverId)) is { } d ? server.Info(d) : null)
                        ?? throw new RpcException(new Status(StatusCode.NotFound, $"No device {request.DriverId}"))
            });

        public override Task<GetAcsEmployeeGroupsResponse> GetAcsEmployeeGroups(GetAcsEmployeeGroupsRequest request, ServerCallContext context) =>
            Task.FromResult(new GetAcsEmployeeGroupsResponse { Values = { Read(() => server._groups.Select(g => new AcsEmployeeGroup { Id = g.Key, Name = g.Value }).ToList()) } });

        public override Task<GetAcsEmployeesByGroupResponse> GetAcsEmployeesByGroup(GetAcsEmployeesByGroupRequest request, ServerCallContext context) =>
            Task.FromResult(new GetAcsEmployeesByGroupResponse
            {
                Values = { Read(() => server.Employees.Where(e => e.Value.Group.Equals(request.GroupId)).Select(e => new AcsEmployeeSlim { Id = e.Key, Base = e.Value.Data }).ToList()) }
            });

        public override Task<GetAcsKeysForEmployeeResponse> GetAcsKeysForEmployee(GetAcsKeysForEmployeeRequest request, ServerCallContext context) =>
            Task.FromResult(new GetAcsKeysForEmployeeResponse
            {
                Values = { Read(() => server.Employees[request.EmployeeId].Keys.Select(k => new AcsKeyInfo { Base = k, AcsEmployeeId = new NullableUuid { Id = request.EmployeeId } }).ToList()) }
            });

        public override Task<GetAcsEmployeePhotoResponse> GetAcsEmployeePhoto(GetAcsEmployeePhotoRequest request, ServerCallContext context) =>
            Task.FromResult(new GetAcsEmployeePhotoResponse { Value = Read(() => server.Employees[request.EmployeeId].Photos.GetValueOrDefault(request.PhotoNumber, ByteString.Empty)) });

        public override Task<GetAcsAccessLevelsSlimInfoResponse> GetAcsAccessLevelsSlimInfo(GetAcsAccessLevelsSlimInfoRequest request, ServerCallContext context) =>
            Task.FromResult(new GetAcsAccessLevelsSlimInfoResponse { Values = { Read(() => server._levels.Keys.Select(id => new AcsAccessLevelSlimInfo { Id = id }).ToList()) } });

        public override Task<GetEmployeesByAccessLevelResponse> GetEmployeesByAccessLevel(GetEmployeesByAccessLevelRequest request, ServerCallContext context) =>
            Task.FromResult(new GetEmployeesByAccessLevelResponse
            {
                Values = { Read(() => server.Employees.Where(e => e.Value.Levels.Contains(request.AccessLevelId)).Select(e => new EmployeeShortInfo { ID = e.Key }).ToList()) }
            });

        public override Task<GetAcsAccessPointsResponse> GetAcsAccessPoints(GetAcsAccessPointsRequest request, ServerCallContext context) =>
            Task.FromResult(new GetAcsAccessPointsResponse { Values = { Read(() => server._levels[request.AccessLevelId].Points.Keys.Select(id => new AcsAccessPointSlimInfo { Id = id }).ToList()) } });

        public override Task<GetAcsDaySchedulesResponse> GetAcsDaySchedules(GetAcsDaySchedulesRequest request, ServerCallContext context) =>
            Task.FromResult(new GetAcsDaySchedulesResponse { Values = { Read(() => server._daySchedules.Values.ToList()) } });

        public override Task<GetAcsWeekFullSchedulesResponse> GetAcsWeekFullSchedules(GetAcsWeekFullSchedulesRequest request, ServerCallContext context) =>
            Task.FromResult(new GetAcsWeekFullSchedulesResponse { Values = { Read(() => server._weekSchedules.Values.ToList()) } });

        public override Task<GetAcsMultiDaySchedulesResponse> GetAcsMultiDaySchedules(GetAcsMultiDaySchedulesRequest request, ServerCallContext context) =>
            Task.FromResult(new GetAcsMultiDaySchedulesResponse());
    }

    private class Configuration(BeltanoServerStandIn server) : ILNetworkConfigurationService.ILNetworkConfigurationServiceBase
    {
        private T Write<T>(Func<T> write) { lock (server._lock) return write(); }

        private Employee Employee(Uuid id) => server.Employees.GetValueOrDefault(id) ?? throw new RpcException(new Status(StatusCode.NotFound, $"No employee {id}"));

        public override Task<AddAcsEmployeeGroupResponse> AddAcsEmployeeGroup(AddAcsEmployeeGroupRequest request, ServerCallContext context) =>
            Task.FromResult(Write(() =>
            {
                var id = server.NewId();
                server._groups[id] = request.Name;
                return new AddAcsEmployeeGroupResponse { Value = new AcsEmployeeGroup { Id = id, Name = request.Name } };
            }));

        public override Task<RemoveAcsEmployeeGroupResponse> RemoveAcsEmployeeGroup(RemoveAcsEmployeeGroupRequest request, ServerCallContext context) =>
            Task.FromResult(Write(() =>
            {
                server._groups.Remove(request.Id);
                foreach (var employee in server.Employees.Where(e => e.Value.Group.Equals(request.Id)).ToList())
                    server.Employees.Remove(employee.Key);
                return new RemoveAcsEmployeeGroupResponse();
            }));

        public override Task<AddAcsEmployeeResponse> AddAcsEmployee(AddAcsEmployeeRequest request, ServerCallContext context) =>
            Task.FromResult(Write(() =>
            {
                if (!server._groups.ContainsKey(request.EmployeeGroupId))
                    throw new RpcException(new Status(StatusCode.NotFound, $"No group {request.EmployeeGroupId}"));
                var id = server.NewId();
                server.Employees[id] = new Employee(request.EmployeeGroupId, request.Data.SaveData.SaveData);
                return new AddAcsEmployeeResponse { Value = new AcsEmployeeSlim { Id = id, Base = request.Data.SaveData.SaveData } };
            }));

        public override Task<SaveAcsEmployeeResponse> SaveAcsEmployee(SaveAcsEmployeeRequest request, ServerCallContext context) =>
            Task.FromResult(Write(() =>
            {
                Employee(request.Id).Data = request.Data.SaveData.SaveData;
                return new SaveAcsEmployeeResponse();
            }));

        public override Task<RemoveAcsEmployeeResponse> RemoveAcsEmployee(RemoveAcsEmployeeRequest request, ServerCallContext context) =>
            Task.FromResult(Write(() => server.Employees.Remove(request.Id) ? new RemoveAcsEmployeeResponse() : throw new RpcException(new Status(StatusCode.NotFound, $"No employee {request.Id}"))));

        public override Task<AssignAcsKeyForEmployeeResponse> AssignAcsKeyForEmployee(AssignAcsKeyForEmployeeRequest request, ServerCallContext context) =>
            Task.FromResult(Write(() =>
            {
                if (server.Employees.Values.Any(e => e.Keys.Any(k => k.KeyNumber == request.KeyData.KeyNumber)))
                    throw new RpcException(new Status(StatusCode.AlreadyExists, $"Key {request.KeyData.KeyNumber} is taken"));
                Employee(request.EmployeeId).Keys.Add(request.KeyData);
                return new AssignAcsKeyForEmployeeResponse { Value = new AcsKeyInfo { Base = request.KeyData, AcsEmployeeId = new NullableUuid { Id = request.EmployeeId } } };
            }));

        public override Task<SetAcsEmployeePhotoResponse> SetAcsEmployeePhoto(SetAcsEmployeePhotoRequest request, ServerCallContext context) =>
            Task.FromResult(Write(() =>
            {
                Employee(request.EmployeeId).Photos[request.PhotoNumber] = request.Data;
                return new SetAcsEmployeePhotoResponse();
            }));

        public override Task<AddAcsDayScheduleResponse> AddAcsDaySchedule(AddAcsDayScheduleRequest request, ServerCallContext context) =>
            Task.FromResult(Write(() =>
            {
                var id = server.NewId();
                var schedule = server._daySchedules[id] = new AcsDaySchedule { Base = new AcsScheduleBase { ID = id }, DayIntervals = request.DayIntervals };
                return new AddAcsDayScheduleResponse { Value = schedule };
            }));

        public override Task<RemoveAcsScheduleResponse> RemoveAcsSchedule(RemoveAcsScheduleRequest request, ServerCallContext context) =>
            Task.FromResult(Write(() =>
            {
                if (server._daySchedules.TryGetValue(request.Id, out var day) && day.Base.BuiltInType != AcsScheduleBuiltInType.Custom)
                    throw new RpcException(new Status(StatusCode.FailedPrecondition, "A built-in schedule stays"));
                return server._daySchedules.Remove(request.Id) | server._weekSchedules.Remove(request.Id)
                    ? new RemoveAcsScheduleResponse()
                    : throw new RpcException(new Status(StatusCode.NotFound, $"No schedule {request.Id}"));
            }));

        public override Task<AddAcsAccessLevelResponse> AddAcsAccessLevel(AddAcsAccessLevelRequest request, ServerCallContext context) =>
            Task.FromResult(Write(() =>
            {
                var id = server.NewId();
                server._levels[id] = new AccessLevel(request.Data.Name, []);
                return new AddAcsAccessLevelResponse { Value = new AcsAccessLevelSlimInfo { Id = id } };
            }));

        public override Task<RemoveAcsAccessLevelResponse> RemoveAcsAccessLevel(RemoveAcsAccessLevelRequest request, ServerCallContext context) =>
            Task.FromResult(Write(() =>
            {
                if (!server._levels.Remove(request.Id))
                    throw new RpcException(new Status(StatusCode.NotFound, $"No access level {request.Id}"));
                return new RemoveAcsAccessLevelResponse();
            }));

        public override Task<RemoveAccessLevelFromEmployeeResponse> RemoveAccessLevelFromEmployee(RemoveAccessLevelFromEmployeeRequest request, ServerCallContext context) =>
            Task.FromResult(Write(() =>
            {
                Employee(request.EmployeeId).Levels.ExceptWith(request.AccessLevelIds);
                return new RemoveAccessLevelFromEmployeeResponse();
            }));

        public override Task<AddAcsAccessPointResponse> AddAcsAccessPoint(AddAcsAccessPointRequest request, ServerCallContext context) =>
            Task.FromResult(Write(() =>
            {
                if (!server._levels.TryGetValue(request.AcsAccessLevelId, out var level) || !server._drivers.Any(d => d.Id.Equals(request.AcsAccessPointDriverId))
                    || !server._daySchedules.ContainsKey(request.Data.ScheduleId))
                    throw new RpcException(new Status(StatusCode.NotFound, "No such access level, device or schedule"));
                var id = server.NewId();
                level.Points[id] = (request.AcsAccessPointDriverId, request.Data.ScheduleId);
                return new AddAcsAccessPointResponse { Value = new AcsAccessPointSlimInfo { Id = id } };
            }));
    }
}
