/*
 * Brings up the Trezor2 driver with the host's dependency registration, activates it against an
 * AlarmServer on loopback and checks each job through IDeviceController. InitializeAsync builds
 * the provider, pumps the module's data bus into a queue on a background task and waits for the
 * root to report CONNECTED, so every test starts with a live session. Results are read in two
 * ways: states polled through GetCurrentStates, and events collected from the bus queue. Both are
 * checked through the minute-long Until loops. Test classes run one at a time because each setup
 * rewrites the process-wide NGP_IXRAREN_DATA_PATH variable.
 */
using System.Collections.Concurrent;
using dralaria.driver.trezor2.module.services;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace dralaria.driver.trezor2.tests;

/// <summary>
/// Each job through the module joined as the host joins it and activated against the alarm server
/// stand-in on 127.0.0.1 (circle 1 with device 1, ports 1 and 2, and device 2, port 1).
/// </summary>
public class Trezor2JobsTests : IAsyncLifetime
{
    /// <summary>
    /// Unit uids are paths in which each child appends /TYPE.index to its parent's uid, so Port is
    /// port 0 of device 0 of circle 0.
    /// </summary>
    private const string Root = "trezor2-1";
    private const string Circle = Root + "/AX_TREZOR2_CIRCLE.0";
    private const string Device = Circle + "/AX_TREZOR2_DEVICE.0";
    private const string Port = Device + "/AX_TREZOR2_PORT.0";
    /// <summary>
    /// These credentials must match the username and password sent in Activate, or the wait for
    /// CONNECTED in setup times out.
    /// </summary>
    private readonly AlarmServer _server = new("admin", "secret");
    /// <summary>
    /// Filled by the background reader started in InitializeAsync while test code enumerates it in
    /// Raised, hence a concurrent queue.
    /// </summary>
    private readonly ConcurrentQueue<IIxrarenModel> _bus = new();
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;

    public async Task InitializeAsync()
    {
        // The returned port becomes part of the address setting passed to Activate.
        var port = await _server.StartAsync(0);
        // Each fixture gets a fresh temporary directory under this process-wide variable, so
        // fixtures never share one directory.
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        // Without the Enabled key under dralaria.driver.trezor2, Trezor2Di registers nothing, as
        // the last test shows.
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.trezor2:Enabled"] = "true",
            ["IxrarenChannel:ChannelCapacity"] = "10000"
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new Trezor2Di().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        _driver = context.GetDeviceControllerByOwner("AX_TREZOR2");
        var dataBus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        // Drains the data bus for the whole fixture with no cancellation and is never awaited.
        // Every model is kept, so a test can look for an event after it was published.
        _ = Task.Run(async () => { await foreach (var m in dataBus.ReadAll(default)) _bus.Enqueue(m); });
        // Activate binds the root uid to this bus and to the server's address and credentials.
        // PostInitialize is then started without being awaited; the CONNECTED wait below is what
        // holds setup back.
        await _driver.Activate(Root, dataBus, Settings(("address", $"http://127.0.0.1:{port}"), ("username", "admin"), ("password", "secret")), default);
        _ = _driver.PostInitialize(Root).AsTask();
        await Until(() => States(Root), "CONNECTED");
    }

    public async Task DisposeAsync()
    {
        // The controller is disposed before the provider that created it.
        _driver.Dispose();
        await _provider.DisposeAsync();
    }

    /// <summary>
    /// Duplicate keys make ToDictionary throw. No pairs gives empty settings, which is how Perform
    /// sends actions.
    /// </summary>
    private static ISettings Settings(params (string Key, object Value)[] values) =>
        values.ToDictionary(v => v.Key, v => v.Value).CreateSettings();

    private async Task<string[]> States(string uid) => (await _driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray();

    /// <summary>
    /// The driver reads the server's events every five seconds, so a condition gets a minute.
    /// </summary>
    private static async Task Until(Func<Task<string[]>> states, string state, bool present = true)
    {
        // Polls every 100 ms, up to 600 times (about a minute), until the state's presence equals
        // present. Passing present = false waits for the state to go away. The final assertion
        // reads the states again, so a timeout fails with the real result.
        for (var i = 0; i < 600 && (await states()).Contains(state) != present; i++)
            await Task.Delay(100);
        Assert.Equal(present, (await states()).Contains(state));
    }

    private static async Task Until(Func<bool> done)
    {
        for (var i = 0; i < 600 && !done(); i++)
            await Task.Delay(100);
        Assert.True(done());
    }

    /// <summary>
    /// Searches every event seen since setup, matching both the event id and the unit uid.
    /// </summary>
    private bool Raised(string id, string uid) => _bus.OfType<IEvent>().Any(e => e.Id == id && e.Uid == uid);

    /// <summary>
    /// Item2 of each downloaded pair is the unit. The uids are de-duplicated and sorted, so tests
    /// compare sets of units rather than the order of the stream.
    /// </summary>
    private async Task<string[]> Download() =>
        (await _driver.DownloadConfiguration(Root, default).ToArrayAsync()).Select(u => u.Item2.Uid).Distinct().Order().ToArray();

    /// <summary>
    /// The reply is cast to IEvent, so a reply of any other message type throws
    /// InvalidCastException.
    /// </summary>
    private async Task<IEvent> Perform(string uid, string action) =>
        (IEvent)await _driver.PerformAction(new IxrarenAction(uid, action, Settings()), default);

    [Fact]
    public async Task Host_lists_the_unit_types_and_downloads_the_scheme()
    {
        Assert.Equal("AX_TREZOR2_CIRCLE", Assert.Single(await _driver.GetElementFactories(Root)).InternalType);
        Assert.Contains("address", (await _driver.GetElement(Root))!.Properties.Select(p => p.Id));
        // The expected list is depth first: root, circle, device 0 with ports 0 and 1, then device
        // 1 with its single port 0.
        Assert.Equal([Root, Circle, Device, Port, Device + "/AX_TREZOR2_PORT.1", Circle + "/AX_TREZOR2_DEVICE.1", Circle + "/AX_TREZOR2_DEVICE.1/AX_TREZOR2_PORT.0"],
            (await Download()).OrderBy(u => u.Replace("DEVICE.1", "DEVICE.9")));
        // Right after the download, circles and ports report NORMAL and devices CONNECTED.
        Assert.Contains("NORMAL", await States(Circle));
        Assert.Contains("NORMAL", await States(Port));
        Assert.Contains("CONNECTED", await States(Device));
    }

    [Fact]
    public async Task Server_events_set_states_light_the_ancestors_and_reach_the_module_stream()
    {
        await Download();
        // Server numbers start at 1 and unit indexes at 0. Circle "1", device 1, port 1 therefore
        // lands on CIRCLE.0/DEVICE.0/PORT.0, which is Port.
        _server.Raise("alarm", "1", 1, 1);
        await Until(() => States(Port), "ALARM");
        await Until(() => Raised("ALARM", Port));
        // An alarm on a port also sets ALARM on its device and on its circle.
        Assert.Contains("ALARM", await States(Device));
        Assert.Contains("ALARM", await States(Circle));
        // The alarm is latched: the port's return to normal does not clear it.
        _server.Raise("normal", "1", 1, 1);
        await Until(() => Raised("NORMAL", Port));
        Assert.Contains("ALARM", await States(Port));

        // With no port number the event targets device 2, which is DEVICE.1. Both its port and the
        // device itself become DISCONNECTED.
        _server.Raise("missing", "1", 2);
        await Until(() => States(Circle + "/AX_TREZOR2_DEVICE.1/AX_TREZOR2_PORT.0"), "DISCONNECTED");
        Assert.Contains("DISCONNECTED", await States(Circle + "/AX_TREZOR2_DEVICE.1"));
    }

    [Fact]
    public async Task Actions_arm_disarm_handle_alarms_and_switch_devices_on_the_server()
    {
        await Download();
        _server.Raise("alarm", "1", 1, 1);
        await Until(() => States(Port), "ALARM");
        // HANDLE_ALARM on the device clears ALARM from its port and from the circle above.
        Assert.Equal("EVENT_ACTION_COMPLETED", (await Perform(Device, "HANDLE_ALARM")).Id);
        Assert.DoesNotContain("ALARM", await States(Port));
        Assert.DoesNotContain("ALARM", await States(Circle));
        // Handling the alarm leaves a unit with tamper and a fault still active out of NORMAL.
        _server.Raise("tamper", "1", 2);
        // Tamper is raised on device 2 itself and the fault on its port 1, which is
        // DEVICE.1/PORT.0.
        _server.Raise("fault", "1", 2, 1);
        await Until(() => States(Circle + "/AX_TREZOR2_DEVICE.1"), "FAULT");
        Assert.Equal("EVENT_ACTION_COMPLETED", (await Perform(Circle + "/AX_TREZOR2_DEVICE.1", "HANDLE_ALARM")).Id);
        Assert.DoesNotContain("NORMAL", await States(Circle + "/AX_TREZOR2_DEVICE.1"));

        // OFF is present as soon as DISABLE returns. The matching bus event is waited for
        // separately.
        Assert.Equal("EVENT_ACTION_COMPLETED", (await Perform(Device, "DISABLE")).Id);
        Assert.Contains("OFF", await States(Device));
        await Until(() => Raised("OFF", Device));
        Assert.Equal("EVENT_ACTION_COMPLETED", (await Perform(Device, "ENABLE")).Id);
        Assert.DoesNotContain("OFF", await States(Device));

        Assert.Equal("EVENT_ACTION_COMPLETED", (await Perform(Device, "DISARM")).Id);
        // DISARM on the device is seen on its port.
        Assert.Contains("DISARM", await States(Port));
        // An alarm on a disarmed port is not raised, and a disarmed unit's alarm cannot be handled.
        _server.Raise("alarm", "1", 1, 1);
        _server.Raise("fault", "1", 1, 2);
        // The FAULT on port 2 of device 1 (PORT.1) is raised after the alarm. Once its event
        // arrives, the alarm before it has had its turn, and the missing ALARM state is
        // meaningful.
        await Until(() => Raised("FAULT", Device + "/AX_TREZOR2_PORT.1"));
        Assert.DoesNotContain("ALARM", await States(Port));
        var refused = await Perform(Port, "HANDLE_ALARM");
        Assert.Equal(("EVENT_ACTION_FAILED", "A disarmed unit's alarm cannot be handled"), (refused.Id, refused.Description));
        // An unsupported command returns a reply with a description instead of throwing.
        Assert.Equal("The command OPEN is not implemented", (await Perform(Port, "OPEN")).Description);
        // Arming the root arms the whole tree below it.
        Assert.Equal("EVENT_ACTION_COMPLETED", (await Perform(Root, "ARM")).Id);
        Assert.Contains("ARM", await States(Port));
        // ARM replaces DISARM, and does not sit beside it.
        Assert.DoesNotContain("DISARM", await States(Port));
    }

    [Fact]
    public async Task Settings_move_the_driver_to_another_server()
    {
        await Download();
        var other = new AlarmServer("operator", "other");
        var port = await other.StartAsync(0);
        // The new address and both credentials are applied together. The TAMPER state can only
        // come from the second server, because the first one raised nothing.
        await _driver.ApplySettings(Root, Settings(("address", $"http://127.0.0.1:{port}"), ("username", "operator"), ("password", "other")), default);
        other.Raise("tamper", "1", 1);
        await Until(() => States(Device), "TAMPER");
    }

    [Fact]
    public async Task A_wrong_password_disconnects_and_the_download_fails()
    {
        // Only the password is changed, and it no longer matches the server's.
        await _driver.ApplySettings(Root, Settings(("password", "wrong")), default);
        await Until(() => States(Root), "DISCONNECTED");
        await Until(() => Raised("DISCONNECTED", Root));
        // Download is passed as a method group. Its CoreException message must name the scheme
        // request.
        var error = await Assert.ThrowsAsync<CoreException>(Download);
        Assert.Contains("Failed to get scheme", error.Message);
    }

    [Fact]
    public void Module_registers_nothing_without_its_settings_section()
    {
        var services = new ServiceCollection();
        // An empty configuration has no dralaria.driver.trezor2 section, so ConfigureServices adds
        // no registrations.
        new Trezor2Di().ConfigureServices(services, new ConfigurationBuilder().Build());
        Assert.Empty(services);
    }
}
