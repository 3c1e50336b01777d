using System.Collections.Concurrent;
using dralaria.driver.start7.module.services;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Start7Device;

namespace dralaria.driver.start7.module.tests;

/// <summary>
/// The module joined as the host joins it, driven through IDeviceController against the
/// controller stand-in listening on 127.0.0.1.
/// </summary>
public class Start7JobsTests : IAsyncLifetime
{
    /// <summary>
    /// Cancelled in DisposeAsync; this stops the controller loop, the bus readers and any driver
    /// calls still running.
    /// </summary>
    private readonly CancellationTokenSource _cts = new();
    /// <summary>
    /// Built with 0 rather than a fixed port; the tests read its Port when they connect.
    /// </summary>
    private readonly Start7Controller _controller = new(0);
    /// <summary>
    /// Filled by the background bus reader and read by the test thread, hence a concurrent queue.
    /// </summary>
    private readonly ConcurrentQueue<IIxrarenModel> _messages = new();
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;
    private const string Root = "start7";

    public Task InitializeAsync()
    {
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        // Discarded on purpose: the controller serves in the background until _cts is cancelled.
        _ = _controller.Run(_cts.Token);
        // The lib driver ships no resource file yet; its localizer needs one to exist.
        var libResources = Path.Combine(AppContext.BaseDirectory, "iv", "038_dralarialibdriver.resx");
        // Written only when missing, so an existing file from an earlier run is kept.
        if (!File.Exists(libResources)) File.WriteAllText(libResources, "<root/>");
        // Enabled must be set: with no settings section the module registers nothing, as the
        // second test shows.
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.start7:Enabled"] = "true",
            ["IxrarenChannel:ChannelCapacity"] = "10000",
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new Start7Di().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        // The test assumes the module registered a controller for this owner; the null-forgiving
        // operator hides a missing one until first use.
        _driver = context.GetDeviceControllerByOwner("AX_START7_ROOT")!;
        return Task.CompletedTask;
    }

    public async Task DisposeAsync()
    {
        // The driver is disposed before the token is cancelled and the provider is disposed.
        _driver.Dispose();
        _cts.Cancel();
        await _provider.DisposeAsync();
    }

    private async Task start(int port)
    {
        var bus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        // This reader runs until _cts is cancelled and keeps every message, so later waits can
        // find events raised before they began.
        _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_cts.Token)) _messages.Enqueue(m); });
        var settings = new IxrarenSettings<object>();
        settings.Set("address", "127.0.0.1");
        settings.Set("port", port);
        await _driver.Activate(Root, bus, settings, _cts.Token);
        // Not awaited; tests learn that the connection is up only through the CONNECTED or
        // DISCONNECTED event.
        _ = _driver.PostInitialize(Root).AsTask();
    }

    private async Task waitEvent(string id, string uid)
    {
        // The delay sits in the increment, so it runs after each failed check: at most 600 checks,
        // about 60 seconds.
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (_messages.OfType<IEvent>().Any(e => e.Id == id && e.Uid == uid))
                return;
        throw new TimeoutException(id);
    }

    private async Task<string[]> waitStates(string uid, Func<string[], bool> until)
    {
        string[] states = [];
        // states is assigned inside the condition, so on timeout the exception lists the last
        // states read.
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (until(states = (await _driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray()))
                return states;
        throw new TimeoutException(string.Join(",", states));
    }

    private async Task<string> perform(string uid, string action) =>
        (await _driver.PerformAction(new IxrarenAction(uid, action, null!), _cts.Token)).Id;

    [Fact]
    public async Task Jobs_run_against_the_controller_stand_in()
    {
        await start(_controller.Port);
        await waitEvent("CONNECTED", Root);

        // Configuration: the devices below the two systems, nested by level, with their addresses.
        var units = new List<(string, dralaria.primitives.dto.meta.Unit)>();
        await foreach (var u in _driver.DownloadConfiguration(Root, _cts.Token)) units.Add(u);
        Assert.Equal(["AX_START7_AREA", "AX_START7_DETECTOR", "AX_START7_DEVICE", "AX_START7_EXECUTOR", "AX_START7_FLANK",
            "AX_START7_FLANK_EXECUTOR", "AX_START7_LINE_CONTROLLER", "AX_START7_MONOLIT", "AX_START7_ROOT"],
            units.Select(u => u.Item2.InternalType).Distinct().Order());
        string uid(string name) => units.Single(u => u.Item2.DisplayName == name).Item2.Uid;
        // Item1 of each downloaded pair is the parent unit's uid, so Detector 1 must come right
        // below Line controller 1.
        Assert.Equal(uid("Line controller 1"), units.Single(u => u.Item2.DisplayName == "Detector 1").Item1);

        // States: the connection after the download reads every device's state.
        _ = _driver.PostInitialize(Root).AsTask();
        var detector = uid("Detector 1");
        await waitStates(detector, s => s.Contains("NORMAL") && s.Contains("CONTROL_ON"));

        // An alarm raised on the controller reaches the module stream as an event and a state.
        _controller.Raise(5, "ALARM");
        await waitEvent("ALARM", detector);
        await waitStates(detector, s => s.Contains("ALARM") && !s.Contains("NORMAL"));

        // Actions: control off names the device by id, an executor is switched by its full address;
        // the controller refuses to switch what is not an executor.
        Assert.Equal("SYS_INFO", await perform(detector, "CONTROL_OFF"));
        await waitStates(detector, s => s.Contains("CONTROL_OFF"));
        Assert.Equal("CONTROL_OFF", _controller.Devices.Single(d => d.Id == 5).Control);
        var executor = uid("Executor 1");
        Assert.Equal("SYS_INFO", await perform(executor, "ON"));
        await waitStates(executor, s => s.Contains("ON") && !s.Contains("OFF"));
        // Device 1 is not an executor, so the controller refuses ON and the driver answers ERROR.
        Assert.Equal("ERROR", await perform(uid("Device 1"), "ON"));
        Assert.Equal("SYS_INFO", await perform(Root, "ALARM_RESET"));
        await waitStates(detector, s => s.Contains("NORMAL") && !s.Contains("ALARM"));

        // Settings applied to the root connect the driver to the controller they name.
        var other = new Start7Controller(0);
        _ = other.Run(_cts.Token);
        // Only the port is given; the address set in start stays 127.0.0.1.
        await _driver.ApplySettings(Root, new IxrarenSettings<object>(new Dictionary<string, object> { ["port"] = other.Port }), _cts.Token);
        // Device 7 is raised FAULT and NORMAL in turn every 200 ms until a FAULT event for
        // Executor 1 appears, at most 300 tries. The alternation keeps producing new faults after
        // the driver has reconnected to the second controller.
        for (var i = 0; !_messages.OfType<IEvent>().Any(e => e.Id == "FAULT" && e.Uid == executor); i++, await Task.Delay(200))
        {
            Assert.True(i < 300);
            other.Raise(7, i % 2 == 0 ? "FAULT" : "NORMAL");
        }
        await _driver.DeleteUnit(Root, _cts.Token);
        // Deleting the root leaves the driver with no units at all.
        Assert.Empty(_driver.Uids);
    }

    [Fact]
    public void Without_its_settings_section_the_module_registers_nothing()
    {
        var services = new ServiceCollection();
        new Start7Di().ConfigureServices(services, new ConfigurationBuilder().Build());
        // Without an Enabled section not even one service is added.
        Assert.Empty(services);
    }

    [Fact]
    public async Task An_unreachable_controller_reports_disconnected_and_fails_its_calls()
    {
        // Bound without listening, the port refuses connections, and no other listener takes it meanwhile.
        using var closed = new System.Net.Sockets.Socket(System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
        closed.Bind(new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, 0));
        // Reads the port the OS assigned to the bound socket.
        var port = ((System.Net.IPEndPoint)closed.LocalEndPoint!).Port;
        await start(port);
        await waitEvent("DISCONNECTED", Root);
        Assert.Contains("DISCONNECTED", await waitStates(Root, s => s.Contains("DISCONNECTED")));
        // While disconnected, an action is answered with ERROR and is not queued.
        Assert.Equal("ERROR", await perform(Root, "ALARM_RESET"));
        await Assert.ThrowsAnyAsync<Exception>(async () =>
        {
            await foreach (var _ in _driver.DownloadConfiguration(Root, _cts.Token)) { }
        });
    }
}
