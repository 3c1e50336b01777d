/*
 * Defines a run module small enough to test the adapter: a root unit, a door unit, a factory that
 * builds them from messages, and a driver whose LoadConfig gives the root one door. TestHost joins
 * these into a service provider the way the driver host does and finds the controller by the
 * module's owner. After StartAsync it copies everything the device's data bus carries into a
 * queue, which tests poll with WaitFor.
 */
using System.Collections.Concurrent;
using AutoMapper;
using dralaria.driver.adapter.abstractions;
using dralaria.driver.adapter.interfaces;
using dralaria.driver.adapter.services;
using dralaria.lib.core.module.containers;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;
using DRAREREX.Misc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using SharpUtils;

namespace dralaria.driver.adapter.tests;

/// <summary>
/// A small run module: a root that loads one door; the door raises FORCED and answers OPEN with the
/// state OPENED. Its meta is iv/012_dralaria.Tests.axcnfg.
/// </summary>
public class TestRoot(Msg msg) : TreeBase(msg)
{
    public override UnitType Type => UnitType.Root;
}

public class TestDoor(Msg msg) : TreeBase(msg)
{
    public override UnitType Type => UnitType.Lock;

    /// <summary>
    /// Only OPEN is answered: the door sends itself a set-state message for OPENED, which reaches
    /// the bus as states; every other action is ignored.
    /// </summary>
    protected internal override void onMessage(Msg message)
    {
        if (message.Action == "OPEN")
            SendMessage(CoreMessageHelper.GetSetStateMessage(CoreType, CoreId, "OPENED"));
    }
}

public static class TestModule
{
    /// <summary>
    /// The owner ties the parts together: factory and driver both report it as ServiceOwner, and
    /// TestHost finds the controller by it.
    /// </summary>
    public const string Owner = "TEST_ROOT";
    public static string Asm => typeof(TestModule).Assembly.GetName().Name!;
}

public class TestFactory(ILogger<TestFactory> logger, IMapper mapper, IStringLocalizer<TestFactory> localizer)
    : Factory<TestFactory>(logger, mapper, localizer)
{
    public override string AsmName => TestModule.Asm;
    public override string Brand => "Test";
    public override string Model => "Run module";
    public override string ServiceOwner => TestModule.Owner;

    /// <summary>
    /// Units are chosen by source type; any other type throws, so the tree can hold only the root
    /// and doors.
    /// </summary>
    protected override TreeBase GetUnit(string sourceType, Msg msg) => sourceType switch
    {
        TestModule.Owner => new TestRoot(msg),
        "TEST_DOOR" => new TestDoor(msg),
        _ => throw new InvalidOperationException("Bad tree structure")
    };
}

public class TestDriver(IAdapterServices<TestDriver> services) : DeviceAdapter(services)
{
    public override string AsmName => TestModule.Asm;
    public override string Brand => "Test";
    public override string Model => "Run module";
    public override string ServiceOwner => TestModule.Owner;

    public override async Task<(ISettings, IEnumerable<IUnit>)> LoadConfig(string uid, CancellationToken token = default)
    {
        // The device must already be activated, since its container is used without a null check.
        var container = GetDevice(uid)!;
        var root = (TreeBase)container.Root;
        // The door is created only while the root has no children, so repeated downloads return
        // the same single door.
        if (!root.GetChildren().Any())
            await ChangeTree(CoreMessageHelper.GetCreateObjectMessage("TEST_DOOR", root.CoreId, new() { ["name"] = "Front door" }), container, token);
        return (root.Settings, root.GetChildren());
    }
}

/// <summary>
/// Joins the module as the driver host does (core services, the module's registrations with
/// AddBaseServices) and activates one device whose bus the test reads.
/// </summary>
public sealed class TestHost : IAsyncDisposable
{
    public const string Root = "dev1";
    public const string Door = Root + "/TEST_DOOR.0";
    public IDeviceController Controller { get; }
    /// <summary>
    /// Filled by the reader task that StartAsync begins; tests never dequeue from it, so earlier
    /// messages stay visible to later waits.
    /// </summary>
    public ConcurrentQueue<IIxrarenModel> Bus { get; } = new();
    readonly ServiceProvider _provider;
    readonly CancellationTokenSource _stop = new();

    public TestHost()
    {
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["IxrarenChannel:ChannelCapacity"] = "1000"
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config)
            .AddTransient<IUnitFactory, TestFactory>()
            .AddScoped<IDeviceController, TestDriver>()
            .AddBaseServices();
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        Controller = context.GetDeviceControllerByOwner(TestModule.Owner);
    }

    public IMapper Mapper => _provider.GetRequiredService<IMapper>();

    public async Task StartAsync()
    {
        var bus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        // The reader runs until DisposeAsync cancels _stop and is started before Activate, so the
        // first status messages are already collected.
        _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_stop.Token)) Bus.Enqueue(m); });
        await Controller.Activate(Root, bus, new IxrarenSettings<object>(new Dictionary<string, object> { ["door_count"] = 1 }), default);
        await Controller.PostInitialize(Root);
    }

    public async Task<List<(string, dralaria.primitives.dto.meta.Unit)>> Download(string uid)
    {
        var units = new List<(string, dralaria.primitives.dto.meta.Unit)>();
        await foreach (var item in Controller.DownloadConfiguration(uid, default)) units.Add(item);
        return units;
    }

    /// <summary>
    /// Polls up to 100 times at 50 ms intervals, about five seconds, scanning the whole queue from
    /// its start each time, so a message that arrived before the call still matches.
    /// </summary>
    public async Task<T> WaitFor<T>(Func<T, bool> match) where T : class
    {
        for (var i = 0; i < 100; i++)
        {
            if (Bus.OfType<T>().FirstOrDefault(match) is { } found) return found;
            await Task.Delay(50);
        }
        throw new TimeoutException("Nothing matching reached the bus");
    }

    public async ValueTask DisposeAsync()
    {
        // Cancelling first stops the bus reader before the controller and the provider behind it
        // are disposed.
        _stop.Cancel();
        Controller.Dispose();
        await _provider.DisposeAsync();
    }
}
