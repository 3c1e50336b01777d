/*
 * Initialize must run first: it fixes the server's time zone, which every transaction timestamp
 * passes through, and gives each unit its starting state. RunAsync then owns the connection. It
 * checks the server with a site query, starts a UDP receiver on a linked token, and alternates
 * state and transaction polls. When an error occurs, everything is marked disconnected and the
 * attempt is retried. Door commands share only _refreshStates with that loop, which makes it
 * re-read states on its next tick. Transactions reach Raise from both the log poll and the UDP
 * receiver, and the _seen set lets each one through only once.
 */
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using dralaria.driver.aurora.module.domain.infrastructure;
using dralaria.driver.aurora.module.domain.models;
using dralaria.driver.aurora.module.domain.units;
using dralaria.driver.aurora.module.services;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using static dralaria.driver.aurora.module.Params;

namespace dralaria.driver.aurora.module.domain.handlers;

/// <summary>
/// The device logic of one server: it reaches the server's web service at the root's url with its user
/// name and password, reads the sites, door control units, doors and readers, polls the doors' states
/// and the transaction log, receives transactions as UDP datagrams and performs the door commands.
/// </summary>
public sealed class AuroraService : IAuroraService
{
    private static readonly TimeSpan RetryDelay = TimeSpan.FromSeconds(5);

    private readonly ILogger<AuroraService> _logger;
    private readonly RootNode<IAuroraService> _root;
    private readonly IStringLocalizer _localizer;
    private readonly IAuroraRepository _repository;
    // A transaction may come both as a datagram and from the log: each is raised once.
    private readonly HashSet<AuroraTransaction> _seen = new(TransactionComparer.Default);
    /// <summary>
    /// Null until Client is first read, and null again after Dispose.
    /// </summary>
    private AuroraWebServiceClient? _client;
    /// <summary>
    /// Stays Local until Initialize reads TIME_ZONE; transaction dates are converted through it in
    /// both directions.
    /// </summary>
    private TimeZoneInfo _timeZone = TimeZoneInfo.Local;
    /// <summary>
    /// Command sets this after a successful door command, and RunAsync clears it just before
    /// re-reading the states.
    /// </summary>
    private bool _refreshStates;

    public AuroraService(ILogger<AuroraService> logger, RootNode<IAuroraService> root, IStringLocalizer localizer, IFactory factory, IAuroraRepository repository)
    {
        (_logger, _root, _localizer, _repository) = (logger, root, localizer, repository);
    }

    /// <summary>
    /// Both default to empty and are read again for every web service call.
    /// </summary>
    private string UserName => _root.Settings.Get(USERNAME, string.Empty);
    private string Password => _root.Settings.Get(PASSWORD, string.Empty);

    /// <summary>
    /// The client on the root's url, opened at its first call (again after the service is disposed,
    /// as a download may come while a new connection takes over).
    /// </summary>
    private AuroraWebServiceClient Client
    {
        get
        {
            // The url and binding are built on every read, but only a read that finds _client null
            // creates a client, so a changed url takes effect only after Dispose; an empty url
            // throws InvalidOperationException.
            var url = _root.Settings.Get(URL, string.Empty);
            if (string.IsNullOrEmpty(url))
                throw new InvalidOperationException("The server's url is not set");
            // An https url gets transport security and any other scheme gets none; the size limit
            // is raised from WCF's 64 KB default so that large transaction reports are accepted.
            var binding = new BasicHttpBinding(url.StartsWith("https", StringComparison.OrdinalIgnoreCase) ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None)
            {
                MaxReceivedMessageSize = int.MaxValue,
            };
            return _client ??= new AuroraWebServiceClient(binding, new EndpointAddress(url));
        }
    }

    /// <summary>
    /// Takes the server's time zone and puts every unit in its first state.
    /// </summary>
    public async ValueTask Initialize(CancellationToken token)
    {
        var zone = _root.Settings.Get(TIME_ZONE, string.Empty);
        // An empty setting keeps the machine's zone; an id the system does not know makes
        // FindSystemTimeZoneById throw, and Initialize fails.
        _timeZone = string.IsNullOrEmpty(zone) ? TimeZoneInfo.Local : TimeZoneInfo.FindSystemTimeZoneById(zone);

        foreach (var unit in _root.GetNodes())
        {
            // Units that list UNKNOWN among their possible states start in it, and all others
            // start in DEFAULT.
            var first = unit.GetPossibleStates().Contains(States.UNKNOWN) ? States.UNKNOWN : States.DEFAULT;
            if (unit.UpdateAllStates(_localizer, first))
                await _root.DataBus.Write(unit.ListCurrentStates, token);
        }
    }

    /// <summary>
    /// Connects, then polls the doors' states every state_query_interval seconds and the transaction
    /// log every event_query_interval seconds, until the token ends it; a failure disconnects and the
    /// connection is tried again after five seconds.
    /// </summary>
    public async ValueTask RunAsync(CancellationToken token)
    {
        while (!token.IsCancellationRequested)
        {
            // This source is linked to the lifecycle token and is cancelled on failure, so the
            // receiver of a failed attempt stops before the next attempt binds the same port
            // again.
            using var udp = CancellationTokenSource.CreateLinkedTokenSource(token);
            try
            {
                // The site query doubles as the connection and credential check; WaitAsync stops
                // waiting on cancellation but does not abort the call itself.
                await Client.GetSitesAsync(UserName, Password).WaitAsync(token);
                await SetConnection(true, null, token);
                // A port of zero or less disables the receiver; the receiver is started without
                // being awaited and reports its own errors.
                var port = _root.Settings.Get(UDP_EVENTS_PORT, 0);
                if (port > 0)
                    _ = ReceiveDatagrams(port, udp.Token);

                // Intervals below one second are raised to one: a setting of 0 or -3 polls every
                // second, and a missing setting polls every five.
                var stateInterval = TimeSpan.FromSeconds(Math.Max(1, _root.Settings.Get(STATE_QUERY_INTERVAL, 5)));
                var eventInterval = TimeSpan.FromSeconds(Math.Max(1, _root.Settings.Get(EVENT_QUERY_INTERVAL, 5)));
                DateTime nextStates = DateTime.MinValue, nextEvents = DateTime.MinValue;
                while (true)
                {
                    // The flag is cleared before the query, so a command that finishes during the
                    // query sets it again for the next tick.
                    if (_refreshStates || DateTime.UtcNow >= nextStates)
                    {
                        _refreshStates = false;
                        await QueryStates(token);
                        nextStates = DateTime.UtcNow + stateInterval;
                    }
                    if (DateTime.UtcNow >= nextEvents)
                    {
                        await QueryTransactions(token);
                        nextEvents = DateTime.UtcNow + eventInterval;
                    }
                    // The loop wakes every 200 ms, so a 5 s interval is met within about 200 ms
                    // after it lapses; the loop leaves only by exception.
                    await Task.Delay(200, token);
                }
            }
            catch (OperationCanceledException) when (token.IsCancellationRequested)
            {
                break;
            }
            catch (Exception ex)
            {
                _logger.LogWarning(Driver.LogId, "Aurora server {url}: {message}", _root.Settings.Get(URL, string.Empty), ex.Message);
                // The disconnect is published first, then the receiver stops, then the wait
                // begins; a cancellation during that wait leaves RunAsync by exception rather than
                // through the break above.
                await SetConnection(false, ex.Message, token);
                await udp.CancelAsync();
                await Task.Delay(RetryDelay, token);
            }
        }
    }

    /// <summary>
    /// Sites, their door control units, the doors of each and the readers assigned to each door.
    /// </summary>
    public async ValueTask<IAuroraNode> GetTopologyAsync(CancellationToken token)
    {
        // Builds the tree with one call for the sites, one call per site for its door control
        // units, and one call per unit for its doors: 2 sites with 3 units each take 1 + 2 + 6 = 9
        // calls.
        var topology = AuroraNode.Create(_root.Uid);
        foreach (var site in await Client.GetSitesAsync(UserName, Password).WaitAsync(token))
        {
            var siteNode = topology.CreateChild(site);
            foreach (var controlUnit in await Client.GetDoorControlUnitsAsync(UserName, Password, site.ID).WaitAsync(token))
            {
                var controlUnitNode = siteNode.CreateChild(controlUnit);
                foreach (var door in await Client.GetDoorsAsync(UserName, Password, site.ID, controlUnit.ID, null).WaitAsync(token))
                {
                    var doorNode = controlUnitNode.CreateChild(door);
                    foreach (var reader in door.AssignedReaders ?? [])
                        doorNode.CreateChild(reader);
                }
            }
        }
        return topology;
    }

    public ValueTask<IMessage> DoorControlUnitAction(IAuroraUnit doorControlUnit, IAction action, CancellationToken token)
    {
        // An unknown action throws NotSupportedException directly from the call rather than
        // through the returned ValueTask, because the method is not async.
        var command = action.Id switch
        {
            Actions.LOCK_ALL => ControlUnitActions.LockAll,
            Actions.UNLOCK_ALL => ControlUnitActions.UnlockAll,
            _ => throw new NotSupportedException($"{action.Id} is not an action of {doorControlUnit.InternalType}"),
        };
        var site = SiteOf(doorControlUnit);
        // The call is passed as a lambda so that it starts inside Command's try block.
        return Command(doorControlUnit, () => Client.DoorControlUnitControlAsync(UserName, Password, site.AuroraId, doorControlUnit.AuroraId, command), token);
    }

    public ValueTask<IMessage> DoorAction(IAuroraUnit doorUnit, IAction action, CancellationToken token)
    {
        var command = action.Id switch
        {
            Actions.LOCK => DoorActions.Lock,
            Actions.UNLOCK => DoorActions.Unlock,
            Actions.PULSE => DoorActions.Pulse,
            Actions.TIMED_UNLOCK => DoorActions.TimedUnlock,
            _ => throw new NotSupportedException($"{action.Id} is not an action of {doorUnit.InternalType}"),
        };
        // Only a timed unlock carries a duration, read from the action's Params.TIMED_UNLOCK
        // setting; missing settings give 0.
        var timedUnlock = command == DoorActions.TimedUnlock ? action.Settings?.Get(Params.TIMED_UNLOCK, 0) ?? 0 : 0;
        // Either lookup throws InvalidOperationException before any web service call if the door
        // lies under no site or under no door control unit.
        var (site, controlUnit) = (SiteOf(doorUnit), ControlUnitOf(doorUnit));
        return Command(doorUnit, () => Client.DoorControlAsync(UserName, Password, site.AuroraId, controlUnit.AuroraId, doorUnit.AuroraId, command, timedUnlock), token);
    }

    public ValueTask<IMessage> DoorRevertToSheduleSetting(IAuroraUnit doorUnit, IAction action, CancellationToken token)
    {
        var (site, controlUnit) = (SiteOf(doorUnit), ControlUnitOf(doorUnit));
        return Command(doorUnit, () => Client.RevertDoorToScheduleAssignedAsync(UserName, Password, site.AuroraId, controlUnit.AuroraId, doorUnit.AuroraId, true), token);
    }

    public void Dispose()
    {
        // Abort closes the channel at once and, unlike Close, does not throw on a faulted channel;
        // the next Client read opens a new one.
        _client?.Abort();
        _client = null;
    }

    /// <summary>
    /// The server's answer comes back as SYS_INFO, a refusal (a fault) as ERROR; the states are read
    /// again at once.
    /// </summary>
    private async ValueTask<IMessage> Command(IUnit unit, Func<Task<string>> call, CancellationToken token)
    {
        try
        {
            // Only a FaultException becomes an ERROR event; timeouts, communication errors and
            // cancellation reach the caller, and the states are marked for re-reading only on
            // success.
            var answer = await call().WaitAsync(token);
            _refreshStates = true;
            return unit.CreateSysInfoEvent(_localizer, answer);
        }
        catch (FaultException ex)
        {
            return unit.CreateErrorEvent(_localizer, ex.Message);
        }
    }

    /// <summary>
    /// Sites are searched among the root's direct children, and door control units among all its
    /// nodes; each lookup returns the first whose GetNode finds the unit.
    /// </summary>
    private IAuroraUnit SiteOf(IUnit unit) =>
        _root.GetChildren().OfType<Site>().FirstOrDefault(s => s.GetNode(unit.Uid) is not null)
        ?? throw new InvalidOperationException($"{unit.Uid} is on no site");

    private IAuroraUnit ControlUnitOf(IUnit unit) =>
        _root.GetNodes().OfType<ControlUnit>().FirstOrDefault(c => c.GetNode(unit.Uid) is not null)
        ?? throw new InvalidOperationException($"{unit.Uid} is on no door control unit");

    private async Task SetConnection(bool connected, string? reason, CancellationToken token)
    {
        // Returns without raising any event when the root's state is unchanged, so repeated
        // failures raise one DISCONNECTED, not one per attempt.
        var state = connected ? States.CONNECTED : States.DISCONNECTED;
        if (!_root.UpdateAllStates(_localizer, state))
            return;
        await _root.DataBus.Write(_root.ListCurrentStates, token);
        var id = connected ? Events.CONNECTED : Events.DISCONNECTED;
        // The localizer key is the event id in lower case; a reason, when given, is passed as a
        // third argument.
        await _root.DataBus.Write(reason is null ? _root.CreateEvent(id, _localizer[id.ToLower()]) : _root.CreateEvent(id, _localizer[id.ToLower()], reason), token);
        // On disconnect every door control unit is set DISCONNECTED too, while doors keep their
        // last states; on connect the units are left for QueryStates to update.
        if (!connected)
        {
            foreach (var controlUnit in _root.GetNodes().OfType<ControlUnit>())
                if (controlUnit.UpdateAllStates(_localizer, States.DISCONNECTED))
                    await _root.DataBus.Write(controlUnit.ListCurrentStates, token);
        }
    }

    /// <summary>
    /// Each door control unit's lockdown status and each door's lock, alarm and trouble status; a door
    /// control unit that the server no longer lists, or whose doors it refuses, is DISCONNECTED.
    /// </summary>
    private async Task QueryStates(CancellationToken token)
    {
        foreach (var site in _root.GetChildren().OfType<Site>())
        {
            // One control unit query per site; only a FaultException from a door query is
            // absorbed, so any other error ends the poll and drops the connection in RunAsync.
            var controlUnits = await Client.GetDoorControlUnitsAsync(UserName, Password, site.AuroraId).WaitAsync(token);
            foreach (var controlUnitUnit in site.GetChildren().OfType<ControlUnit>())
            {
                var controlUnit = controlUnits.FirstOrDefault(c => c.ID == controlUnitUnit.AuroraId);
                AuroraDoor[]? doors = null;
                try
                {
                    if (controlUnit is not null)
                        doors = await Client.GetDoorsAsync(UserName, Password, site.AuroraId, controlUnit.ID, true).WaitAsync(token);
                }
                catch (FaultException ex)
                {
                    _logger.LogDebug(Driver.LogId, "Doors of {unit}: {message}", controlUnitUnit.Uid, ex.Message);
                }

                // For example, a listed unit with LockedDown gets CONNECTED and LOCKED_DOWN, and a
                // status outside the three named ones gives CONNECTED and UNKNOWN.
                var controlUnitStates = doors is null || controlUnit is null
                    ? new[] { States.DISCONNECTED }
                    : new[] { States.CONNECTED, controlUnit.LockdownStatus switch
                    {
                        LockDownStatus.LockedDown => States.LOCKED_DOWN,
                        LockDownStatus.NotLockedDown => States.NOT_LOCKED_DOWN,
                        LockDownStatus.NotSupported => States.NOT_SUPPORTED,
                        _ => States.UNKNOWN,
                    } };
                if (controlUnitUnit.UpdateAllStates(_localizer, controlUnitStates))
                    await _root.DataBus.Write(controlUnitUnit.ListCurrentStates, token);

                foreach (var doorUnit in controlUnitUnit.GetChildren().OfType<Door>())
                {
                    // A door missing from the server's list, and every door of a DISCONNECTED
                    // unit, gets UNKNOWN alone.
                    var door = doors?.FirstOrDefault(d => d.ID == doorUnit.AuroraId);
                    if (doorUnit.UpdateAllStates(_localizer, door is null ? [States.UNKNOWN] : DoorStates(door)))
                        await _root.DataBus.Write(doorUnit.ListCurrentStates, token);
                }
            }
        }
    }

    internal static string[] DoorStates(AuroraDoor door)
    {
        // The lock status always contributes one state, while alarm and trouble add one only for
        // the listed values: Locked, Alarm and Open give LOCKED, ALARM and TROUBLE_OPEN, and
        // Unlocked with unlisted alarm and trouble values gives UNLOCKED alone.
        var states = new List<string>
        {
            door.Status switch { DoorStatus.Locked => States.LOCKED, DoorStatus.Unlocked => States.UNLOCKED, _ => States.UNKNOWN },
        };
        switch (door.AlarmStatus)
        {
            case DoorAlarmStatus.Normal: states.Add(States.NORMAL); break;
            case DoorAlarmStatus.Warning: states.Add(States.WARNING); break;
            case DoorAlarmStatus.Alarm: states.Add(States.ALARM); break;
        }
        switch (door.TroubleStatus)
        {
            case DoorTroubleStatus.Short: states.Add(States.TROUBLE_SHORT); break;
            case DoorTroubleStatus.Open: states.Add(States.TROUBLE_OPEN); break;
            case DoorTroubleStatus.DoorRelayOn: states.Add(States.TROUBLE_RELAY_ON); break;
        }
        return states.Distinct().ToArray();
    }

    /// <summary>
    /// Reads the transaction log of the sites from the last transaction read (kept in the repository;
    /// a server read for the first time is read from now on) and raises each new one.
    /// </summary>
    private async Task QueryTransactions(CancellationToken token)
    {
        var sites = _root.GetChildren().OfType<Site>().Select(s => s.AuroraId).ToArray();
        if (sites.Length == 0)
            return;
        // Report bounds and log dates are in the server's zone, so now is converted to that zone
        // from the machine's.
        var now = TimeZoneInfo.ConvertTime(DateTime.Now, TimeZoneInfo.Local, _timeZone);
        var last = (await _repository.GetLastEventInfo(_root.Uid, token))?.LastEventDateTime ?? now;
        var report = await Client.GetTransactionsAsync(UserName, Password, new AuroraTransactionReport
        {
            FromDate = last,
            ToDate = now.AddMinutes(1),
            Sites = sites,
        }).WaitAsync(token);

        // The strict comparison leaves out the transaction stored as last, and sorting by date
        // makes the final element the new position.
        var transactions = (report.Transactions ?? []).Where(t => t.Date > last).OrderBy(t => t.Date).ToArray();
        // The position moves to the newest raised date, or to now on a first read with nothing
        // new; otherwise it stays where it was. Example: with no stored position at 10:00, 10:00
        // is stored; later entries at 10:00:02 and 10:00:04 store 10:00:04.
        foreach (var transaction in transactions)
            await Raise(transaction, token);
        // The position of what was raised is kept even when the lifecycle ends meanwhile.
        if (transactions.Length > 0 || last == now)
            await _repository.UpdateLastEventInfo(new AuroraCache { AuroraUid = _root.Uid, LastEventDateTime = transactions.Length > 0 ? transactions[^1].Date : now }, CancellationToken.None);
    }

    /// <summary>
    /// Receives the server's datagrams on the port; each is one transaction (UdpEvent).
    /// </summary>
    private async Task ReceiveDatagrams(int port, CancellationToken token)
    {
        try
        {
            // Binds on all interfaces; a port already in use throws here and ends as
            // UDP_CHANNEL_ERROR, and UDP_CHANNEL_OPEN is written only after a successful bind.
            using var socket = new UdpClient(new IPEndPoint(IPAddress.Any, port));
            await _root.DataBus.Write(_root.CreateEvent(Events.UDP_CHANNEL_OPEN, _localizer[Events.UDP_CHANNEL_OPEN.ToLower()], $"UDP {port}"), token);
            while (!token.IsCancellationRequested)
            {
                var datagram = await socket.ReceiveAsync(token);
                UdpEvent udpEvent;
                try
                {
                    // Only a FormatException skips the datagram with UDP_BAD_DATAGRAM; any other
                    // exception ends the receiver, which stays down until RunAsync's next
                    // connection attempt.
                    udpEvent = UdpEvent.Parse(datagram.Buffer, _timeZone);
                }
                catch (FormatException ex)
                {
                    await _root.DataBus.Write(_root.CreateEvent(Events.UDP_BAD_DATAGRAM, _localizer[Events.UDP_BAD_DATAGRAM.ToLower()], ex.Message), token);
                    continue;
                }
                // The parsed date is moved from the machine's zone to the server's, so a datagram
                // transaction is dated like a log entry before Raise converts it back; a null
                // credential becomes empty.
                await Raise(new AuroraTransaction
                {
                    AccessControlUnit = udpEvent.AccessControlUnit,
                    CredentialNumber = udpEvent.CredentialNumber ?? string.Empty,
                    Date = TimeZoneInfo.ConvertTime(udpEvent.Date, TimeZoneInfo.Local, _timeZone),
                    Device = udpEvent.Device,
                    IsAlarm = udpEvent.IsAlarm,
                    Person = udpEvent.Person,
                    Site = udpEvent.Site,
                    Type = udpEvent.Type,
                }, token);
            }
        }
        catch (OperationCanceledException) when (token.IsCancellationRequested) { }
        catch (Exception ex)
        {
            _logger.LogWarning(Driver.LogId, "UDP {port}: {message}", port, ex.Message);
            // Written with CancellationToken.None so that the error report is not itself
            // cancelled.
            await _root.DataBus.Write(_root.CreateEvent(Events.UDP_CHANNEL_ERROR, _localizer[Events.UDP_CHANNEL_ERROR.ToLower()], ex.Message), CancellationToken.None);
        }
    }

    /// <summary>
    /// A transaction comes on the reader or door it names, else on its door control unit, its site or
    /// the server: a granted access at a reader as ACCESS_IN or ACCESS_OUT1 by the reader's direction,
    /// elsewhere ACCESS_GRANTED; a denied access as ACCESS_DENIED, an alarm as ALARM_TRANSACTION and any
    /// other as TRANSACTION.
    /// </summary>
    private async Task Raise(AuroraTransaction transaction, CancellationToken token)
    {
        // A transaction already in the set is dropped silently, and it stays marked even if
        // raising it fails later.
        lock (_seen)
        {
            if (!_seen.Add(transaction))
                return;
        }
        var units = _root.GetNodes().OfType<AuroraBase>().ToArray();
        // The unit is chosen in this order: the reader named by Device, the door named by Device,
        // the door control unit named by AccessControlUnit, the site named by Site, else the root.
        IUnit unit = units.OfType<Reader>().FirstOrDefault(r => r.AuroraName == transaction.Device)
                     ?? units.OfType<Door>().FirstOrDefault(d => d.AuroraName == transaction.Device)
                     ?? units.OfType<ControlUnit>().FirstOrDefault(c => c.AuroraName == transaction.AccessControlUnit)
                     ?? units.OfType<Site>().FirstOrDefault(s => s.AuroraName == transaction.Site)
                     ?? (IUnit)_root;
        var type = transaction.Type ?? string.Empty;
        // IsAlarm takes precedence over the type text. For example, a non-alarm Access Granted
        // transaction becomes ACCESS_OUT at a reader with Direction.Out, ACCESS_IN at any other
        // reader, and ACCESS_GRANTED at a door.
        var id = transaction.IsAlarm ? Events.ALARM_TRANSACTION
            : type.StartsWith("Access Granted", StringComparison.OrdinalIgnoreCase)
                ? unit is Reader reader ? reader.Direction == Direction.Out ? Events.ACCESS_OUT : Events.ACCESS_IN : Events.ACCESS_GRANTED
            : type.StartsWith("Access Denied", StringComparison.OrdinalIgnoreCase) ? Events.ACCESS_DENIED
            : Events.TRANSACTION;
        // Empty parts are skipped: type Access Denied, no person and credential 1234 give Access
        // Denied, 1234.
        var description = string.Join(", ", new[] { type, transaction.Person?.Trim(), transaction.CredentialNumber }.Where(s => !string.IsNullOrEmpty(s)));
        // The date is marked Unspecified first because ConvertTime rejects a DateTime whose Kind
        // conflicts with the given source zone; it then goes from the server's zone to the
        // machine's.
        var occurred = TimeZoneInfo.ConvertTime(DateTime.SpecifyKind(transaction.Date, DateTimeKind.Unspecified), _timeZone, TimeZoneInfo.Local);
        await _root.DataBus.Write(unit.CreateEvent(id, _localizer[id.ToLower()], description, occurred), token);
    }
}
