/*
 * Starts the Brivimex MQTT module the way the host does and drives it through IDeviceController
 * against an installation started on loopback. The installation provides the broker and the
 * services that publish device states and events. InitializeAsync builds the provider and starts
 * the installation with fixed credentials. Each test then calls start with a broker port and a
 * password, and waits on the bus or on unit states. Failure tests use a wrong password or a port
 * that refuses connections, and expect the download to throw TimeoutException.
 */
using System.Collections.Concurrent;
using dralaria.driver.brivimex.mqtt.module.services;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace dralaria.driver.brivimex.mqtt.module.tests;

/// <summary>
/// The module joined as the host joins it, driven through IDeviceController against a broker and
/// the installation's services started on loopback.
/// </summary>
public class BrivimexJobsTests : IAsyncLifetime
{
    /// <summary>
    /// Cancelled on dispose. This ends the bus reader task and the driver calls that were given
    /// this token.
    /// </summary>
    private readonly CancellationTokenSource _cts = new();
    /// <summary>
    /// Every bus message is kept here and none is removed, so a wait also finds events that came
    /// before it began.
    /// </summary>
    private readonly ConcurrentQueue<IIxrarenModel> _messages = new();
    /// <summary>
    /// Its Services object publishes states and events for controllers, doors and territories. Its
    /// Port is the broker that start connects to.
    /// </summary>
    private readonly Installation _installation = new();
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;
    private const string Root = "brivimex1";

    public async Task InitializeAsync()
    {
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        // The lib driver ships no resource file yet; its localizer needs one to exist.
        var libResources = Path.Combine(AppContext.BaseDirectory, "iv", "038_dralarialibdriver.resx");
        if (!File.Exists(libResources)) File.WriteAllText(libResources, "<root/>");
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.brivimex.mqtt"] = "",
            ["IxrarenChannel:ChannelCapacity"] = "10000",
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        // AutoMapper is registered with profiles from the module's assembly before the module's
        // own services are added.
        services.ConfigureCoreDralariaServices(config).AddAutoMapper(_ => { }, typeof(BrivimexMQTTDi).Assembly);
        new LibDriverDi().ConfigureServices(services, config);
        new BrivimexMQTTDi().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        _driver = context.GetDeviceControllerByOwner("BRIVIMEX_MQTT_ROOT");
        // These credentials must match the login and the default password that start passes to the
        // module.
        await _installation.Start("admin", "secret");
    }

    public async Task DisposeAsync()
    {
        _cts.Cancel();
        await _installation.DisposeAsync();
        await _provider.DisposeAsync();
    }

    /// <summary>
    /// The password is "secret" unless a test passes another one. The wrong-password test passes
    /// one the broker refuses.
    /// </summary>
    private async Task start(int port, string password = "secret")
    {
        var bus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_cts.Token)) _messages.Enqueue(m); });
        var settings = new IxrarenSettings<object>();
        settings.Set("address", "127.0.0.1");
        settings.Set("port", port);
        settings.Set("login", "admin");
        settings.Set("password", password);
        await _driver.Activate(Root, bus, settings, _cts.Token);
        _ = _driver.PostInitialize(Root).AsTask();
    }

    private async Task<IEvent> waitEvent(string id, string? uid = null)
    {
        // Checks every 100 ms, up to 600 times, and accepts any unit's event when uid is null.
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (_messages.OfType<IEvent>().FirstOrDefault(e => e.Id == id && (uid is null || e.Uid == uid)) is { } e)
                return e;
        throw new TimeoutException(id);
    }

    /// <summary>
    /// Checks the unit's current state ids up to 600 times, 100 ms apart, until the condition
    /// holds. On timeout the message lists the last states seen, joined by commas.
    /// </summary>
    private async Task<string[]> waitStates(string uid, Func<string[], bool> until)
    {
        string[] states = [];
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (until(states = (await _driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray()))
                return states;
        throw new TimeoutException(string.Join(",", states));
    }

    [Fact]
    public async Task Jobs_run_against_the_installation()
    {
        await start(_installation.Port);
        await waitStates(Root, s => s.Contains("CONNECTED"));

        // Configuration: the site, its own territory and its building's, the three controllers and the access points.
        var units = new List<(string, dralaria.primitives.dto.meta.Unit)>();
        await foreach (var u in _driver.DownloadConfiguration(Root, _cts.Token)) units.Add(u);
        // Only pairs with a non-empty first item are compared. Their types, sorted, must be
        // exactly these nine.
        Assert.Equal(["BRIVIMEX_MQTT_ACCESS_POINT_DOOR", "BRIVIMEX_MQTT_ACCESS_POINT_GATEWAY", "BRIVIMEX_MQTT_ACCESS_POINT_TURNSTILE",
            "BRIVIMEX_MQTT_CONTROLLER_NC100K", "BRIVIMEX_MQTT_CONTROLLER_NC60KM", "BRIVIMEX_MQTT_CONTROLLER_NC8K",
            "BRIVIMEX_MQTT_TERRITORY", "BRIVIMEX_MQTT_TERRITORY", "BRIVIMEX_MQTT_TERRITORY_GROUP"], units.Where(u => u.Item1 != "").Select(u => u.Item2.InternalType).Order());
        // Finds a unit's uid by display name. Single throws if no unit, or more than one, has that
        // name.
        string uid(string name) => units.Single(u => u.Item2.DisplayName == name).Item2.Uid;

        // States: each model's state reaches its unit as the installation publishes it.
        await _installation.Services.ControllerOnline("nc60km-1", true);
        // Going online must give the controller both CONNECTED and its userbase state.
        await waitStates(uid("Controller 2"), s => s.Contains("CONNECTED") && s.Contains("USERBASEISDEFRAGMENTED_ON"));

        // Actions: the door opens; under absolute block it refuses, and the result says so.
        var opened = await _driver.PerformAction(new IxrarenAction(uid("Door 1"), "OPEN_BRIVIMEX_DOOR", null!), _cts.Token);
        Assert.Equal(("SYS_INFO", "Command performed"), (opened.Id, opened.Description));
        await waitStates(uid("Door 1"), s => s.Contains("DOOR_OPEN") && s.Contains("DOOR_LOCK_OFF"));
        await _driver.PerformAction(new IxrarenAction(uid("Door 1"), "ABSOLUTE_ON_BRIVIMEX_DOOR", null!), _cts.Token);
        await waitStates(uid("Door 1"), s => s.Contains("DOOR_ABSOLUTE_BLOCK_MODE_ON"));
        var refused = await _driver.PerformAction(new IxrarenAction(uid("Door 1"), "OPEN_BRIVIMEX_DOOR", null!), _cts.Token);
        // Under absolute block mode the same open action returns a result whose description starts
        // with Command failed.
        Assert.StartsWith("Command failed", refused.Description);
        await _driver.PerformAction(new IxrarenAction(uid("Turnstile 1"), "OPEN_DIRECTION1_BRIVIMEX_DOOR", null!), _cts.Token);
        // The states of one message are set one after another, so the wait takes all of them before comparing.
        string[] turnstile = ["TURNSTILE_ABSOLUTE_BLOCK_MODE_OFF", "TURNSTILE_CONNECTED", "TURNSTILE_EMERGENCY_MODE_OFF", "TURNSTILE_LOCK_DIRECTION0_ON", "TURNSTILE_LOCK_DIRECTION1_OFF", "TURNSTILE_OPENDIRECTION1", "TURNSTILE_RELATIVE_BLOCK_MODE_OFF"];
        Assert.Equal(turnstile, (await waitStates(uid("Turnstile 1"), s => turnstile.All(s.Contains))).Order());

        // Events: a pass names its card (hex on the bus, decimal here), a forced door, a controller going offline, an entry.
        await _installation.Services.Pass("door1", "1A2B", "Ivanov");
        // The card 1A2B in hex is 6699 in decimal (1×4096 + 10×256 + 2×16 + 11), which is how it
        // appears in the description.
        Assert.Equal("Ivanov, Card: 6699", (await waitEvent("ACCESS_IN", uid("Door 1"))).Description);
        await _installation.Services.Forced("door1");
        await waitEvent("BROKEN", uid("Door 1"));
        await _installation.Services.ControllerOnline("nc8k-1", false);
        await waitEvent("DISCONNECTED", uid("Controller 1"));
        // After going offline, the controller's only state must be DISCONNECTED.
        await waitStates(uid("Controller 1"), s => s.SequenceEqual(["DISCONNECTED"]));
        await _installation.Services.Entry("Lobby", "Ivanov");
        await waitEvent("TERRITORY_ENTRY", uid("Lobby"));
    }

    [Fact]
    public void Without_its_settings_section_the_module_registers_nothing()
    {
        var services = new ServiceCollection();
        new BrivimexMQTTDi().ConfigureServices(services, new ConfigurationBuilder().Build());
        Assert.Empty(services);
    }

    [Fact]
    public async Task A_wrong_password_fails_the_download_with_the_brokers_refusal()
    {
        await start(_installation.Port, "wrong");
        await waitEvent("DISCONNECTED", Root);
        var failure = await Assert.ThrowsAsync<TimeoutException>(async () =>
        {
            await foreach (var _ in _driver.DownloadConfiguration(Root, _cts.Token)) { }
        });
        // The download's timeout message must end with the broker's refusal reason.
        Assert.EndsWith("BadUserNameOrPassword", failure.Message);
    }

    [Fact]
    public async Task An_unreachable_broker_reports_disconnected_and_the_download_fails()
    {
        // Bound without listening, the port refuses connections, and no other listener takes it meanwhile.
        using var closed = new System.Net.Sockets.Socket(System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
        closed.Bind(new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, 0));
        var port = ((System.Net.IPEndPoint)closed.LocalEndPoint!).Port;
        await start(port);
        await waitEvent("DISCONNECTED", Root);
        await Assert.ThrowsAsync<TimeoutException>(async () =>
        {
            await foreach (var _ in _driver.DownloadConfiguration(Root, _cts.Token)) { }
        });
    }
}
