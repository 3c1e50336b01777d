using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.emulator.module.service;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.emulator.tests;

/// <summary>
/// Joins the module as the driver host does: one service collection with the core services, lib
/// driver's registration and the module's, its section in the configuration, then a device
/// activated, initialized and its configuration downloaded. The people are the access data the
/// host's person provider would hand in.
/// </summary>
internal sealed class EmulatorHost : IAsyncDisposable
{
    public const string Uid = "emulator";

    public IDriverContext Context { get; }
    public IDeviceController Driver { get; }
    public IDataBus<IIxrarenModel> Bus { get; }
    public People People { get; } = new();
    public int Port { get; } = FreePort();

    private readonly ServiceProvider _provider;

    public EmulatorHost()
    {
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["ServiceConfiguration:IxrarenLocalization:DefaultCulture"] = "iv",
            ["IxrarenChannel:ChannelCapacity"] = "100000",
            ["dralaria.driver.emulator:enabled"] = "true",
        }).Build();

        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new EmulationDi().ConfigureServices(services, config);
        services.AddSingleton<IDataProvider<Person>>(People);

        _provider = services.BuildServiceProvider();
        Context = _provider.GetRequiredService<IDriverContext>();
        Context.SetContextUID("test");
        Driver = Context.GetDeviceController("Virtual", "IXRAREN Emulator", "1.0.0")!;
        Bus = Context.GetService<IFactory>()!.CreateDataBus<IIxrarenModel>();
    }

    /// <summary>
    /// Creates the device with small counts and its API on a free loopback port, and downloads its
    /// configuration.
    /// </summary>
    public async Task<List<(string parent, dralaria.primitives.dto.meta.Unit unit)>> Start()
    {
        var server = new Dictionary<string, object> { ["server_enabled"] = 1, ["port"] = Port, ["token"] = "secret", ["use_swagger"] = 0 };
        var settings = new Dictionary<string, object>
        {
            ["fsa_count"] = 1, ["acs_count"] = 1, ["tern_lock_count"] = 1, ["fence_count"] = 1, ["radar_count"] = 1,
            ["loop_count"] = 1, ["zone_group_count"] = 2, ["create_verifier"] = true, ["card_format"] = 0,
            ["server_settings"] = server.CreateSettings(),
        }.CreateSettings();

        await Driver.Activate(Uid, Bus, settings, CancellationToken.None);
        await Driver.CreateUnits(Uid, [], CancellationToken.None);
        var first = Driver.PostInitialize(Uid).AsTask();

        var units = new List<(string, dralaria.primitives.dto.meta.Unit)>();
        await foreach (var item in Driver.DownloadConfiguration(Uid, CancellationToken.None))
            units.Add(item);
        _ = Driver.PostInitialize(Uid);
        // The first run ends, its API server stopped, once the second has taken its place; the
        // second run's API is in place once its server listens.
        await first;
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            try
            {
                using var client = new TcpClient();
                await client.ConnectAsync(IPAddress.Loopback, Port);
                break;
            }
            catch (SocketException) { }
        return units;
    }

    public Task Act(string unitUid, string action, int priority = 0) =>
        Driver.PerformAction(new IxrarenAction(unitUid, action, new Dictionary<string, object> { ["priority"] = priority }.CreateSettings()),
            CancellationToken.None);

    public async Task<string[]> States(string unitUid) =>
        (await Driver.GetCurrentStates(unitUid)).Select(x => x.Id).Order().ToArray();

    /// <summary>
    /// Waits until the unit's active states are the given ones.
    /// </summary>
    public async Task<string[]> Until(string unitUid, params string[] states)
    {
        var expected = states.Order().ToArray();
        for (var i = 0; i < 1200; i++)
        {
            if ((await States(unitUid)).SequenceEqual(expected))
                break;
            await Task.Delay(50);
        }
        return await States(unitUid);
    }

    /// <summary>
    /// Reads the device's stream until an event passes the predicate, or gives null after 60 s.
    /// </summary>
    public async Task<IEvent?> NextEvent(Func<IEvent, bool> predicate)
    {
        using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(60));
        try
        {
            await foreach (var model in Bus.ReadAll(cts.Token))
                if (model is IEvent ev && predicate(ev))
                    return ev;
        }
        catch (OperationCanceledException) { }
        return null;
    }

    public async ValueTask DisposeAsync()
    {
        if (Driver.Uids.Contains(Uid))
            await Driver.DeleteUnit(Uid, CancellationToken.None);
        await _provider.DisposeAsync();
    }

    public static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }
}

/// <summary>
/// People uploaded to the host, in pages of two.
/// </summary>
internal sealed class People : IDataProvider<Person>
{
    public List<Person> All { get; } = [];

    public ValueTask<Person?> Get(string uid, CancellationToken token) => ValueTask.FromResult(All.FirstOrDefault(x => x.Uid == uid));

    public async IAsyncEnumerable<PagedResponse<Person?>> GetAllPaged([EnumeratorCancellation] CancellationToken token)
    {
        await Task.Yield();
        foreach (var page in All.Chunk(2))
            yield return new PagedResponse<Person?>(new PageToken(2, 0, All.Count), page);
    }

    public IAsyncEnumerable<Person?> GetAll(CancellationToken token) => throw new NotSupportedException();
    public ValueTask<Person?> Find(Person probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<Person?> FindAll(Person? probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<Person?> FindAll(Person?[] probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<PagedResponse<Person?>> FindAllPaged(Person? probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<PagedResponse<Person?>> FindAllPaged(Person?[] probe, CancellationToken token) => throw new NotSupportedException();
}
