/*
 * Tests the Modbus slave module as the host runs it. The module is built in the host's service
 * container and its root controller is activated on a free loopback port. It is then driven both
 * through IDeviceController and through an NModbus master over TCP. Everything the module
 * publishes goes onto a data bus that a background task drains into _messages, and the tests wait
 * on that queue or on the master with Until. The order of calls matters: Activate and
 * PostInitialize the root, download it, apply settings to the device, and download the device
 * before its registers are served. Other tests cover registration without the enabled section and
 * how the repository handles devices that share an address.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using dralaria.driver.modbus_slave.module.services;
using dralaria.driver.modbus_slave.module.services.repository;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using NModbus;

namespace dralaria.driver.modbus_slave.module.tests;

/// <summary>
/// The module joined as the host joins it, driven through IDeviceController while a Modbus master
/// on 127.0.0.1 reads and writes the registers it serves.
/// </summary>
[Collection("data path")]
public class ModbusSlaveJobsTests : IAsyncLifetime
{
    private const string Root = "slave1";
    /// <summary>
    /// The device uid is the root uid followed by the device type and index 0, matching the unit
    /// the root's download returns.
    /// </summary>
    private const string Device = Root + "/AX_MODBUS_SLAVE_DEVICE.0";
    /// <summary>
    /// Cancelled at teardown so the bus-draining task and pending downloads stop.
    /// </summary>
    private readonly CancellationTokenSource _cts = new();
    /// <summary>
    /// Concurrent because the drain task enqueues while the test thread counts and searches the
    /// queue.
    /// </summary>
    private readonly ConcurrentQueue<IIxrarenModel> _messages = new();
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;

    public Task InitializeAsync()
    {
        // Each test gets a fresh temporary data directory, so the repository starts empty. The
        // variable is process-wide, which is why the class sits in the "data path" collection, and
        // xUnit does not run classes in the same collection in parallel.
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        // ConfigureServices registers nothing unless the Enabled key of the module's section is
        // present, as the test at the end of the class shows.
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.modbus_slave:Enabled"] = "true",
            ["IxrarenChannel:ChannelCapacity"] = "10000",
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        // The core services come first, then the driver library, then the module, the same order
        // the host uses.
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new ModbusSlaveDi().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        _driver = context.GetDeviceControllerByOwner("AX_MODBUS_SLAVE_ROOT")!;
        return Task.CompletedTask;
    }

    /// <summary>
    /// The controller is disposed before the token is cancelled and the provider disposed, so it
    /// stops while its services still exist.
    /// </summary>
    public async Task DisposeAsync()
    {
        _driver.Dispose();
        _cts.Cancel();
        await _provider.DisposeAsync();
    }

    /// <summary>
    /// Binding port 0 lets the system pick a free port, which is read and then released. The port
    /// is only known to be free at that moment.
    /// </summary>
    internal static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    /// <summary>
    /// Calls probe every 100 ms, up to 600 times (about a minute), and returns the first non-null
    /// result. IOException and SocketException count as "not ready yet", for example a refused
    /// connection while the listener starts. Any other exception propagates, and running out of
    /// tries throws TimeoutException.
    /// </summary>
    internal static async Task<T> Until<T>(Func<Task<T?>> probe)
    {
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            try
            {
                if (await probe() is { } value) return value;
            }
            catch (Exception e) when (e is IOException or SocketException) { }
        throw new TimeoutException();
    }

    /// <summary>
    /// ToDictionary throws on a repeated key, so each setting may appear once per call.
    /// </summary>
    private static IxrarenSettings<object> settings(params (string Key, object Value)[] values) =>
        new(values.ToDictionary(v => v.Key, v => v.Value));

    /// <summary>
    /// Collects the uids of the downloaded units, then restarts the driver without awaiting it, as
    /// the host does after a download.
    /// </summary>
    private async Task<List<string>> download(string uid)
    {
        var units = new List<string>();
        await foreach (var (_, unit) in _driver.DownloadConfiguration(uid, _cts.Token)) units.Add(unit.Uid);
        _ = _driver.PostInitialize(Root).AsTask();
        return units;
    }

    /// <summary>
    /// Each restart of the driver writes a register's states three times: cleared with the others,
    /// then cleared and set again with its stored value (in the background, 100 ms apart).
    /// </summary>
    private Task settled(int marker, string register, int restarts) => Until(async () =>
        _messages.Skip(marker).OfType<IStates>().Count(m => m.StatesCollection.Any(s => s.Uid == register)) >= 3 * restarts ? "" : null);

    /// <summary>
    /// Retries until the TCP connection is accepted. Retries = 0 stops the transport from repeating
    /// a failed request, so the exception answers asserted below surface on the first try.
    /// </summary>
    private static async Task<IModbusMaster> master(int port) => await Until(async () =>
    {
        var client = new TcpClient();
        await client.ConnectAsync(IPAddress.Loopback, port);
        var master = new ModbusFactory().CreateMaster(client);
        master.Transport.Retries = 0;
        return master;
    });

    [Fact]
    public async Task Jobs_run_with_a_master_on_the_served_registers()
    {
        int port = FreePort();
        var bus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        // Runs for the whole test and ends when _cts is cancelled in DisposeAsync.
        _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_cts.Token)) _messages.Enqueue(m); });
        await _driver.Activate(Root, bus, settings(("address", "127.0.0.1"), ("port", port), ("device_count", 1)), _cts.Token);
        _ = _driver.PostInitialize(Root).AsTask();

        // Configuration: the root brings its device, the device its holding registers.
        Assert.Contains(Device, await download(Root));
        // holding_count 3 gives registers 0, 1 and 2 for this device.
        await _driver.ApplySettings(Device, settings(("holding_count", 3), ("follow_event", true)), _cts.Token);
        string register(int address) => $"{Device}/AX_MODBUS_SLAVE_HOLDING_REGISTER.{address}";
        // Counting only messages after marker keeps the earlier activation's state writes out of
        // settled.
        int marker = _messages.Count;
        Assert.Equal(3, (await download(Device)).Count(u => u.Contains("HOLDING_REGISTER")));
        // One restart must have written register 2's states three times before its value is served
        // and can be read.
        await settled(marker, register(2), 1);

        var slave = await master(port);
        // Slave address 1 is what the device answers before its address is changed below. Until
        // retries while the listener is not yet serving, until it reads three zero registers.
        Assert.Equal(new ushort[3], await Until(async () => await slave.ReadHoldingRegistersAsync(1, 0, 3)));

        // Actions: a value set through the host is served to the master and read back.
        var done = await _driver.PerformAction(new IxrarenAction(register(1), "SET_VALUE", settings(("value", "-2"))), _cts.Token);
        // A successful SET_VALUE answers with a SYS_INFO message and not the value.
        Assert.Equal("SYS_INFO", done.Id);
        await Until(async () => _messages.OfType<IEvent>().FirstOrDefault(e => e.Id == "VALUE_CHANGED" && e.Uid == register(1)));
        // -2 is stored as a 16-bit two's complement word: 65536 - 2 = 65534.
        Assert.Equal([0, 65534, 0], await slave.ReadHoldingRegistersAsync(1, 0, 3));
        Assert.Equal("-2", (await _driver.PerformAction(new IxrarenAction(register(1), "GET_VALUE", settings()), _cts.Token)).Description);

        // A write of the master reaches the module stream as an event and the register's state.
        await slave.WriteSingleRegisterAsync(1, 2, 7);
        await Until(async () => _messages.OfType<IEvent>().FirstOrDefault(e => e.Id == "VALUE" && e.Uid == register(2) && e.Description == "7"));
        Assert.Contains(await _driver.GetCurrentStates(register(2)), s => s.Id == "VALUE" && s.Name == "7");
        Assert.Equal("7", (await _driver.PerformAction(new IxrarenAction(register(2), "GET_VALUE", settings()), _cts.Token)).Description);
        // A write above 32767 is published as the signed value that is stored and that SET_VALUE takes.
        await slave.WriteSingleRegisterAsync(1, 0, 40000);
        // The raw word 40000 is read as signed: 40000 - 65536 = -25536.
        Assert.Equal("-25536", (await Until(async () => _messages.OfType<IEvent>().FirstOrDefault(e => e.Id == "VALUE" && e.Uid == register(0)))).Description);
        Assert.Equal("-25536", (await _driver.PerformAction(new IxrarenAction(register(0), "GET_VALUE", settings()), _cts.Token)).Description);

        // Registers and slaves the configuration does not hold are refused with exception answers.
        Assert.Equal(2, (await Assert.ThrowsAsync<SlaveException>(() => slave.ReadHoldingRegistersAsync(1, 2, 2))).SlaveExceptionCode);
        // No device is served at slave address 4, which gives Modbus exception 11 (gateway target
        // device failed to respond).
        Assert.Equal(11, (await Assert.ThrowsAsync<SlaveException>(() => slave.WriteSingleRegisterAsync(4, 0, 1))).SlaveExceptionCode);
        Assert.Equal("ERROR", (await _driver.PerformAction(new IxrarenAction(register(0), "SET_VALUE", settings(("value", "x"))), _cts.Token)).Id);
        // 40000 lies outside the signed 16-bit range SET_VALUE accepts, although the master could
        // write that raw word.
        Assert.Equal("ERROR", (await _driver.PerformAction(new IxrarenAction(register(0), "SET_VALUE", settings(("value", "40000"))), _cts.Token)).Id);

        // Settings: a new device address moves its registers; a new port moves the listener.
        marker = _messages.Count;
        // Changing the address and then the port restarts the driver twice.
        await _driver.ApplySettings(Device, settings(("address", 9)), _cts.Token);
        int other = FreePort();
        await _driver.ApplySettings(Root, settings(("port", other)), _cts.Token);
        // Two restarts means at least six state writes for register 2 since marker.
        await settled(marker, register(2), 2);
        slave = await master(other);
        // The values survive both moves: register 0 still reads raw 40000 and register 1 reads
        // 65534, now under slave address 9.
        Assert.Equal([40000, 65534, 7], await Until(async () => await slave.ReadHoldingRegistersAsync(9, 0, 3)));
        // After the restarts, register 0's state is rebuilt from the stored value as its signed
        // form.
        await Until(async () => (await _driver.GetCurrentStates(register(0))).FirstOrDefault(s => s.Id == "VALUE" && s.Name == "-25536"));
        await _driver.DeleteUnit(Root, _cts.Token);
        Assert.Empty(_driver.Uids);
    }

    [Fact]
    public void Without_its_settings_section_the_module_registers_nothing()
    {
        var services = new ServiceCollection();
        new ModbusSlaveDi().ConfigureServices(services, new ConfigurationBuilder().Build());
        // Without the Enabled key nothing at all is added to the collection.
        Assert.Empty(services);
    }

    [Fact]
    public async Task The_repository_keeps_one_device_an_address_and_moves_a_register_with_its_value()
    {
        var repository = _provider.GetRequiredService<IModbusSlaveRepository>();
        await repository.UpdateDevice(new ModbusSlaveDbDevice { Id = "a", Address = 1 }, _cts.Token);
        await repository.UpdateHoldingRegister(new ModbusSlaveDbHoldingRegister { DeviceId = "a", Address = 4, Value = 12 }, _cts.Token);
        // The trailing 4 is the register's previous address, so the row moves from 4 to 6 and
        // keeps the value 12.
        await repository.UpdateHoldingRegister(new ModbusSlaveDbHoldingRegister { DeviceId = "a", Address = 6, Value = 12 }, _cts.Token, 4);
        // Values are looked up by device address (1) and register address (6), not by device id.
        Assert.Equal(12, await repository.GetHoldingRegisterValue(1, 6, _cts.Token));
        // Only one register remains, so the move replaced the old row rather than copying it.
        Assert.Equal(6, (await repository.GetDevice("a", _cts.Token)).HoldingRegisters!.Single().Address);

        // A second device at the same address replaces the first, registers and all.
        await repository.UpdateDevice(new ModbusSlaveDbDevice { Id = "b", Address = 1 }, _cts.Token);
        Assert.Null(await repository.GetDevice("a", _cts.Token));
        // The lookup answers 0 for a register that no longer exists.
        Assert.Equal(0, await repository.GetHoldingRegisterValue(1, 6, _cts.Token));

        // Devices without an address stay side by side; one taking a held address replaces its holder.
        await repository.UpdateDevice(new ModbusSlaveDbDevice { Id = "c" }, _cts.Token);
        await repository.UpdateDevice(new ModbusSlaveDbDevice { Id = "d" }, _cts.Token);
        // Device d takes address 1 and replaces b, which held it; c, which has no address, is left
        // alone.
        await repository.UpdateDevice(new ModbusSlaveDbDevice { Id = "d", Address = 1 }, _cts.Token);
        Assert.NotNull(await repository.GetDevice("c", _cts.Token));
        Assert.Null(await repository.GetDevice("b", _cts.Token));
        Assert.Equal(1, (await repository.GetDevice("d", _cts.Token))!.Address);
    }
}
