using System.Collections.Concurrent;
using System.Diagnostics;
using dralaria.driver.hikvision.module.service;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace dralaria.driver.hikvision.module.tests;

/// <summary>
/// The module joined as the host joins it, driven through IDeviceController against the receiver
/// stand-in listening on 127.0.0.1.
/// </summary>
public class HikvisionJobsTests : IAsyncLifetime
{
    private readonly CancellationTokenSource _cts = new();
    private readonly Receiver _receiver = new();
    private readonly ConcurrentQueue<IIxrarenModel> _messages = new();
    private WebApplication _app = null!;
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;
    private int _port;
    private const string Root = "hik1";

    public async Task InitializeAsync()
    {
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        // The receiver is started with port 0, and the port actually used is read back from the
        // first URL the app reports.
        _app = await ReceiverServer.Start(_receiver, 0, "admin", "secret");
        _port = new Uri(_app.Urls.First()).Port;
        // The lib driver ships no resource file yet; its localizer needs one to exist.
        var libResources = Path.Combine(AppContext.BaseDirectory, "iv", "038_dralarialibdriver.resx");
        if (!File.Exists(libResources)) File.WriteAllText(libResources, "<root/>");
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.hikvision"] = "",
            ["IxrarenChannel:ChannelCapacity"] = "10000",
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new HikvisionDi().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        _driver = context.GetDeviceControllerByOwner("AX_HIKVISION_ROOT");
    }

    public async Task DisposeAsync()
    {
        _driver.Dispose();
        _cts.Cancel();
        await _provider.DisposeAsync();
        // The receiver is stopped last, after the driver and the provider that polls it.
        await _app.DisposeAsync();
    }

    /// <summary>
    /// It checks at once and then every 100 ms, up to 600 times. Without a uid, it accepts the id
    /// from any unit.
    /// </summary>
    private async Task<IEvent> waitEvent(string id, string? uid = null)
    {
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (_messages.OfType<IEvent>().FirstOrDefault(e => e.Id == id && (uid is null || e.Uid == uid)) is { } e)
                return e;
        throw new TimeoutException(id);
    }

    /// <summary>
    /// The last states read are kept so a timeout can report them.
    /// </summary>
    private async Task<string[]> waitStates(string uid, Func<string[], bool> until)
    {
        string[] states = [];
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (until(states = (await _driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray()))
                return states;
        throw new TimeoutException(string.Join(",", states));
    }

    [Fact]
    public async Task Jobs_run_against_the_receiver_stand_in()
    {
        var bus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_cts.Token)) _messages.Enqueue(m); });
        var settings = new IxrarenSettings<object>(new Dictionary<string, object>
            { ["param_ip_address"] = "127.0.0.1", ["param_port"] = _port, ["param_login"] = "admin", ["password"] = "secret", ["param_poll_interval"] = 200 });
        await _driver.Activate(Root, bus, settings, _cts.Token);
        _ = _driver.PostInitialize(Root).AsTask();
        await waitStates(Root, s => s.Contains("CONNECTED"));

        // Configuration: the panel, its devices, the two enabled subsystems with their zones, siren and output.
        var units = new List<(string, dralaria.primitives.dto.meta.Unit)>();
        await foreach (var u in _driver.DownloadConfiguration(Root, _cts.Token)) units.Add(u);
        Assert.Single(units, u => u.Item2.InternalType == "AX_HIKVISION_PANEL");
        // Order sorts the names, so the assertion does not depend on download order. Only the two
        // subsystems named here are expected.
        Assert.Equal(["Ground floor", "Office"], units.Where(u => u.Item2.InternalType == "AX_HIKVISION_SUBSYSTEM").Select(u => u.Item2.DisplayName).Order());
        Assert.Equal(3, units.Count(u => u.Item2.InternalType == "AX_HIKVISION_ZONE"));
        // The units are looked up by display name only after the download has produced them.
        _ = _driver.PostInitialize(Root).AsTask();
        var ground = (await _driver.GetElement(u => u.Name == "Ground floor"))!.Uid;
        var door = (await _driver.GetElement(u => u.Name == "Door"))!.Uid;
        var hall = (await _driver.GetElement(u => u.Name == "Hall"))!.Uid;
        var relay = (await _driver.GetElement(u => u.Name == "Relay"))!.Uid;
        await waitStates(door, s => s.Contains("DISARMED") && s.Contains("ONLINE"));

        // Actions change the receiver, and its polled status comes back as the units' states.
        Assert.Equal("SYS_INFO", (await _driver.PerformAction(new IxrarenAction(ground, "AWAY_ARMING", null!), _cts.Token)).Id);
        // The receiver's subsystem 1 must be the one the ground floor unit stands for.
        Assert.Equal("away", _receiver.FindSubSys(1)!.Arming);
        // ARMED is an exact id, so the DISARMED state seen before does not satisfy this wait.
        await waitStates(ground, s => s.Contains("ARMED"));
        await waitStates(door, s => s.Contains("ARMED"));
        await _driver.PerformAction(new IxrarenAction(hall, "BYPASS", null!), _cts.Token);
        Assert.True(_receiver.FindZone(2)!.Bypassed);
        await _driver.PerformAction(new IxrarenAction(relay, "OPEN_OUTPUT", null!), _cts.Token);
        await waitStates(relay, s => s.Contains("OPEN"));
        // The states follow the receiver every param_poll_interval ms: four switches of the relay, each awaited in turn,
        // take far less than the 6 s that polls 2 s apart would need.
        var switches = Stopwatch.StartNew();
        // After OPEN_OUTPUT the relay is OPEN, so each value here differs from the one before:
        // CLOSED, OPEN, CLOSED, OPEN. Each switch therefore needs at least one new poll.
        foreach (var open in new[] { false, true, false, true })
        {
            _receiver.SetOutput(open);
            await waitStates(relay, s => s.Contains(open ? "OPEN" : "CLOSED"));
        }
        Assert.True(switches.ElapsedMilliseconds < 5000, $"{switches.ElapsedMilliseconds} ms");
        // An action the unit's type does not take comes back as an error event.
        Assert.Equal("ERROR", (await _driver.PerformAction(new IxrarenAction(relay, "DISARM", null!), _cts.Token)).Id);

        // A zone tripped on the receiver: its alarm reaches the stream as the panel's event and the units' states.
        _receiver.Trip(_receiver.FindZone(1)!, true);
        // The event is matched by id alone, whatever unit carries it.
        await waitEvent("EVENT_1130");
        await waitStates(door, s => s.Contains("ALARM") && s.Contains("TRIGGER"));
        await waitStates(ground, s => s.Contains("ALARM"));
        // The ground floor is disarmed before its alarms are cleared, and the wait needs both
        // DISARMED and no ALARM.
        await _driver.PerformAction(new IxrarenAction(ground, "DISARM", null!), _cts.Token);
        await _driver.PerformAction(new IxrarenAction(ground, "CLEAR_ALARMS", null!), _cts.Token);
        await waitStates(ground, s => s.Contains("DISARMED") && !s.Contains("ALARM"));

        // A wrong password in the root's settings reconnects and leaves the root disconnected.
        await _driver.ApplySettings(Root, new IxrarenSettings<object>(new Dictionary<string, object> { ["password"] = "wrong" }), _cts.Token);
        await waitStates(Root, s => s.Contains("DISCONNECTED"));
    }

    [Fact]
    public void Without_its_settings_section_the_module_registers_nothing()
    {
        var services = new ServiceCollection();
        new HikvisionDi().ConfigureServices(services, new ConfigurationBuilder().Build());
        Assert.Empty(services);
    }
}
