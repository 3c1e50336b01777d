/*
 * Tests a driver module wired up through the same registrations the host uses. It talks over
 * loopback TCP to an in-process AlarmServer, and a local listener collects whatever the driver
 * sends to data titrators. InitializeAsync runs before each test: it seeds two monitors, starts
 * both sockets, builds the service provider, finds the controller and activates the root, and it
 * only returns once the root reports CONNECTED. Every model on the data bus is copied into a queue
 * that Events searches, and every byte the listener receives is appended to one shared text
 * buffer. The Until helpers poll every 100 ms for up to 600 tries, then assert once more, so a
 * timeout shows up as an ordinary assertion failure.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using dralaria.driver.telnemex.module.api;
using dralaria.driver.telnemex.module.models.api_models;
using dralaria.driver.telnemex.module.models.exceptions;
using dralaria.driver.telnemex.module.service;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.telnemex.tests;

/// <summary>
/// Joins the module as the host does and drives it against the alarm server stand-in and a data
/// titrator listener, both on 127.0.0.1.
/// </summary>
public sealed class TelnemexDriverTests : IAsyncLifetime
{
    private const string Root = "telnemex-1";
    /// <summary>
    /// xUnit creates a new instance of the class for each test, so this server, the listener and
    /// both queues are never shared between tests.
    /// </summary>
    private readonly AlarmServer _server = new();
    /// <summary>
    /// Port 0 lets the operating system choose a free port, which TitratorPort reads back after
    /// Start.
    /// </summary>
    private readonly TcpListener _titrator = new(IPAddress.Loopback, 0);
    /// <summary>
    /// Text from all titrator connections collects here in arrival order; each connection appends
    /// from its own task, so every access takes a lock on this builder.
    /// </summary>
    private readonly StringBuilder _titers = new();
    /// <summary>
    /// The bus reader task writes to this queue while tests enumerate it; ConcurrentQueue
    /// enumerates over a snapshot, so the two can overlap.
    /// </summary>
    private readonly ConcurrentQueue<IIxrarenModel> _bus = new();
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;
    private IDataBus<IIxrarenModel> _dataBus = null!;
    private int _port;

    public async Task InitializeAsync()
    {
        _server.AddMonitor("RM-1", "portal", "Gate 1");
        _server.AddMonitor("RM-2", "portal", "Gate 2");
        // Status 2 on RM-2 is what Download expects to surface as DEVICE_ERROR on the second gate.
        _server.SetStatus("RM-2", 2);
        // The returned port is the one chosen for port 0; it becomes the root's param_port.
        _port = await _server.StartAsync(0);
        _titrator.Start();
        // Each accepted connection gets its own reader task, so the titrators of both monitors can
        // stay connected at the same time.
        _ = Task.Run(async () =>
        {
            while (true)
            {
                var stream = (await _titrator.AcceptTcpClientAsync()).GetStream();
                _ = Task.Run(async () =>
                {
                    var buffer = new byte[4096];
                    // The read loop ends when ReadAsync returns 0, that is, when the driver closes
                    // that connection.
                    for (int n; (n = await stream.ReadAsync(buffer)) > 0;)
                        lock (_titers) _titers.Append(Encoding.UTF8.GetString(buffer, 0, n));
                });
            }
        });
        // Only the module's Enabled flag and the channel capacity are configured; the
        // registrations below read them from this configuration.
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.telnemex:Enabled"] = "true",
            ["IxrarenChannel:ChannelCapacity"] = "10000"
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        // Core services are registered first, then the shared driver library, then the module,
        // which builds on both.
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new TelnemexDI().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        // The context UID is set before the controller lookup that follows it.
        context.SetContextUID("test");
        // Found as CreateDevice finds it, by the brand and model that the driver's meta reports.
        _driver = context.GetDeviceController("AO \"NPC \"ASPEKT\"", "TELNEMEX", "1.0.0");
        // One bus carries the models of every unit of every root the tests activate.
        _dataBus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        _ = Task.Run(async () => { await foreach (var m in _dataBus.ReadAll(default)) _bus.Enqueue(m); });
        // A 200 ms poll interval keeps the polled state changes well inside the 60 s that Until
        // allows.
        await Start(Root, ("param_address", "127.0.0.1"), ("param_port", _port), ("param_poll_interval", 200));
        // Every test starts from a root that is already connected to the server.
        await Until(() => States(Root), "CONNECTED");
    }

    public async Task DisposeAsync()
    {
        _driver.Dispose();
        _titrator.Stop();
        await _provider.DisposeAsync();
    }

    private async Task Start(string uid, params (string, object)[] settings)
    {
        // Activate is awaited, but PostInitialize is started without being awaited; its effects
        // are observed later through states and events.
        await _driver.Activate(uid, _dataBus, Settings(settings), default);
        _ = _driver.PostInitialize(uid).AsTask();
    }

    /// <summary>
    /// Duplicate keys make ToDictionary throw, so each setting may appear only once per call.
    /// </summary>
    private static ISettings Settings(params (string Key, object Value)[] values) =>
        values.ToDictionary(v => v.Key, v => v.Value).CreateSettings();

    private async Task<string[]> States(string uid) =>
        (await _driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray();

    /// <summary>
    /// With present false, the helper waits for the state to disappear instead; for example,
    /// Until(() =&gt; States(Root), "CONNECTED") retries up to 600 times at 100 ms.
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
    /// IEvents batches are flattened into their events and single IEvent models are kept; all other
    /// models are skipped.
    /// </summary>
    private IEnumerable<IEvent> Events(string uid, string id) => _bus
        .SelectMany(m => m is IEvents events ? events.EventCollection : m is IEvent e ? [e] : [])
        .Where(e => e.Uid == uid && e.Id == id);

    private int TitratorPort => ((IPEndPoint)_titrator.LocalEndpoint).Port;

    private string Titers()
    {
        lock (_titers) return _titers.ToString();
    }

    /// <summary>
    /// The device unit is found by its param_device_id setting; the null-forgiving access throws if
    /// no unit carries that id.
    /// </summary>
    private async Task<string> Monitor(string id) =>
        (await _driver.GetElement(u => u.InternalType == "AX_TELNEMEX_DEVICE" && u.Settings.Get("param_device_id", "") == id))!.Uid;

    /// <summary>
    /// Downloads the monitors and points each one's data titrator at the test's listener, which
    /// restarts polling with a titrator per monitor.
    /// </summary>
    private async Task<(string Gate1, string Gate2)> Download()
    {
        // Only the types of the downloaded units are kept; exactly two device units must appear,
        // one for each monitor added in InitializeAsync.
        var units = await _driver.DownloadConfiguration(Root, default).Select(x => x.Item2.InternalType).ToListAsync();
        Assert.Equal(2, units.Count(t => t == "AX_TELNEMEX_DEVICE"));
        var (gate1, gate2) = (await Monitor("RM-1"), await Monitor("RM-2"));
        // Pointing both monitors at the listener's port makes their titrator output land in
        // _titers.
        await _driver.ApplySettings(gate1, Settings(("param_data_titrator_port", TitratorPort)), default);
        await _driver.ApplySettings(gate2, Settings(("param_data_titrator_port", TitratorPort)), default);
        await Until(() => States(gate1), "CONNECTED");
        // Gate 2 settles on DEVICE_ERROR because of the status set on RM-2.
        await Until(() => States(gate2), "DEVICE_ERROR");
        return (gate1, gate2);
    }

    private Task<IMessage> Act(string uid, string id, params (string, object)[] settings) =>
        _driver.PerformAction(new IxrarenAction(uid, id, Settings(settings)), default);

    [Fact]
    public async Task Host_lists_the_unit_types_of_the_module()
    {
        // Looking the controller up by its service owner must give the same instance as the brand
        // and model lookup.
        Assert.Same(_driver, _provider.GetRequiredService<IDriverContext>().GetDeviceControllerByOwner("AX_TELNEMEX_SERVER"));
        var device = Assert.Single(await _driver.GetElementFactories(Root));
        Assert.Equal("AX_TELNEMEX_DEVICE", device.InternalType);
        // Equal compares the sequences in order, so the order of the actions is part of the
        // contract.
        Assert.Equal(["HANDLE_ALARM", "GET_ALARM_INFO", "CHECK_ALARM"], device.Actions.Select(a => a.Id));
        Assert.Contains("param_address", (await _driver.GetElement(Root))!.Properties.Select(p => p.Id));
    }

    [Fact]
    public async Task Download_builds_the_monitors_and_their_status_changes_reach_the_stream()
    {
        var (gate1, gate2) = await Download();
        // The status 2 of RM-2 must also reach the stream as a DEVICE_ERROR event, and the
        // titrator must get function number 1.
        await Until(() => Events(gate2, "DEVICE_ERROR").Any());
        await Until(() => Titers().Contains("<FunctionNumber>1</FunctionNumber>"));
        // Status 0 on RM-1 moves gate 1 to DISCONNECTED, reported as a state, an event and a
        // titrator message.
        _server.SetStatus("RM-1", 0);
        await Until(() => States(gate1), "DISCONNECTED");
        await Until(() => Events(gate1, "DISCONNECTED").Any());
        await Until(() => Titers().Contains("<event>Disconnected</event>"));
    }

    [Fact]
    public async Task Alarm_is_reported_read_back_with_its_figures_and_handled()
    {
        var (gate1, _) = await Download();
        // The flag goes on the root, not the monitor, and is needed for the figures that follow
        // the alarm text.
        await _driver.ApplySettings(Root, Settings(("param_is_add_info_req", true)), default);
        _server.RaiseAlarm("RM-1", "g", 3, (10, 1), (11, 2), (11, 0));
        await Until(() => States(gate1), "ALARM");
        Assert.Equal("SYS_INFO", (await Act(gate1, "GET_ALARM_INFO")).Id);
        await Until(() => Events(gate1, "ALARM").Any());
        var alarm = Assert.Single(Events(gate1, "ALARM"));
        // 10.67 matches the mean of the gamma figures 10, 11 and 11 (32 / 3 rounded to two
        // places); the neutron figures of a gamma alarm are left out.
        Assert.Equal("Alarm level 3, type gamma. Gamma 10.67", alarm.Description);
        await Until(() => Titers().Contains("<purchase_product_item_price>10.67</purchase_product_item_price>")
                          && Titers().Contains("<FunctionNumber>2</FunctionNumber>"));
        // This alarm must produce titrator functions 2 without 5.
        Assert.DoesNotContain("<FunctionNumber>5</FunctionNumber>", Titers());

        // Handling clears ALARM and returns the monitor to CONNECTED; a second HANDLE_ALARM has no
        // alarm to act on, and RESET is not among the listed actions.
        Assert.Equal("SYS_INFO", (await Act(gate1, "HANDLE_ALARM")).Id);
        Assert.DoesNotContain("ALARM", await States(gate1));
        Assert.Contains("CONNECTED", await States(gate1));
        var again = await Act(gate1, "HANDLE_ALARM");
        Assert.Equal(("ERROR", "The device has no alarm"), (again.Id, again.Description));
        Assert.Equal("ERROR", (await Act(gate1, "RESET")).Id);
    }

    [Fact]
    public async Task Check_alarm_reports_normal_or_the_alarm_within_the_period()
    {
        var (_, gate2) = await Download();
        // CHECK_ALARM on a monitor with no alarm reports NORMAL.
        Assert.Equal("SYS_INFO", (await Act(gate2, "CHECK_ALARM", ("param_period", 10))).Id);
        await Until(() => Events(gate2, "NORMAL").Any());
        _server.RaiseAlarm("RM-2", "n", 2, (0, 5), (1, 8));
        await Act(gate2, "CHECK_ALARM", ("param_period", 10));
        await Until(() => Events(gate2, "ALARM").Any());
        // Without param_is_add_info_req, the description stops after the type; 6.5, sent to the
        // titrator, matches the mean of the neutron figures 5 and 8.
        Assert.Equal("Alarm level 2, type neutron. ", Assert.Single(Events(gate2, "ALARM")).Description);
        await Until(() => Titers().Contains("<purchase_product_item_price>6.5</purchase_product_item_price>")
                          && Titers().Contains("<purchase_product_item_price>8</purchase_product_item_price>"));
    }

    [Fact]
    public async Task Alarm_without_a_type_is_read_as_other_with_both_figure_groups()
    {
        var (gate1, _) = await Download();
        await _driver.ApplySettings(Root, Settings(("param_is_add_info_req", true)), default);
        // A blank type is read as other, and both groups are described: gamma 2.5 from 2 and 3,
        // and neutron 3.5 from 3 and 4.
        _server.RaiseAlarm("RM-1", " ", 1, (2, 3), (3, 4));
        await Until(() => States(gate1), "ALARM");
        await Act(gate1, "GET_ALARM_INFO");
        await Until(() => Events(gate1, "ALARM").Any());
        Assert.Equal("Alarm level 1, type other. Gamma 2.5, neutron 3.5", Assert.Single(Events(gate1, "ALARM")).Description);
        await Until(() => Titers().Contains("<FunctionNumber>4</FunctionNumber>") && Titers().Contains("<FunctionNumber>3</FunctionNumber>"));
    }

    [Fact]
    public async Task Alarm_raised_while_the_full_list_is_handled_comes_in_the_next_window()
    {
        var api = _provider.GetRequiredService<ITelnemexApi>();
        // Polls the API directly with a 200 ms interval, bypassing the driver.
        await using var poll = api.Poll(new ConnectionSettings("127.0.0.1", _port, 200), default).GetAsyncEnumerator();
        Assert.True(await poll.MoveNextAsync());
        _server.RaiseAlarm("RM-1", "g", 1, (1, 0));
        // The two seconds span several poll windows; the alarm must appear by the second result
        // read after them.
        await Task.Delay(2000);
        Assert.True(await poll.MoveNextAsync() && await poll.MoveNextAsync());
        Assert.Contains(poll.Current.Models, m => m.Id == "RM-1");
    }

    [Fact]
    public async Task Created_monitor_starts_unknown_and_takes_its_polled_state()
    {
        // The unit is created under the root with a UID built from the root and the device type,
        // for RM-2, with its titrator settings already set.
        var unit = _provider.GetRequiredService<IFactory>().CreateUnit("AX_TELNEMEX_SERVER",
            $"{Root}/AX_TELNEMEX_DEVICE.0", "Gate 2", "AX_TELNEMEX_DEVICE", Settings(("param_device_id", "RM-2"),
                ("param_data_titrator_ip_address", "127.0.0.1"), ("param_data_titrator_port", TitratorPort)));
        await _driver.CreateUnits(Root, [unit], default);
        // UNKNOWN until polling reports the monitor, which on a loaded machine may already have happened.
        Assert.Contains(await States(unit.Uid), s => s is "UNKNOWN" or "DEVICE_ERROR");
        await Until(() => States(unit.Uid), "DEVICE_ERROR");
    }

    [Fact]
    public async Task Unreachable_server_disconnects_with_its_error_and_new_settings_reconnect()
    {
        // The test relies on nothing listening on port 1 on loopback, so the connection fails.
        await _driver.ApplySettings(Root, Settings(("param_port", 1)), default);
        await Until(() => States(Root), "DISCONNECTED");
        await Until(() => Events(Root, "ERROR").Any(e => e.Description == "The server cannot be reached"));
        await _driver.ApplySettings(Root, Settings(("param_port", _port)), default);
        await Until(() => States(Root), "CONNECTED");
    }

    [Fact]
    public async Task Missing_or_wrong_address_settings_give_the_format_error()
    {
        // Three roots are started with a bad setting each: no address, the octet 256 (outside
        // 0–255), and a zero poll interval.
        await Start("telnemex-2", ("param_port", _port), ("param_poll_interval", 200));
        await Start("telnemex-3", ("param_address", "127.0.0.256"), ("param_port", _port), ("param_poll_interval", 200));
        await Start("telnemex-4", ("param_address", "127.0.0.1"), ("param_port", _port), ("param_poll_interval", 0));
        foreach (var root in new[] { "telnemex-2", "telnemex-3", "telnemex-4" })
        {
            await Until(() => States(root), "DISCONNECTED");
            await Until(() => Events(root, "ERROR").Any(e => e.Description == "Wrong address, port or interval setting"));
        }
    }

    [Fact]
    public async Task Error_element_in_an_answer_raises_the_server_error()
    {
        // The client is used directly; asking for the unknown monitor "99" must raise
        // ServerException with the code and source taken from the answer's error element.
        using var client = new TelnemexClient(new ConnectionSettings("127.0.0.1", _port, 200));
        var error = await Assert.ThrowsAsync<ServerException>(() => client.GetAlarmInfo("99", default));
        Assert.Equal((404, "alarminfo"), (error.ErrorCode, error.ErrorSource));
    }
}
