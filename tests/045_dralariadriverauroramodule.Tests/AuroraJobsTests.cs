/*
 * Runs the module as the host wires it, against an in-process web service on a loopback port. It
 * checks download, polled states, transactions from the log and from UDP datagrams, door actions,
 * changed settings, a refused login, and a restart that does not repeat transactions. Start
 * activates the root and starts its lifecycle without awaiting. Download waits for the connection,
 * downloads, restarts on the new units, then waits until the repository holds a log position, so
 * cards logged afterwards are read. Every wait polls every 100 ms for up to about 60 s and scans
 * all messages received so far.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using dralaria.driver.aurora.module.domain;
using dralaria.driver.aurora.module.services;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.aurora.module.tests;

/// <summary>
/// The module joined as the host joins it, driven through IDeviceController against the web service
/// stand-in listening on 127.0.0.1.
/// </summary>
public class AuroraJobsTests : IAsyncLifetime
{
    private const string Root = "aurora1";
    /// <summary>
    /// Uids are type.index paths: Unit1 is the first control unit of the only site, and Door is its
    /// first door.
    /// </summary>
    private const string Unit1 = Root + "/AURORA_SITE.0/AURORA_DOOR_CONTROL_UNIT.0";
    private const string Door = Unit1 + "/AURORA_DOOR.0";
    private readonly CancellationTokenSource _cts = new();
    /// <summary>
    /// These credentials must match the username and password Start sends, except where a test
    /// passes a wrong one.
    /// </summary>
    private readonly AuroraServer.AuroraServer _server = new("admin", "secret");
    private readonly ConcurrentQueue<IIxrarenModel> _messages = new();
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;

    public async Task InitializeAsync()
    {
        // Each test instance gets a new empty temporary directory under this variable.
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        // Port 0 lets the server take a free port, which is read back through _server.Port.
        await _server.Start(0);
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.aurora:Enabled"] = "true",
            ["IxrarenChannel:ChannelCapacity"] = "10000",
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        // AutoMapper profiles are taken from the module's own assembly.
        services.ConfigureCoreDralariaServices(config).AddAutoMapper(_ => { }, typeof(AuroraModule).Assembly);
        new LibDriverDi().ConfigureServices(services, config);
        new AuroraModule().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        _driver = context.GetDeviceControllerByOwner("AURORA_SERVER");
    }

    public async Task DisposeAsync()
    {
        // Cancelling first ends the bus readers before the driver, the provider and the server are
        // torn down.
        _cts.Cancel();
        _driver.Dispose();
        await _provider.DisposeAsync();
        await _server.Stop();
    }

    private string Url(int port) => $"http://127.0.0.1:{port}/AuroraWebService.svc";

    /// <summary>
    /// udpPort defaults to 0; only the datagram test passes a real port.
    /// </summary>
    private async Task Start(string url, string password = "secret", int udpPort = 0)
    {
        var bus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_cts.Token)) _messages.Enqueue(m); });
        var settings = new IxrarenSettings<object>(new Dictionary<string, object>
        {
            ["url"] = url, ["username"] = "admin", ["password"] = password,
            ["state_query_interval"] = 1, ["event_query_interval"] = 1, ["udp_events_port"] = udpPort,
        });
        await _driver.Activate(Root, bus, settings, _cts.Token);
        _ = _driver.PostInitialize(Root).AsTask();
    }

    private async Task<string[]> Download()
    {
        await WaitStates(Root, "CONNECTED");
        var units = new List<string>();
        // The parent in each pair is dropped, because only uids are compared.
        await foreach (var (_, unit) in _driver.DownloadConfiguration(Root, _cts.Token))
            units.Add(unit.Uid);
        // As the host does, the connection starts anew on the downloaded units.
        _ = _driver.PostInitialize(Root).AsTask();
        await WaitStates(Unit1, "CONNECTED");
        // The log is read from the first query with the downloaded sites on, so a test logs a transaction
        // once that query has kept its position.
        var repository = _provider.GetRequiredService<IAuroraRepository>();
        // Waits up to 600 rounds of 100 ms for the repository to hold a log position for the root;
        // if it never does, the loop simply ends.
        for (var i = 0; i < 600 && await repository.GetLastEventInfo(Root, _cts.Token) is null; i++)
            await Task.Delay(100);
        // Duplicate uids are dropped before tests compare the set.
        return units.Distinct().ToArray();
    }

    private async Task<IEvent> WaitEvent(string id, string uid, string? description = null)
    {
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (_messages.OfType<IEvent>().FirstOrDefault(e => e.Id == id && e.Uid == uid && (description is null || e.Description == description)) is { } found)
                return found;
        throw new TimeoutException($"{id} on {uid}");
    }

    private async Task WaitStates(string uid, params string[] states)
    {
        // The root must still be active and the unit known before its states are read; with no
        // states given, the call only waits for the unit to exist.
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (_driver.Uids.Contains(Root) && await _driver.GetElement(uid) is not null
                && (await _driver.GetCurrentStates(uid)).Select(s => s.Id).ToHashSet().IsSupersetOf(states))
                return;
        throw new TimeoutException($"{string.Join(",", states)} on {uid}");
    }

    private static int FreePort(SocketType type, ProtocolType protocol)
    {
        // Binds to port 0 and closes the socket on return, so the port is free but nothing listens
        // on it; the TCP case gives a URL with no server behind it.
        using var socket = new Socket(AddressFamily.InterNetwork, type, protocol);
        socket.Bind(new IPEndPoint(IPAddress.Loopback, 0));
        return ((IPEndPoint)socket.LocalEndPoint!).Port;
    }

    [Fact]
    public async Task Download_turns_the_sites_control_units_doors_and_readers_into_units()
    {
        await Start(Url(_server.Port));
        var units = await Download();
        // Eleven uids: one site with two control units. The first unit has two doors, with two
        // readers and one reader; the second has one door with one reader. Order makes the
        // comparison independent of download order.
        Assert.Equal(new[]
        {
            Root, Root + "/AURORA_SITE.0", Unit1, Door, Door + "/AURORA_READER.0", Door + "/AURORA_READER.1",
            Unit1 + "/AURORA_DOOR.1", Unit1 + "/AURORA_DOOR.1/AURORA_READER.0", Root + "/AURORA_SITE.0/AURORA_DOOR_CONTROL_UNIT.1",
            Root + "/AURORA_SITE.0/AURORA_DOOR_CONTROL_UNIT.1/AURORA_DOOR.0", Root + "/AURORA_SITE.0/AURORA_DOOR_CONTROL_UNIT.1/AURORA_DOOR.0/AURORA_READER.0",
        }.Order(), units.Order());
        var reader = (await _driver.GetElement(Door + "/AURORA_READER.1"))!;
        // The second reader on the first door keeps its server name, and its direction is Out,
        // stored as the enum's int value.
        Assert.Contains(reader.Properties, p => p.Id == "aurora_name" && Equals(p.Value, "dd0_0100_rdr1"));
        Assert.Contains(reader.Properties, p => p.Id == "direction" && Equals(p.Value, (int)Direction.Out));
        // The doors' and control units' states follow the server's.
        await WaitStates(Door, "LOCKED", "NORMAL");
        // The second control unit is connected but also reports NOT_SUPPORTED.
        await WaitStates(Root + "/AURORA_SITE.0/AURORA_DOOR_CONTROL_UNIT.1", "CONNECTED", "NOT_SUPPORTED");
    }

    [Fact]
    public async Task The_servers_states_and_transactions_reach_the_module_stream()
    {
        await Start(Url(_server.Port));
        await Download();
        // dd1_0100 is the second door of Unit1 and lb0_0100 the unit itself, as the awaited states
        // show.
        _server.SetAlarm("dd1_0100", DoorAlarmStatus.Alarm);
        _server.SetTrouble("dd1_0100", DoorTroubleStatus.Short);
        _server.SetLockdown("lb0_0100", LockDownStatus.LockedDown);
        await WaitStates(Unit1 + "/AURORA_DOOR.1", "LOCKED", "ALARM", "TROUBLE_SHORT");
        await WaitStates(Unit1, "CONNECTED", "LOCKED_DOWN");
        await WaitEvent("ALARM_TRANSACTION", Unit1 + "/AURORA_DOOR.1", "Alarm Tripped");
        // A granted card comes by the reader's direction, a card the server does not know as denied.
        _server.Card("dd0_0100_rdr0", "1234");
        _server.Card("dd0_0100_rdr1", "1234");
        _server.Card("dd0_0100_rdr0", "777");
        // The description joins the result, the cardholder and the card number with commas.
        Assert.Equal("Access Granted, Ann Lee, 1234", (await WaitEvent("ACCESS_IN", Door + "/AURORA_READER.0")).Description);
        await WaitEvent("ACCESS_OUT1", Door + "/AURORA_READER.1");
        await WaitEvent("ACCESS_DENIED", Door + "/AURORA_READER.0", "Access Denied Card Not in ACU, 777");
    }

    [Fact]
    public async Task A_transaction_sent_as_a_datagram_and_logged_is_raised_once()
    {
        var udpPort = FreePort(SocketType.Dgram, ProtocolType.Udp);
        // The server is given the port before the root starts, so its datagrams go to the port the
        // driver opens.
        _server.UdpPort = udpPort;
        await Start(Url(_server.Port), udpPort: udpPort);
        await Download();
        await WaitEvent("UDP_CHANNEL_OPEN", Root);
        _server.Card("dd1_0100_rdr0", "1234");
        await WaitEvent("ACCESS_IN", Unit1 + "/AURORA_DOOR.1/AURORA_READER.0");
        // An alarm comes from the log alone: once it is read, the card's entry before it is read too.
        _server.SetAlarm("dd1_0100", DoorAlarmStatus.Alarm);
        await WaitEvent("ALARM_TRANSACTION", Unit1 + "/AURORA_DOOR.1");
        // The card came first by datagram and again in the log read for the alarm; Assert.Single
        // shows the second copy was not raised.
        Assert.Single(_messages.OfType<IEvent>(), e => e.Id == "ACCESS_IN");
        // A datagram that is no transaction is reported and passed over.
        using (var udp = new UdpClient())
            await udp.SendAsync("not,a,transaction"u8.ToArray(), new IPEndPoint(IPAddress.Loopback, udpPort));
        // A datagram that cannot be parsed is raised on the root, with its text as the
        // description.
        Assert.Equal("not,a,transaction", (await WaitEvent("UDP_BAD_DATAGRAM", Root)).Description);
    }

    [Fact]
    public async Task Actions_command_the_doors_and_their_state_is_read_back()
    {
        await Start(Url(_server.Port));
        await Download();
        // UNLOCK returns a SYS_INFO event naming the door and its new status and reason; the state
        // change and a log TRANSACTION follow.
        var unlock = await _driver.PerformAction(new IxrarenAction(Door, "UNLOCK", null!), _cts.Token);
        Assert.Equal(("SYS_INFO", "dd0_0100: Unlocked, Manual"), (unlock.Id, ((IEvent)unlock).Description));
        await WaitStates(Door, "UNLOCKED");
        await WaitEvent("TRANSACTION", Door, "Door Unlocked - Manual");

        // TIMED_UNLOCK takes its time from a setting of the same name, here 2.
        var timed = await _driver.PerformAction(new IxrarenAction(Unit1 + "/AURORA_DOOR.1", "TIMED_UNLOCK",
            new IxrarenSettings<object>(new Dictionary<string, object> { ["TIMED_UNLOCK"] = 2 })), _cts.Token);
        Assert.Equal("dd1_0100: Unlocked, Timed", ((IEvent)timed).Description);
        // The server locks the door again once its time is over.
        await WaitEvent("TRANSACTION", Unit1 + "/AURORA_DOOR.1", "Time Unlock OFF");

        // LOCK_ALL goes to the control unit and locks every one of its doors on the server.
        await _driver.PerformAction(new IxrarenAction(Unit1, "LOCK_ALL", null!), _cts.Token);
        Assert.All(_server.ControlUnits[0].Doors, d => Assert.Equal(DoorStatus.Locked, d.Status));
        await _driver.PerformAction(new IxrarenAction(Door, "UNLOCK", null!), _cts.Token);
        // After a manual unlock, reverting to the schedule leaves the door locked with reason
        // Auto.
        await _driver.PerformAction(new IxrarenAction(Door, "REVERT_TO_SCHEDULE_SETTING", null!), _cts.Token);
        Assert.Equal((DoorStatus.Locked, DoorStatusReason.Auto), (_server.ControlUnits[0].Doors[0].Status, _server.ControlUnits[0].Doors[0].StatusReason));
        // The server's refusal comes back as ERROR; an action the unit does not take is refused.
        var refused = await _driver.PerformAction(new IxrarenAction(Door, "TIMED_UNLOCK", null!), _cts.Token);
        Assert.Equal(("ERROR", "Timed unlock needs a time"), (refused.Id, ((IEvent)refused).Description));
        // LOCK_ALL addressed to a door throws NotSupportedException instead.
        await Assert.ThrowsAnyAsync<NotSupportedException>(() => _driver.PerformAction(new IxrarenAction(Door, "LOCK_ALL", null!), _cts.Token));
    }

    [Fact]
    public async Task Changed_settings_connect_to_the_server_they_name()
    {
        // The URL points at a port where nothing listens, so the root reports DISCONNECTED and a
        // download throws.
        await Start(Url(FreePort(SocketType.Stream, ProtocolType.Tcp)));
        await WaitEvent("DISCONNECTED", Root);
        await Assert.ThrowsAnyAsync<Exception>(async () => { await foreach (var _ in _driver.DownloadConfiguration(Root, _cts.Token)) { } });

        // Only url changes; the credentials from Start remain, and the root connects to the real
        // server.
        await _driver.ApplySettings(Root, new IxrarenSettings<object>(new Dictionary<string, object> { ["url"] = Url(_server.Port) }), _cts.Token);
        await WaitEvent("CONNECTED", Root);
        Assert.NotEmpty(await Download());
    }

    [Fact]
    public async Task A_wrong_password_is_refused_and_reported()
    {
        await Start(Url(_server.Port), "wrong");
        // The server's refusal text becomes the description of the DISCONNECTED event, and the
        // root's state follows it.
        Assert.Equal("Invalid user name or password", (await WaitEvent("DISCONNECTED", Root)).Description);
        await WaitStates(Root, "DISCONNECTED");
    }

    [Fact]
    public async Task A_restarted_connection_does_not_raise_the_transactions_read_before()
    {
        await Start(Url(_server.Port));
        await Download();
        _server.Card("dd0_0100_rdr0", "1234");
        await WaitEvent("ACCESS_IN", Door + "/AURORA_READER.0");
        // A new lifecycle reads the log from the position kept in the database.
        _ = _driver.PostInitialize(Root).AsTask();
        _server.Card("dd0_0100_rdr1", "1234");
        await WaitEvent("ACCESS_OUT1", Door + "/AURORA_READER.1");
        // A single ACCESS_IN shows that the first card was not raised again after the restart.
        Assert.Single(_messages.OfType<IEvent>(), e => e.Id == "ACCESS_IN");
    }
}
