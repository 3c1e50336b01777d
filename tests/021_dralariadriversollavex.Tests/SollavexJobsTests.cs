using System.Collections.Concurrent;
using dralaria.driver.sollavex.api;
using dralaria.driver.sollavex.service;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using ObeliskHub;

namespace dralaria.driver.sollavex.tests;

/// <summary>
/// The module joined as the host joins it, driven through IDeviceController; the hub stand-in posts
/// its events to the listener the driver opens on 127.0.0.1.
/// </summary>
public class SollavexJobsTests : IAsyncLifetime
{
    private readonly CancellationTokenSource _cts = new();
    private readonly ConcurrentQueue<IIxrarenModel> _messages = new();
    private readonly int _port = freePort();
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;
    private const string Root = "obelisk";

    private static int freePort()
    {
        var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        listener.Start();
        var port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public async Task InitializeAsync()
    {
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        // The lib driver ships no resource file yet; its localizer needs one to exist.
        var libResources = Path.Combine(AppContext.BaseDirectory, "iv", "038_dralarialibdriver.resx");
        if (!File.Exists(libResources)) File.WriteAllText(libResources, "<root/>");
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.sollavex:Enabled"] = "true",
            ["IxrarenChannel:ChannelCapacity"] = "10000",
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new SollavexDI().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        _driver = context.GetDeviceControllerByOwner("OBELISK_ROOT")!;

        var bus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_cts.Token)) _messages.Enqueue(m); });
        var settings = new IxrarenSettings<object>();
        settings.Set("sn_device", "OBL7");
        settings.Set("app_key", "key7");
        settings.Set("port_server", _port);
        settings.Set("child_count", 2);
        await _driver.Activate(Root, bus, settings, _cts.Token);
    }

    public async Task DisposeAsync()
    {
        _driver.Dispose();
        _cts.Cancel();
        await _provider.DisposeAsync();
    }

    private async Task<T> post<T>(Hub hub, int sensor, string ev, string value, Func<IIxrarenModel, T?> found) where T : class
    {
        // The listener starts with PostInitialize; the hub posts again until the driver has taken it.
        for (var i = 0; i < 300; i++, await Task.Delay(200))
        {
            var seen = _messages.Count;
            await hub.Raise(sensor, ev, value);
            for (var j = 0; j < 10; j++, await Task.Delay(50))
                if (_messages.Skip(seen).Select(found).FirstOrDefault(x => x is not null) is { } x)
                    return x;
        }
        throw new TimeoutException(ev);
    }

    private async Task<string[]> states(string uid) => (await _driver.GetCurrentStates(uid)).Select(s => s.Id).Order().ToArray();

    [Fact]
    public async Task Jobs_run_against_the_hub_stand_in()
    {
        // Configuration: child_count sensors, numbered from 1 below repeater 0, each stored as UNKNOWN.
        var units = new List<(string, dralaria.primitives.dto.meta.Unit)>();
        await foreach (var u in _driver.DownloadConfiguration(Root, _cts.Token)) units.Add(u);
        var sensors = units.Select(u => u.Item2).Where(u => u.InternalType == "OBELISK_DEVICE").ToArray();
        Assert.Equal([1, 2], sensors.Select(s => (int)s.Properties.Single(p => p.Id == "sensor_id").Value));
        _ = _driver.PostInitialize(Root).AsTask();
        Assert.Equal(["DISCONNECT"], await states(Root));
        Assert.Equal(["UNKNOWN"], await states(sensors[0].Uid));

        // Events: the hub's first event connects it; an alarm detected on a sensor is its event and state.
        var hub = new Hub(_port, "key7", "OBL7");
        var smoke = await post(hub, 1, "SMOKE", Hub.DETECTED, m => m as IEvent is { Id: "SMOKE" } e ? e : null);
        Assert.Equal((sensors[0].Uid, "Smoke : Detected"), (smoke.Uid, smoke.Description));
        Assert.Equal(["CONNECT"], await states(Root));
        Assert.Equal(["SMOKE"], await states(sensors[0].Uid));
        // A battery level replaces the one before; a release leaves the alarm until it is reset.
        await post(hub, 1, "BATTSTAT", "LOW", m => m as IEvent is { Id: "BATTSTATLOW" } e ? e : null);
        await post(hub, 1, "BATTSTAT", "GOOD", m => m as IEvent is { Id: "BATTSTATGOOD" } e ? e : null);
        await post(hub, 1, "SMOKE", Hub.RELEASED, m => m as IEvent is { Description: "Smoke : Released" } e ? e : null);
        Assert.Equal(["BATTSTATGOOD", "SMOKE"], await states(sensors[0].Uid));

        // Action: RESET_STATES clears the alarms and keeps the battery level.
        var result = await _driver.PerformAction(new IxrarenAction(sensors[0].Uid, "RESET_STATES", null!), _cts.Token);
        Assert.Equal("SYS_INFO", result.Id);
        Assert.Equal(["BATTSTATGOOD", "OK"], await states(sensors[0].Uid));

        // Settings: with param_clear_states the listener starts anew, a release clears its alarm and the
        // sensor's events are also raised on the hub.
        await _driver.ApplySettings(Root, new IxrarenSettings<object>(new Dictionary<string, object> { ["param_clear_states"] = true }), _cts.Token);
        await post(hub, 2, "CO", Hub.DETECTED, m => m as IEvent is { Id: "CO" } e && e.Uid == Root ? e : null);
        Assert.Contains("CO", await states(sensors[1].Uid));
        await post(hub, 2, "CO", Hub.RELEASED, m => m as IEvent is { Description: "Carbon monoxide : Released" } e ? e : null);
        Assert.Equal(["OK"], await states(sensors[1].Uid));

        // An event of another hub's serial is dropped.
        var other = new Hub(_port, "key7", "OTHER");
        await other.Raise(2, "FIRE", Hub.DETECTED);
        await post(hub, 0, "FIRE", Hub.DETECTED, m => m as IEvent is { Id: "FIRE" } e ? e : null);
        Assert.DoesNotContain("FIRE", await states(sensors[1].Uid));
    }

    [Fact]
    public async Task With_remote_ping_a_hub_whose_address_does_not_resolve_goes_offline_after_its_event()
    {
        // A failed name lookup is a failed ping: the watcher goes on and marks the hub offline again.
        await _driver.ApplySettings(Root, new IxrarenSettings<object>(new Dictionary<string, object> { ["param_remote_ping"] = true, ["client_ip"] = "hub.invalid" }), _cts.Token);
        await post(new Hub(_port, "key7", "OBL7"), 0, "FIRE", Hub.DETECTED, m => m as IEvent is { Id: "FIRE" } e ? e : null);
        for (var i = 0; i < 100 && !(await states(Root)).Contains("DISCONNECT"); i++) await Task.Delay(200);
        Assert.Contains("DISCONNECT", await states(Root));
    }

    [Fact]
    public void Without_its_settings_section_the_module_registers_nothing()
    {
        var services = new ServiceCollection();
        new SollavexDI().ConfigureServices(services, new ConfigurationBuilder().Build());
        Assert.Empty(services);
    }

    [Fact]
    public void The_device_name_splits_into_serial_repeater_and_sensor()
    {
        var message = new EventDevice("HUB9-12-3-extra", "smoke", "Detected", "Hall").ToMessage();
        Assert.Equal(("HUB9", "12", "3", "SMOKE", "detected", "Hall"),
            (message.Serial, message.RepeaterId, message.SensorId, message.EventId, message.Value, message.Location));
        Assert.Throws<Exception>(() => new EventDevice("no dashes", "CO", "Released", "").ToMessage());
    }
}
