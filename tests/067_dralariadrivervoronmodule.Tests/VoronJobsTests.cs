/*
 * Tests the Voron module through IDeviceController, against an in-process VoronPanel on loopback.
 * InitializeAsync sets the data path to a fresh temporary directory, starts the panel, makes sure
 * the lib driver's resource file exists, registers core, lib driver and module services and finds
 * the controller by its owner. The main test is one ordered sequence, since each step depends on
 * the state the previous one left: connect, wait for the state snapshot, download, then alarms,
 * confirmations, arming, a reconnect and deletion. The last test builds a unit tree by hand and
 * drives the repository and CreateModel without any network.
 */
using System.Collections.Concurrent;
using dralaria.driver.voron.module.api.models;
using dralaria.driver.voron.module.extensions;
using dralaria.driver.voron.module.repository;
using dralaria.driver.voron.module.services;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using VoronDevice;
using Xunit;

namespace dralaria.driver.voron.module.tests;

/// <summary>
/// The module joined as the host joins it, driven through IDeviceController against the device
/// stand-in listening on 127.0.0.1.
/// </summary>
public class VoronJobsTests : IAsyncLifetime
{
    private readonly CancellationTokenSource _cts = new();
    /// <summary>
    /// With 2 and 2 as its last arguments, the panel's download yields two rubezh and four zones (2
    /// × 2); the second panel below, built with 1 and 1, has a Zone 1.1.
    /// </summary>
    private readonly VoronPanel _panel = new(0, 2, 2);
    private readonly ConcurrentQueue<IIxrarenModel> _messages = new();
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;
    private const string Root = "voron1";

    public Task InitializeAsync()
    {
        var data = Directory.CreateTempSubdirectory().FullName;
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", data);
        _ = _panel.Run(_cts.Token);
        // The lib driver ships no resource file yet; its localizer needs one to exist.
        var libResources = Path.Combine(AppContext.BaseDirectory, "iv", "038_dralarialibdriver.resx");
        // The file is written into the build output directory and stays there for later runs.
        if (!File.Exists(libResources)) File.WriteAllText(libResources, "<root/>");
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.voron"] = "",
            ["IxrarenChannel:ChannelCapacity"] = "10000",
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new VoronDi().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        _driver = context.GetDeviceControllerByOwner("AX_VORON_ROOT");
        return Task.CompletedTask;
    }

    public async Task DisposeAsync()
    {
        _driver.Dispose();
        _cts.Cancel();
        await _provider.DisposeAsync();
    }

    private async Task start(int port)
    {
        var bus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_cts.Token)) _messages.Enqueue(m); });
        // Only the address and port are set; all other root settings keep their defaults.
        var settings = new IxrarenSettings<object>();
        settings.Set("address", "127.0.0.1");
        settings.Set("port", port);
        await _driver.Activate(Root, bus, settings, _cts.Token);
        _ = _driver.PostInitialize(Root).AsTask();
    }

    private async Task<IEvent> waitEvent(string id, string? uid = null)
    {
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (_messages.OfType<IEvent>().FirstOrDefault(e => e.Id == id && (uid is null || e.Uid == uid)) is { } e)
                return e;
        throw new TimeoutException(id);
    }

    /// <summary>
    /// Taking a predicate lets callers wait for a state to disappear as well as to appear.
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
    public async Task Jobs_run_against_the_device_stand_in()
    {
        await start(_panel.Port);
        await waitEvent("CONNECTED", Root);
        Assert.Contains("CONNECTED", await waitStates(Root, s => s.Contains("CONNECTED")));
        // The state snapshot that follows the connection shares the reply patterns of the download:
        // the download starts once the panel has answered the snapshot's four zones.
        for (var i = 0; i < 600 && _panel.ZoneReads < 4; i++)
            await Task.Delay(100);

        // Configuration: the root, its two rubezh and their zones, with rubezh and zone addresses.
        Assert.Equal("AX_VORON_RUBEZH", (await _driver.GetElementFactories(Root)).Single().InternalType);
        // The download yields pairs, and the unit is the second item of each.
        var units = new List<(string, dralaria.primitives.dto.meta.Unit)>();
        await foreach (var u in _driver.DownloadConfiguration(Root, _cts.Token)) units.Add(u);
        var zones = units.Select(u => u.Item2).Where(u => u.InternalType == "AX_VORON_SENSOR").ToArray();
        Assert.Equal(2, units.Count(u => u.Item2.InternalType == "AX_VORON_RUBEZH"));
        Assert.Equal(4, zones.Length);
        // Running PostInitialize after the download gives the new zones their states, so Zone 2.1
        // reaches STATE_0.
        _ = _driver.PostInitialize(Root).AsTask();
        var zone = (await _driver.GetElement(u => u.Name == "Zone 2.1"))!.Uid;
        Assert.Contains("STATE_0", await waitStates(zone, s => s.Contains("STATE_0")));

        // The first use creates the database; two first uses at once would race to create it.
        await _provider.GetRequiredService<IDriverContext>().GetService<IVoronRepository>().GetHandledZoneAlarm("", _cts.Token);

        // An alarm raised on the device reaches the module stream as an event and a state.
        _panel.Alarm(2, 1, 3);
        await waitEvent("EVENT_3", zone);
        await waitStates(zone, s => s.Contains("STATE_3"));

        // Actions: confirming the alarm clears it on the device and in the unit's states.
        var result = await _driver.PerformAction(new IxrarenAction(zone, "CONFIRM_ALARM_3", null!), _cts.Token);
        Assert.Equal("SYS_INFO", result.Id);
        await waitStates(zone, s => !s.Contains("STATE_3"));
        Assert.Empty(_panel.Branches[1].Zones[0].Alarms);

        _panel.Alarm(2, 1, 1);
        _panel.Alarm(2, 1, 2);
        await waitStates(zone, s => s.Contains("STATE_1") && s.Contains("STATE_2"));
        // Confirming one alarm leaves the other on the device and in the unit's states.
        await _driver.PerformAction(new IxrarenAction(zone, "CONFIRM_ALARM_1", null!), _cts.Token);
        // After alarms 1 and 2, confirming 1 leaves STATE_0 and STATE_2, and the panel keeps only
        // alarm 2.
        Assert.Equal(["STATE_0", "STATE_2"], (await waitStates(zone, s => !s.Contains("STATE_1"))).Order());
        Assert.Equal([2], _panel.Branches[1].Zones[0].Alarms);
        await _driver.PerformAction(new IxrarenAction(zone, "CONFIRM_ALL", null!), _cts.Token);
        await waitStates(zone, s => !s.Contains("STATE_1") && !s.Contains("STATE_2"));
        Assert.Empty(_panel.Branches[1].Zones[0].Alarms);

        await _driver.PerformAction(new IxrarenAction(zone, "DISARM", null!), _cts.Token);
        // Disarming replaces STATE_0 with STATE_-1; arming brings STATE_0 back.
        await waitStates(zone, s => s.Contains("STATE_-1") && !s.Contains("STATE_0"));
        Assert.False(_panel.Branches[1].Zones[0].Armed);
        await _driver.PerformAction(new IxrarenAction(zone, "ARM", null!), _cts.Token);
        await waitStates(zone, s => s.Contains("STATE_0"));
        Assert.True(_panel.Branches[1].Zones[0].Armed);

        // Settings applied to the root reconnect the driver to the controller they name.
        var other = new VoronPanel(0, 1, 1);
        _ = other.Run(_cts.Token);
        await _driver.ApplySettings(Root, new IxrarenSettings<object>(new Dictionary<string, object> { ["port"] = other.Port }), _cts.Token);
        var zone11 = (await _driver.GetElement(u => u.Name == "Zone 1.1"))!.Uid;
        // Events reach the driver once its new connection has read the snapshot, so the alarm repeats.
        for (var i = 0; !_messages.OfType<IEvent>().Any(e => e.Id == "EVENT_4" && e.Uid == zone11); i++, await Task.Delay(200))
        {
            Assert.True(i < 300);
            other.Alarm(1, 1, 4);
        }
        // Deleting the root must leave the controller with no UIDs.
        await _driver.DeleteUnit(Root, _cts.Token);
        Assert.Empty(_driver.Uids);
    }

    [Fact]
    public void Without_its_settings_section_the_module_registers_nothing()
    {
        var services = new ServiceCollection();
        new VoronDi().ConfigureServices(services, new ConfigurationBuilder().Build());
        Assert.Empty(services);
    }

    [Fact]
    public async Task An_unreachable_controller_reports_disconnected_and_fails_its_calls()
    {
        // Bound without listening, the port refuses connections, and no other listener takes it meanwhile.
        using var closed = new System.Net.Sockets.Socket(System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
        closed.Bind(new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, 0));
        var port = ((System.Net.IPEndPoint)closed.LocalEndPoint!).Port;
        await start(port);
        await waitEvent("DISCONNECTED", Root);
        Assert.Contains("DISCONNECTED", await waitStates(Root, s => s.Contains("DISCONNECTED")));
        // An action on a disconnected root returns ERROR instead of throwing.
        var result = await _driver.PerformAction(new IxrarenAction(Root, "ARM", null!), _cts.Token);
        Assert.Equal("ERROR", result.Id);
        // Downloading without a connection must throw ArgumentNullException.
        await Assert.ThrowsAsync<ArgumentNullException>(async () =>
        {
            await foreach (var _ in _driver.DownloadConfiguration(Root, _cts.Token)) { }
        });
    }

    [Fact]
    public async Task Confirmed_alarms_stay_hidden_until_the_zone_is_armed_or_disarmed_again()
    {
        var context = _provider.GetRequiredService<IDriverContext>();
        var repository = context.GetService<IVoronRepository>();
        var localizer = context.GetService<IStringLocalizer<VoronDi>>();
        // Of all registered unit factories, the one owned by the Voron root builds the units.
        var factory = context.GetService<IEnumerable<IUnitFactory>>().Single(f => f.ServiceOwner == "AX_VORON_ROOT");
        // Each UID is built from the type and the address, such as AX_VORON_SENSOR.2.
        IUnit unit(string type, int address) =>
            factory.CreateUnit($"{type}.{address}", type, "", new IxrarenSettings<object>(new Dictionary<string, object> { ["address"] = address }));
        var root = unit("AX_VORON_ROOT", 0);
        var rubezh = unit("AX_VORON_RUBEZH", 1);
        var zone = unit("AX_VORON_SENSOR", 2);
        root.AddChild(rubezh);
        rubezh.AddChild(zone);
        // The zone's active states are sorted, so comparisons ignore their order.
        string[] active() => zone.ListCurrentStates.StatesCollection.Where(s => s.IsActive).Select(s => s.State).Order().ToArray();

        await repository.UpdateHandledZoneAlarms(zone.Uid, 3, _cts.Token);
        await repository.UpdateHandledZoneAlarms(zone.Uid, 3, _cts.Token);
        // Storing 3 twice and then 0 leaves "3": the duplicate is stored once, and 0 is not
        // stored.
        await repository.UpdateHandledZoneAlarms(zone.Uid, 0, _cts.Token);
        Assert.Equal("3", (await repository.GetHandledZoneAlarm(zone.Uid, _cts.Token))!.HandledStates);
        // Rubezh 1, zone 2 reports alarms 1 and 3, but 3 is already confirmed, so only STATE_0 and
        // STATE_1 are active.
        Assert.NotNull(await root.CreateModel(new VoronState(1, 2, [1, 3]), repository, localizer, _cts.Token));
        Assert.Equal(["STATE_0", "STATE_1"], active());

        // Confirm all clears every alarm of the unit; arming on the device forgets what was confirmed.
        Assert.True(zone.HandleAlarm(localizer));
        Assert.Equal(["STATE_0"], active());
        // Event 0 comes back as EVENT_0 and deletes the zone's confirmation record, so 3 shows
        // again in the next state.
        Assert.Equal("EVENT_0", (await root.CreateModel(new VoronEvent(1, 2, 0, DateTime.Now), repository, localizer, _cts.Token))!.Id);
        Assert.Null(await repository.GetHandledZoneAlarm(zone.Uid, _cts.Token));
        await root.CreateModel(new VoronState(1, 2, [0, 3]), repository, localizer, _cts.Token);
        Assert.Equal(["STATE_0", "STATE_3"], active());

        // Nothing is reported for a zone the configuration does not hold.
        Assert.Null(await root.CreateModel(new VoronState(2, 2, [3]), repository, localizer, _cts.Token));
    }
}
