/*
 * Runs the Zarya module in a service provider built as the host does, against a local concentrator
 * that serves HTTP and an event port. The tests check discovery, download, events, actions,
 * connection loss and event-frame parsing. InitializeAsync starts the concentrator, activates the
 * ZARYA_ROOT controller on root zarya-1 and waits for CONNECTED, so every test begins from a
 * connected root. A background loop drains the data bus into _bus and a warning-level logger fills
 * _log, and tests poll states, bus and log instead of awaiting the driver's tasks.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Text;
using dralaria.driver.zarya.module.api;
using dralaria.driver.zarya.module.service;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace dralaria.driver.zarya.tests;

/// <summary>
/// Joins the module as the host does and drives it against the concentrator stand-in on 127.0.0.1.
/// </summary>
public sealed class ZaryaDriverTests : IAsyncLifetime
{
    private const string Root = "zarya-1";
    private const string Code = "0123-4567-89AB";
    /// <summary>
    /// Start passes this password and code by default. A root started with another password
    /// connects but has its action refused.
    /// </summary>
    private readonly Concentrator _device = new("secret", Code);
    private readonly ConcurrentQueue<IIxrarenModel> _bus = new();
    private readonly ConcurrentQueue<string> _log = new();
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;
    private IDataBus<IIxrarenModel> _dataBus = null!;
    /// <summary>
    /// The concentrator's HTTP and event ports, both picked by the system because StartAsync
    /// receives 0 for each.
    /// </summary>
    private int _http, _events;

    public async Task InitializeAsync()
    {
        (_http, _events) = await _device.StartAsync(0, 0);
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.zarya:Enabled"] = "true"
        }).Build();
        var services = new ServiceCollection().AddLogging(b => b.AddProvider(new LogCapture(_log)))
            .AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new ZaryaDi().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        _driver = context.GetDeviceControllerByOwner("ZARYA_ROOT")!;
        _dataBus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        // The reader starts before any root is activated, so messages from the first connection
        // land in _bus too.
        _ = Task.Run(async () => { await foreach (var m in _dataBus.ReadAll(default)) _bus.Enqueue(m); });
        await Start(Root, _http);
        await Until(() => States(Root), "CONNECTED");
    }

    public async Task DisposeAsync()
    {
        // The controller is disposed before the provider that owns its services.
        _driver.Dispose();
        await _provider.DisposeAsync();
    }

    private async Task Start(string root, int port, string password = "secret")
    {
        await _driver.Activate(root, _dataBus, Settings(("address", "127.0.0.1"), ("port", port),
            ("event_port", _events), ("password", password), ("code", Code)), default);
        // PostInitialize is started but not awaited, so callers learn the outcome by polling the
        // root's states.
        _ = _driver.PostInitialize(root).AsTask();
    }

    private static ISettings Settings(params (string Key, object Value)[] values) =>
        values.ToDictionary(v => v.Key, v => v.Value).CreateSettings();

    private async Task<string[]> States(string uid) =>
        (await _driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray();

    private static async Task Until(Func<Task<string[]>> states, string state, bool present = true)
    {
        // Polls up to 600 times, 100 ms apart, which is about a minute, then asserts once more so
        // a timeout fails. With present false it waits for the state to go.
        for (var i = 0; i < 600 && (await states()).Contains(state) != present; i++)
            await Task.Delay(100);
        Assert.Equal(present, (await states()).Contains(state));
    }

    private async Task Logged(string text)
    {
        // LogCapture keeps only warnings and above, so the awaited text must be logged at Warning
        // or higher.
        for (var i = 0; i < 600 && !_log.Any(l => l.Contains(text)); i++)
            await Task.Delay(100);
        Assert.Contains(_log, l => l.Contains(text));
    }

    private async Task<string> Uid(int id) =>
        (await _driver.GetElement(u => u.Settings.Get("zarya_id", 0) == id))!.Uid;

    private Task<List<dralaria.primitives.dto.meta.Unit>> Download(string root = Root) =>
        _driver.DownloadConfiguration(root, default).Select(x => x.Item2).ToListAsync().AsTask();

    private static int ClosedPort()
    {
        // Binding port 0 takes a free port. The using disposes the listener on return, so nothing
        // listens there when the driver connects.
        using var closed = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
        closed.Start();
        return ((IPEndPoint)closed.LocalEndpoint).Port;
    }

    private Task<IMessage> Act(string uid, string id) => _driver.PerformAction(new IxrarenAction(uid, id, Settings()), default);

    [Fact]
    public async Task Host_lists_the_unit_types_of_the_module()
    {
        // The line type is the only unit type offered under a root, and the root's properties
        // include the event port.
        Assert.Equal("ZARYA_LINE", Assert.Single(await _driver.GetElementFactories(Root)).InternalType);
        Assert.Contains("event_port", (await _driver.GetElement(Root))!.Properties.Select(p => p.Id));
    }

    [Fact]
    public async Task Download_builds_lines_controllers_and_items_and_reconnect_reads_their_states()
    {
        // Before any download the root reports UNSYNCHRONIZED, and after it the state is expected
        // to clear.
        await Until(() => States(Root), "UNSYNCHRONIZED");
        var units = await Download();
        // Each type's count is checked on its own, so a unit of the wrong type fails its own
        // count.
        foreach (var (type, count) in new[] { ("ZARYA_LINE", 2), ("ZARYA_KLS", 2), ("ZARYA_SENSOR", 1),
                     ("ZARYA_RELAY", 1), ("ZARYA_LAMP", 3), ("ZARYA_GROUP", 1) })
            Assert.Equal(count, units.Count(u => u.InternalType == type));
        // The line type goes out in the download as the text the host shows.
        Assert.Equal(new object[] { "Serial line", "Network group" },
            units.Where(u => u.InternalType == "ZARYA_LINE").Select(u => u.Properties.Single(p => p.Id == "zarya_line_type").Value));
        // Any root setting reconnects; the status snapshot then sets every unit's state.
        await _driver.ApplySettings(Root, Settings(("display_name", "Concentrator")), default);
        await Until(() => States(Root), "CONNECTED");
        await Until(() => States(Root), "UNSYNCHRONIZED", false);
        // Ids 10, 13 and 11 are the controller, lamp and sensor used in the later tests; each is
        // expected to have its state set after the reconnect.
        await Until(async () => await States(await Uid(10)), "CONNECTED");
        await Until(async () => await States(await Uid(13)), "REGULAR_MODE");
        await Until(async () => await States(await Uid(11)), "NORMAL");
    }

    [Fact]
    public async Task Device_events_reach_the_module_stream_and_the_current_states()
    {
        await Download();
        var sensor = await Uid(11);
        // Status 22 on item 11 is expected to yield SHORTAGE among the sensor's states and an
        // event with the sensor's uid on the bus.
        await _device.SetStatus(11, 22);
        await Until(() => States(sensor), "SHORTAGE");
        Assert.Contains(_bus, m => m is IEvent { Id: "SHORTAGE" } e && e.Uid == sensor);
        var kls = await Uid(10);
        await _device.SetStatus(10, 2);
        await Until(() => States(kls), "DISCONNECTED");
    }

    [Fact]
    public async Task Lamp_and_group_actions_change_the_light_mode_on_the_device()
    {
        await Download();
        var (lamp1, lamp2) = (await Uid(13), await Uid(14));
        // The action answers SYS_INFO at once, and the lamp's state follows later, so it is
        // polled.
        Assert.Equal("SYS_INFO", (await Act(lamp1, "ALARM_MODE")).Id);
        await Until(() => States(lamp1), "ALARM_MODE");
        // Unit 15 is a group, and its OFF is expected to reach both lamps 13 and 14.
        await Act(await Uid(15), "OFF");
        await Until(() => States(lamp1), "OFF");
        await Until(() => States(lamp2), "OFF");
        // A lost connection resets the lamp to unknown and its light mode no longer stands.
        await _driver.ApplySettings(Root, Settings(("port", ClosedPort())), default);
        await Until(() => States(lamp1), "UNKNOWN");
        Assert.DoesNotContain("OFF", await States(lamp1));
    }

    [Fact]
    public async Task Wrong_password_makes_the_device_refuse_the_action()
    {
        // A second root on the same concentrator, started with the wrong password, still connects
        // and downloads; only its action is refused.
        await Start("zarya-2", _http, "wrong");
        await Until(() => States("zarya-2"), "CONNECTED");
        await Download("zarya-2");
        // Both roots now hold a unit with zarya_id 13, so the uid prefix picks the second root's
        // lamp.
        var lamp = (await _driver.GetElement(u => u.Uid.StartsWith("zarya-2/") && u.Settings.Get("zarya_id", 0) == 13))!.Uid;
        // The refusal's Date header holds this decade's year, "202x", which is no 202 status.
        await Act(lamp, "ALARM_MODE");
        await Logged("Zarya action is failed");
        Assert.DoesNotContain("ALARM_MODE", await States(lamp));
    }

    [Fact]
    public async Task Unknown_action_is_reported_as_failed()
    {
        await Download();
        await Act(await Uid(13), "BLINK");
        await Logged("BLINK");
    }

    [Fact]
    public async Task Unreachable_device_leaves_its_root_disconnected_and_its_download_fails()
    {
        // With nothing listening on the port, the second root ends DISCONNECTED and its download
        // throws, while the first root stays CONNECTED.
        await Start("zarya-2", ClosedPort());
        await Until(() => States("zarya-2"), "DISCONNECTED");
        await Assert.ThrowsAnyAsync<Exception>(() => Download("zarya-2"));
        Assert.Contains("CONNECTED", await States(Root));
    }

    [Fact]
    public async Task Offline_controller_holds_actions_and_drops_them_after_the_wait()
    {
        await Download();
        var (kls, lamp) = (await Uid(10), await Uid(13));
        // Turns on await_cmnd with await_time 1 for controller 10. Status 3 then brings it online
        // and status 2 takes it offline.
        await _driver.ApplySettings(kls, Settings(("await_cmnd", true), ("await_time", 1)), default);
        await _device.SetStatus(10, 3);
        await Until(() => States(kls), "CONNECTED");
        await _device.SetStatus(10, 2);
        await Until(() => States(kls), "DISCONNECTED");
        await Act(lamp, "ALARM_MODE");
        // While the controller is offline, the lamp action gets the warning that the KLS isn't
        // online and the lamp keeps its state; once the controller is online again, a new action
        // takes effect.
        await Logged("KLS isn't online");
        Assert.DoesNotContain("ALARM_MODE", await States(lamp));
        await _device.SetStatus(10, 3);
        await Until(() => States(kls), "CONNECTED");
        await Act(lamp, "ALARM_MODE");
        await Until(() => States(lamp), "ALARM_MODE");
    }

    private static byte[] Frame(string json) =>
        [.. BitConverter.GetBytes(IPAddress.HostToNetworkOrder(json.Length)), .. Encoding.Latin1.GetBytes(json)];

    private const string Event = """{"doc_type":"event","changes":[{"id":13,"data":12}]}""";

    [Fact]
    public void Event_frames_are_cut_by_their_length_prefix_across_reads()
    {
        var converter = ZaryaApi.GetDataConverter(NullLogger.Instance);
        // The empty frame is 4 bytes and each event frame 56 (52 characters plus the prefix), 116
        // in all. Cutting at 106 leaves the second event 10 bytes short.
        byte[] stream = [.. Frame(""), .. Frame(Event), .. Frame(Event)];
        var cut = stream.Length - 10;
        var first = converter.Map(stream[..cut]).ToList();
        var rest = converter.Map(stream[cut..]).ToList();
        // The first chunk yields one model. The converter keeps the 46 bytes of the unfinished
        // frame and joins them with the last 10, so the second event parses whole.
        Assert.Single(first);
        Assert.Equal(12, Assert.Single(rest).Changes.Single().Data);
    }

    [Fact]
    public void Negative_frame_length_is_refused_and_the_next_frame_still_parses()
    {
        var converter = ZaryaApi.GetDataConverter(NullLogger.Instance);
        // 0x80 as the top byte of a big-endian length makes the length negative, and the frame is
        // refused with InvalidDataException.
        Assert.Throws<InvalidDataException>(() => converter.Map([0x80, 0, 0, 0, 1, 2]).ToList());
        // The same converter then parses a good frame, so the refused bytes do not linger in its
        // buffer.
        Assert.Equal(13, Assert.Single(converter.Map(Frame(Event))).Changes.Single().Id);
    }

    /// <summary>
    /// One object serves as provider and logger for every category and queues each formatted
    /// message. The pipeline asks IsEnabled first, so only Warning and above reach the queue.
    /// </summary>
    private sealed class LogCapture(ConcurrentQueue<string> lines) : ILoggerProvider, ILogger
    {
        public ILogger CreateLogger(string categoryName) => this;
        public IDisposable? BeginScope<TState>(TState state) where TState : notnull => null;
        public bool IsEnabled(LogLevel logLevel) => logLevel >= LogLevel.Warning;
        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception? exception,
            Func<TState, Exception?, string> formatter) => lines.Enqueue(formatter(state, exception));
        public void Dispose() { }
    }
}
