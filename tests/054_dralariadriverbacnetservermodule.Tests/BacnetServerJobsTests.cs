/*
 * Runs the BACnet server module through the host's registration and drives it through
 * IDeviceController. Meanwhile a BacnetClient on loopback sends Who-Is and ReadProperty requests
 * to the server's port. Setup only builds the provider and the client. Each test then calls start
 * with a port and an input count, which activates the root, pumps the bus into _messages and
 * downloads the configuration. I-Am answers collect by device instance in _iams. Every wait goes
 * through until, which retries for about a minute and returns the first non-null probe result.
 */
using System.Collections.Concurrent;
using System.IO.BACnet;
using System.Net;
using System.Net.Sockets;
using dralaria.driver.bacnet_server.module.services;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.bacnet_server.module.tests;

/// <summary>
/// The module joined as the host joins it, driven through IDeviceController while a BACnet client
/// on 127.0.0.1 finds and reads the server it serves.
/// </summary>
public class BacnetServerJobsTests : IAsyncLifetime
{
    private const string Root = "bacnet1";
    /// <summary>
    /// An index appended to this prefix gives an input's uid. Unit index 0 is served as binary
    /// input instance 1, index 1 as instance 2.
    /// </summary>
    private const string Input = Root + "/AX_BACNET_SRV_DEVICE.0/AX_BACNET_BINARY_INPUT.";
    /// <summary>
    /// Cancels the bus reader and is passed to driver calls. It is cancelled in DisposeAsync only
    /// after the driver and client are disposed.
    /// </summary>
    private readonly CancellationTokenSource _cts = new();
    private readonly ConcurrentQueue<IIxrarenModel> _messages = new();
    /// <summary>
    /// Filled from the client's OnIam callback while test code reads it, hence a concurrent queue.
    /// </summary>
    private readonly ConcurrentQueue<uint> _iams = new();
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;
    private BacnetClient _client = null!;
    private BacnetAddress _server = null!;

    public Task InitializeAsync()
    {
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.bacnet_server:Enabled"] = "true",
            ["IxrarenChannel:ChannelCapacity"] = "10000",
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new BacnetServerDi().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        _driver = context.GetDeviceControllerByOwner("AX_BACNET_SERVER_SYSTEM")!;
        // Port 0 lets the client bind any free local port on 127.0.0.1. A 500 ms timeout with one
        // retry makes an unanswered read give up quickly.
        _client = new BacnetClient(new BacnetIpUdpProtocolTransport(0, false, false, 1472, "127.0.0.1"), timeout: 500, retries: 1);
        _client.OnIam += (_, _, deviceId, _, _, _) => _iams.Enqueue(deviceId);
        _client.Start();
        return Task.CompletedTask;
    }

    public async Task DisposeAsync()
    {
        _driver.Dispose();
        _client.Dispose();
        _cts.Cancel();
        await _provider.DisposeAsync();
    }

    /// <summary>
    /// Binds loopback port 0 to learn a free port, then releases it when the socket is disposed.
    /// The port is only likely to remain free until the server binds it.
    /// </summary>
    private static int freePort()
    {
        using var socket = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
        return ((IPEndPoint)socket.Client.LocalEndPoint!).Port;
    }

    private static async Task<T> until<T>(Func<T?> probe)
    {
        // A miss waits 100 ms, up to 600 tries. Any non-null value ends the wait, including an
        // empty string, so callers return "" for success and null to retry. Running out of tries
        // throws TimeoutException.
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (probe() is { } value) return value;
        throw new TimeoutException();
    }

    private static IxrarenSettings<object> settings(params (string Key, object Value)[] values) =>
        new(values.ToDictionary(v => v.Key, v => v.Value));

    private async Task<List<string>> start(int port, int inputs)
    {
        // _server must be set before read or WhoIs addresses the server.
        _server = new BacnetAddress(new IPEndPoint(IPAddress.Loopback, port));
        var bus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_cts.Token)) _messages.Enqueue(m); });
        // Activates the root with the UDP port, the number of binary inputs, device instance 7 and
        // the device name. The client's Who-Is and reads use that instance 7.
        await _driver.Activate(Root, bus, settings(("port", port), ("binary_input_count", inputs), ("device_id", 7), ("device_name", "Test server")), _cts.Token);
        return await download();
    }

    private async Task<List<string>> download()
    {
        var units = new List<string>();
        await foreach (var (_, unit) in _driver.DownloadConfiguration(Root, _cts.Token)) units.Add(unit.Uid);
        // The driver is started again after every download without awaiting it, as in the settings
        // test.
        _ = _driver.PostInitialize(Root).AsTask();
        return units;
    }

    private Task<string[]> states(string uid, string state) => until(() =>
    {
        // The probe blocks on GetCurrentStates through Result. It yields the ids only once the
        // wanted state is among them, so awaiting states either proves the state or times out.
        var ids = _driver.GetCurrentStates(uid).Result.Select(s => s.Id).ToArray();
        return ids.Contains(state) ? ids : null;
    });

    private IList<BacnetValue>? read(BacnetObjectTypes type, uint instance, BacnetPropertyIds property) =>
        _client.ReadPropertyRequest(_server, new BacnetObjectId(type, instance), property, out var values) ? values : null;

    // Active (1) and inactive (0) are the standard's enumerated values of a binary input.
    private Task<string> presentValue(uint instance, uint expected) =>
        until(() => read(BacnetObjectTypes.OBJECT_BINARY_INPUT, instance, BacnetPropertyIds.PROP_PRESENT_VALUE)?.Single() is
            { Tag: BacnetApplicationTags.BACNET_APPLICATION_TAG_ENUMERATED, Value: uint value } && value == expected ? "" : null);

    [Fact]
    public async Task Jobs_run_with_a_client_reading_the_served_device()
    {
        // Configuration: the root brings its device object and its binary inputs; the server then
        // answers Who-Is with the device instance of its settings.
        var units = await start(freePort(), 2);
        // With two inputs requested, the download holds two binary input units under the device.
        Assert.Equal(2, units.Count(u => u.StartsWith(Input)));
        await states(Root, "CONNECTED");
        await states(Input + "0", "OFFLINE");
        _client.WhoIs(receiver: _server);
        // Reads the first I-Am without removing it and expects it to carry the configured instance
        // 7.
        Assert.Equal(7u, await until(() => _iams.TryPeek(out var id) ? (uint?)id : null));
        var objects = read(BacnetObjectTypes.OBJECT_DEVICE, 7, BacnetPropertyIds.PROP_OBJECT_LIST)!.Select(v => v.Value.ToString());
        // The object list holds the device first, then the binary inputs numbered from 1.
        Assert.Equal(["OBJECT_DEVICE:7", "OBJECT_BINARY_INPUT:1", "OBJECT_BINARY_INPUT:2"], objects);
        Assert.Equal("Test server", read(BacnetObjectTypes.OBJECT_DEVICE, 7, BacnetPropertyIds.PROP_OBJECT_NAME)!.Single().Value);
        // The supported object types are a bit string: bit 3 (binary input) and bit 8 (device).
        Assert.Equal("000100001", read(BacnetObjectTypes.OBJECT_DEVICE, 7, BacnetPropertyIds.PROP_PROTOCOL_OBJECT_TYPES_SUPPORTED)!.Single().Value.ToString());

        // Actions: an input set online is served as active, with its state and event on the stream.
        var done = await _driver.PerformAction(new IxrarenAction(Input + "0", "SET_ONLINE", settings()), _cts.Token);
        // The reply to SET_ONLINE carries the action's name as its id.
        Assert.Equal("SET_ONLINE", done.Id);
        await states(Input + "0", "ONLINE");
        await presentValue(1, 1);
        await _driver.PerformAction(new IxrarenAction(Input + "1", "SET_ONLINE", settings()), _cts.Token);
        await _driver.PerformAction(new IxrarenAction(Input + "1", "SET_OFFLINE", settings()), _cts.Token);
        await states(Input + "1", "OFFLINE");
        // Going online and then offline leaves input 2 inactive.
        await presentValue(2, 0);
        Assert.Contains(_messages.OfType<IEvent>(), e => e.Id == "ONLINE" && e.Uid == Input + "0");

        // Settings: more inputs restart the server, which keeps the stored state of each input.
        await _driver.ApplySettings(Root, settings(("binary_input_count", 3)), _cts.Token);
        // The download after the settings change shows three inputs.
        Assert.Equal(3, (await download()).Count(u => u.StartsWith(Input)));
        // Four objects means the restarted server holds the device plus three inputs.
        await until(() => read(BacnetObjectTypes.OBJECT_DEVICE, 7, BacnetPropertyIds.PROP_OBJECT_LIST)?.Count == 4 ? "" : null);
        // Input 1 keeps its earlier active value across the restart. New input 3 starts inactive.
        await presentValue(1, 1);
        await presentValue(3, 0);

        // An object or a property the server does not hold is answered with an error.
        Assert.Null(read(BacnetObjectTypes.OBJECT_BINARY_INPUT, 9, BacnetPropertyIds.PROP_PRESENT_VALUE));
        Assert.Null(read(BacnetObjectTypes.OBJECT_BINARY_INPUT, 1, BacnetPropertyIds.PROP_PROTOCOL_VERSION));
    }

    [Fact]
    public async Task Who_is_is_answered_only_within_its_range()
    {
        await start(freePort(), 1);
        await states(Root, "CONNECTED");
        // Answers go out in the order of the requests, so the in-range one arriving alone shows
        // the ranges below and above the instance went unanswered.
        _client.WhoIs(1, 6, _server);
        _client.WhoIs(8, 10, _server);
        _client.WhoIs(7, 7, _server);
        // Waits for the one expected I-Am. The next pair checks the two remaining cases: range 1–6
        // misses instance 7 and 5–9 contains it, so exactly two answers, both 7, are expected.
        await until(() => _iams.IsEmpty ? null : "");
        _client.WhoIs(1, 6, _server);
        _client.WhoIs(5, 9, _server);
        await until(() => _iams.Count == 2 ? "" : null);
        Assert.Equal([7u, 7u], _iams);
    }

    [Fact]
    public async Task A_port_in_use_leaves_the_server_disconnected()
    {
        await start(freePort(), 1);
        await states(Root + "/AX_BACNET_SRV_DEVICE.0", "CONNECTED");
        // The socket holds a port on every interface. Moving the server to that port leaves both
        // the root and its device DISCONNECTED.
        using var taken = new UdpClient(new IPEndPoint(IPAddress.Any, 0));
        await _driver.ApplySettings(Root, settings(("port", ((IPEndPoint)taken.Client.LocalEndPoint!).Port)), _cts.Token);
        await states(Root, "DISCONNECTED");
        await states(Root + "/AX_BACNET_SRV_DEVICE.0", "DISCONNECTED");
    }

    [Fact]
    public void Without_its_settings_section_the_module_registers_nothing()
    {
        var services = new ServiceCollection();
        // An empty configuration lacks the dralaria.driver.bacnet_server section, so nothing is
        // registered.
        new BacnetServerDi().ConfigureServices(services, new ConfigurationBuilder().Build());
        Assert.Empty(services);
    }
}
