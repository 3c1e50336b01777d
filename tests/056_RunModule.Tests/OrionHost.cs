/*
 * Builds the driver's host for one test. It starts a Core on a free loopback port, finds another
 * free port for the driver's events, wires the module into one service collection and activates
 * the controller on the root uid with settings that point at both ports. A background task copies
 * every message from the data bus into Bus, where tests poll for events. People is served to the
 * driver as its person provider. Until, UntilState and Event poll and fail after their bound, and
 * disposal releases the driver before its provider. Tests run one at a time because activation
 * sets a process-wide environment variable.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.adapter.abstractions;
using dralaria.driver.sdk_orion.module;
using dralaria.lib.core.module.containers;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace dralaria.driver.sdk_orion.tests;

/// <summary>
/// The module joined as the host joins it (its IDiModule on one service collection, the controller
/// found by its service owner) and activated against the Orion core stand-in on 127.0.0.1.
/// </summary>
public sealed class OrionHost : IAsyncDisposable
{
    public const string Root = "orion-1";
    public Core Core { get; private init; } = null!;
    /// <summary>
    /// Filled by the background reader started in ActivateAsync. It is a concurrent queue because
    /// that task writes while tests read.
    /// </summary>
    public readonly ConcurrentQueue<IIxrarenModel> Bus = new();
    /// <summary>
    /// Passed by reference to ListProvider, which copies it on each read, so people added after
    /// start are still seen.
    /// </summary>
    public readonly List<Person> People = [];
    public ServiceProvider Provider = null!;
    public DeviceAdapter Driver = null!;
    public int CorePort, EventPort;

    public static Task<OrionHost> StartAsync(params (string Key, object Value)[] settings) =>
        StartAsync(new Core("ADMINISTRATOR", "ORION", ""), settings);

    public static async Task<OrionHost> StartAsync(Core core, params (string Key, object Value)[] settings)
    {
        var host = new OrionHost { Core = core };
        // Core.StartAsync(0) lets the system choose a port and returns it.
        host.CorePort = await host.Core.StartAsync(0);
        // The listener is started and stopped only to learn a free port, which is then handed to
        // the driver as its event port.
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        host.EventPort = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        await host.ActivateAsync(settings);
        return host;
    }

    async Task ActivateAsync((string Key, object Value)[] settings)
    {
        // Each activation gets a fresh data folder through this process-wide variable.
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.sdk_orion:Enabled"] = "true",
            ["IxrarenChannel:ChannelCapacity"] = "10000"
        }).Build();
        var services = new ServiceCollection().AddLogging(b => b.AddProvider(NullLoggerProvider.Instance)).AddSingleton<IConfiguration>(config);
        // Core services are registered first, then the module's own, then the person, level and
        // timezone providers the data processor reads.
        services.ConfigureCoreDralariaServices(config);
        new DiModule().ConfigureServices(services, config);
        services.AddSingleton<IDataProvider<Person>>(new ListProvider<Person>(People))
            .AddSingleton<IDataProvider<Level>>(new ListProvider<Level>([]))
            .AddSingleton<IDataProvider<Timezone>>(new ListProvider<Timezone>([]));
        Provider = services.BuildServiceProvider();
        var context = Provider.GetRequiredService<IDriverContext>();
        // The context uid is set before the controller is looked up by its owner.
        context.SetContextUID("test");
        Driver = (DeviceAdapter)context.GetDeviceControllerByOwner("SDK_ORION");
        var bus = Provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        // Drains the bus for the host's lifetime; the task is never awaited.
        _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(default)) Bus.Enqueue(m); });
        // These are the defaults for every activation, with both ports set to the ones found
        // above.
        var all = new (string, object)[] { ("core_ip", "127.0.0.1"), ("command_port", CorePort), ("event_ip", "127.0.0.1"),
            ("event_port", EventPort), ("module_alg", 0), ("ports_count", 0) };
        // Test settings come after the defaults, and GroupBy keeps the last value for each key, so
        // ("ports_count", 2) replaces the default 0.
        await Driver.Activate(Root, bus, all.Concat(settings).GroupBy(s => s.Item1).ToDictionary(g => g.Key, g => g.Last().Item2).CreateSettings(), default);
        // Started without awaiting; states become readable once it has read them.
        _ = Driver.PostInitialize(Root).AsTask();
    }

    public async Task<string[]> States(string uid) => (await Driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray();

    /// <summary>The core answers at once, but states pass the driver's one-second collector: a minute is the bound.</summary>
    public static async Task Until(Func<Task<bool>> done, string what)
    {
        // done is checked before each wait and once more for the assertion, so a condition first
        // met on the last try still passes.
        for (var i = 0; i < 600 && !await done(); i++)
            await Task.Delay(100);
        Assert.True(await done(), what);
    }

    public Task UntilState(string uid, string state) => Until(async () => (await States(uid)).Contains(state), $"{uid} {state}");

    /// <summary>
    /// The whole bus is searched, including messages from earlier in the test, so an event that
    /// arrived before the call still matches.
    /// </summary>
    public Task<IEvent> Event(Func<IEvent, bool> match) => first(match);

    async Task<T> first<T>(Func<T, bool> match)
    {
        await Until(() => Task.FromResult(Bus.OfType<T>().Any(match)), $"a {typeof(T).Name} on the bus");
        return Bus.OfType<T>().First(match);
    }

    /// <summary>Downloads the core's configuration into units; their uids by core type and id (TYPE:id).</summary>
    public async Task<Dictionary<string, string>> Download()
    {
        await UntilState(Root, "CORE_CONNECTED");
        await foreach (var _ in ((IDeviceController)Driver).DownloadConfiguration(Root, default)) { }
        // As the host does after a download: the driver starts again and reads the states of all units.
        _ = Driver.PostInitialize(Root).AsTask();
        // Only nodes of type SharpUtils.TreeBase are keyed, and a repeated TYPE:id would make
        // ToDictionary throw.
        return Driver.GetRoot(Root)!.GetNodes().OfType<SharpUtils.TreeBase>().ToDictionary(n => $"{n.CoreType}:{n.CoreId}", n => n.Uid);
    }

    /// <summary>
    /// Repeated keys make ToDictionary throw, unlike the last-wins merge in ActivateAsync.
    /// </summary>
    public static ISettings Settings(params (string Key, object Value)[] values) => values.ToDictionary(v => v.Key, v => v.Value).CreateSettings();

    public async ValueTask DisposeAsync()
    {
        // The driver is disposed before the provider that built it.
        Driver.Dispose();
        await Provider.DisposeAsync();
    }
}

/// <summary>
/// Serves the given list to the driver as a data provider.
/// </summary>
internal class ListProvider<T>(List<T> items) : IDataProvider<T>
{
    public ValueTask<T?> Get(string id, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<T?> GetAll(CancellationToken token) => throw new NotSupportedException();
    public ValueTask<T?> Find(T probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<T?> FindAll(T? probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<T?> FindAll(T?[] probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<PagedResponse<T?>> GetAllPaged(CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<PagedResponse<T?>> FindAllPaged(T?[] probe, CancellationToken token) => throw new NotSupportedException();

    /// <summary>All items on one page; the probe is not applied.</summary>
    public async IAsyncEnumerable<PagedResponse<T?>> FindAllPaged(T? probe, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        await Task.Yield();
        // All three page counts are set to the item count, and the list is copied so that later
        // additions leave a returned page unchanged.
        yield return new PagedResponse<T?>(new PageToken(items.Count, items.Count, items.Count), items.ToList()!);
    }
}
