/*
 * Runs the access-control module end to end. Each test builds the service container the way the
 * host does, activates the driver for one root against a local HTTP server object, and drains the
 * driver's data bus into a queue. Tests then drive it through IDeviceController: they download
 * panels and doors, perform actions and change the server's state. They poll the driver's current
 * states or the collected events until the expected id appears. Each test gets its own server,
 * container and temporary data folder, and parallel runs are disabled for the whole assembly.
 */
using System.Collections.Concurrent;
using dralaria.boilerplate.data.model;
using dralaria.driver.selnora.module.api.rest.api.Readers;
using dralaria.driver.selnora.module.devices.units;
using dralaria.driver.selnora.module.services;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace dralaria.driver.selnora.tests;

/// <summary>
/// The module joined as the host joins it and activated against the access-control server stand-in
/// on 127.0.0.1, which holds two panels with two doors each.
/// </summary>
public class OdysseyJobsTests : IAsyncLifetime
{
    /// <summary>
    /// Unit uids nest by path: a panel is the root plus its type and index, and a door is the panel
    /// plus its type and index.
    /// </summary>
    private const string Root = "odyssey-1";
    private const string Panel1 = Root + "/AX_ODYSSEY_PANEL.0";
    private const string Door1 = Panel1 + "/AX_ODYSSEY_DOOR.0";
    private const string Door2 = Panel1 + "/AX_ODYSSEY_DOOR.1";
    /// <summary>
    /// Start sends this login and password by default; Start("wrong") sends a different password.
    /// </summary>
    private readonly OdysseyServer _server = new("admin", "secret", 2);
    /// <summary>
    /// A background task fills this queue while tests read it. Every message is kept, so checks
    /// either look for the latest match or count matches.
    /// </summary>
    private readonly ConcurrentQueue<IIxrarenModel> _bus = new();
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;
    private string _url = "";

    public async Task InitializeAsync()
    {
        // The server starts on port 0, and its awaited result becomes the port in the url given to
        // the driver.
        _url = $"http://127.0.0.1:{await _server.StartAsync(0)}";
        // Each run stores the module's data in a fresh temporary folder.
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        // The Enabled key switches the module on; without its section the module registers
        // nothing, as the last test checks.
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.selnora:Enabled"] = "true",
            ["IxrarenChannel:ChannelCapacity"] = "10000"
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config).AddAutoMapper(_ => { }, typeof(OdysseyDi).Assembly);
        new LibDriverDi().ConfigureServices(services, config);
        new OdysseyDi().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        // The context uid is set before the controller for the system type is looked up.
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        _driver = context.GetDeviceControllerByOwner("AX_ODYSSEY_SYSTEM");
    }

    public async Task DisposeAsync()
    {
        // The driver is disposed first, then the container, and the server is stopped last.
        _driver.Dispose();
        await _provider.DisposeAsync();
        await _server.StopAsync();
    }

    private async Task Start(string password = "secret")
    {
        // A background task reads the bus to its end and copies every message into _bus.
        var dataBus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        _ = Task.Run(async () => { await foreach (var m in dataBus.ReadAll(default)) _bus.Enqueue(m); });
        var settings = new Dictionary<string, object> { ["url"] = _url, ["login"] = "admin", ["password"] = password }.CreateSettings();
        await _driver.Activate(Root, dataBus, settings, default);
        // PostInitialize starts the driver's loop and is not awaited, so Start returns while the
        // driver is still connecting.
        _ = _driver.PostInitialize(Root).AsTask();
    }

    /// <summary>
    /// Downloads the server's panels and doors, and restarts the driver's loop as the host does after
    /// a download, until it is signed in again; the loop subscribes to the panels ten seconds later.
    /// </summary>
    private async Task<string[]> Download()
    {
        var units = await _driver.DownloadConfiguration(Root, default).ToListAsync();
        // CONNECTED events are counted before the restart, so the wait below needs a new event and
        // is not satisfied by an earlier one.
        var connects = _bus.OfType<IEvent>().Count(e => e.Id == "CONNECTED" && e.Uid == Root);
        _ = _driver.PostInitialize(Root).AsTask();
        await Until(() => _bus.OfType<IEvent>().Count(e => e.Id == "CONNECTED" && e.Uid == Root) > connects);
        // Each unit arrives with its parent. Distinct and Order turn these into one sorted list of
        // uids to compare.
        return units.Select(u => u.Item2.Uid).Distinct().Order().ToArray();
    }

    private async Task<string[]> States(string uid) => (await _driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray();

    private IEvent? Raised(string id, string uid) => _bus.OfType<IEvent>().LastOrDefault(e => e.Id == id && e.Uid == uid);

    /// <summary>
    /// Actions carry no settings, and every answer is expected to be an event.
    /// </summary>
    private async Task<IEvent> Perform(string uid, string action) =>
        Assert.IsAssignableFrom<IEvent>(await _driver.PerformAction(new IxrarenAction(uid, action, null!), default));

    private static async Task Until(Func<Task<bool>> done)
    {
        // Polls at most 600 times, 100 ms apart (about a minute), then asserts the condition once
        // more so that a timeout fails the test.
        for (var i = 0; i < 600 && !await done(); i++)
            await Task.Delay(100);
        Assert.True(await done());
    }

    private Task Until(Func<bool> done) => Until(() => Task.FromResult(done()));

    private async Task Connected()
    {
        await Start();
        await Until(async () => (await States(Root)).Contains("CONNECTED"));
    }

    [Fact]
    public async Task Host_lists_the_unit_types_and_the_device_description()
    {
        await Start();
        Assert.Equal("AX_ODYSSEY_PANEL", Assert.Single(await _driver.GetElementFactories(Root)).InternalType);
        Assert.Equal(["login", "password", "url"], (await _driver.GetElement(Root))!.Properties.Select(p => p.Id).Order());
    }

    [Fact]
    public async Task Download_yields_the_panels_and_their_doors_with_their_readers()
    {
        await Connected();
        // The expected order is sorted order: the root, then each panel followed by its doors.
        Assert.Equal([Root, Panel1, Door1, Door2, Root + "/AX_ODYSSEY_PANEL.1", Root + "/AX_ODYSSEY_PANEL.1/AX_ODYSSEY_DOOR.0",
            Root + "/AX_ODYSSEY_PANEL.1/AX_ODYSSEY_DOOR.1"], await Download());
        var door = (await _driver.GetElement(Door2))!;
        // Door2 is door index 1 of the first panel; its id is expected to be 2, with reader 21
        // inside and 22 outside.
        Assert.Equal(["2", "21", "22"], new[] { "odyssey_id", "inside_reader", "outside_reader" }
            .Select(id => (string)door.Properties.Single(p => p.Id == id).Value.ToString()));
        await Until(async () => (await States(Door1)).Contains("POSITION_CLOSED") && (await States(Panel1)).Contains("ONLINE"));
    }

    [Fact]
    public void A_reader_from_the_server_is_made_again_by_its_type_as_a_reader()
    {
        var factory = _provider.GetRequiredService<IFactory>();
        var panel = factory.CreateUnit("AX_ODYSSEY_SYSTEM", Panel1, "Panel 1", "AX_ODYSSEY_PANEL", new Dictionary<string, object>().CreateSettings());
        // AutoMapper turns a reader from the server into an IUnit whose parent is the panel. The
        // factory is then given only that unit's uid, name, type and settings, and must build a
        // ReaderUnit.
        var reader = _provider.GetRequiredService<AutoMapper.IMapper>().Map<IUnit>(new QueryReader { Id = 11, Name = "Reader 11", Parent = panel });
        Assert.IsType<ReaderUnit>(factory.CreateUnit("AX_ODYSSEY_SYSTEM", reader.Uid, reader.Name, reader.InternalType, reader.Settings));
    }

    [Fact]
    public async Task Door_actions_change_the_door_and_its_states_follow()
    {
        await Connected();
        await Download();
        // PULSE is answered at once; the door then shows unlocked and later locked again.
        Assert.Equal("SYS_INFO", (await Perform(Door1, "PULSE")).Id);
        await Until(async () => (await States(Door1)).Contains("LOCK_UNLOCKED"));
        await Until(async () => (await States(Door1)).Contains("LOCK_LOCKED"));
        Assert.Equal("SYS_INFO", (await Perform(Door2, "OVER_RES_UNLOCK")).Id);
        // The override is checked on the server as well: door 2 gets the Unlock time zone and an
        // override that lasts until resume.
        Assert.Equal(("Unlock", "OverriddenUntilResume"), _server.Doors.Where(d => d.Id == 2).Select(d => (d.TimeZone, d.Override)).Single());
        await Until(async () => (await States(Door2)).Contains("OVERRIDDENUNTILRESUME"));
        Assert.Equal("SYS_INFO", (await Perform(Door2, "RESUME")).Id);
        await Until(async () => (await States(Door2)).Contains("NOOVERRIDE"));
        // A door of a panel offline is refused with the server's status; an action no case sends, too.
        _server.SetOnline(1, false);
        Assert.Contains("PanelOffline", (await Perform(Door1, "PULSE")).Description);
        Assert.Contains("response is null", (await Perform(Door1, "OPEN")).Description);
    }

    [Fact]
    public async Task Door_statuses_panel_links_and_reader_passes_reach_the_module_stream()
    {
        await Connected();
        await Download();
        // Server changes reach the module only after the loop has subscribed, so nothing is
        // changed before that.
        await Until(() => _server.Subscriptions > 0);
        _server.SetPosition(1, "Forced_Open");
        await Until(() => Raised("POSITION_FORCED_OPEN", Door1) is not null);
        // User 12/3456 exists on the server, so that card at reader 11 is granted on Door1, while
        // card 1/99 at reader 22 is denied on Door2.
        _server.AddUser("Ann", "Lee", 12, 3456);
        _server.Present(11, 12, 3456);
        _server.Present(22, 1, 99);
        await Until(() => Raised("ACCESS_IN", Door1) is not null && Raised("ACCESS_DENIED", Door2) is not null);
        var granted = Raised("ACCESS_IN", Door1)!;
        // The granted event names the person and carries the card as a Wiegand identifier.
        Assert.EndsWith(": Ann Lee", granted.Description);
        Assert.Equal(new Wiegand(12, 3456, 3), granted.Settings.Get<Identifier<Wiegand>>("identifier").Id);
        Assert.Equal(new Wiegand(1, 99, 3), Raised("ACCESS_DENIED", Door2)!.Settings.Get<Identifier<Wiegand>>("identifier").Id);
        // A panel that drops its link leaves its doors unknown until it is back.
        _server.SetOnline(1, false);
        await Until(async () => (await States(Panel1)).Contains("OFFLINE") && (await States(Door1)).Contains("UNKNOWN"));
        _server.SetOnline(1, true);
        // Once the panel is back online, the door's earlier forced-open position is reported
        // again.
        await Until(async () => (await States(Door1)).Contains("POSITION_FORCED_OPEN"));
    }

    [Fact]
    public async Task Panel_disconnect_drops_the_panel_link_until_it_dials_in_again()
    {
        await Connected();
        await Download();
        await Until(() => _server.Subscriptions > 0);
        // DISCONNECT is answered at once; the panel then goes OFFLINE and comes back ONLINE
        // without further action.
        Assert.Equal("SYS_INFO", (await Perform(Panel1, "DISCONNECT")).Id);
        await Until(async () => (await States(Panel1)).Contains("OFFLINE"));
        await Until(async () => (await States(Panel1)).Contains("ONLINE"));
        // OFFLINE must be gone from the states, not merely joined by ONLINE.
        Assert.DoesNotContain("OFFLINE", await States(Panel1));
    }

    [Fact]
    public async Task Wrong_password_reports_the_refusal_and_keeps_the_server_disconnected()
    {
        await Start("wrong");
        await Until(() => Raised("ERROR", Root) is not null);
        Assert.Contains("DISCONNECTED", await States(Root));
        // A download while disconnected throws InvalidOperationException.
        await Assert.ThrowsAnyAsync<InvalidOperationException>(Download);
        // Only the password is applied. The connection that follows is expected to reuse the url
        // and login given at activation.
        await _driver.ApplySettings(Root, new Dictionary<string, object> { ["password"] = "secret" }.CreateSettings(), default);
        await Until(async () => (await States(Root)).Contains("CONNECTED"));
    }

    [Fact]
    public void Module_registers_nothing_without_its_settings_section()
    {
        var services = new ServiceCollection();
        // An empty configuration has no section for the module.
        new OdysseyDi().ConfigureServices(services, new ConfigurationBuilder().Build());
        Assert.Empty(services);
    }
}
