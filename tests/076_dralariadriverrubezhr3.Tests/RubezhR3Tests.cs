/*
 * Runs the fire panel module against PanelServer, an HTTP server on a loopback port whose device
 * and zone states and journal records the tests set directly. Setup registers services as the host
 * does, creates the data folder's database once, activates the root with the server's address and
 * port, starts PostInitialize without awaiting it, and blocks until the root reports CONNECTED. A
 * background reader copies every bus message into a queue, and Events flattens both single events
 * and batches from it for one unit. Every test starts from a connected root; the converter test
 * works only on an in-memory Config.
 */
using System.Collections.Concurrent;
using dralaria.driver.rubezh_r3.module.api.models;
using dralaria.driver.rubezh_r3.module.api.transport;
using dralaria.driver.rubezh_r3.module.models;
using dralaria.driver.rubezh_r3.module.models.converters;
using dralaria.driver.rubezh_r3.module.services;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;

namespace dralaria.driver.rubezh_r3.tests;

/// <summary>
/// Joins the module as the host does and drives it against the fire panel server stand-in on 127.0.0.1.
/// </summary>
public sealed class RubezhR3Tests : IAsyncLifetime
{
    /// <summary>
    /// Root uid; downloaded unit uids are paths below it, with each level named by its type
    /// followed by a dot and an index.
    /// </summary>
    private const string Root = "r3-1";
    /// <summary>
    /// Path of loop 0 under controller 0 of channel 0, the parent of the sensor and relay used by
    /// several tests.
    /// </summary>
    private const string Loop1 = Root + "/AX_RUBEZH_R3_CHANNEL.0/AX_RUBEZH_R3_CHANNEL_CONTROLLER.0/AX_RUBEZH_R3_CHANNEL_CONTROLLER_LOOP.0";
    /// <summary>
    /// Created with the test class, and xUnit creates a new instance for every test, so each test
    /// gets its own server and port.
    /// </summary>
    private readonly PanelServer _server = new();
    private readonly ConcurrentQueue<IIxrarenModel> _bus = new();
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;
    private int _port;

    public async Task InitializeAsync()
    {
        // Starting on port 0 lets the server take a free port, and StartAsync hands back the one
        // it took.
        _port = await _server.StartAsync(0);
        // A fresh temporary folder per test, set before the services are built.
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.rubezh_r3:Enabled"] = "true",
            ["IxrarenChannel:ChannelCapacity"] = "10000"
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new RubezhR3Di().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        // The data folder's database exists before the poll and a download open it together, as it does in a running host.
        _provider.GetRequiredService<IDbContextFactory<RybezhContext>>().CreateDbContext().Dispose();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        _driver = context.GetDeviceControllerByOwner("AX_RUBEZH_R3");
        var dataBus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        // Reads with no token, and its task is discarded; the queue belongs to this test's
        // instance.
        _ = Task.Run(async () => { await foreach (var m in dataBus.ReadAll(default)) _bus.Enqueue(m); });
        await _driver.Activate(Root, dataBus, Settings(("address", "127.0.0.1"), ("port", _port)), default);
        // PostInitialize is started but not awaited; setup waits for CONNECTED instead, polling
        // for up to about a minute.
        _ = _driver.PostInitialize(Root).AsTask();
        await Until(() => States(Root), "CONNECTED");
    }

    public async Task DisposeAsync()
    {
        _driver.Dispose();
        await _provider.DisposeAsync();
    }

    /// <summary>
    /// Turns key and value pairs into settings; with no pairs it gives the empty settings that Act
    /// sends.
    /// </summary>
    private static ISettings Settings(params (string Key, object Value)[] values) =>
        values.ToDictionary(v => v.Key, v => v.Value).CreateSettings();

    private async Task<string[]> States(string uid) => (await _driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray();

    /// <summary>
    /// Polls every 100 ms, at most 600 times, until the state's presence equals present, then
    /// checks once more so that a timeout fails as an assertion rather than as an exception.
    /// </summary>
    private static async Task Until(Func<Task<string[]>> states, string state, bool present = true)
    {
        for (var i = 0; i < 600 && (await states()).Contains(state) != present; i++)
            await Task.Delay(100);
        Assert.Equal(present, (await states()).Contains(state));
    }

    private static async Task Until(Func<bool> condition)
    {
        for (var i = 0; i < 600 && !condition(); i++)
            await Task.Delay(100);
        Assert.True(condition());
    }

    /// <summary>
    /// Batches of events are flattened and every other message type is dropped; enumerating a
    /// ConcurrentQueue walks a snapshot, so this can run while the reader is still appending.
    /// </summary>
    private IEnumerable<IEvent> Events(string uid) => _bus
        .SelectMany(m => m is IEvents events ? events.EventCollection : m is IEvent e ? [e] : [])
        .Where(e => e.Uid == uid);

    /// <summary>
    /// Only the uids are kept; the first item of each tuple is ignored.
    /// </summary>
    private async Task<string[]> Download() =>
        (await _driver.DownloadConfiguration(Root, default).ToListAsync()).Select(x => x.Item2.Uid).ToArray();

    private Task<IMessage> Act(string uid, string id) => _driver.PerformAction(new IxrarenAction(uid, id, Settings()), default);

    [Fact]
    public async Task Host_lists_the_unit_types_of_the_module()
    {
        // The order of the factory types is asserted, not just which types are present.
        Assert.Equal(["AX_RUBEZH_R3_CHANNEL", "AX_RUBEZH_R3_USB_CONTROLLER", "AX_RUBEZH_R3_CONTROLLER", "AX_RUBEZH_R3_LOOP", "AX_RUBEZH_R3_AREA"],
            (await _driver.GetElementFactories(Root)).Select(f => f.InternalType));
        // The root unit's properties must come in exactly this order.
        Assert.Equal(["address", "port", "client_port"], (await _driver.GetElement(Root))!.Properties.Select(p => p.Id));
    }

    [Fact]
    public async Task Download_builds_the_device_tree_with_corrected_types_and_the_zones()
    {
        // The expected paths cover a sensor and a relay in the channel controller's loop, a relay
        // on that controller, a sensor in a USB controller's loop, a sensor on a plain controller,
        // a loop and an area, each at the index the server's configuration gives it.
        var units = await Download();
        Assert.Contains(Loop1 + "/AX_RUBEZH_R3_CHANNEL_CONTROLLER_LOOP_SENSOR.1", units);
        Assert.Contains(Loop1 + "/AX_RUBEZH_R3_CHANNEL_CONTROLLER_LOOP_RELAY.2", units);
        Assert.Contains(Root + "/AX_RUBEZH_R3_CHANNEL.0/AX_RUBEZH_R3_CHANNEL_CONTROLLER.0/AX_RUBEZH_R3_CHANNEL_CONTROLLER_RELAY.1", units);
        Assert.Contains(Root + "/AX_RUBEZH_R3_USB_CONTROLLER.1/AX_RUBEZH_R3_USB_CONTROLLER_LOOP.0/AX_RUBEZH_R3_USB_CONTROLLER_LOOP_SENSOR.0", units);
        Assert.Contains(Root + "/AX_RUBEZH_R3_CONTROLLER.2/AX_RUBEZH_R3_CONTROLLER_SENSOR.0", units);
        Assert.Contains(Root + "/AX_RUBEZH_R3_LOOP.3", units);
        Assert.Contains(Root + "/AX_RUBEZH_R3_AREA.5", units);
    }

    [Fact]
    public async Task Panel_states_and_journal_reach_the_stream()
    {
        // The download comes first so that the sensor and area units exist before their states are
        // polled.
        await Download();
        var sensor = Loop1 + "/AX_RUBEZH_R3_CHANNEL_CONTROLLER_LOOP_SENSOR.0";
        await Until(() => States(sensor), "DEFAULT_STATE");
        // Device 4 on the server is the sensor at index 0 of Loop1, and its fire also shows on
        // area 4; the SYS_INFO description is built from the kind, the number and the state,
        // giving "dev 4: FIRE".
        _server.Set("dev", 4, "FIRE");
        await Until(() => States(sensor), "FIRE");
        await Until(() => States(Root + "/AX_RUBEZH_R3_AREA.4"), "FIRE");
        await Until(() => Events(sensor).Any(e => e.Id == "FIRE"));
        await Until(() => Events(sensor).Any(e => e.Id == "SYS_INFO" && e.Description == "dev 4: FIRE"));
        // The journal record must reach the stream as an event on the root unit, and it is matched
        // by its text alone.
        _server.Journal("Power restored", "", "0");
        await Until(() => Events(Root).Any(e => e.Description == "Power restored"));
        // Setting null clears the device, which returns to DEFAULT_STATE.
        _server.Set("dev", 4, null);
        await Until(() => States(sensor), "DEFAULT_STATE");
    }

    [Fact]
    public async Task Actions_change_the_panel_and_their_results_come_back()
    {
        await Download();
        var relay = Loop1 + "/AX_RUBEZH_R3_CHANNEL_CONTROLLER_LOOP_RELAY.2";
        // The result's description carries the panel's reply to the run command.
        Assert.Equal("Run: completed", (await Act(relay, "AX_RUBEZH_R3_RUN_DEVICE")).Description);
        await Until(() => States(relay), "ON");
        // Area 5 is put on guard; device 5 going to fire then shows on that area, and a reset sent
        // to the root brings the area back to GUARD.
        await Act(Root + "/AX_RUBEZH_R3_AREA.5", "AX_RUBEZH_R3_SET_GUARD_ZONE");
        await Until(() => States(Root + "/AX_RUBEZH_R3_AREA.5"), "GUARD");
        _server.Set("dev", 5, "FIRE");
        await Until(() => States(Root + "/AX_RUBEZH_R3_AREA.5"), "FIRE");
        await Act(Root, "AX_RUBEZH_R3_RESET_FIRE");
        await Until(() => States(Root + "/AX_RUBEZH_R3_AREA.5"), "GUARD");
        // A sensor's class lists no Run command, so nothing is sent.
        Assert.Equal("The action is not supported", (await Act(Loop1 + "/AX_RUBEZH_R3_CHANNEL_CONTROLLER_LOOP_SENSOR.0", "AX_RUBEZH_R3_RUN_DEVICE")).Description);
    }

    [Fact]
    public async Task Unreachable_server_disconnects_and_new_settings_reconnect()
    {
        // Port 1 is not the server's port, so the connection fails; the root goes DISCONNECTED and
        // raises that as an event on itself.
        await _driver.ApplySettings(Root, Settings(("port", 1)), default);
        await Until(() => States(Root), "DISCONNECTED");
        Assert.Contains(Events(Root), e => e.Id == "DISCONNECTED");
        await _driver.ApplySettings(Root, Settings(("port", _port)), default);
        await Until(() => States(Root), "CONNECTED");
    }

    [Fact]
    public async Task States_found_at_connect_are_raised_once()
    {
        await Download();
        await _driver.ApplySettings(Root, Settings(("port", 1)), default);
        await Until(() => States(Root), "DISCONNECTED");
        // The fire is set while the link is down, so it can only be seen by the reconnect.
        _server.Set("dev", 4, "FIRE");
        await _driver.ApplySettings(Root, Settings(("port", _port)), default);
        await Until(() => States(Root), "CONNECTED");
        // Only a poll sees this, and the same pass would raise the sensor's fire again.
        _server.Set("zone", 2, "GUARD");
        // A GUARD event on area 5 proves that a poll has run after the reconnect.
        await Until(() => Events(Root + "/AX_RUBEZH_R3_AREA.5").Any(e => e.Id == "GUARD"));
        // Exactly one FIRE may be on the sensor, counting both the one raised at connect and
        // anything raised by later polls.
        Assert.Single(Events(Loop1 + "/AX_RUBEZH_R3_CHANNEL_CONTROLLER_LOOP_SENSOR.0"), e => e.Id == "FIRE");
    }

    [Fact]
    public async Task Client_reads_a_refused_command_and_an_empty_journal()
    {
        // Talks to the server directly, with no driver in between; the client is disposed when the
        // test ends.
        using var client = new RubezhClient(NullLogger<RubezhClient>.Instance, new HttpClient(), $"http://127.0.0.1:{_port}");
        // The command on zone 9 must come back as status 400 with empty data and a non-empty error
        // message.
        var refused = await client.SendCommand(new StringContent("Zone:Guard:Set:9"), default);
        Assert.Equal((400, ""), (refused.StatusCode, refused.Data));
        Assert.NotEmpty(refused.ErrorMessage);
        // Reading from the last event id onward gives no events, since this test journals nothing.
        Assert.Empty((await client.GetEvents(await client.GetLastEventsId(default), default)).Event);
    }

    [Fact]
    public void Converter_corrects_types_below_channels_and_drops_unknown_classes()
    {
        // Drv maps each Idx to a class id, and devices name their class by that Idx; class 3 has
        // an unknown id, and class 9 is not listed at all.
        var config = new Config
        {
            Drv = [new() { Idx = 1, Id = "04804559-2905-47DF-A40E-7DDB047C5C1E" }, new() { Idx = 2, Id = "CE7F4EB8-0C18-46A7-AE74-6B988A9B980E" },
                new() { Idx = 3, Id = "unknown" }],
            Dev = new Dev
            {
                Device = [new Dev { Drv = 1, Guid = "c", Device = [new Dev { Drv = 2, Guid = "p" }, new Dev { Drv = 1, Guid = "c2" }] },
                    new Dev { Drv = 3, Guid = "x" }, new Dev { Drv = 9, Guid = "y" }]
            },
            Zone = [new() { No = 7, Name = "Zone 7" }]
        };
        var internalConfig = config.ToInternalConfiguration(NullLogger.Instance);
        // Only the Drv 1 device at the top survives, typed as a channel; exactly one of its two
        // children is kept, typed as the channel's controller.
        var channel = Assert.Single(internalConfig.Devices);
        Assert.Equal("AX_RUBEZH_R3_CHANNEL", channel.InternalType);
        Assert.Equal("AX_RUBEZH_R3_CHANNEL_CONTROLLER", Assert.Single(channel.Devices).InternalType);
        // Zones pass through unchanged as a number and a name.
        Assert.Equal(new InternalZone(7, "Zone 7"), Assert.Single(internalConfig.Zones));
    }
}
