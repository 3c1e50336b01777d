/*
 * Test host for the Dorreza driver: the constructor starts the monitor and builds the provider,
 * StartAsync activates the "dev1" server and downloads its single unit, and then Act, Change,
 * Event and States all work on the server's KRP child. Bus is shared across the whole host and is
 * never cleared, so Event also matches events published before it was called. One token, _stop,
 * ends both the monitor and the bus reader. DisposeAsync must run to release the controller, the
 * monitor and the provider.
 */
using System.Collections.Concurrent;
using System.Net;
using dralaria.driver.dorreza.module.service;
using dralaria.lib.core.module.containers;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using KrpMonitor;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.dorreza.tests;

/// <summary>
/// Joins the module as the host does (its IDiModule with the host's section, the controller found by
/// its service owner) and activates one server whose monitors point at the monitor stand-in the test
/// holds on 127.0.0.2 (the driver refuses 127.0.0.1 as a device address); the bus is read into a queue.
/// </summary>
sealed class DorrezaHost : IAsyncDisposable
{
    public const string Root = "dev1";
    /// <summary>
    /// The uid of the server's KRP unit, which every helper below targets.
    /// </summary>
    public const string Krp = Root + "/AX_DORREZA_DEVICE_KRP.0";
    public static readonly IPAddress Address = IPAddress.Parse("127.0.0.2");

    /// <summary>
    /// Port 0 lets the OS pick a port; Settings reads the bound port from Monitor.EndPoint.
    /// </summary>
    public readonly KrpDevice Monitor = new(Address, 0);
    public readonly IDeviceController Controller;
    public readonly ConcurrentQueue<IIxrarenModel> Bus = new();
    readonly ServiceProvider _provider;
    readonly CancellationTokenSource _stop = new();

    public DorrezaHost()
    {
        // The monitor runs unawaited until _stop is cancelled.
        _ = Monitor.Run(_stop.Token);
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["IxrarenChannel:ChannelCapacity"] = "1000",
            ["dralaria.driver.dorreza:Enabled"] = "true",
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config);
        new DorrezaDi().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        Controller = context.GetDeviceControllerByOwner("AX_DORREZA");
    }

    /// <summary>
    /// A new dictionary on every read, so a test can change its copy before passing it to
    /// StartAsync.
    /// </summary>
    public Dictionary<string, object> Settings => new()
    {
        ["count_device"] = 1, ["ip_address"] = Address.ToString(), ["ip_port"] = Monitor.EndPoint.Port
    };

    /// <summary>Creates the server as CreateDevice does and downloads its configuration.</summary>
    public async Task<dralaria.primitives.dto.meta.Unit> StartAsync(Dictionary<string, object>? settings = null)
    {
        var bus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        // This bus reader stops when _stop is cancelled.
        _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_stop.Token)) Bus.Enqueue(m); });
        await Controller.Activate(Root, bus, new IxrarenSettings<object>(settings ?? Settings), default);
        // PostInitialize is awaited here, so the download below starts only after it finishes.
        await Controller.PostInitialize(Root);
        var units = new List<dralaria.primitives.dto.meta.Unit>();
        await foreach (var (_, unit) in Controller.DownloadConfiguration(Root, default)) units.Add(unit);
        // The download must yield exactly one unit.
        return Assert.Single(units);
    }

    public Task<IMessage> Act(string id, string mode) =>
        Controller.PerformAction(new IxrarenAction(Krp, id, new IxrarenSettings<object>(new Dictionary<string, object> { ["mode"] = mode })), default);

    public Task Change(Dictionary<string, object> settings) =>
        Controller.ApplySettings(Krp, new IxrarenSettings<object>(settings), default);

    public Task<IEvent> Event(string id, Func<IEvent, bool>? match = null) =>
        Until(() => Bus.OfType<IEvent>().FirstOrDefault(e => e.Id == id && e.Uid == Krp && (match?.Invoke(e) ?? true)));

    public Task<string[]> States(params string[] expected) =>
        Until(async () => (await Controller.GetCurrentStates(Krp)).Select(s => s.Id).ToArray() is var s && s.SequenceEqual(expected) ? s : null);

    public static Task<T> Until<T>(Func<T?> found) where T : class => Until(() => Task.FromResult(found()));

    /// <summary>Waits for the condition, at most 60 s.</summary>
    public static async Task<T> Until<T>(Func<Task<T?>> found) where T : class
    {
        // The delay is the loop's step, so the first check runs at once; after 600 misses (about
        // 60 s) a TimeoutException is thrown.
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (await found() is { } value) return value;
        throw new TimeoutException();
    }

    public async ValueTask DisposeAsync()
    {
        // The controller is disposed first, then the monitor and the bus reader are stopped, then
        // the provider goes.
        Controller.Dispose();
        _stop.Cancel();
        await _provider.DisposeAsync();
    }
}
