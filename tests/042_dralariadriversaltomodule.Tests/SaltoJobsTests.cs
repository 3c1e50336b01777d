/*
 * Runs the Salto module end to end against a lock server that listens over TCP on a loopback port
 * the OS picks. The fixture registers the core, library-driver and Salto services and takes the
 * controller registered for AX_SALTO. Each test calls start to activate the root against a port,
 * and a reader task copies every data bus message into a queue. waitEvent scans that queue and
 * waitStates polls the controller's current states; both retry every 100 ms for up to 600 rounds,
 * about a minute, before throwing a TimeoutException. One cancellation token is shared by the
 * server, the bus reader and the driver calls, and it is cancelled when the fixture is disposed.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using dralaria.driver.salto.module.service;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using SaltoServer;

namespace dralaria.driver.salto.module.tests;

/// <summary>
/// The module joined as the host joins it, driven through IDeviceController against the lock server
/// stand-in on a TCP listener the test holds on 127.0.0.1.
/// </summary>
public class SaltoJobsTests : IAsyncLifetime
{
    /// <summary>
    /// Cancelled in DisposeAsync, after the controller is disposed; the server loop, the bus reader
    /// and any pending driver call all take this token.
    /// </summary>
    private readonly CancellationTokenSource _cts = new();
    /// <summary>
    /// Uses UTF-8, the same encoding that start passes to the driver as param_encoding.
    /// </summary>
    private readonly Server _server = new(Encoding.UTF8);
    /// <summary>
    /// Port 0 lets the OS pick a free port. Port reads the bound one from LocalEndpoint, so it only
    /// gives that port after Start in InitializeAsync.
    /// </summary>
    private readonly TcpListener _listener = new(IPAddress.Loopback, 0);
    /// <summary>
    /// A ConcurrentQueue because the reader task enqueues while the wait helpers enumerate it.
    /// </summary>
    private readonly ConcurrentQueue<IIxrarenModel> _messages = new();
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;
    private const string Root = "salto1";
    private int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

    public Task InitializeAsync()
    {
        // Each fixture gets a new temporary directory, so no test starts with data written by an
        // earlier one.
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        // Five units of four kinds; the download check later expects all five as doors, in this
        // order.
        foreach (var (kind, id, name) in new[] { ("door", "D1", "Main entrance"), ("door", "D2", "Office"), ("locker", "L1", "Locker 1"), ("room", "R101", "Room 101"), ("suite", "S1", "Suite 1") })
            _server.Doors.Add(new Door(kind, id, name));
        _server.Zones.Add(("Z1", "Ground floor", ["D1", "D2"]));
        _server.Encoders.Add(("E1", "127.0.0.1"));
        _listener.Start();
        // Not awaited, so the server keeps serving in the background while the test runs.
        _ = _server.Listen(_listener, _cts.Token);
        // The lib driver ships no resource file yet; its localizer needs one to exist.
        var libResources = Path.Combine(AppContext.BaseDirectory, "iv", "038_dralarialibdriver.resx");
        // Writes an empty root only when no file is there, so an existing file is never
        // overwritten.
        if (!File.Exists(libResources)) File.WriteAllText(libResources, "<root/>");
        // These keys also give the module its dralaria.driver.salto section; without that section
        // SaltoDi registers nothing, as the last test checks.
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.salto:TcpClientSettings:ReceiveTimeout"] = "5",
            ["IxrarenChannel:ChannelCapacity"] = "10000",
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new SaltoDi().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        // The controller is looked up by service owner; the unit types it downloads all carry
        // AX_SALTO as a prefix.
        _driver = context.GetDeviceControllerByOwner("AX_SALTO");
        return Task.CompletedTask;
    }

    public Task DisposeAsync()
    {
        _driver.Dispose();
        _cts.Cancel();
        _listener.Stop();
        return Task.CompletedTask;
    }

    /// <summary>
    /// Each call makes a new bus and starts a reader that copies its messages into _messages.
    /// PostInitialize is started but not awaited, so callers wait for LINK_ON or LINK_NOT
    /// themselves.
    /// </summary>
    private async Task start(int port, string root = Root)
    {
        var bus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_cts.Token)) _messages.Enqueue(m); });
        await _driver.Activate(root, bus, new IxrarenSettings<object>(new Dictionary<string, object>
            { ["param_ip"] = "127.0.0.1", ["param_port"] = port, ["param_encoding"] = "UTF-8" }), _cts.Token);
        _ = _driver.PostInitialize(root).AsTask();
    }

    /// <summary>
    /// Flattens IEvents batches into single events and returns the first event matching id, plus
    /// uid and description when they are given; a null filter matches anything. Messages are never
    /// removed, so later waits also find events that were seen before.
    /// </summary>
    private async Task<IEvent> waitEvent(string id, string? uid = null, string? description = null)
    {
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (_messages.SelectMany(m => m is IEvents events ? events.EventCollection : m is IEvent e ? [e] : Array.Empty<IEvent>())
                    .FirstOrDefault(e => e.Id == id && (uid is null || e.Uid == uid) && (description is null || e.Description == description)) is { } e)
                return e;
        throw new TimeoutException(id);
    }

    /// <summary>
    /// On a timeout the exception lists the last states read, for example LINK_NOT while waiting
    /// for LINK_ON.
    /// </summary>
    private async Task<string[]> waitStates(string uid, Func<string[], bool> until)
    {
        string[] states = [];
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (until(states = (await _driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray()))
                return states;
        throw new TimeoutException(string.Join(",", states));
    }

    /// <summary>
    /// Returns the description of the IEvent the controller answers with. A refusal reaches the
    /// caller as an exception, as the OPEN during an emergency close shows.
    /// </summary>
    private async Task<string> act(string uid, string action) =>
        ((IEvent)(await _driver.PerformAction(new IxrarenAction(uid, action, null!), _cts.Token))!).Description;

    [Fact]
    public async Task Jobs_run_against_the_lock_server_stand_in()
    {
        await start(Port);
        await waitStates(Root, s => s.Contains("LINK_ON"));
        await waitEvent("EVENT_LINK_ON", Root);

        // Configuration: doors, lockers, rooms and suites as doors, the zone and the encoder.
        var units = new List<(string Parent, dralaria.primitives.dto.meta.Unit Unit)>();
        await foreach (var u in _driver.DownloadConfiguration(Root, _cts.Token)) units.Add(u);
        Assert.Equal(["Main entrance", "Office", "Locker 1", "Room 101", "Suite 1"],
            units.Where(u => u.Unit.InternalType == "AX_SALTO_DOOR").Select(u => u.Unit.DisplayName));
        Assert.Equal("Ground floor", units.Single(u => u.Unit.InternalType == "AX_SALTO_ZONE").Unit.DisplayName);
        Assert.Equal("E1", units.Single(u => u.Unit.InternalType == "AX_SALTO_ENCODER").Unit.DisplayName);
        // Maps a display name to the uid the driver assigned; Single throws if no unit or more
        // than one unit has that name.
        string door(string name) => units.Single(u => u.Unit.DisplayName == name).Unit.Uid;
        // As the host does after a download, the connection starts again, now with its doors.
        _ = _driver.PostInitialize(Root).AsTask();

        // States and events: the online status and the audit trail (read once the doors are downloaded).
        _server.Door("D2").Tamper = 1;
        // Tamper set on D2 appears in the states of the Office unit, together with CLOSED.
        await waitStates(door("Office"), s => s.Contains("TAMPER") && s.Contains("CLOSED"));
        // The entry with id 17 on D1 arrives as EVENT_0017 on the Main entrance door, the id
        // padded to four digits.
        _server.Log(17, "D1", 0, "alice");
        Assert.Equal("Cardholder alice", (await waitEvent("EVENT_0017", door("Main entrance"))).Description);
        // The last event read is kept, so a restart reads on from it.
        var repository = _provider.GetRequiredService<IDriverContext>().GetService<ISaltoRepository>();
        // The stored record is keyed by the server's ip:port, and after the one entry logged above
        // its last event id is 1.
        Assert.Equal(1, (await repository.GetLastEventInfo($"127.0.0.1:{Port}", _cts.Token))!.LastEventId);

        // Actions: each is performed on the server and answered with its result.
        Assert.Equal("Open: done", await act(door("Main entrance"), "OPEN"));
        await waitEvent("EVENT_0028", door("Main entrance"));
        Assert.Equal("Emergency close: done", await act(door("Office"), "EMERGENCY_CLOSE"));
        await waitStates(door("Office"), s => s.Contains("EMERGENCY_CLOSE"));
        // While the emergency close holds, OPEN is refused, and the error text carries the
        // server's code in brackets.
        var refused = await Assert.ThrowsAnyAsync<Exception>(() => act(door("Office"), "OPEN"));
        Assert.Contains("Open: failed: [7]", refused.ToString());
        Assert.Equal("End of emergency: done", await act(door("Office"), "END_EMERGENCY"));
        // END_EMERGENCY resets D2's Emergency field on the server itself, not only the reported
        // result.
        Assert.Equal(0, _server.Door("D2").Emergency);
        // Only the failure is checked here, not its message.
        await Assert.ThrowsAnyAsync<Exception>(() => act(door("Office"), "READ_DB"));

        // Settings: an address that is not an IP stops the connection with its reason.
        await _driver.ApplySettings(Root, new IxrarenSettings<object>(new Dictionary<string, object> { ["param_ip"] = "localhost" }), _cts.Token);
        // The rejected address comes back as a SYS_INFO event on the root, with this exact
        // description.
        await waitEvent("SYS_INFO", Root, "The server address is not an IP address");
        await _driver.DeleteUnit(Root, _cts.Token);
        // Deleting the root leaves the controller with no uids at all.
        Assert.Empty(_driver.Uids);
    }

    [Fact]
    public async Task An_unreachable_server_leaves_the_root_without_link()
    {
        // Bound without listening, the port refuses connections, and no other listener takes it meanwhile.
        using var closed = new Socket(SocketType.Stream, ProtocolType.Tcp);
        closed.Bind(new IPEndPoint(IPAddress.Loopback, 0));
        var port = ((IPEndPoint)closed.LocalEndPoint!).Port;
        // Activation against the refusing port does not throw; the root reports LINK_NOT instead.
        await start(port);
        await waitStates(Root, s => s.Contains("LINK_NOT"));
        // Without a link the download throws, and the message names the missing connection.
        var error = await Assert.ThrowsAnyAsync<Exception>(async () =>
        {
            await foreach (var _ in _driver.DownloadConfiguration(Root, _cts.Token)) { }
        });
        Assert.Contains("No connection to the server", error.ToString());
    }

    [Fact]
    public void Without_its_settings_section_the_module_registers_nothing()
    {
        var services = new ServiceCollection();
        new SaltoDi().ConfigureServices(services, new ConfigurationBuilder().Build());
        // With an empty configuration SaltoDi adds no service descriptor at all.
        Assert.Empty(services);
    }
}
