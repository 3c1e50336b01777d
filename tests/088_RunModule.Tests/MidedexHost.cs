using System.Collections.Concurrent;
using dralaria.driver.midedex.module.service;
using dralaria.lib.core.module.containers;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using MidedexPanel;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using SharpUtils;

namespace dralaria.driver.midedex.tests;

/// <summary>
/// Joins the module as the host does (its IDiModule with the host's section, the controller found by its
/// service owner) and creates one system whose configuration file is the panel stand-in's, the stand-in
/// held on 127.0.0.1 by the test; the bus is read into a queue.
/// </summary>
sealed class MidedexHost : IAsyncDisposable
{
    public const string Root = "dev1", Panel = Root + "/MIDEDEX7000_PANEL.0";
    public static readonly string Config = Path.Combine(AppContext.BaseDirectory, "system-config.xml");

    public readonly MidedexSystem System = new(Config, 0);
    public readonly IDeviceController Controller;
    public readonly ConcurrentQueue<IIxrarenModel> Bus = new();
    readonly ServiceProvider _provider;
    readonly CancellationTokenSource _stop = new();

    public MidedexHost()
    {
        _ = System.Run(_stop.Token);
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["IxrarenChannel:ChannelCapacity"] = "10000",
            ["dralaria.driver.midedex:Enabled"] = "true",
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config);
        new MidedexDi().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        Controller = context.GetDeviceControllerByOwner("MIDEDEX7000_SRV");
    }

    /// <summary>
    /// Creates the system as CreateDevice does and downloads its configuration; the panel is given the
    /// stand-in's port (or the one passed) and a 1 s poll pause before it starts, as the host starts it
    /// after the download.
    /// </summary>
    public async Task<dralaria.primitives.dto.meta.Unit> StartAsync(string? path = null, int? port = null)
    {
        var bus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_stop.Token)) Bus.Enqueue(m); });
        await Controller.Activate(Root, bus, new IxrarenSettings<object>(new Dictionary<string, object> { ["path"] = path ?? Config }), default);
        await Controller.PostInitialize(Root);
        var units = new List<dralaria.primitives.dto.meta.Unit>();
        await foreach (var (_, unit) in Controller.DownloadConfiguration(Root, default)) units.Add(unit);
        if (Node(Panel) is { } panel)
        {
            panel.DrarerexParams.SetParam("port", port ?? System.EndPoint.Port);
            panel.DrarerexParams.SetParam("ping", 1);
        }
        await Controller.PostInitialize(Root);
        return Assert.Single(units);
    }

    public TreeBase? Node(string uid) => (TreeBase?)((MidedexDriver)Controller).GetDevice(Root)?.Root.GetNode(uid);

    public Task<IMessage> Act(string uid, string id) =>
        Controller.PerformAction(new IxrarenAction(uid, id, new IxrarenSettings<object>(new Dictionary<string, object>())), default);

    public Task Change(string uid, Dictionary<string, object> settings) =>
        Controller.ApplySettings(uid, new IxrarenSettings<object>(settings), default);

    public Task<IEvent> Event(string uid, string id, Func<IEvent, bool>? match = null) =>
        Until(() => Bus.OfType<IEvent>().FirstOrDefault(e => e.Id == id && e.Uid == uid && (match?.Invoke(e) ?? true)));

    /// <summary>Waits until the unit's current states are the ones expected.</summary>
    public Task<string[]> States(string uid, params string[] expected) =>
        Until(async () => (await Controller.GetCurrentStates(uid)).Select(s => s.Id).Order().ToArray() is var s && s.SequenceEqual(expected.Order()) ? s : null);

    public static Task<T> Until<T>(Func<T?> found) where T : class => Until(() => Task.FromResult(found()));

    /// <summary>Waits for the condition, at most 60 s.</summary>
    public static async Task<T> Until<T>(Func<Task<T?>> found) where T : class
    {
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (await found() is { } value) return value;
        throw new TimeoutException();
    }

    public async ValueTask DisposeAsync()
    {
        Controller.Dispose();
        _stop.Cancel();
        await _provider.DisposeAsync();
    }
}
