/*
 * Builds the panel module through the same registrations the host uses: core services, then the
 * driver library, then the module itself. It activates the module's root against a PanelGateway on
 * a loopback port and checks states and events end to end. InitializeAsync finishes only once the
 * root is CONNECTED. Each test then downloads configuration, sends actions through PerformAction
 * and polls GetCurrentStates until the expected state appears. A background reader copies every
 * data-bus message into _bus so that tests can also assert on raised events, and tests toggle the
 * shared gateway to produce zone faults, mains loss and link drops.
 */
using System.Collections.Concurrent;
using dralaria.driver.honeywell.service;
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
using Xunit;

namespace dralaria.driver.honeywell.tests;

/// <summary>
/// Joins the module as the host does and drives it against the panel gateway stand-in on 127.0.0.1.
/// </summary>
public sealed class HoneywellDriverTests : IAsyncLifetime
{
    private const string Root = "honeywell-1";
    /// <summary>
    /// Download writes this same code into the controller's arm, disarm and pin settings, so
    /// actions are accepted; the wrong-code test replaces it to get a refusal.
    /// </summary>
    private readonly PanelGateway _gateway = new("1234");
    /// <summary>
    /// The background reader writes to this queue while test code enumerates it, which is why it is
    /// a concurrent queue.
    /// </summary>
    private readonly ConcurrentQueue<IIxrarenModel> _bus = new();
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;
    private int _port;

    public async Task InitializeAsync()
    {
        _port = await _gateway.StartAsync(0);
        // The enabled key is what makes the module register its services, and the channel capacity
        // sizes the data bus.
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.honeywell:enabled"] = "true",
            ["IxrarenChannel:ChannelCapacity"] = "10000"
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new HoneywellDI().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        _driver = context.GetDeviceControllerByOwner("HONEYWELL_IPM_VISTA");
        var dataBus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        // This loop is never awaited and runs with the default token, so nothing here cancels it.
        _ = Task.Run(async () => { await foreach (var m in dataBus.ReadAll(default)) _bus.Enqueue(m); });
        await _driver.Activate(Root, dataBus, Settings(("ip", "127.0.0.1"), ("port", _port)), default);
        // PostInitialize is started without being awaited because the connection is made in the
        // background; the Until call below waits for CONNECTED instead.
        _ = _driver.PostInitialize(Root).AsTask();
        await Until(() => States(Root), "CONNECTED");
    }

    public async Task DisposeAsync()
    {
        _driver.Dispose();
        await _provider.DisposeAsync();
    }

    private static ISettings Settings(params (string Key, object Value)[] values) =>
        values.ToDictionary(v => v.Key, v => v.Value).CreateSettings();

    private async Task<string[]> States(string uid) =>
        (await _driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray();

    /// <summary>
    /// Polls every 100 ms for up to 600 rounds, about a minute, until the state's presence equals
    /// present. It then asserts once more, so a timeout fails the test instead of passing quietly.
    /// With present set to false, it waits for the state to disappear.
    /// </summary>
    private static async Task Until(Func<Task<string[]>> states, string state, bool present = true)
    {
        for (var i = 0; i < 600 && (await states()).Contains(state) != present; i++)
            await Task.Delay(100);
        Assert.Equal(present, (await states()).Contains(state));
    }

    /// <summary>
    /// A missing setting reads as 0, so asking for value 0 would also match units that lack the
    /// key. The ! means a unit that isn't found throws instead of returning null.
    /// </summary>
    private async Task<string> Uid(string type, string key, int value) =>
        (await _driver.GetElement(u => u.InternalType == type && u.Settings.Get(key, 0) == value))!.Uid;

    /// <summary>
    /// Downloads the panels and partitions from the root, then the zones of partition 1, and sets the
    /// panel's codes.
    /// </summary>
    private async Task<(string Controller, string Partition)> Download()
    {
        // Item2 of each downloaded pair is the unit. The root's download must create exactly one
        // controller and two partitions.
        var units = await _driver.DownloadConfiguration(Root, default).Select(x => x.Item2.InternalType).ToListAsync();
        Assert.Equal(1, units.Count(t => t == "HONEYWELL_CONTROLLER"));
        Assert.Equal(2, units.Count(t => t == "HONEYWELL_PARTITION"));
        var partition = await Uid("HONEYWELL_PARTITION", "id_partition", 1);
        var zones = await _driver.DownloadConfiguration(partition, default).Select(x => x.Item2.InternalType).ToListAsync();
        Assert.Equal(3, zones.Count(t => t == "HONEYWELL_ZONE"));
        var controller = (await _driver.GetElement(u => u.InternalType == "HONEYWELL_CONTROLLER"))!.Uid;
        // The codes are applied after the download, and the controller is awaited as CONNECTED
        // again before the tuple is returned.
        await _driver.ApplySettings(controller, Settings(("arm_pin", "1234"), ("disarm_pin", "1234"), ("pin", "1234")), default);
        await Until(() => States(controller), "CONNECTED");
        return (controller, partition);
    }

    /// <summary>
    /// Every action is sent with empty settings; tests check the returned message or the exception
    /// thrown.
    /// </summary>
    private Task<IMessage> Act(string uid, string id) => _driver.PerformAction(new IxrarenAction(uid, id, Settings()), default);

    [Fact]
    public async Task Host_lists_the_unit_types_of_the_module()
    {
        Assert.Equal("HONEYWELL_CONTROLLER", Assert.Single(await _driver.GetElementFactories(Root)).InternalType);
        Assert.Contains("port", (await _driver.GetElement(Root))!.Properties.Select(p => p.Id));
    }

    [Fact]
    public async Task Created_controller_connects_when_the_gateway_lists_its_mac()
    {
        // The uid follows the root/TYPE.index path pattern, and the mac setting equal to
        // PanelGateway.Mac is what lets the unit reach CONNECTED.
        var unit = _provider.GetRequiredService<IFactory>().CreateUnit("HONEYWELL_IPM_VISTA",
            $"{Root}/HONEYWELL_CONTROLLER.0", "Panel", "HONEYWELL_CONTROLLER", Settings(("mac", PanelGateway.Mac)));
        await _driver.CreateUnits(Root, [unit], default);
        await Until(() => States(unit.Uid), "CONNECTED");
    }

    [Fact]
    public async Task Download_builds_panels_partitions_and_zones_with_their_states()
    {
        var (_, partition) = await Download();
        var zone = await Uid("HONEYWELL_ZONE", "id_zone", 1);
        await Until(() => States(partition), "DISARMING");
        await Until(() => States(zone), "DEFAULT_STATE");
    }

    [Fact]
    public async Task Arm_disarm_and_reset_change_the_partition_state()
    {
        var (_, partition) = await Download();
        Assert.Equal("SYS_INFO", (await Act(partition, "ARM_AT_AWAY")).Id);
        await Until(() => States(partition), "GOING_OUT");
        await Act(partition, "DISARM");
        await Until(() => States(partition), "DISARMING");
        await Act(partition, "ARM_AT_STAY");
        await Until(() => States(partition), "STAYING_BEHIND");
        await Act(partition, "ALARM_RESET");
        await Until(() => States(partition), "DISARMING");
    }

    [Fact]
    public async Task Bypass_keeps_other_bypassed_zones_and_removal_drops_only_this_one()
    {
        await Download();
        var zone1 = await Uid("HONEYWELL_ZONE", "id_zone", 1);
        var zone3 = await Uid("HONEYWELL_ZONE", "id_zone", 3);
        await Act(zone1, "BYPASS");
        await Until(() => States(zone1), "BYPASSEDZONE");
        // The gateway repeats its state snapshot every second; only the change raises an event.
        var snapshots = _gateway.Snapshots;
        // Waits for three more gateway snapshots, so repeated snapshots that still show zone 1
        // bypassed have had time to arrive; Assert.Single then proves they raised no second event.
        for (var i = 0; i < 600 && _gateway.Snapshots < snapshots + 3; i++)
            await Task.Delay(100);
        Assert.Single(_bus, m => m is IEvent { Id: "BYPASSEDZONE" } e && e.Uid == zone1);
        await Act(zone3, "BYPASS");
        await Until(() => States(zone3), "BYPASSEDZONE");
        // Bypassing zone 3 must not clear the earlier bypass of zone 1.
        Assert.Contains("BYPASSEDZONE", await States(zone1));
        await Act(zone1, "DISABLE_BYPASS");
        await Until(() => States(zone1), "BYPASSEDZONE", false);
        // Removing zone 1's bypass must leave zone 3 bypassed.
        Assert.Contains("BYPASSEDZONE", await States(zone3));
    }

    [Fact]
    public async Task Zone_alarm_and_panel_events_reach_the_module_stream()
    {
        var (controller, partition) = await Download();
        var zone2 = await Uid("HONEYWELL_ZONE", "id_zone", 2);
        await Act(partition, "ARM_AT_AWAY");
        await Until(() => States(partition), "GOING_OUT");
        // Faulting zone 2 while the partition is armed away must raise ALARMZONE on the zone and
        // put an EV130 event on the bus.
        _gateway.ToggleFault(2);
        await Until(() => States(zone2), "ALARMZONE");
        Assert.Contains(_bus, m => m is IEvent { Id: "EV130" } e && e.Uid == zone2);
        // The power toggle must show up both as a controller state and as an EV301 event for the
        // controller.
        _gateway.TogglePower();
        await Until(() => States(controller), "PS_ACLOSS");
        Assert.Contains(_bus, m => m is IEvent { Id: "EV301" } e && e.Uid == controller);
    }

    [Fact]
    public async Task Wrong_code_is_refused_with_the_panel_error()
    {
        var (controller, partition) = await Download();
        // Only arm_pin is replaced, with a code the gateway refuses; the action must then throw a
        // CoreException whose message carries the panel's error name.
        await _driver.ApplySettings(controller, Settings(("arm_pin", "9999")), default);
        var error = await Assert.ThrowsAsync<CoreException>(() => Act(partition, "ARM_AT_AWAY"));
        Assert.Contains("VEC_USERCODE_INVALID", error.Message);
        // A refused command must leave the partition state unchanged.
        Assert.DoesNotContain("GOING_OUT", await States(partition));
    }

    [Fact]
    public async Task Commands_on_a_disconnected_panel_are_refused()
    {
        var (controller, partition) = await Download();
        // The first toggle drops the link and the second restores it, so the gateway is connected
        // again when the test ends.
        _gateway.ToggleLink();
        await Until(() => States(controller), "DISCONNECTED");
        await Assert.ThrowsAsync<CoreException>(() => Act(partition, "DISARM"));
        _gateway.ToggleLink();
        await Until(() => States(controller), "CONNECTED");
    }

    [Fact]
    public async Task New_address_settings_reconnect_the_root()
    {
        // Port 1 has nothing to connect to, so the root goes DISCONNECTED. Setting _port again
        // brings it back to CONNECTED without a new Activate.
        await _driver.ApplySettings(Root, Settings(("port", 1)), default);
        await Until(() => States(Root), "DISCONNECTED");
        await _driver.ApplySettings(Root, Settings(("port", _port)), default);
        await Until(() => States(Root), "CONNECTED");
    }
}
