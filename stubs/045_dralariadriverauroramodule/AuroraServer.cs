// Stand-in for the access-control server's SOAP web service (http://127.0.0.1:PORT/AuroraWebService.svc,
// SOAP 1.1, the data contracts of module 045), written from what driver module 045 sends and parses. It
// keeps a site with two door control units, their doors with the readers assigned to them, the doors'
// lock, alarm and trouble status, the control units' lockdown status and a transaction log. Every call
// is refused with a fault unless it carries the user name and password. A door command changes the
// door's status and logs its transaction; a pulse relocks after 3 s, a timed unlock after its seconds.
// Each transaction that is no alarm is also sent as a datagram to 127.0.0.1:UDP_PORT when one is given
// (the datagrams carry no alarm flag, so alarms come from the log alone).
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using dralaria.driver.aurora.module.domain;
using SoapCore;

namespace AuroraServer;

/// <summary>
/// The operations of the web service that the driver calls.
/// </summary>
[ServiceContract(Name = "IAuroraWebService", Namespace = "http://tempuri.org/")]
public interface IAuroraServer
{
    [OperationContract] AuroraSite[] GetSites(string UserName, string Password);
    [OperationContract] AuroraControlUnit[] GetDoorControlUnits(string UserName, string Password, Guid SiteID);
    [OperationContract] AuroraDoor[] GetDoors(string UserName, string Password, Guid SiteID, Guid ControlUnitID, bool? IncludeHardwareRefreshStatus);
    [OperationContract] string DoorControl(string UserName, string Password, Guid SiteID, Guid ControlUnitID, Guid DoorID, DoorActions Action, int TimedUnlock);
    [OperationContract] string RevertDoorToScheduleAssigned(string UserName, string Password, Guid SiteID, Guid ControlUnitID, Guid DoorID, bool SetToAssignedScheduleStatus);
    [OperationContract] string DoorControlUnitControl(string UserName, string Password, Guid SiteID, Guid ControlUnitID, ControlUnitActions Action);
    [OperationContract] AuroraTransactionReport GetTransactions(string UserName, string Password, AuroraTransactionReport ReportOptions);
}

public class AuroraServer : IAuroraServer
{
    private readonly string _userName;
    private readonly string _password;
    private readonly object _lock = new();
    private WebApplication? _app;

    public AuroraSite Site { get; } = new() { ID = Guid.NewGuid(), Name = "LogicBox0" };
    public List<(AuroraControlUnit Unit, List<AuroraDoor> Doors)> ControlUnits { get; } = [];
    public List<AuroraTransaction> Log { get; } = [];
    public Dictionary<string, string> Cards { get; } = new() { ["1234"] = "Ann Lee" };
    public int UdpPort { get; set; }
    public int Port { get; private set; }

    public AuroraServer(string userName, string password)
    {
        (_userName, _password) = (userName, password);
        ControlUnits.Add((unit("lb0_0100", LockDownStatus.NotLockedDown), [door("dd0_0100", 1, reader("dd0_0100_rdr0", Direction.In), reader("dd0_0100_rdr1", Direction.Out)), door("dd1_0100", 2, reader("dd1_0100_rdr0", Direction.In))]));
        ControlUnits.Add((unit("lb0_0200", LockDownStatus.NotSupported), [door("dd0_0200", 1, reader("dd0_0200_rdr0", Direction.In))]));
    }

    private static AuroraControlUnit unit(string name, LockDownStatus lockdown) =>
        new() { ID = Guid.NewGuid(), Name = name, SerialNumber = name, Type = ControlUnitType.DoorControlUnit, LockdownStatus = lockdown };

    private static AuroraDoor door(string name, int number, params AuroraReader[] readers) =>
        new() { ID = Guid.NewGuid(), Name = name, Number = number, Status = DoorStatus.Locked, StatusReason = DoorStatusReason.Auto, AlarmStatus = DoorAlarmStatus.Normal, AssignedReaders = readers, StatusUpdated = DateTime.Now };

    private static AuroraReader reader(string name, Direction direction) =>
        new() { ID = Guid.NewGuid(), Name = name, Number = name.EndsWith('1') ? 2 : 1, Direction = direction };

    /// <summary>
    /// Serves the web service on 127.0.0.1 (port 0 takes a free port).
    /// </summary>
    public async Task Start(int port)
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
        builder.Services.AddSoapCore().AddSingleton<IAuroraServer>(this);
        _app = builder.Build();
        ((IApplicationBuilder)_app).UseSoapEndpoint<IAuroraServer>("/AuroraWebService.svc", new SoapEncoderOptions(), SoapSerializer.DataContractSerializer);
        await _app.StartAsync();
        Port = new Uri(_app.Urls.First()).Port;
    }

    public async Task Stop()
    {
        if (_app is not null)
            await _app.DisposeAsync();
    }

    private void login(string userName, string password)
    {
        if (userName != _userName || password != _password)
            throw new FaultException("Invalid user name or password");
    }

    public AuroraSite[] GetSites(string UserName, string Password)
    {
        login(UserName, Password);
        return [Site];
    }

    public AuroraControlUnit[] GetDoorControlUnits(string UserName, string Password, Guid SiteID)
    {
        login(UserName, Password);
        lock (_lock)
            return SiteID == Site.ID ? ControlUnits.Select(c => c.Unit).ToArray() : [];
    }

    public AuroraDoor[] GetDoors(string UserName, string Password, Guid SiteID, Guid ControlUnitID, bool? IncludeHardwareRefreshStatus)
    {
        login(UserName, Password);
        lock (_lock)
        {
            relock();
            return doorsOf(SiteID, ControlUnitID).ToArray();
        }
    }

    public string DoorControl(string UserName, string Password, Guid SiteID, Guid ControlUnitID, Guid DoorID, DoorActions Action, int TimedUnlock)
    {
        login(UserName, Password);
        lock (_lock)
        {
            var door = doorsOf(SiteID, ControlUnitID).FirstOrDefault(d => d.ID == DoorID) ?? throw new FaultException("Door not found");
            command(door, Action, TimedUnlock);
            return $"{door.Name}: {door.Status}, {door.StatusReason}";
        }
    }

    public string RevertDoorToScheduleAssigned(string UserName, string Password, Guid SiteID, Guid ControlUnitID, Guid DoorID, bool SetToAssignedScheduleStatus)
    {
        login(UserName, Password);
        lock (_lock)
        {
            var door = doorsOf(SiteID, ControlUnitID).FirstOrDefault(d => d.ID == DoorID) ?? throw new FaultException("Door not found");
            // The assigned schedule keeps every door locked.
            setStatus(door, DoorStatus.Locked, DoorStatusReason.Auto, null);
            record(16, door, ControlUnitID);
            return $"{door.Name}: {door.Status}, {door.StatusReason}";
        }
    }

    public string DoorControlUnitControl(string UserName, string Password, Guid SiteID, Guid ControlUnitID, ControlUnitActions Action)
    {
        login(UserName, Password);
        lock (_lock)
        {
            var doors = doorsOf(SiteID, ControlUnitID).ToArray();
            if (doors.Length == 0)
                throw new FaultException("Control unit not found");
            foreach (var door in doors)
                command(door, Action == ControlUnitActions.LockAll ? DoorActions.Lock : DoorActions.Unlock, 0);
            return $"{Action}: {doors.Length} doors";
        }
    }

    public AuroraTransactionReport GetTransactions(string UserName, string Password, AuroraTransactionReport ReportOptions)
    {
        login(UserName, Password);
        lock (_lock)
        {
            relock();
            ReportOptions.Transactions = (ReportOptions.Sites ?? []).Contains(Site.ID)
                ? Log.Where(t => t.Date >= ReportOptions.FromDate && t.Date <= ReportOptions.ToDate).ToArray()
                : [];
            return ReportOptions;
        }
    }

    private IEnumerable<AuroraDoor> doorsOf(Guid siteId, Guid controlUnitId) =>
        siteId == Site.ID ? ControlUnits.Where(c => c.Unit.ID == controlUnitId).SelectMany(c => c.Doors) : [];

    private Guid controlUnitOf(AuroraDoor door) => ControlUnits.First(c => c.Doors.Contains(door)).Unit.ID;

    private void command(AuroraDoor door, DoorActions action, int seconds)
    {
        var controlUnit = controlUnitOf(door);
        switch (action)
        {
            case DoorActions.Lock:
                setStatus(door, DoorStatus.Locked, DoorStatusReason.Manual, null);
                record(11, door, controlUnit);
                break;
            case DoorActions.Unlock:
                setStatus(door, DoorStatus.Unlocked, DoorStatusReason.Manual, null);
                record(12, door, controlUnit);
                break;
            case DoorActions.Pulse:
                setStatus(door, DoorStatus.Unlocked, DoorStatusReason.Pulse, DateTime.Now.AddSeconds(3));
                record(12, door, controlUnit);
                break;
            case DoorActions.TimedUnlock:
                if (seconds <= 0)
                    throw new FaultException("Timed unlock needs a time");
                setStatus(door, DoorStatus.Unlocked, DoorStatusReason.Timed, DateTime.Now.AddSeconds(seconds));
                record(22, door, controlUnit);
                break;
        }
    }

    private static void setStatus(AuroraDoor door, DoorStatus status, DoorStatusReason reason, DateTime? until)
    {
        (door.Status, door.StatusReason, door.TimedUnlockUntil, door.StatusUpdated) = (status, reason, until, DateTime.Now);
    }

    /// <summary>
    /// A pulsed or timed door whose time is over locks again.
    /// </summary>
    private void relock()
    {
        foreach (var (unit, doors) in ControlUnits)
            foreach (var door in doors.Where(d => d.TimedUnlockUntil is { } until && until <= DateTime.Now))
            {
                var timed = door.StatusReason == DoorStatusReason.Timed;
                setStatus(door, DoorStatus.Locked, DoorStatusReason.Auto, null);
                record(timed ? 23 : 16, door, unit.ID);
            }
    }

    private static readonly Dictionary<int, string> Types = new()
    {
        [1] = "Access Granted", [2] = "Access Denied", [3] = "Alarm Cleared", [4] = "Alarm Tripped", [11] = "Door Locked - Manual",
        [12] = "Door Unlocked - Manual", [14] = "Trouble Open", [15] = "Trouble Short", [16] = "Door Locked - Auto", [22] = "Timed Unlock ON",
        [23] = "Time Unlock OFF", [26] = "Access Denied Card Not in ACU",
    };

    /// <summary>
    /// Logs a transaction of the code on the device (a door or reader), times to the millisecond as
    /// the datagrams carry them.
    /// </summary>
    private AuroraTransaction record(int code, object device, Guid controlUnitId, string card = "", string person = " ")
    {
        var now = DateTime.Now;
        var transaction = new AuroraTransaction
        {
            AccessControlUnit = ControlUnits.First(c => c.Unit.ID == controlUnitId).Unit.Name,
            CredentialNumber = card,
            Date = now.AddTicks(-(now.Ticks % TimeSpan.TicksPerMillisecond)),
            Device = device is AuroraReader r ? r.Name : ((AuroraDoor)device).Name,
            IsAlarm = code == 4,
            Person = person,
            Site = Site.Name,
            Type = Types[code],
        };
        lock (_lock)
            Log.Add(transaction);
        if (UdpPort > 0 && !transaction.IsAlarm)
        {
            var names = person.Split(' ', 2);
            var text = string.Join(',', code, device is AuroraReader rd ? rd.Number : ((AuroraDoor)device).Number, transaction.Device, transaction.AccessControlUnit,
                transaction.Site, transaction.Date.ToUniversalTime().ToString("yyyy-MM-dd HH:mm:ss:fff"), card, names[0], names.Length > 1 ? names[1] : "", "");
            using var udp = new UdpClient();
            udp.Send(Encoding.UTF8.GetBytes(text), new IPEndPoint(IPAddress.Loopback, UdpPort));
        }
        return transaction;
    }

    /// <summary>
    /// A card at a reader: granted when the server knows the card, unless denied is asked for.
    /// </summary>
    public AuroraTransaction Card(string readerName, string card, bool deny = false)
    {
        lock (_lock)
        {
            var (unit, doors) = ControlUnits.First(c => c.Doors.Any(d => d.AssignedReaders.Any(r => r.Name == readerName)));
            var reader = doors.SelectMany(d => d.AssignedReaders).First(r => r.Name == readerName);
            var known = Cards.TryGetValue(card, out var person);
            return record(!known ? 26 : deny ? 2 : 1, reader, unit.ID, card, person ?? " ");
        }
    }

    /// <summary>
    /// Sets a door's alarm (alarm, warning, normal) or trouble (short, open, relay, normal) status.
    /// </summary>
    public void SetAlarm(string doorName, DoorAlarmStatus alarm)
    {
        lock (_lock)
        {
            var door = ControlUnits.SelectMany(c => c.Doors).First(d => d.Name == doorName);
            door.AlarmStatus = alarm;
            if (alarm is DoorAlarmStatus.Alarm or DoorAlarmStatus.Normal)
                record(alarm == DoorAlarmStatus.Alarm ? 4 : 3, door, controlUnitOf(door));
        }
    }

    public void SetTrouble(string doorName, DoorTroubleStatus trouble)
    {
        lock (_lock)
        {
            var door = ControlUnits.SelectMany(c => c.Doors).First(d => d.Name == doorName);
            door.TroubleStatus = trouble;
            if (trouble is DoorTroubleStatus.Short or DoorTroubleStatus.Open)
                record(trouble == DoorTroubleStatus.Short ? 15 : 14, door, controlUnitOf(door));
        }
    }

    public void SetLockdown(string controlUnitName, LockDownStatus status)
    {
        lock (_lock)
            ControlUnits.First(c => c.Unit.Name == controlUnitName).Unit.LockdownStatus = status;
    }

    public string List()
    {
        lock (_lock)
            return string.Join('\n', ControlUnits.Select(c => $"{c.Unit.Name} {c.Unit.LockdownStatus}: " + string.Join("; ", c.Doors.Select(d =>
                $"{d.Name} {d.Status}/{d.StatusReason} {d.AlarmStatus} {d.TroubleStatus} [{string.Join(' ', d.AssignedReaders.Select(r => $"{r.Name}:{r.Direction}"))}]"))));
    }
}
