/*
 * Runs the Modbus module against ModbusDevice slaves listening on 127.0.0.1. InitializeAsync
 * builds the host's container with the module's section enabled and looks up the root controller
 * but activates nothing; each test calls start with its own root settings. start opens a fresh
 * data bus whose messages a reader copies into _messages, and download enumerates a unit's
 * children and restarts post-initialisation. until and waitEvent poll for about a minute and throw
 * TimeoutException. Tests cover polling into states and events, register writes and reads,
 * settings that move the connection, coils and discrete inputs kept apart, and an unreachable
 * slave. Disposal cancels _cts, which stops the slaves and the bus readers.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using ModbusSlave;

namespace dralaria.driver.modbus.module.tests;

/// <summary>
/// The module joined as the host joins it, driven through IDeviceController against the slave
/// stand-in listening on 127.0.0.1.
/// </summary>
public class ModbusJobsTests : IAsyncLifetime
{
    private const string Root = "modbus1";
    private const string Device = Root + "/AX_MODBUS_DEVICE.0";
    /// <summary>
    /// Its token is passed to every slave, bus reader, activation and action, so cancelling it in
    /// DisposeAsync ends them all.
    /// </summary>
    private readonly CancellationTokenSource _cts = new();
    /// <summary>
    /// This slave is started for every test, even for those that start their own.
    /// </summary>
    private readonly ModbusDevice _slave = new(0, 1, 8);
    private readonly ConcurrentQueue<IIxrarenModel> _messages = new();
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;

    public Task InitializeAsync()
    {
        // The slave loop is not awaited; it runs until _cts is cancelled.
        _ = _slave.Run(_cts.Token);
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.modbus:Enabled"] = "true",
            ["dralaria.driver.modbus:ReadTimeout"] = "3000",
            ["IxrarenChannel:ChannelCapacity"] = "10000",
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new ModbusDi().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        // The null-forgiving operator assumes the root's controller exists once the module is
        // registered.
        _driver = context.GetDeviceControllerByOwner("AX_MODBUS_ROOT")!;
        return Task.CompletedTask;
    }

    public async Task DisposeAsync()
    {
        // The driver is disposed before the token is cancelled and before the container that
        // created its services.
        _driver.Dispose();
        _cts.Cancel();
        await _provider.DisposeAsync();
    }

    private static IxrarenSettings<object> settings(params (string Key, object Value)[] values) =>
        new(values.ToDictionary(v => v.Key, v => v.Value));

    /// <summary>
    /// Nested settings objects carry the connection and configuration blocks; device_count 1 makes
    /// the root download the single unit that Device names.
    /// </summary>
    private static IxrarenSettings<object> ethernet(int port) => settings(("connection_type", 0),
        ("ethernet_settings", settings(("ip_address", "127.0.0.1"), ("port", port))),
        ("configuration_settings", settings(("device_count", 1))));

    private async Task start(IxrarenSettings<object> root)
    {
        // Each call opens its own bus and reader; both stop when _cts is cancelled.
        var bus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_cts.Token)) _messages.Enqueue(m); });
        await _driver.Activate(Root, bus, root, _cts.Token);
        _ = _driver.PostInitialize(Root).AsTask();
    }

    private async Task<List<string>> download(string uid)
    {
        var units = new List<string>();
        await foreach (var (_, unit) in _driver.DownloadConfiguration(uid, _cts.Token)) units.Add(unit.Uid);
        // A download is followed by post-initialisation, which is left running without being
        // awaited.
        _ = _driver.PostInitialize(Root).AsTask();
        return units;
    }

    private async Task until(string uid, string state)
    {
        // The delay sits in the loop's step clause, so the first check runs at once and the helper
        // gives up after 600 waits of 100 ms.
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if ((await _driver.GetCurrentStates(uid)).Any(s => s.Id == state)) return;
        throw new TimeoutException($"{uid} {state}");
    }

    private async Task<IEvent> waitEvent(Func<IEvent, bool> match)
    {
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (_messages.OfType<IEvent>().FirstOrDefault(match) is { } e) return e;
        throw new TimeoutException();
    }

    /// <summary>
    /// With no settings given, an empty settings object is sent.
    /// </summary>
    private Task<IMessage> act(string uid, string action, IxrarenSettings<object>? with = null) =>
        _driver.PerformAction(new IxrarenAction(uid, action, with ?? settings()), _cts.Token);

    [Fact]
    public async Task Jobs_run_against_the_slave_stand_in()
    {
        await start(ethernet(_slave.Port));
        await until(Root, "CONNECTED");

        // Configuration: the root brings its device, the device the registers its counts name.
        Assert.Contains(Device, await download(Root));
        // Address 1 selects slave unit 1, and a count of one for each register kind makes the
        // download return four registers.
        await _driver.ApplySettings(Device, settings(("address", 1), ("configuration_settings",
            settings(("coil_count", 1), ("discrete_input_count", 1), ("input_count", 1), ("holding_count", 1)))), _cts.Token);
        var registers = (await download(Device)).Where(u => u.Contains("REGISTER")).ToArray();
        Assert.Equal(4, registers.Length);
        string register(string type) => registers.Single(u => u.Contains(type));
        // The leading slash requires the type segment to start with AX_MODBUS_INPUT, so Single
        // does not also match a uid with INPUT elsewhere in its type.
        string coil = register("COIL"), discrete = register("DISCRETE"), input = register("/AX_MODBUS_INPUT"), holding = register("HOLDING");

        // Polling: the slave's values reach the module stream as states and VALUE_CHANGED.
        await until(coil, "DISABLED");
        _slave.Set(1, "discrete", 0, 1);
        // An input value of 1500 puts the input in ALARM and is reported as VALUE_CHANGED with
        // 1500 as its description.
        _slave.Set(1, "input", 0, 1500);
        await until(discrete, "ENABLED");
        await until(input, "ALARM");
        Assert.Equal("1500", (await waitEvent(e => e.Id == "VALUE_CHANGED" && e.Uid == input)).Description);

        // Actions: writes reach the slave and are read back; reads report the value.
        Assert.Equal("SYS_INFO", (await act(coil, "REGISTER_ENABLE")).Id);
        Assert.True(_slave.Slaves[1].Coils[0]);
        await until(coil, "ENABLED");
        Assert.Equal("SYS_INFO", (await act(holding, "WRITE", settings(("register_value", "-5")))).Id);
        // -5 written to a 16-bit holding register is stored in two's complement: 65536 - 5 =
        // 65531.
        Assert.Equal(65531, _slave.Slaves[1].HoldingRegisters[0]);
        await act(holding, "READ");
        await waitEvent(e => e.Uid == holding && e.Description == "Value: -5");
        // A value that cannot be parsed returns an ERROR event instead of throwing.
        Assert.Equal("ERROR", (await act(holding, "WRITE", settings(("register_value", "x")))).Id);
        // With Float interpretation, 1.5 is written and read back as 1.5.
        await _driver.ApplySettings(holding, settings(("interpretation_type", (int)consts.InterpretationType.Float)), _cts.Token);
        Assert.Equal("SYS_INFO", (await act(holding, "WRITE", settings(("register_value", "1.5")))).Id);
        await act(holding, "READ");
        await waitEvent(e => e.Uid == holding && e.Description == "Value: 1.5");
        // Modbus discrete inputs are read-only, so a write action on one answers with ERROR.
        Assert.Equal("ERROR", (await act(discrete, "REGISTER_ENABLE")).Id);

        // Settings: an address that is no IP is refused; a new address of the slave moves the connection there.
        var other = new ModbusDevice(0, 1, 8);
        _ = other.Run(_cts.Token);
        // An address that is not an IP raises an error event on the root; the connection stays
        // with the first slave, as shown by the coil following that slave back to DISABLED.
        await _driver.ApplySettings(Root, settings(("ethernet_settings", settings(("ip_address", "no-ip"), ("port", other.Port)))), _cts.Token);
        await waitEvent(e => e.Uid == Root && e.Description == "Invalid value of IP address");
        other.Set(1, "coil", 0, 1);
        _slave.Set(1, "coil", 0, 0);
        await until(coil, "DISABLED");
        // A valid address moves polling to the other slave, whose coil is set, so the coil turns
        // ENABLED, and the later disable reaches that slave.
        await _driver.ApplySettings(Root, settings(("ethernet_settings", settings(("ip_address", "127.0.0.1"), ("port", other.Port)))), _cts.Token);
        await until(coil, "ENABLED");
        await act(coil, "REGISTER_DISABLE");
        Assert.False(other.Slaves[1].Coils[0]);
        // Deleting the root leaves the driver with no uids.
        await _driver.DeleteUnit(Root, _cts.Token);
        Assert.Empty(_driver.Uids);
    }

    [Fact]
    public async Task A_coil_and_a_discrete_input_whose_space_and_address_sum_alike_keep_their_own_bits()
    {
        var slave = new ModbusDevice(0, 1, 10001);
        _ = slave.Run(_cts.Token);
        // Coil 10000 gets 1 while discrete input 0 stays 0; in conventional Modbus numbering both
        // come to reference 10001, and the discrete input must not pick up the coil's value.
        slave.Set(1, "coil", 10000, 1);
        await start(ethernet(slave.Port));
        await until(Root, "CONNECTED");
        await download(Root);
        await _driver.ApplySettings(Device, settings(("address", 1), ("configuration_settings", settings(("coil_count", 1), ("discrete_input_count", 1)))), _cts.Token);
        var registers = (await download(Device)).Where(u => u.Contains("REGISTER")).ToArray();
        string coil = registers.Single(u => u.Contains("COIL")), discrete = registers.Single(u => u.Contains("DISCRETE"));
        await until(coil, "DISABLED");
        // Both registers are polled every 200 ms; one second later the discrete input must still
        // have raised no VALUE_CHANGED.
        await _driver.ApplySettings(coil, settings(("address", 10000), ("polling_interval", 200)), _cts.Token);
        await _driver.ApplySettings(discrete, settings(("polling_interval", 200)), _cts.Token);
        await until(coil, "ENABLED");
        await Task.Delay(1000);
        Assert.DoesNotContain(_messages.OfType<IEvent>(), e => e.Uid == discrete && e.Id == "VALUE_CHANGED");
    }

    [Fact]
    public async Task An_unreachable_slave_leaves_the_device_disconnected_and_refuses_actions()
    {
        var closed = new TcpListener(IPAddress.Loopback, 0);
        closed.Start();
        int port = ((IPEndPoint)closed.LocalEndpoint).Port;
        // The listener is stopped right after taking an OS-assigned port, so connecting to that
        // port is refused and the root stays DISCONNECTED.
        closed.Stop();
        await start(ethernet(port));
        await until(Root, "DISCONNECTED");
        // A READ on the disconnected root throws a CoreException.
        await Assert.ThrowsAsync<CoreException>(() => act(Root, "READ"));
    }

    [Fact]
    public void Without_its_settings_section_the_module_registers_nothing()
    {
        var services = new ServiceCollection();
        // With an empty configuration the module's Enabled key is absent.
        new ModbusDi().ConfigureServices(services, new ConfigurationBuilder().Build());
        Assert.Empty(services);
    }
}
