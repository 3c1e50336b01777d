/*
 * Builds the Rubezh R3 NT module the way the host composes it: core services, then the driver
 * library, then the module. It then drives the module's IDeviceController against a local R3Server
 * that accepts admin with password secret. InitializeAsync builds the container, takes the
 * controller by its owner name and starts the server on a port the system picks. Each test
 * activates the root unit through start, which opens a data bus whose messages a background loop
 * copies into _messages. The helpers poll through until for up to about a minute, either for
 * states from GetCurrentStates or for events in the collected messages.
 */
using System.Collections.Concurrent;
using dralaria.driver.rubezh_r3_nt.module.services;
using dralaria.driver.rubezh_r3_nt.service;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.rubezh_r3_nt.module.tests;

/// <summary>
/// The module joined as the host joins it, driven through IDeviceController against the fire-alarm
/// server stand-in listening on 127.0.0.1.
/// </summary>
public class RubezhR3NtJobsTests : IAsyncLifetime
{
    /// <summary>
    /// This is the uid of the activated root unit; downloaded units' uids begin with it followed by
    /// a slash.
    /// </summary>
    private const string Root = "r3nt1";
    private readonly CancellationTokenSource _cts = new();
    /// <summary>
    /// The background reader in start fills this queue while the polling helpers read it from the
    /// test thread, so it must be a concurrent queue.
    /// </summary>
    private readonly ConcurrentQueue<IIxrarenModel> _messages = new();
    private readonly R3Server _server = new("admin", "secret");
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;
    private int _port;

    public async Task InitializeAsync()
    {
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        // Turns the module on. With an empty configuration RubezhR3Di registers nothing, as the
        // last test shows.
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.rubezh_r3_nt:Enabled"] = "true",
            ["IxrarenChannel:ChannelCapacity"] = "10000",
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new RubezhR3Di().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        // The null-forgiving operator assumes the module registered its controller under this
        // owner name.
        _driver = context.GetDeviceControllerByOwner("AX_RUBEZH_R3_NT")!;
        // The first use creates the database; the event and state loops' first uses at once would
        // race to create it.
        await context.GetService<IR3NtRepository>().GetRybezhEventTime("", _cts.Token);
        // Port 0 lets the system choose, and StartAsync returns the port actually bound, which
        // start later passes in the driver's settings.
        _port = await _server.StartAsync(0);
    }

    public async Task DisposeAsync()
    {
        // The controller is disposed first, then the token that ends the background readers is
        // cancelled, then the container is disposed.
        _driver.Dispose();
        _cts.Cancel();
        await _provider.DisposeAsync();
    }

    private static async Task<T> until<T>(Func<Task<T?>> probe)
    {
        // The probe runs up to 600 times with a 100 ms pause after each miss, about a minute in
        // all, and the first non-null result is returned. The delay sits in the loop's increment,
        // so no pause follows a hit.
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (await probe() is { } value) return value;
        throw new TimeoutException();
    }

    private static IxrarenSettings<object> settings(params (string Key, object Value)[] values) =>
        new(values.ToDictionary(v => v.Key, v => v.Value));

    private async Task start(string password)
    {
        var bus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        // Reads the bus until _cts is cancelled in DisposeAsync. The task is discarded, so a
        // failure inside it shows only as missing messages.
        _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_cts.Token)) _messages.Enqueue(m); });
        // The port goes in as an int and the rest as strings. The login matches the server's,
        // while the caller chooses the password.
        await _driver.Activate(Root, bus, settings(("address", "127.0.0.1"), ("port", _port), ("login", "admin"), ("password", password)), _cts.Token);
        // PostInitialize is started without being awaited; the tests poll for its effects instead.
        _ = _driver.PostInitialize(Root).AsTask();
    }

    private Task<string[]> states(string uid, string state) => until(async () =>
    {
        // Once the wanted state is among the current ones, the probe returns all the state ids, so
        // callers can also check what else is present.
        var ids = (await _driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray();
        return ids.Contains(state) ? ids : null;
    });

    /// <summary>State changes come as single events, the server's journal as event packages.</summary>
    private Task<IEvent> waitEvent(string id, string uid) => until(async () =>
        _messages.SelectMany(m => m switch { IEvents p => p.EventCollection, IEvent e => [e], _ => [] })
            .FirstOrDefault(e => e.Id == id && e.Uid == uid));

    /// <summary>
    /// If no element has this name, the result is null and reading Uid throws, failing the test.
    /// </summary>
    private async Task<string> uidOf(string name) => (await _driver.GetElement(u => u.Name == name))!.Uid;

    [Fact]
    public async Task Jobs_run_against_the_server_stand_in()
    {
        await start("secret");
        await states(Root, "CONNECTED");

        // Configuration: the active project's devices as their tree, then its regions; the archived
        // project's detector stays out.
        var units = new List<(string Parent, string Type)>();
        // Each downloaded unit comes with its parent's uid; only the internal type is kept, for
        // the counts below.
        await foreach (var (parent, unit) in _driver.DownloadConfiguration(Root, _cts.Token)) units.Add((parent, unit.InternalType));
        // PostInitialize runs again after the download, as it did after activation.
        _ = _driver.PostInitialize(Root).AsTask();
        Assert.Equal(2, units.Count(u => u.Type == "AX_RUBEZH_R3_NT_AREA" && u.Parent == Root));
        Assert.Single(units, u => u.Type == "AX_RUBEZH_R3_NT_CONTROLLER");
        var heat = await uidOf("Heat detector 1.3.1");
        // Slicing off Root and the slash leaves the unit's path inside the tree, naming each
        // ancestor by type and index.
        Assert.Equal("AX_RUBEZH_R3_NT_LOOP.0/AX_RUBEZH_R3_NT_LOOP_LOOP.2/AX_RUBEZH_R3_NT_SENSOR.0", heat[(Root.Length + 1)..]);
        Assert.Null(await _driver.GetElement(u => u.Name == "Removed detector"));

        // States polled from the server and events of its journal reach the module stream.
        var smoke = await uidOf("Smoke detector 1.1");
        await states(smoke, "NORM");
        _server.Raise("d-smoke-1", "fire");
        // FIRE replaces NORM rather than being added alongside it.
        Assert.DoesNotContain("NORM", await states(smoke, "FIRE"));
        Assert.Equal("Smoke detector 1.1: fire", (await until(async () => _messages.OfType<IEvents>().SelectMany(p => p.EventCollection)
            .FirstOrDefault(e => e.Id == "FIRE" && e.Uid == smoke))).Description);

        // Actions: a region is put on guard and taken off on the server, its state follows.
        var zone = await uidOf("Zone 1");
        // The action is answered at once with a SYS_INFO message, and the server's region record
        // shows the guard as set.
        var done = await _driver.PerformAction(new IxrarenAction(zone, "AX_RUBEZH_R3_NT_ENABLE_REGION_GUARD", settings()), _cts.Token);
        Assert.Equal("SYS_INFO", done.Id);
        Assert.Equal("on_guard", _server.Regions[0].General);
        await states(zone, "ON_GUARD");
        await waitEvent("GUARD_ON", zone);
        await _driver.PerformAction(new IxrarenAction(zone, "AX_RUBEZH_R3_NT_DISABLE_REGION_GUARD", settings()), _cts.Token);
        await states(zone, "OFF_GUARD");
        // A region the server no longer holds refuses the command; other units take no action.
        var gone = await uidOf("Zone 2");
        // The region is removed from the server under the lock on the server's device list.
        lock (_server.Devices) _server.Regions.RemoveAt(1);
        Assert.Equal("Put on guard not done", (await _driver.PerformAction(new IxrarenAction(gone, "AX_RUBEZH_R3_NT_ENABLE_REGION_GUARD", settings()), _cts.Token)).Description);
        Assert.Equal("The action is not supported", (await _driver.PerformAction(new IxrarenAction(smoke, "AX_RUBEZH_R3_NT_ENABLE_REGION_GUARD", settings()), _cts.Token)).Description);

        // Settings: new credentials reconnect; a wrong password leaves the server disconnected.
        await _driver.ApplySettings(Root, settings(("password", "wrong")), _cts.Token);
        await states(Root, "DISCONNECTED");
        await _driver.ApplySettings(Root, settings(("password", "secret")), _cts.Token);
        await states(Root, "CONNECTED");
    }

    [Fact]
    public void Without_its_settings_section_the_module_registers_nothing()
    {
        var services = new ServiceCollection();
        new RubezhR3Di().ConfigureServices(services, new ConfigurationBuilder().Build());
        Assert.Empty(services);
    }
}
