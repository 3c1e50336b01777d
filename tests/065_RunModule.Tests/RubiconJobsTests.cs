/*
 * Tests the Rubicon module through IDeviceController, against an in-process PpkPanel on loopback.
 * InitializeAsync points the data path variable at a fresh temporary directory, starts the panel,
 * registers the core and module services and finds the controller by its owner, but it activates
 * nothing; each test calls start or download itself. Every data bus that start creates is drained
 * into one shared queue, which waitEvent searches, while waitStates polls the controller's current
 * states. Both check every 100 ms for up to 600 tries and then throw a TimeoutException naming the
 * event id or the last states seen. Cancelling _cts on dispose stops the panel and all bus
 * readers.
 */
using System.Collections.Concurrent;
using dralaria.driver.rubicon;
using dralaria.lib.core.module.containers;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using RubiconPanel;
using Unit = dralaria.primitives.dto.meta.Unit;

namespace dralaria.driver.rubicon.tests;

/// <summary>
/// The module joined as the host joins it (its IDiModule on the core services, the controller found by
/// its service owner), driven through IDeviceController against the panel stand-in on 127.0.0.1.
/// </summary>
public class RubiconJobsTests : IAsyncLifetime
{
    const string Root = "dev1";
    readonly CancellationTokenSource _cts = new();
    /// <summary>
    /// The second and third arguments match the serial 1001 and root_pin "1234" that settings
    /// passes; Port is read back after Run.
    /// </summary>
    readonly PpkPanel _panel = new(0, 1001, 1234);
    readonly ConcurrentQueue<IIxrarenModel> _messages = new();
    ServiceProvider _provider = null!;
    IDeviceController _driver = null!;

    public Task InitializeAsync()
    {
        // The variable is set for the whole process before the services are built, with a new
        // temporary directory for each test instance.
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        _ = _panel.Run(_cts.Token);
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.rubicon:Enabled"] = "true",
            ["IxrarenChannel:ChannelCapacity"] = "10000",
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config);
        new RubiconDi().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        // No root is active yet; activation happens in start.
        _driver = context.GetDeviceControllerByOwner("AXRBC_PPK");
        return Task.CompletedTask;
    }

    public async Task DisposeAsync()
    {
        _driver.Dispose();
        _cts.Cancel();
        await _provider.DisposeAsync();
    }

    /// <summary>
    /// A serial of any type can be passed, so one test can also use an empty string for it.
    /// </summary>
    static Dictionary<string, object> settings(int port, object serial) => new()
    {
        ["ppk_itf"] = 0, ["ppk_ip"] = "127.0.0.1", ["ppk_port"] = port, ["serial"] = serial, ["ppk_type"] = 3, ["root_pin"] = "1234"
    };

    async Task start(Dictionary<string, object> values)
    {
        // Each start call creates its own bus and reader, all feeding the shared _messages queue.
        var bus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_cts.Token)) _messages.Enqueue(m); });
        await _driver.Activate(Root, bus, new IxrarenSettings<object>(values), _cts.Token);
        _ = _driver.PostInitialize(Root).AsTask();
    }

    /// <summary>Starts the device on the panel, waits for its link and downloads its configuration.</summary>
    async Task<Unit> download()
    {
        await start(settings(_panel.Port, 1001));
        // Downloading only builds the tree once the link is up; without it the root comes back
        // with no children.
        await waitEvent("LINK_OK", Root);
        Unit root = null!;
        // Only the last yielded unit is kept and taken as the root.
        await foreach (var (_, unit) in _driver.DownloadConfiguration(Root, _cts.Token)) root = unit;
        // PostInitialize runs again, so the downloaded units receive their states.
        _ = _driver.PostInitialize(Root).AsTask();
        return root;
    }

    async Task<IEvent> waitEvent(string id, string uid, Func<IEvent, bool>? match = null)
    {
        // The delay sits in the loop's iterator, so the first check is immediate and each retry
        // waits 100 ms.
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (_messages.OfType<IEvent>().FirstOrDefault(e => e.Id == id && e.Uid == uid && (match is null || match(e))) is { } e)
                return e;
        throw new TimeoutException(id);
    }

    async Task<string[]> waitStates(string uid, string state)
    {
        // The last states read are kept, so the TimeoutException can list them.
        string[] states = [];
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if ((states = (await _driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray()).Contains(state))
                return states;
        throw new TimeoutException(string.Join(",", states));
    }

    /// <summary>
    /// An empty prefix matches any name, so the first unit of the given type is returned.
    /// </summary>
    async Task<string> uid(string type, string name = "") =>
        (await _driver.GetElement(u => u.InternalType == type && u.Name.StartsWith(name)))!.Uid;

    Task<IMessage> act(string unit, string action) => _driver.PerformAction(new IxrarenAction(unit, action, new IxrarenSettings<object>()), _cts.Token);

    [Fact]
    public async Task Download_brings_the_panels_loop_units_areas_and_script_with_their_states()
    {
        var root = await download();

        // Order sorts the type names, so the check ignores the download order while still counting
        // duplicates.
        Assert.Equal(["AXRBC_AREA", "AXRBC_AREA", "AXRBC_PPK_TRAIN", "AXRBC_PPK_TRAIN", "AXRBC_SCRIPT", "AXRBC_SU_SKSHS01"],
            root.Units.Select(u => u.InternalType).Order());
        // Of the two loop units, the addressable loop is the one with children.
        var loop = root.Units.Single(u => u.Units.Length > 0 && u.InternalType == "AXRBC_PPK_TRAIN");
        Assert.Equal(["AXRBC_PPK_AU_AVI", "AXRBC_PPK_AU_ISM1"], loop.Units.Select(u => u.InternalType).Order());
        var area1 = root.Units.Single(u => u.DisplayName.StartsWith("Area 1"));
        Assert.Equal(["AXRBC_TCO_ALARM_INPUT", "AXRBC_TCO_ALARM_OUTPUT", "AXRBC_TCO_FIRE"], area1.Units.Select(u => u.InternalType).Order());
        Assert.Equal("AXRBC_TCO_AREA_LINK", root.Units.Single(u => u.DisplayName.StartsWith("Area 2")).Units.Single().InternalType);
        Assert.Contains(root.Units, u => u.DisplayName.StartsWith("Script 1"));

        // The states the panel reports for the downloaded units.
        await waitStates(area1.Uid, "DISARMED");
        await waitStates(await uid("AXRBC_TCO_ALARM_INPUT"), "OFF");
        await waitStates(await uid("AXRBC_TCO_FIRE"), "NORM");
        Assert.Equal("AXRBC_AREA", (await _driver.GetElementFactories(Root)).Single(f => f.InternalType == "AXRBC_AREA").InternalType);
    }

    [Fact]
    public async Task States_and_events_of_the_panel_reach_the_module_stream()
    {
        await download();
        var area = await uid("AXRBC_AREA", "Area 1");
        var input = await uid("AXRBC_TCO_ALARM_INPUT");
        var fire = await uid("AXRBC_TCO_FIRE");

        _panel.SetArea(1, "ALARM");
        await waitEvent("ALARM", area);
        await waitStates(area, "ALARM");
        // The area link in the second area follows the first area.
        await waitStates(await uid("AXRBC_TCO_AREA_LINK"), "ALARM");

        var element = _panel.Configuration().Single(a => a.Name == "Area 1").Elements[0];
        // The value is 1 << 8 | 1 << 5, that is 0x120 (288); it must give the single state ALARM
        // and a description starting with TAMPER, ALARM.
        _panel.SetElement(element, 1 << 8 | 1 << 5);
        Assert.Equal("ALARM", (await waitStates(input, "ALARM")).Single());
        var changed = await waitEvent("STATUS_CHANGED", input);
        Assert.StartsWith("TAMPER, ALARM", changed.Description);

        // Event code 0x26 must come back under an event id carrying the same digits, with its
        // friendly name.
        _panel.RaiseEvent(0x26, _panel.Configuration().Single(a => a.Name == "Area 1").Elements[2]);
        Assert.Equal("No 220", (await waitEvent("EVENT0026", fire)).FriendlyName);
    }

    [Fact]
    public async Task Actions_reach_the_panel_and_their_results_come_back()
    {
        await download();
        var area = await uid("AXRBC_AREA", "Area 1");
        var output = await uid("AXRBC_TCO_ALARM_OUTPUT");

        Assert.Equal("SYS_INFO", (await act(area, "ARM")).Id);
        await waitEvent("ARMED", area);
        await waitStates(area, "ARMED");
        // 0x4001 is the number under which the WRITE_CFG test finds Area 1 in the panel's
        // configuration.
        Assert.Contains((ushort)0x4001, _panel.Armed);

        await act(output, "OPEN");
        await waitEvent("PRCEV0043", output);
        await waitStates(output, "ON");

        await act(await uid("AXRBC_SCRIPT"), "START");
        await waitEvent("LAUNCH", await uid("AXRBC_SCRIPT"));

        await act(Root, "GET_TIME");
        await waitEvent("SYSTEM_MESSAGE", Root, e => e.Description.StartsWith("Время в ППК"));

        // The loop search finds the device the configuration lacks and adds it to the loop.
        await act(await uid("AXRBC_PPK_TRAIN", "Addressable loop"), "AD_FIND");
        await waitEvent("SYSTEM_MESSAGE", await uid("AXRBC_PPK_TRAIN", "Addressable loop"), e => e.Description.Contains("Новых (1)"));
        // The new loop device appears asynchronously, so the lookup is retried like the other
        // waits.
        for (var i = 0; i < 600 && await _driver.GetElement(u => u.InternalType == "AXRBC_PPK_AU_AMK") is null; i++)
            await Task.Delay(100);
        Assert.NotNull(await _driver.GetElement(u => u.InternalType == "AXRBC_PPK_AU_AMK"));
    }

    [Fact]
    public async Task Reading_the_configuration_on_request_brings_the_panels_changes()
    {
        await download();
        var input = await uid("AXRBC_TCO_ALARM_INPUT");
        // The panel's first element of Area 1 moves to the second element of its loop unit.
        lock (_panel.Files)
        {
            // The byte index is computed from two 16-bit values read out of the same file, so it
            // follows the file's own layout rather than a fixed position.
            var file = _panel.Files[0x4001];
            file[10 + BitConverter.ToUInt16(file, 12 + BitConverter.ToUInt16(file, 10)) + 5] = 0x11;
        }

        // Rereading the configuration must produce an input unit with a new UID, since the element
        // has moved.
        await act(Root, "READ_CFG");
        for (var i = 0; i < 600 && await _driver.GetElement(u => u.InternalType == "AXRBC_TCO_ALARM_INPUT" && u.Uid != input) is null; i++)
            await Task.Delay(100);
        Assert.NotNull(await _driver.GetElement(u => u.InternalType == "AXRBC_TCO_ALARM_INPUT" && u.Uid != input));
    }

    [Fact]
    public async Task Changed_settings_are_written_to_the_panel_with_its_configuration_and_access_data()
    {
        await download();
        var area = await uid("AXRBC_AREA", "Area 1");
        // The rename only changes the module's unit; WRITE_CFG then has to carry it to the panel.
        await _driver.ApplySettings(area, new IxrarenSettings<object>(new Dictionary<string, object> { ["rbc_name"] = "Hall" }), _cts.Token);

        await act(Root, "WRITE_CFG");
        await waitEvent("SYSTEM_MESSAGE", Root, e => e.Description == "Конфигурация записана успешно");
        Assert.Contains(_panel.Configuration(), a => a.Area == 0x4001 && a.Name == "Hall");

        await act(Root, "WRITE_ACS");
        await waitEvent("SYSTEM_MESSAGE", Root, e => e.Description == "Конфигурирование завершено успешно");
        // Writing the access data must leave files under all three keys.
        Assert.True(new ushort[] { 0x6000, 0x6200, 0x1040 }.All(_panel.Files.ContainsKey));

        // Settings naming another panel connect the device to it.
        var other = new PpkPanel(0, 1001, 1234);
        _ = other.Run(_cts.Token);
        await _driver.ApplySettings(Root, new IxrarenSettings<object>(new Dictionary<string, object> { ["ppk_port"] = other.Port }), _cts.Token);
        for (var i = 0; i < 600 && !other.Answered.ContainsKey(0x80); i++)
            await Task.Delay(100);
        Assert.True(other.Answered.ContainsKey(0x80));
    }

    [Fact]
    public async Task A_sub_units_settings_read_from_the_panel_are_written_back_unchanged()
    {
        // A TI unit: F_LEVEL 5 as 0x6005, filters, dialling settings, phone number 12345 and ACCT 1A2B.
        byte[] ti = [0x05, 0x60, 7, 0, 0x10, 0x20, 0, 1, 3, 4, 0, 0, 0x12, 0x34, 0x5A, 0xAA, 0xAA, 0xAA, 0xAA, 0xAA, 0, 0,
            0xAA, 0xAA, 0xAA, 0xAA, 0xAA, 0xAA, 0xAA, 0xAA, 0, 0, 0x1A, 0x2B, 0xFF, 0xFF];
        lock (_panel.Files)
            _panel.Files[0x5002] = [10, 4, 40, 0, 0, 0, 0x00, 0x50, 1, 0, 0, 0xF6, 0x01, 0x2D, .. ti];
        await download();
        Assert.NotNull(await _driver.GetElement(u => u.InternalType == "AXRBC_SU_TI"));

        await act(Root, "WRITE_CFG");
        await waitEvent("SYSTEM_MESSAGE", Root, e => e.Description == "Конфигурация записана успешно");
        // Comparing hex strings shows both byte runs whenever a written byte differs.
        Assert.Equal(Convert.ToHexString(ti), Convert.ToHexString(_panel.Files[0x5002][14..]));
    }

    [Fact]
    public async Task An_unreachable_panel_or_a_missing_serial_gives_link_lost_with_the_reason()
    {
        // Bound without listening, the port refuses connections, and no other listener takes it meanwhile.
        using var closed = new System.Net.Sockets.Socket(System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
        closed.Bind(new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, 0));
        var port = ((System.Net.IPEndPoint)closed.LocalEndPoint!).Port;
        await start(settings(port, 1001));
        // The LINK_LOST event must carry a non-empty reason.
        Assert.NotEmpty((await waitEvent("LINK_LOST", Root)).Description);
        await waitStates(Root, "LINK_LOST");
        // Without the link the download keeps the device as it is.
        await foreach (var (_, unit) in _driver.DownloadConfiguration(Root, _cts.Token))
            Assert.Empty(unit.Units);
        // The action is accepted with SYS_INFO, and the rejection arrives afterwards as a system
        // message.
        Assert.Equal("SYS_INFO", (await act(Root, "GET_TIME")).Id);
        await waitEvent("SYSTEM_MESSAGE", Root, e => e.Description == "Действие отклонено. Нет связи с ППК.");

        // Clearing the serial gives LINK_LOST with a different reason from the refused connection.
        await _driver.ApplySettings(Root, new IxrarenSettings<object>(new Dictionary<string, object> { ["serial"] = "" }), _cts.Token);
        await waitEvent("LINK_LOST", Root, e => e.Description == "Серийный номер не задан");
    }

    [Fact]
    public void Without_its_settings_section_the_module_registers_nothing()
    {
        var services = new ServiceCollection();
        // With empty configuration, the module adds no service at all.
        new RubiconDi().ConfigureServices(services, new ConfigurationBuilder().Build());
        Assert.Empty(services);
    }
}
