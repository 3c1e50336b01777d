/*
 * Builds a service provider the way the host does (core services, the lib driver and the Cortex
 * module over an in-memory configuration) and takes the device controller for owner
 * AX_CORTEX_ROOT. StartAsync creates a data bus, copies every message from it into Bus and
 * activates the root "cortex" with settings that point the device at the loopback Port. Tests then
 * connect their own CortexPanel with ConnectPanelAsync, poll Bus with WaitFor and read the unit
 * tree with Download. Port is chosen once, at construction, so a panel can only connect to it
 * after StartAsync has activated the root. DisposeAsync stops the copying loop before it releases
 * the controller and the provider.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using dralaria.driver.cortex.module.services;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.cortex.module.tests;

/// <summary>
/// Joins the module as the host does and activates one device whose listener is on a free loopback port.
/// </summary>
public sealed class HostJoin : IAsyncDisposable
{
    public const string Root = "cortex";
    public IDeviceController Controller { get; }
    /// <summary>
    /// Filled only by the background loop started in StartAsync and never drained, so WaitFor can
    /// match any message received since start, old ones included.
    /// </summary>
    public ConcurrentQueue<IIxrarenModel> Bus { get; } = new();
    public int Port { get; } = FreePort();
    readonly ServiceProvider _provider;
    readonly CancellationTokenSource _stop = new();

    public HostJoin()
    {
        // The module's section key must be present; with an empty configuration a module's DI
        // registers nothing, as the Perimetr and Modbus tests check for their own modules.
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.cortex"] = "",
            ["IxrarenChannel:ChannelCapacity"] = "1000"
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new CortexDi().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        // The context gets its UID before any controller is asked for.
        context.SetContextUID("test");
        Controller = context.GetDeviceControllerByOwner("AX_CORTEX_ROOT");
    }

    public static int FreePort()
    {
        // Binding to port 0 lets the OS choose a free port, which is read back from LocalEndpoint;
        // the listener is stopped at once so the device can bind that port later.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public async Task StartAsync(int commandTimeout = 2)
    {
        var bus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        // Runs for the fixture's whole life and ends only when _stop is cancelled in DisposeAsync;
        // the task is deliberately not awaited.
        _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_stop.Token)) Bus.Enqueue(m); });
        // Tests pass a shorter commandTimeout to make command waits end sooner; object_count 1
        // asks for a single object, and events_defaults maps the two event names to their codes.
        var settings = new IxrarenSettings<object>(new Dictionary<string, object>
        {
            ["address"] = "127.0.0.1", ["port"] = Port, ["command_timeout"] = commandTimeout, ["object_count"] = 1,
            ["events_defaults"] = new IxrarenSettings<string>(new Dictionary<string, string> { ["ZONE_ALARM"] = "1130", ["ZONE_RESTORE"] = "3130" })
        });
        // Activate must come before PostInitialize; both are awaited here, so the device is up
        // when StartAsync returns.
        await Controller.Activate(Root, bus, settings, default);
        await Controller.PostInitialize(Root);
    }

    public async Task<CortexPanel> ConnectPanelAsync(int port)
    {
        var panel = new CortexPanel(1);
        // Retries while the device is not yet listening: the filter catches a SocketException only
        // while i < 600, so after about 600 tries of 100 ms (about a minute) the next failure
        // escapes to the test.
        for (var i = 0; ; i++)
            try
            {
                await panel.ConnectAsync("127.0.0.1", port, default);
                return panel;
            }
            catch (SocketException) when (i < 600) { await Task.Delay(100); }
    }

    /// <summary>
    /// Scans the whole queue every 50 ms, up to 1200 times (about 60 s), and returns the first
    /// message of type T that matches.
    /// </summary>
    public async Task<T> WaitFor<T>(Func<T, bool> match) where T : class
    {
        for (var i = 0; i < 1200; i++)
        {
            if (Bus.OfType<T>().FirstOrDefault(match) is { } found) return found;
            await Task.Delay(50);
        }
        throw new TimeoutException("Nothing matching reached the bus");
    }

    public async Task<List<(string, dralaria.primitives.dto.meta.Unit)>> Download(string uid)
    {
        var units = new List<(string, dralaria.primitives.dto.meta.Unit)>();
        // Gathers the configuration stream of the given uid into a list, in the order the
        // controller yields it.
        await foreach (var item in Controller.DownloadConfiguration(uid, default)) units.Add(item);
        return units;
    }

    public async ValueTask DisposeAsync()
    {
        // Cancelling first ends the bus-reading loop before the controller and the provider it
        // depends on are disposed.
        _stop.Cancel();
        Controller.Dispose();
        await _provider.DisposeAsync();
    }
}
