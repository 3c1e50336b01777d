/*
 * Runs the driver end to end against a SOAP server started on loopback. Each test builds the same
 * dependency container the host builds, resolves the device controller that owns PROTEGE_ROOT, and
 * drives it through Activate, DownloadConfiguration, PerformAction and ApplySettings. Start
 * creates a data bus, and a background loop copies its messages into _messages, so WaitEvent can
 * search everything the module has published. WaitStates instead asks the controller for current
 * states. Download needs a live connection and is followed by a second PostInitialize, because the
 * downloaded units only get states once the connection starts again on them.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using dralaria.driver.protege.service;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.protege.tests;

/// <summary>
/// The module joined as the host joins it, driven through IDeviceController against the SOAP service
/// stand-in listening on 127.0.0.1.
/// </summary>
public class ProtegeJobsTests : IAsyncLifetime
{
    /// <summary>
    /// Unit uids are the parent's uid plus "/TYPE.index", so these paths name the first controller
    /// of the first site and its first door as the download yields them.
    /// </summary>
    private const string Root = "prot1";
    private const string Controller = Root + "/PROTEGE_SITE.0/PROTEGE_CONTROLLER.0";
    private const string Door = Controller + "/PROTEGE_DOOR.0";
    /// <summary>
    /// Cancelled in DisposeAsync, which ends the bus reader loop and any driver call still holding
    /// this token.
    /// </summary>
    private readonly CancellationTokenSource _cts = new();
    /// <summary>
    /// Built with the same login and password that Start sends by default, so only the test that
    /// passes another password fails to log in.
    /// </summary>
    private readonly ProtegeServer.ProtegeServer _server = new("admin", "secret");
    /// <summary>
    /// Written by the loop that Start launches on a pool thread and read by the test thread at the
    /// same time, hence a concurrent queue.
    /// </summary>
    private readonly ConcurrentQueue<IIxrarenModel> _messages = new();
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;

    public async Task InitializeAsync()
    {
        // Points the module's data path at a new temporary directory before the container is
        // built, so each test instance starts from an empty directory.
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        // Port 0 lets the system choose a free port, which the tests then read back through
        // _server.Port.
        await _server.Start(0);
        // Only the module switch and the channel capacity are configured here; the server address
        // and credentials reach the driver later, through the root's settings in Start.
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.protege:Enabled"] = "true",
            ["IxrarenChannel:ChannelCapacity"] = "10000",
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        // Core services, then the driver library, then the module go into one collection, so the
        // module's controller can be found through IDriverContext.
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new ProtegeDI().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        // The controller is looked up by its owner type, the type of the root unit that Start
        // activates.
        _driver = context.GetDeviceControllerByOwner("PROTEGE_ROOT");
    }

    public async Task DisposeAsync()
    {
        // Cancelling first ends the reader loop before the driver and container are torn down; the
        // server stops last, once nothing uses it.
        _cts.Cancel();
        _driver.Dispose();
        await _provider.DisposeAsync();
        await _server.Stop();
    }

    private string Url(int port) => $"http://127.0.0.1:{port}/ProtegeGXSOAPService/service.svc";

    /// <summary>
    /// The password parameter lets a test send a password the server rejects. The task from
    /// PostInitialize is discarded so the test goes on while the connection is made, and the root's
    /// CONNECT or DISCONNECT state then shows the outcome.
    /// </summary>
    private async Task Start(string url, string password = "secret")
    {
        var bus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        // Each test gets its own bus, and its messages stay in _messages for the whole test, so
        // later searches also see earlier messages.
        _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_cts.Token)) _messages.Enqueue(m); });
        var settings = new IxrarenSettings<object>(new Dictionary<string, object>
        {
            ["ip_server"] = url, ["login_protege"] = "admin", ["password"] = password,
        });
        await _driver.Activate(Root, bus, settings, _cts.Token);
        _ = _driver.PostInitialize(Root).AsTask();
    }

    private async Task<string[]> Download()
    {
        // Downloading needs a live connection, so this waits for CONNECT first.
        await WaitStates(Root, "CONNECT");
        var units = new List<string>();
        await foreach (var (_, unit) in _driver.DownloadConfiguration(Root, _cts.Token))
            units.Add(unit.Uid);
        // As the host does, the connection starts anew on the downloaded units.
        _ = _driver.PostInitialize(Root).AsTask();
        // Returning only after a door shows a state proves that states are flowing for the
        // downloaded units.
        await WaitStates(Door, "PROTEGE_DOOR_1_0");
        // Distinct makes the result a set of uids, so callers compare which units appeared and not
        // how often each was yielded.
        return units.Distinct().ToArray();
    }

    /// <summary>
    /// Searches single IEvent messages and the collections inside batched IEvents messages. It
    /// matches id and uid and, when a description is given, that too. The whole queue is scanned
    /// again each round, so an event published before the call is also found.
    /// </summary>
    private async Task<IEvent> WaitEvent(string id, string uid, string? description = null)
    {
        // 600 rounds 100 ms apart allow about a minute before TimeoutException.
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (_messages.OfType<IEvent>().Concat(_messages.OfType<IEvents>().SelectMany(e => e.EventCollection))
                    .FirstOrDefault(e => e.Id == id && e.Uid == uid && (description is null || e.Description == description)) is { } found)
                return found;
        throw new TimeoutException($"{id} on {uid}");
    }

    /// <summary>
    /// Succeeds once the root is active, the unit exists and its state ids include every requested
    /// id; other states may be present as well.
    /// </summary>
    private async Task WaitStates(string uid, params string[] states)
    {
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (_driver.Uids.Contains(Root) && await _driver.GetElement(uid) is not null
                && (await _driver.GetCurrentStates(uid)).Select(s => s.Id).ToHashSet().IsSupersetOf(states))
                return;
        throw new TimeoutException($"{string.Join(",", states)} on {uid}");
    }

    [Fact]
    public async Task Download_turns_the_sites_controllers_and_devices_into_units_whose_states_follow_the_server()
    {
        await Start(Url(_server.Port));
        var units = await Download();
        // Both sides are ordered, so download order does not matter, but the exact set of uids
        // must match, including the gaps in the indexes.
        Assert.Equal(new[]
        {
            Root, Root + "/PROTEGE_SITE.0", Controller, Controller + "/PROTEGE_INPUT.0", Controller + "/PROTEGE_INPUT.1",
            Controller + "/PROTEGE_OUTPUT.0", Controller + "/PROTEGE_OUTPUT.2", Door, Controller + "/PROTEGE_DOOR.3",
            Controller + "/PROTEGE_AREA.0", Controller + "/PROTEGE_TROUBLE_INPUT.0",
        }.Order(), units.Order());
        var door = (await _driver.GetElement(Door))!;
        // Property values may come back boxed as any integer width, which is why Convert is used
        // instead of a cast.
        Assert.Contains(door.Properties, p => p.Id == "id_device" && Convert.ToInt64(p.Value) == 1);
        Assert.Contains(door.Properties, p => p.Id == "type_device" && Convert.ToInt32(p.Value) == 1);
        // State ids read TYPE_slot_value: a door has three slots and an area two, all at value 0
        // after the download.
        await WaitStates(Door, "PROTEGE_DOOR_1_0", "PROTEGE_DOOR_2_0", "PROTEGE_DOOR_3_0");
        await WaitStates(Controller + "/PROTEGE_AREA.0", "PROTEGE_AREA_1_0", "PROTEGE_AREA_2_0");
    }

    [Fact]
    public async Task The_servers_states_and_event_log_reach_the_module_stream()
    {
        await Start(Url(_server.Port));
        await Download();
        // After this server-side change the door's slot 2 must read 1, both among its current
        // states and as a published event.
        _server.Set(1, 1, true);
        await WaitStates(Door, "PROTEGE_DOOR_2_1");
        await WaitEvent("PROTEGE_DOOR_2_1", Door);
        // The log's entries come as information on their site, each once.
        _server.AddEvent("Guard tour started");
        await WaitEvent("SYS_INFO", Root + "/PROTEGE_SITE.0", "Guard tour started");
        _server.AddEvent("Guard tour ended");
        await WaitEvent("SYS_INFO", Root + "/PROTEGE_SITE.0", "Guard tour ended");
        // Assert.Single proves the first log entry was not raised again when the second was read,
        // so the read position moves past entries already sent.
        Assert.Single(_messages.OfType<IEvents>().SelectMany(e => e.EventCollection), e => e.Description == "Guard tour started");
    }

    [Fact]
    public async Task Actions_command_the_devices_and_their_state_is_read_back()
    {
        await Start(Url(_server.Port));
        await Download();
        var done = await _driver.PerformAction(new IxrarenAction(Controller + "/PROTEGE_AREA.0", "AREA_3", null!), _cts.Token);
        // PerformAction answers with an event; its SYS_INFO description reports the outcome.
        Assert.Equal(("SYS_INFO", "Action done"), (done.Id, ((IEvent)done).Description));
        await WaitStates(Controller + "/PROTEGE_AREA.0", "PROTEGE_AREA_1_1");
        // An unbypassed input that opens alarms the armed area.
        _server.Set(4, 1, true);
        // Slot 1 keeps the armed value while slot 2 turns to 1.
        await WaitStates(Controller + "/PROTEGE_AREA.0", "PROTEGE_AREA_1_1", "PROTEGE_AREA_2_1");
        await _driver.PerformAction(new IxrarenAction(Controller + "/PROTEGE_INPUT.1", "INPUT_1", null!), _cts.Token);
        await WaitStates(Controller + "/PROTEGE_INPUT.1", "PROTEGE_INPUT_2_1");
        await _driver.PerformAction(new IxrarenAction(Controller + "/PROTEGE_OUTPUT.0", "OUTPUT_1", null!), _cts.Token);
        await WaitStates(Controller + "/PROTEGE_OUTPUT.0", "PROTEGE_OUTPUT_1_1");
        // An unlocked door locks again on its own.
        await _driver.PerformAction(new IxrarenAction(Door, "DOOR_1", null!), _cts.Token);
        await WaitEvent("PROTEGE_DOOR_1_1", Door);
        // The unlock is checked through events, not current states, because the door locks again
        // on its own and the unlocked state may already be gone when states are polled.
        await WaitEvent("PROTEGE_DOOR_1_0", Door);
        // An operation the server refuses fails; an action id of another form is not found.
        var refused = await _driver.PerformAction(new IxrarenAction(Door, "DOOR_9", null!), _cts.Token);
        Assert.Equal("Action failed", ((IEvent)refused).Description);
        var unknown = await _driver.PerformAction(new IxrarenAction(Door, "DOOR_OPEN_1", null!), _cts.Token);
        Assert.Equal("Action not found", ((IEvent)unknown).Description);
        // A valid area action sent to a site unit is not found either, so an action only resolves
        // on a unit of the type it belongs to.
        unknown = await _driver.PerformAction(new IxrarenAction(Root + "/PROTEGE_SITE.0", "AREA_3", null!), _cts.Token);
        Assert.Equal("Action not found", ((IEvent)unknown).Description);
    }

    [Fact]
    public async Task Changed_settings_connect_to_the_server_they_name()
    {
        // The socket is bound but never listens, which holds a port on which connections are
        // refused.
        using var socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        socket.Bind(new IPEndPoint(IPAddress.Loopback, 0));
        await Start(Url(((IPEndPoint)socket.LocalEndPoint!).Port));
        await WaitStates(Root, "DISCONNECT");
        // Without a connection the download throws instead of yielding nothing.
        await Assert.ThrowsAnyAsync<Exception>(async () => { await foreach (var _ in _driver.DownloadConfiguration(Root, _cts.Token)) { } });
        var settings = new IxrarenSettings<object>(new Dictionary<string, object>
        {
            ["ip_server"] = Url(_server.Port), ["login_protege"] = "admin", ["password"] = "secret",
        });
        // ApplySettings alone moves the root to the new server; no second Activate is needed.
        await _driver.ApplySettings(Root, settings, _cts.Token);
        await WaitStates(Root, "CONNECT");
    }

    [Fact]
    public async Task A_wrong_password_never_connects()
    {
        await Start(Url(_server.Port), "wrong");
        await WaitStates(Root, "DISCONNECT");
        await Assert.ThrowsAnyAsync<Exception>(async () => { await foreach (var _ in _driver.DownloadConfiguration(Root, _cts.Token)) { } });
        // Checked after the failed download, this shows CONNECT never appeared, not just that
        // DISCONNECT did.
        Assert.DoesNotContain(await _driver.GetCurrentStates(Root), s => s.Id == "CONNECT");
    }
}
