/*
 * Tests the BACnet client module by joining it as the host does and talking to a local
 * BacnetDeviceServer over UDP on loopback. InitializeAsync finds a free UDP port and starts device
 * 1200 on it, builds the container and starts one bus reader for the whole test. Start activates
 * the root with address, port, retries and timeout. Download then checks the unit tree, and
 * StartAndDownload looks up the three point uids by name before restarting the loop. Tests switch
 * the device's subscription type between 0, 1 and 2, where 1 gives change-of-value subscriptions
 * and 2 polling. The last test calls BACnetRoot directly with a System.IO.BACnet client.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.IO.BACnet;
using dralaria.driver.bacnet.module.devices;
using dralaria.driver.bacnet.module.services;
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
using Microsoft.Extensions.Logging.Abstractions;

namespace dralaria.driver.bacnet.tests;

/// <summary>
/// Joins the module as the host does and drives it against the BACnet device stand-in on 127.0.0.1, which hears
/// the driver's Who-Is on the network port the test takes.
/// </summary>
public sealed class BacnetDriverTests : IAsyncLifetime
{
    private const string Root = "bacnet-1";
    private const string Device = Root + "/AX_BACNET_DEVICE.0";
    /// <summary>
    /// Filled by StartAndDownload from each point's name, because property indexes follow the
    /// download.
    /// </summary>
    private string Temperature = null!, Setpoint = null!, Fan = null!;
    private readonly ConcurrentQueue<IIxrarenModel> _bus = new();
    private BacnetDeviceServer _device = null!;
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;
    private IDataBus<IIxrarenModel> _dataBus = null!;
    private int _port;

    public Task InitializeAsync()
    {
        // Binding to port 0 and releasing the socket yields a loopback port that is free for the
        // device to take.
        using (var free = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            _port = ((IPEndPoint)free.Client.LocalEndPoint!).Port;
        // 1200 is the device id the download reports as bacnet_deviceid.
        _device = new BacnetDeviceServer(_port, 1200, "Air handler 1");
        _device.Start();
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.bacnet:Enabled"] = "true",
            ["IxrarenChannel:ChannelCapacity"] = "10000"
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new BACnetDi().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        _driver = context.GetDeviceController("Generic-protocols", "BACnet Client", "1.0.0");
        _dataBus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        _ = Task.Run(async () => { await foreach (var m in _dataBus.ReadAll(default)) _bus.Enqueue(m); });
        return Task.CompletedTask;
    }

    public async Task DisposeAsync()
    {
        _driver.Dispose();
        _device.Dispose();
        await _provider.DisposeAsync();
    }

    private async Task Start(int retries = 2)
    {
        // Retries defaults to 2; the retries test passes 0 to see it corrected.
        await _driver.Activate(Root, _dataBus, Settings(("address", "127.0.0.1"), ("port", _port), ("retries", retries), ("timeout", 500)), default);
        _ = _driver.PostInitialize(Root).AsTask();
    }

    /// <summary>Downloads once the driver has asked for the devices, then starts again as the host does after a download.</summary>
    private async Task StartAndDownload()
    {
        await Download(1);
        (Temperature, Setpoint, Fan) = (await Point("Temperature"), await Point("Setpoint"), await Point("Fan"));
        _ = _driver.PostInitialize(Root).AsTask();
        await Until(() => States(Device), "CONNECTED");
    }

    private async Task Download(int devices)
    {
        await Start();
        await Until(() => States(Root), "CONNECTED");
        var units = await _driver.DownloadConfiguration(Root, default).Select(x => x.Item2.Uid).ToListAsync();
        // For each device d, Range(-1, 4) gives -1, 0, 1 and 2: -1 stands for the device itself
        // and 0 to 2 for its three properties. For one device that makes AX_BACNET_DEVICE.0 and
        // PROPERTY.0 to .2, compared with the sorted uids.
        Assert.Equal(Enumerable.Range(0, devices).SelectMany(d => Enumerable.Range(-1, 4).Select(i => $"{Root}/AX_BACNET_DEVICE.{d}" + (i < 0 ? "" : $"/AX_BACNET_PROPERTY.{i}"))),
            units.Where(u => u != Root).Distinct().Order());
    }

    private async Task<string> Point(string name) =>
        (await _driver.GetElement(u => u.Settings.Get("bacnet_prop_name", "") == name))!.Uid;

    private static ISettings Settings(params (string Key, object Value)[] values) =>
        values.ToDictionary(v => v.Key, v => v.Value).CreateSettings();

    private async Task<string[]> States(string uid) =>
        (await _driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray();

    private static async Task Until(Func<Task<string[]>> states, string state)
    {
        // Waits up to 600 times 100 ms, then asserts so that a timeout fails with the missing
        // state named.
        for (var i = 0; i < 600 && !(await states()).Contains(state); i++)
            await Task.Delay(100);
        Assert.Contains(state, await states());
    }

    private static async Task Until(Func<bool> condition)
    {
        for (var i = 0; i < 600 && !condition(); i++)
            await Task.Delay(100);
        Assert.True(condition());
    }

    /// <summary>
    /// Flattens batches and single events and ignores other models. It reads the live queue, so
    /// each call is a snapshot.
    /// </summary>
    private IEnumerable<IEvent> Events(string uid, string id) => _bus
        .SelectMany(m => m is IEvents events ? events.EventCollection : m is IEvent e ? [e] : [])
        .Where(e => e.Uid == uid && e.Id == id);

    /// <summary>
    /// Sends SET_VALUE with the value as text. The cast throws unless the reply is an event.
    /// </summary>
    private async Task<IEvent> SetValue(string uid, string value) =>
        (IEvent)await _driver.PerformAction(new IxrarenAction(uid, "SET_VALUE", Settings(("value", value))), default);

    [Fact]
    public async Task Host_lists_the_unit_types_of_the_module()
    {
        await Start();
        Assert.Same(_driver, _provider.GetRequiredService<IDriverContext>().GetDeviceControllerByOwner("AX_BACNET_SYSTEM"));
        var device = Assert.Single(await _driver.GetElementFactories(Root));
        Assert.Equal("AX_BACNET_DEVICE", device.InternalType);
        // Setting ids are compared in the order the root lists them.
        Assert.Equal(["address", "port", "retries", "timeout"], (await _driver.GetElement(Root))!.Properties.Select(p => p.Id));
    }

    [Fact]
    public async Task Download_finds_the_device_and_its_objects_which_report_their_state()
    {
        await StartAndDownload();
        // The device id setting reads as "1200", and the point's display name is its object name.
        Assert.Equal(("1200", "Temperature"), ((await _driver.GetElement(Device))!.Properties.Single(p => p.Id == "bacnet_deviceid").Value.ToString(),
            (await _driver.GetElement(Temperature))!.DisplayName));
        foreach (var point in new[] { Temperature, Setpoint, Fan })
            await Until(() => States(point), "NORM");
        // Once the device is gone, the device reports DISCONNECTED and its points UNKNOWN.
        _device.Dispose();
        await Until(() => States(Device), "DISCONNECTED");
        await Until(() => States(Temperature), "UNKNOWN");
    }

    [Fact]
    public async Task Subscribed_objects_report_each_change_of_value()
    {
        await StartAndDownload();
        // Type 1 subscribes to change of value, and the first notice carries the current 21.5.
        await _driver.ApplySettings(Device, Settings(("bacnet_prop_sub_type", 1)), default);
        await Until(() => Events(Temperature, "UPDATED").Any(e => e.Description == "Value updated, 21.5"));
        // Objects are named by type and instance, here analog input 1.
        _device.Set("AI:1", "23.5");
        await Until(() => Events(Temperature, "UPDATED").Any(e => e.Description == "Value updated, 23.5"));
        // The device lists the driver as subscriber at the same loopback address and port the
        // driver was given.
        Assert.Contains("subscriber 127.0.0.1:" + _port + " process", _device.List());
        // Type 0 ends the subscription, and the device drops the subscriber.
        await _driver.ApplySettings(Device, Settings(("bacnet_prop_sub_type", 0)), default);
        await Until(() => !_device.List().Contains("subscriber"));
    }

    [Fact]
    public async Task Device_that_gives_its_object_list_only_by_index_is_downloaded_whole()
    {
        // The device answers its object list only item by item, and the download must still yield
        // all three properties.
        _device.ListByIndexOnly = true;
        await Download(1);
    }

    [Fact]
    public async Task Ending_one_devices_subscriptions_leaves_those_of_another_device()
    {
        // A second device on the same port with id 1201 makes the download yield two device
        // subtrees.
        using var second = new BacnetDeviceServer(_port, 1201, "Air handler 2", instance: 2);
        second.Start();
        await Download(2);
        // Download(2) does not restart the loop, so it is restarted here before the subscriptions.
        _ = _driver.PostInitialize(Root).AsTask();
        var (first, other) = (await DeviceOf(1200), await DeviceOf(1201));
        foreach (var device in new[] { first, other })
        {
            await Until(() => States(device), "CONNECTED");
            await _driver.ApplySettings(device, Settings(("bacnet_prop_sub_type", 1)), default);
        }
        await Until(() => _device.List().Contains("subscriber") && second.List().Contains("subscriber"));
        // Unsubscribing the first device must leave the second device's subscriber in place.
        await _driver.ApplySettings(first, Settings(("bacnet_prop_sub_type", 0)), default);
        await Until(() => !_device.List().Contains("subscriber"));
        Assert.Contains("subscriber", second.List());
    }

    private async Task<string> DeviceOf(long id) =>
        (await _driver.GetElement(u => u.Settings.Get("bacnet_deviceid", 0L) == id))!.Uid;

    [Fact]
    public async Task Polled_objects_report_their_value_at_each_read()
    {
        await StartAndDownload();
        // Type 2 polls at an interval of 200 instead of subscribing.
        await _driver.ApplySettings(Device, Settings(("bacnet_prop_sub_type", 2), ("bacnet_prop_sub_interval", 200)), default);
        // Two or more UPDATED events show that the value is read repeatedly, not once.
        await Until(() => Events(Fan, "UPDATED").Count() >= 2);
        _device.Set("BV:1", "1");
        await Until(() => Events(Fan, "UPDATED").Any(e => e.Description == "Value updated, 1"));
        // Polling never registers a subscriber on the device.
        Assert.DoesNotContain("subscriber", _device.List());
    }

    [Fact]
    public async Task Set_value_writes_by_the_objects_type_and_refusals_come_back_as_errors()
    {
        await StartAndDownload();
        // The pattern binds the reply so both its id and description go into one tuple.
        Assert.Equal(("SYS_INFO", "Command \"Set value\" success"), (await SetValue(Setpoint, "19.5")) is var ok ? (ok.Id, ok.Description) : default);
        Assert.Equal("SYS_INFO", (await SetValue(Fan, "1")).Id);
        // The device's List shows the written values on analog value 1 and binary value 1.
        Assert.Contains("AV:1 Setpoint = 19.5", _device.List());
        Assert.Contains("BV:1 Fan = 1", _device.List());
        // Writes the device refuses, such as to Temperature or 2 to the binary Fan, come back as
        // an error event, not as an exception.
        Assert.Equal("Command \"Set value\" fail: write property value error", (await SetValue(Temperature, "5")).Description);
        Assert.Equal("Command \"Set value\" fail: write property value error", (await SetValue(Fan, "2")).Description);
        // "on" cannot be turned into a BACnet value at all, so the failure is reported before any
        // write.
        Assert.Equal("Command \"Set value\" fail: create bacnetvalue error", (await SetValue(Fan, "on")).Description);
        // An action the point does not offer throws CoreException instead of returning an event.
        await Assert.ThrowsAsync<CoreException>(() => _driver.PerformAction(new IxrarenAction(Fan, "RESET", Settings()), default));
    }

    [Fact]
    public async Task Retries_below_one_are_taken_as_one_with_a_notice()
    {
        await Start(retries: 0);
        // Retries of 0 are corrected to 1, a notice is raised on the root, and the root still
        // connects.
        await Until(() => Events(Root, "SYS_INFO").Any(e => e.Description == "Wrong value of the setting Retries, it is taken as 1"));
        await Until(() => States(Root), "CONNECTED");
    }

    [Fact]
    public void Object_without_a_property_list_is_read_by_its_type_description()
    {
        // Port 0 lets the OS pick the client's port.
        using var client = new BacnetClient(new BacnetIpUdpProtocolTransport(0, false, false, 1472, "127.0.0.1"), 500, 1);
        client.Start();
        using var root = new BACnetRoot("127.0.0.1", 0, 1, 1, 500, null!, NullLogger.Instance, null!, Root, [], default);
        // Binary input 9 is an object the device returns no property list for.
        var unknown = new BacnetObjectId(BacnetObjectTypes.OBJECT_BINARY_INPUT, 9);
        // Addresses the device directly on its port. The read must succeed and return only the
        // identifier and the type, in that order.
        Assert.True(root.ReadAllPropertiesBySingle(client, new BacnetAddress(new IPEndPoint(IPAddress.Loopback, _device.Port)), unknown, out var results));
        Assert.Equal([BacnetPropertyIds.PROP_OBJECT_IDENTIFIER, BacnetPropertyIds.PROP_OBJECT_TYPE],
            results.Single().values.Select(v => (BacnetPropertyIds)v.property.propertyIdentifier));
    }
}
