using System.Collections.Concurrent;
using dralaria.driver.punktir_a.module.services;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using dralaria.standin.punktir_a;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.punktir_a.tests;

/// <summary>
/// Joins the module as the host does and drives it against the controller stand-in on 127.0.0.1.
/// </summary>
public sealed class PunktirADriverTests : IAsyncLifetime
{
    private const string Root = "punktir-1";
    /// <summary>
    /// The device is built with this password and code, and the root is activated with the same
    /// pair; the wrong-password test depends on them matching.
    /// </summary>
    private const string Password = "secret", Code = "7ZX4-91QM";
    private readonly PunktirDevice _device = new(Password, Code);
    /// <summary>
    /// Holds every model from the data bus for the life of one test instance; it is never cleared,
    /// so Seen counts events cumulatively.
    /// </summary>
    private readonly ConcurrentQueue<IIxrarenModel> _bus = new();
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;
    /// <summary>
    /// Filled from _device.Start(0, 0); the device reports the ports it actually bound, and
    /// activation and the reconnect test reuse them.
    /// </summary>
    private (int Http, int Events) _ports;

    public async Task InitializeAsync()
    {
        _ports = _device.Start(0, 0);
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.punktir_a:Enabled"] = "true",
            ["IxrarenChannel:ChannelCapacity"] = "10000"
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new PunktirADi().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        _driver = context.GetDeviceControllerByOwner("AX_PUNKTIR_A_ROOT");
        var dataBus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        // Reads with the default token, so this loop is not tied to a test's cancellation.
        _ = Task.Run(async () => { await foreach (var m in dataBus.ReadAll(default)) _bus.Enqueue(m); });
        await _driver.Activate(Root, dataBus, Settings(("param_address", "127.0.0.1"), ("param_port", _ports.Http),
            ("param_event_port", _ports.Events), ("password", Password), ("param_code", Code)), default);
        // PostInitialize is not awaited; the following Until is what guarantees the root is
        // connected before any test body runs.
        _ = _driver.PostInitialize(Root).AsTask();
        await Until(Root, "STATE_CONNECTED");
    }

    public async Task DisposeAsync()
    {
        // The driver is disposed before the provider and the device, so it stops while the device
        // is still there.
        _driver.Dispose();
        await _provider.DisposeAsync();
        _device.Dispose();
    }

    /// <summary>
    /// ToDictionary throws on a repeated key; calling it with no pairs gives empty settings, which
    /// Act uses.
    /// </summary>
    private static ISettings Settings(params (string Key, object Value)[] values) =>
        values.ToDictionary(v => v.Key, v => v.Value).CreateSettings();

    private async Task<string[]> States(string uid) =>
        (await _driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray();

    /// <summary>
    /// Checks up to 600 times with 100 ms pauses, then asserts one last evaluation, so a condition
    /// that turns true at the very end still passes.
    /// </summary>
    private static async Task Eventually(Func<Task<bool>> condition)
    {
        for (var i = 0; i < 600 && !await condition(); i++)
            await Task.Delay(100);
        Assert.True(await condition());
    }

    /// <summary>
    /// With present false, it waits until the state is gone, as after the root's synchronization.
    /// </summary>
    private Task Until(string uid, string state, bool present = true) =>
        Eventually(async () => (await States(uid)).Contains(state) == present);

    /// <summary>
    /// The count is a lower bound over all messages so far; 2 is used to see a second connect after
    /// new settings.
    /// </summary>
    private Task Seen(string uid, string eventId, int count = 1) =>
        Eventually(() => Task.FromResult(_bus.Count(m => m is IEvent e && e.Uid == uid && e.Id == eventId) >= count));

    /// <summary>
    /// Commands report their outcome as SYS_INFO events on the given unit, matched here by
    /// description.
    /// </summary>
    private bool Told(string uid, string description) =>
        _bus.Any(m => m is IEvent { Id: "SYS_INFO" } e && e.Uid == uid && e.Description == description);

    /// <summary>
    /// An addr below zero and a null kind each mean "any"; the null-forgiving operator assumes a
    /// matching unit exists.
    /// </summary>
    private async Task<string> Uid(string type, long addr = -1, string? kind = null) =>
        (await _driver.GetElement(u => u.InternalType == type && (addr < 0 || u.Settings.Get("param_addr", -1L) == addr)
                                       && (kind is null || u.Settings.Get("param_string_item_type", "") == kind)))!.Uid;

    /// <summary>
    /// Children are found by uid prefix: a unit under parent has a uid that starts with the
    /// parent's uid and a slash.
    /// </summary>
    private async Task<string> Child(string parent, string type, int addr) =>
        (await _driver.GetElement(u => u.InternalType == type && u.Uid.StartsWith(parent + "/") && u.Settings.Get("param_addr", -1L) == addr))!.Uid;

    private async Task<List<string>> Download() =>
        await _driver.DownloadConfiguration(Root, default).Select(x => x.Item2.InternalType).ToListAsync();

    private Task<IMessage> Act(string uid, string id) => _driver.PerformAction(new IxrarenAction(uid, id, Settings()), default);

    [Fact]
    public async Task Download_builds_the_segment_tree_and_synchronizes_the_root()
    {
        // The root is unsynchronized until its first download, and the last wait in this test
        // shows the download clears it.
        Assert.Contains("STATE_UNSYNCHRONIZED", await States(Root));
        var types = await Download();
        // These counts follow the segment tree the device describes: one segment, three
        // controllers, two sensors, four inputs and five outputs.
        Assert.Equal(1, types.Count(t => t == "AX_PUNKTIR_A_SECURITY_SEGMENT"));
        Assert.Equal(3, types.Count(t => t == "AX_PUNKTIR_A_CONTROLLER"));
        Assert.Equal(2, types.Count(t => t == "AX_PUNKTIR_A_SENSOR"));
        Assert.Equal(4, types.Count(t => t == "AX_PUNKTIR_A_INPUT"));
        Assert.Equal(5, types.Count(t => t == "AX_PUNKTIR_A_OUTPUT"));
        // Sensor and scp module states come from the device after the download, not from the
        // download result.
        await Until(await Uid("AX_PUNKTIR_A_SENSOR", 1), "STATE_DISARMED");
        await Until(await Uid("AX_PUNKTIR_A_SCP_MODULE"), "STATE_AUTO_MODE");
        await Until(Root, "STATE_UNSYNCHRONIZED", false);
    }

    [Fact]
    public async Task Host_lists_the_unit_types_of_the_module()
    {
        // The root offers exactly one creatable unit type, the security segment.
        Assert.Equal("AX_PUNKTIR_A_SECURITY_SEGMENT", Assert.Single(await _driver.GetElementFactories(Root)).InternalType);
        Assert.Contains("param_event_port", (await _driver.GetElement(Root))!.Properties.Select(p => p.Id));
    }

    [Fact]
    public async Task Sensor_created_by_the_host_takes_its_state_from_the_controller()
    {
        await Download();
        var line = await Uid("AX_PUNKTIR_A_SENSOR_LINE");
        // Sensor 2 is deleted first, so the host-created unit below takes address 2 with a new uid
        // under the sensor line.
        await _driver.DeleteUnit(await Uid("AX_PUNKTIR_A_SENSOR", 2), default);
        var unit = _provider.GetRequiredService<IFactory>().CreateUnit("AX_PUNKTIR_A_ROOT", $"{line}/AX_PUNKTIR_A_SENSOR.9",
            "Gate sensor", "AX_PUNKTIR_A_SENSOR", Settings(("param_addr", 2L)));
        await _driver.CreateUnits(line, [unit], default);
        // The new unit must pick up the device's state for address 2 without another download.
        await Until(unit.Uid, "STATE_DISARMED");
    }

    [Fact]
    public async Task Sensor_line_and_sensor_commands_arm_and_disarm_the_sensors()
    {
        await Download();
        var line = await Uid("AX_PUNKTIR_A_SENSOR_LINE");
        var (s1, s2) = (await Uid("AX_PUNKTIR_A_SENSOR", 1), await Uid("AX_PUNKTIR_A_SENSOR", 2));
        // A group command is only queued; its effect shows up later as state changes on each
        // sensor.
        Assert.Equal("Action added to the queue", (await Act(line, "ACTION_ARM_SENSOR_GROUP")).Description);
        await Until(s1, "STATE_NORMAL");
        await Until(s2, "STATE_NORMAL");
        await Seen(s1, "EVENT_NORMAL");
        await Act(s2, "ACTION_DISARM_SENSOR");
        await Until(s2, "STATE_DISARMED");
        // Disarming one sensor leaves the other sensor's state unchanged.
        Assert.Contains("STATE_NORMAL", await States(s1));
    }

    [Fact]
    public async Task Io_module_commands_arm_its_inputs_and_switch_its_relay()
    {
        await Download();
        var line = await Uid("AX_PUNKTIR_A_CONTROLLER_LINE");
        // The IO module is found by its device address and its item-type kind, so other
        // controllers do not match.
        var io = await Uid("AX_PUNKTIR_A_CONTROLLER", PunktirDevice.IoModule, "param_string_item_type_1");
        var (in1, in2, out1) = (await Child(io, "AX_PUNKTIR_A_INPUT", 1), await Child(io, "AX_PUNKTIR_A_INPUT", 2), await Child(io, "AX_PUNKTIR_A_OUTPUT", 1));
        await Until(in2, "STATE_DISARMED");
        await Act(in1, "ACTION_ARM_IO_MODULE");
        await Until(in1, "STATE_NORMAL");
        // Arming one input leaves its sibling input disarmed, while the group command arms both.
        Assert.Contains("STATE_DISARMED", await States(in2));
        await Act(line, "ACTION_ARM_IO_MODULE_GROUP");
        await Until(in2, "STATE_NORMAL");
        await Act(line, "ACTION_DISARM_IO_MODULE_GROUP");
        await Until(in1, "STATE_DISARMED");
        await Act(out1, "ACTION_ON_RELAY");
        await Until(out1, "NORMALLY_ACTIVE");
        await Act(line, "ACTION_OFF_ALL_IO_MODULE_RELAY");
        await Until(out1, "STATE_NORMAL");
        await Act(line, "ACTION_ON_ALL_IO_MODULE_RELAY");
        await Until(out1, "NORMALLY_ACTIVE");
    }

    [Fact]
    public async Task Relay_module_scp_module_and_line_controller_commands_reach_the_device()
    {
        await Download();
        // The relay module's unit address is derived from its IP by PunktirDevice.Numeric.
        var rmu = await Uid("AX_PUNKTIR_A_CONTROLLER", PunktirDevice.Numeric(PunktirDevice.RelayModuleIp));
        var out2 = await Child(rmu, "AX_PUNKTIR_A_OUTPUT", 2);
        await Act(out2, "ACTION_ON_RELAY");
        await Until(out2, "NORMALLY_ACTIVE");
        await Act(out2, "ACTION_OFF_RELAY");
        await Until(out2, "STATE_NORMAL");
        var scp = await Uid("AX_PUNKTIR_A_SCP_MODULE");
        await Act(scp, "ACTION_SET_MANUAL_MODE");
        await Until(scp, "STATE_MANUAL_MODE");
        await Act(scp, "ACTION_SET_AUTO_MODE");
        await Until(scp, "STATE_AUTO_MODE");
        await Act(await Uid("AX_PUNKTIR_A_CONTROLLER", PunktirDevice.Numeric(PunktirDevice.ControllerIp)), "ACTION_SET_REMOTE_CONTROL");
        // Remote control is checked on the device itself, since no unit state is asserted for it.
        await Eventually(() => Task.FromResult(_device.RemoteControl));
    }

    [Fact]
    public async Task Sensor_alarm_holds_until_it_is_handled()
    {
        await Download();
        var s1 = await Uid("AX_PUNKTIR_A_SENSOR", 1);
        await Until(s1, "STATE_DISARMED");
        // Handling with no pending alarm is answered with a description rather than an exception.
        Assert.Equal("No alarm to handle", (await Act(s1, "ACTION_HANDLE_ALARM")).Description);
        await Act(s1, "ACTION_ARM_SENSOR");
        await Until(s1, "STATE_NORMAL");
        // Alarm returns a task that completes when the device reports the sensor normal again.
        var restored = _device.Alarm(1);
        await Until(s1, "ALARM");
        await Seen(s1, "ALARM");
        // The sensor reports normal again after a second; the alarm stays until it is handled.
        // A controller fault sent after that report shows the driver has read it.
        await restored;
        _device.Fault(1);
        await Seen(await Uid("AX_PUNKTIR_A_CONTROLLER", PunktirDevice.Numeric(PunktirDevice.ControllerIp)), "LKA_CASE_OPENED");
        Assert.Contains("ALARM", await States(s1));
        // After handling, the ALARM state is gone at once, and the handled event follows on the
        // bus.
        Assert.Equal("Action completed: Handle alarm", (await Act(s1, "ACTION_HANDLE_ALARM")).Description);
        Assert.DoesNotContain("ALARM", await States(s1));
        await Seen(s1, "EVENT_ALARM_HANDLED");
    }

    [Fact]
    public async Task Line_controller_fault_is_reported_as_its_technical_state()
    {
        await Download();
        var controller = await Uid("AX_PUNKTIR_A_CONTROLLER", PunktirDevice.Numeric(PunktirDevice.ControllerIp));
        await Until(controller, "STATE_CONNECTED");
        _device.Fault(1);
        // The fault appears both as the controller's state and as an event of the same id.
        await Until(controller, "LKA_CASE_OPENED");
        await Seen(controller, "LKA_CASE_OPENED");
    }

    [Fact]
    public async Task Combined_fault_bits_report_the_first_fault_not_connected()
    {
        await Download();
        var (controller, s2) = (await Uid("AX_PUNKTIR_A_CONTROLLER", PunktirDevice.Numeric(PunktirDevice.ControllerIp)), await Uid("AX_PUNKTIR_A_SENSOR", 2));
        await Until(controller, "STATE_CONNECTED");
        // Two fault words are sent, the second with 2 as its extra argument; the expected results
        // are LKA_CASE_OPENED on the controller and a module data error on sensor 2.
        _device.Fault(0x0009);
        _device.Fault(0x0006, 2);
        await Until(controller, "LKA_CASE_OPENED");
        await Until(s2, "STATE_MODULE_DATA_ERROR");
    }

    [Fact]
    public async Task Commands_outside_the_unit_type_are_refused()
    {
        await Download();
        var s1 = await Uid("AX_PUNKTIR_A_SENSOR", 1);
        // Commands not supported by a unit's type are answered with a description instead of being
        // sent to the device.
        Assert.Equal("Action is not supported", (await Act(s1, "ACTION_ON_RELAY")).Description);
        Assert.Equal("Action is not supported", (await Act(await Uid("AX_PUNKTIR_A_SCP_MODULE"), "ACTION_ARM_SENSOR")).Description);
    }

    [Fact]
    public async Task Wrong_password_leaves_the_command_not_completed()
    {
        await Download();
        var s1 = await Uid("AX_PUNKTIR_A_SENSOR", 1);
        // Applying settings reconnects the root, shown by a second EVENT_CONNECTED, before the
        // command is tried with the wrong password.
        await _driver.ApplySettings(Root, Settings(("password", "wrong")), default);
        await Seen(Root, "EVENT_CONNECTED", 2);
        await Act(s1, "ACTION_ARM_SENSOR");
        await Eventually(() => Task.FromResult(Told(Root, "Action not completed")));
        // The failed command must leave the sensor out of STATE_NORMAL.
        Assert.DoesNotContain("STATE_NORMAL", await States(s1));
    }

    [Fact]
    public async Task Unreachable_address_disconnects_and_new_settings_reconnect()
    {
        // Changing only the port reconnects against an address where nothing answers; restoring
        // the HTTP port brings the root back.
        await _driver.ApplySettings(Root, Settings(("param_port", 1)), default);
        await Until(Root, "STATE_DISCONNECTED");
        await Seen(Root, "EVENT_DISCONNECTED");
        await _driver.ApplySettings(Root, Settings(("param_port", _ports.Http)), default);
        await Until(Root, "STATE_CONNECTED");
    }

    [Fact]
    public async Task Unanswered_status_poll_disconnects_and_the_driver_reconnects()
    {
        // While the device is stalled its status poll gets no answer, which alone must move the
        // root to disconnected; unstalling must reconnect it with no other call.
        _device.Stalled = true;
        await Until(Root, "STATE_DISCONNECTED");
        _device.Stalled = false;
        await Until(Root, "STATE_CONNECTED");
    }
}
