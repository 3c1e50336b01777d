/*
 * Runs the Strelec module end to end against a Panel object the test owns. The panel's exported
 * configuration is written to an XML file, which the module downloads into units. A TCP listener
 * on a loopback port hands each connection to a Link that answers for the panel. Each test
 * downloads a device, then points its segment at the listener through a settings change. It then
 * waits for link events and polled states, acts on units, and checks both the published events and
 * the panel's own fields. Messages from every download's data bus are gathered in one queue, which
 * the wait helpers poll for up to about a minute; the last test checks that the module registers
 * nothing without its settings section.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using dralaria.driver.strelec;
using dralaria.lib.core.module.containers;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using StrelecPanel;
using Unit = dralaria.primitives.dto.meta.Unit;

namespace dralaria.driver.strelec.tests;

/// <summary>
/// The module joined as the host joins it (its IDiModule on the core services, the controller found by
/// its service owner), driven through IDeviceController against the controller stand-in that the test
/// holds on 127.0.0.1.
/// </summary>
public class StrelecJobsTests : IAsyncLifetime
{
    const string Root = "dev1";
    readonly CancellationTokenSource _cts = new();
    /// <summary>
    /// connect sends the link password "secret" by default; the error test sends "wrong" to make
    /// the link fail.
    /// </summary>
    readonly Panel _panel = new("secret");
    /// <summary>
    /// Port 0 lets the OS pick a free loopback port, which port reads back once the listener has
    /// started.
    /// </summary>
    readonly TcpListener _listener = new(IPAddress.Loopback, 0);
    /// <summary>
    /// Drained only where a test clears it, so the helpers also see events published before they
    /// were called.
    /// </summary>
    readonly ConcurrentQueue<IIxrarenModel> _messages = new();
    /// <summary>
    /// Each test instance writes its export into its own temporary directory.
    /// </summary>
    readonly string _config = Path.Combine(Directory.CreateTempSubdirectory().FullName, "strelec.xml");
    ServiceProvider _provider = null!;
    IDeviceController _driver = null!;

    int port => ((IPEndPoint)_listener.LocalEndpoint).Port;

    public Task InitializeAsync()
    {
        // Points the data path at a fresh temporary directory for each test instance.
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        // Written before any download, so the config_path handed to the module names the panel's
        // current export.
        File.WriteAllText(_config, _panel.ExportConfiguration());
        _listener.Start();
        // Accept loop: each connection gets its own Link on the shared panel, runs until
        // cancellation and then disposes its client; cancelling _cts ends the accept inside this
        // discarded task.
        _ = Task.Run(async () =>
        {
            while (!_cts.IsCancellationRequested)
            {
                var client = await _listener.AcceptTcpClientAsync(_cts.Token);
                _ = Task.Run(async () => { using (client) await new Link(_panel, client.GetStream()).RunAsync(_cts.Token); });
            }
        });
        // The dralaria.driver.strelec section has to be present for the module to register, as the
        // last test shows for an empty configuration.
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.strelec:Enabled"] = "true",
            ["IxrarenChannel:ChannelCapacity"] = "10000",
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config);
        new StrelecDi().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        // The controller is resolved by its owner name, after the context UID is set.
        _driver = context.GetDeviceControllerByOwner("TALNEMEX");
        return Task.CompletedTask;
    }

    public async Task DisposeAsync()
    {
        // The driver is disposed before cancellation, the listener stops next, and the container
        // goes last.
        _driver.Dispose();
        _cts.Cancel();
        _listener.Stop();
        await _provider.DisposeAsync();
    }

    /// <summary>Creates the device on the exported configuration and downloads it into units.</summary>
    async Task<Unit> download(string config, string device = Root)
    {
        // Each call opens a new data bus with its own reader into the shared queue, so a test that
        // downloads twice collects messages from both devices.
        var bus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_cts.Token)) _messages.Enqueue(m); });
        // The only device setting is config_path; a path with no file behind it gives a device
        // with no units.
        await _driver.Activate(device, bus, new IxrarenSettings<object>(new Dictionary<string, object> { ["config_path"] = config }), _cts.Token);
        // PostInitialize is started unawaited both before and after the download.
        _ = _driver.PostInitialize(device).AsTask();
        Unit root = null!;
        // Only the last unit the download yields is kept as the root, and the tests read its child
        // units from it.
        await foreach (var (_, unit) in _driver.DownloadConfiguration(device, _cts.Token)) root = unit;
        _ = _driver.PostInitialize(device).AsTask();
        return root;
    }

    /// <summary>Points the segment at a controller (its TCP settings, user and code) as a settings change does.</summary>
    async Task<string> connect(int port, string password = "secret", string code = "1234")
    {
        // Only the type is given, and an empty name prefix matches any name, so the first segment
        // unit is used.
        var segment = await uid("TALNEMEX_SEGMENT");
        // The nested TCP settings carry the address, port and link password, while _user and
        // _password give the user number and code that the wrong-code test shows arming depends
        // on.
        await _driver.ApplySettings(segment, new IxrarenSettings<object>(new Dictionary<string, object>
        {
            ["_tcp_connection_settings"] = new IxrarenSettings<object>(new Dictionary<string, object>
            {
                ["_tcp_address"] = "127.0.0.1", ["_tcp_port"] = port, ["_tcp_password"] = password
            }),
            ["_user"] = 1, ["_password"] = code
        }), _cts.Token);
        return segment;
    }

    /// <summary>
    /// Matches on the id, the unit uid and an optional predicate, scanning the whole queue every
    /// 100 ms for about 60 s.
    /// </summary>
    async Task<IEvent> waitEvent(string id, string uid, Func<IEvent, bool>? match = null)
    {
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (_messages.OfType<IEvent>().FirstOrDefault(e => e.Id == id && e.Uid == uid && (match is null || match(e))) is { } e)
                return e;
        throw new TimeoutException(id);
    }

    /// <summary>
    /// Succeeds only when every wanted id is among the unit's current states; extra states are
    /// allowed, so waiting for AUTOMATICS_ON and ACTIVATE passes on a unit that holds both.
    /// </summary>
    async Task<string[]> waitStates(string uid, params string[] wanted)
    {
        string[] states = [];
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (wanted.All((states = (await _driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray()).Contains))
                return states;
        throw new TimeoutException(string.Join(",", states));
    }

    /// <summary>
    /// With the default empty prefix this returns the first unit of the type, since every name
    /// starts with an empty string.
    /// </summary>
    async Task<string> uid(string type, string name = "") =>
        (await _driver.GetElement(u => u.InternalType == type && u.Name.StartsWith(name)))!.Uid;

    /// <summary>
    /// Actions are sent with empty settings.
    /// </summary>
    Task<IMessage> act(string unit, string action) => _driver.PerformAction(new IxrarenAction(unit, action, new IxrarenSettings<object>()), _cts.Token);

    [Fact]
    public async Task The_exported_configuration_downloads_into_units_whose_states_come_once_the_segment_is_connected()
    {
        // The root's three children and the segment's seven, two partitions among them, come
        // straight from the panel's export.
        var root = await download(_config);

        Assert.Equal(["TALNEMEX_GLOBAL_GROUP_PART", "TALNEMEX_SEGMENT", "TALNEMEX_USER"], root.Units.Select(u => u.InternalType).Order());
        var segment = root.Units.Single(u => u.InternalType == "TALNEMEX_SEGMENT");
        Assert.Equal(["TALNEMEX_DEVICE", "TALNEMEX_GROUP_OUTPUTS", "TALNEMEX_LOCAL_GROUP_PART", "TALNEMEX_LOCAL_USER", "TALNEMEX_PARTITION", "TALNEMEX_PARTITION", "TALNEMEX_RROP_I"],
            segment.Units.Select(u => u.InternalType).Order());
        // The radio channel is the only child of the RROP_I unit, and its devices are told apart
        // by the first word of their display names.
        var channel = segment.Units.Single(u => u.InternalType == "TALNEMEX_RROP_I").Units.Single();
        Assert.Equal(["Door", "Siren", "Smoke", "Window"], channel.Units.Select(u => u.DisplayName.Split(' ')[0]).Order());

        // NORMAL_LINK on the segment shows that the module has connected, and the unit states
        // below only arrive after that.
        await waitEvent("NORMAL_LINK", await connect(port));
        await waitStates(await uid("TALNEMEX_PARTITION", "Hall"), "NORMAL");
        await waitStates(await uid("TALNEMEX_GROUP_OUTPUTS"), "AUTOMATICS_ON");
        await waitStates(await uid("TALNEMEX_RADIO_DEVICE", "Door"), "NORMAL");
        await waitStates(await uid("TALNEMEX_GLOBAL_GROUP_PART"), "NORMAL");
    }

    [Fact]
    public async Task The_relays_of_a_radio_channel_and_of_an_IO_device_download_as_relays()
    {
        // A copy of the export gets two elements inserted before the closing Elements tag: one
        // under the element with id 4, and one under that new element.
        var config = Path.Combine(Path.GetDirectoryName(_config)!, "io.xml");
        File.WriteAllText(config, _panel.ExportConfiguration().Replace("</Elements>",
            "<Element Id=\"000000c8-0000-0000-0000-000000000000\" ParentId=\"00000004-0000-0000-0000-000000000000\" NodeType=\"70\" Address=\"8\" LAddress=\"1\" />" +
            "<Element Id=\"000000c9-0000-0000-0000-000000000000\" ParentId=\"000000c8-0000-0000-0000-000000000000\" NodeType=\"115\" Address=\"8\" LAddress=\"2\" /></Elements>"));
        var segment = (await download(config)).Units.Single(u => u.InternalType == "TALNEMEX_SEGMENT");

        // The relays come from the IO device's children and from the radio relays among the
        // channel's devices.
        var relays = segment.Units.Single(u => u.InternalType == "TALNEMEX_IO_DEVICE").Units
            .Concat(segment.Units.Single(u => u.InternalType == "TALNEMEX_RROP_I").Units.Single().Units.Where(u => u.InternalType == "TALNEMEX_RROP_RADIO_RELAY"));
        // Both kinds must download with the shared relay unit type.
        Assert.Equal([("TALNEMEX_IO_DEVICE_RELAY", "IXRARENRelay"), ("TALNEMEX_RROP_RADIO_RELAY", "IXRARENRelay")], relays.Select(u => (u.InternalType, u.Type)));
    }

    [Fact]
    public async Task Detector_events_of_the_controller_reach_the_module_stream_with_their_states()
    {
        await download(_config);
        await waitEvent("NORMAL_LINK", await connect(port));
        var door = await uid("TALNEMEX_RADIO_DEVICE", "Door");
        var hall = await uid("TALNEMEX_PARTITION", "Hall");
        await waitStates(door, "NORMAL");

        // Detector 4 is behind the Door unit: violating it raises EVENT_8 on the door, with a
        // description starting with its partition's name Hall, and also raises it on Hall.
        _panel.Violate(_panel.Detector(4)!, true);
        Assert.StartsWith("Hall", (await waitEvent("EVENT_8", door)).Description);
        await waitEvent("EVENT_8", hall);
        await waitStates(door, "VIOLATION");

        // Clearing the violation raises the restore event EVENT_8r, and the door's state goes back
        // to NORMAL.
        _panel.Violate(_panel.Detector(4)!, false);
        await waitEvent("EVENT_8r", door);
        await waitStates(door, "NORMAL");
    }

    [Fact]
    public async Task Actions_reach_the_controller_and_their_results_and_states_come_back()
    {
        await download(_config);
        await waitEvent("NORMAL_LINK", await connect(port));
        var hall = await uid("TALNEMEX_PARTITION", "Hall");
        var group = await uid("TALNEMEX_LOCAL_GROUP_PART");
        await waitStates(hall, "NORMAL");

        // The action returns SYS_INFO at once; the panel's answer comes later as COMMAND_ARM on
        // the partition, followed by the panel's arming event EVENT_0, which names user 1 as
        // Guard.
        Assert.Equal("SYS_INFO", (await act(hall, "ARM")).Id);
        Assert.Equal("Выполнено успешно", (await waitEvent("COMMAND_ARM", hall)).Description);
        Assert.Equal("(1)\"Guard\"", (await waitEvent("EVENT_0", hall)).Description);
        await waitStates(hall, "ARM");
        // A group is armed only while all its partitions are.
        Assert.DoesNotContain("ARM", await waitStates(group, "NORMAL"));

        // Arming the global group arms every panel partition, and each partition's state is then
        // exactly the ARM bit, with no other bit set.
        await act(await uid("TALNEMEX_GLOBAL_GROUP_PART"), "ARM");
        await waitStates(group, "ARM");
        Assert.All(_panel.Partitions, p => Assert.Equal(1 << Panel.ARM, p.State));
        // Disarming the local group under duress leaves Store in PANIC.
        await act(group, "DISARM_DURESS");
        await waitStates(await uid("TALNEMEX_PARTITION", "Store"), "PANIC");

        var outputs = await uid("TALNEMEX_GROUP_OUTPUTS");
        // ACTIVATE raises EVENT_74, and the outputs must then hold both AUTOMATICS_ON and
        // ACTIVATE.
        await act(outputs, "ACTIVATE");
        await waitEvent("EVENT_74", outputs);
        await waitStates(outputs, "AUTOMATICS_ON", "ACTIVATE");

        var unit = await uid("TALNEMEX_DEVICE");
        // WINK's result comes back as COMMAND_WINK, with the same success text as arming.
        await act(unit, "WINK");
        Assert.Equal("Выполнено успешно", (await waitEvent("COMMAND_WINK", unit)).Description);
        var window = await uid("TALNEMEX_RADIO_DEVICE", "Window");
        // BYPASS on the window raises EVENT_24 and sets Bypass on panel detector 5, the detector
        // behind the window.
        await act(window, "BYPASS");
        await waitEvent("EVENT_24", window);
        Assert.True(_panel.Detector(5)!.Bypass);
        // LED_RED sets that detector's Led field to 1.
        await act(window, "LED_RED");
        await waitEvent("COMMAND_LED_RED", window);
        Assert.Equal(1, _panel.Detector(5)!.Led);
    }

    [Fact]
    public async Task The_controller_refuses_arming_a_violated_partition_and_a_wrong_user_code()
    {
        await download(_config);
        var segment = await connect(port);
        await waitEvent("NORMAL_LINK", segment);
        var hall = await uid("TALNEMEX_PARTITION", "Hall");
        // With detector 4 violated, arming Hall is refused, and the refusal arrives as
        // COMMAND_ARM's description.
        _panel.Violate(_panel.Detector(4)!, true);
        await act(hall, "ARM");
        Assert.Equal("Не выполнено. Раздел нарушен", (await waitEvent("COMMAND_ARM", hall)).Description);

        // Clearing the queue drops the earlier NORMAL_LINK, so the next wait passes only on the
        // reconnect made with the new code.
        _messages.Clear();
        await connect(port, code: "9999");
        await waitEvent("NORMAL_LINK", segment);
        await act(await uid("TALNEMEX_PARTITION", "Store"), "ARM");
        Assert.Equal("Не выполнено. Неверный код доступа", (await waitEvent("COMMAND_ARM", await uid("TALNEMEX_PARTITION", "Store"))).Description);
        // No partition may hold the ARM bit; << binds before &, so the mask is p.State & (1 <<
        // Panel.ARM).
        Assert.All(_panel.Partitions, p => Assert.Equal(0, p.State & 1 << Panel.ARM));
    }

    [Fact]
    public async Task A_missing_file_a_wrong_link_password_or_an_unreachable_controller_give_their_errors()
    {
        // A configuration file that is not there leaves the device without units.
        Assert.Empty((await download(Path.Combine(Path.GetTempPath(), "missing-strelec.xml"), "dev2")).Units);

        // This second download uses Root; dev2 above is a separate device feeding the same queue.
        await download(_config);
        var segment = await connect(port, password: "wrong");
        // The filter on the description picks the LOST_LINK caused by the wrong link password.
        Assert.Equal("Invalid packet format", (await waitEvent("LOST_LINK", segment, e => e.Description == "Invalid packet format")).Description);

        // Bound without listening, the port refuses connections, and no other listener takes it meanwhile.
        using var closed = new Socket(SocketType.Stream, ProtocolType.Tcp);
        closed.Bind(new IPEndPoint(IPAddress.Loopback, 0));
        var refused = ((IPEndPoint)closed.LocalEndPoint!).Port;
        // Pointing the segment at that port gives LOST_LINK with the refusal, and Hall's state
        // falls to UNKNOWN.
        await connect(refused);
        await waitEvent("LOST_LINK", segment, e => e.Description == "Connection refused");
        await waitStates(await uid("TALNEMEX_PARTITION", "Hall"), "UNKNOWN");
    }

    [Fact]
    public void Without_its_settings_section_the_module_registers_nothing()
    {
        // Given an empty configuration, StrelecDi must add no registrations.
        var services = new ServiceCollection();
        new StrelecDi().ConfigureServices(services, new ConfigurationBuilder().Build());
        Assert.Empty(services);
    }
}
