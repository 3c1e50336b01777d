using System.Collections.Concurrent;
using dralaria.driver.punktir_a.module.services;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using dralaria.standin.punktir_a;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.punktir_a.tests;

/// <summary>
/// Joins the module as the host does and drives it against the controller stand-in on 127.0.0.1.
/// </summary>
public sealed class PunktirADriverTests : IAsyncLifetime
{
    private const string Root = "punktir-1";
    private const string Password = "secret", Code = "7ZX4-91QM";
    private readonly PunktirDevice _device = new(Password, Code);
    private readonly ConcurrentQueue<IIxrarenModel> _bus = new();
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;
    private (int Http, int Events) _ports;

    public async Task InitializeAsync()
    {
        _ports = _device.Start(0, 0);
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.punktir_a:Enabled"] = "true",
            ["IxrarenChannel:ChannelCapacity"] = "10000"
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new PunktirADi().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        _driver = context.GetDeviceControllerByOwner("AX_PUNKTIR_A_ROOT");
        var dataBus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        _ = Task.Run(async () => { await foreach (var m in dataBus.ReadAll(default)) _bus.Enqueue(m); });
        await _driver.Activate(Root, dataBus, Settings(("param_address", "127.0.0.1"), ("param_port", _ports.Http),
            ("param_event_port", _ports.Events), ("password", Password), ("param_code", Code)), default);
        _ = _driver.PostInitialize(Root).AsTask();
        await Until(Root, "STATE_CONNECTED");
    }

    public async Task DisposeAsync()
    {
        _driver.Dispose();
        await _provider.DisposeAsync();
        _device.Dispose();
    }

    private static ISettings Settings(params (string Key, object Value)[] values) =>
        values.ToDictionary(v => v.Key, v => v.Value).CreateSettings();

    private async Task<string[]> States(string uid) =>
        (await _driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray();

    private async Task Until(string uid, string state, bool present = true)
    {
        for (var i = 0; i < 100 && (await States(uid)).Contains(state) != present; i++)
            await Task.Delay(100);
        Assert.Equal(present, (await States(uid)).Contains(state));
    }

    private async Task<string> Uid(string type, long addr = -1, string? kind = null) =>
        (await _driver.GetElement(u => u.InternalType == type && (addr < 0 || u.Settings.Get("param_addr", -1L) == addr)
                                       && (kind is null || u.Settings.Get("param_string_item_type", "") == kind)))!.Uid;

    private async Task<string> Child(string parent, string type, int addr) =>
        (await _driver.GetElement(u => u.InternalType == type && u.Uid.StartsWith(parent + "/") && u.Settings.Get("param_addr", -1L) == addr))!.Uid;

    private async Task<List<string>> Download() =>
        await _driver.DownloadConfiguration(Root, default).Select(x => x.Item2.InternalType).ToListAsync();

    private Task<IMessage> Act(string uid, string id) => _driver.PerformAction(new IxrarenAction(uid, id, Settings()), default);

    [Fact]
    public async Task Download_builds_the_segment_tree_and_synchronizes_the_root()
    {
        Assert.Contains("STATE_UNSYNCHRONIZED", await States(Root));
        var types = await Download();
        Assert.Equal(1, types.Count(t => t == "AX_PUNKTIR_A_SECURITY_SEGMENT"));
        Assert.Equal(3, types.Count(t => t == "AX_PUNKTIR_A_CONTROLLER"));
        Assert.Equal(2, types.Count(t => t == "AX_PUNKTIR_A_SENSOR"));
        Assert.Equal(4, types.Count(t => t == "AX_PUNKTIR_A_INPUT"));
        Assert.Equal(5, types.Count(t => t == "AX_PUNKTIR_A_OUTPUT"));
        await Until(await Uid("AX_PUNKTIR_A_SENSOR", 1), "STATE_DISARMED");
        await Until(await Uid("AX_PUNKTIR_A_SCP_MODULE"), "STATE_AUTO_MODE");
        await Until(Root, "STATE_UNSYNCHRONIZED", false);
    }
}
