/*
 * Runs the module end to end through the same dependency-injection registrations the host uses,
 * against a local StreletzServer that each test instance starts on a free port. Each test calls
 * Start, which activates the driver for the root unit with the server's address and credentials,
 * and drains the module's data bus into a queue in the background. Most tests then wait for
 * CONNECTED and call Download, so that unit states exist before they act. All waits go through
 * Until, which polls rather than sleeping a fixed time, because states and events arrive
 * asynchronously from the driver's loop. Parallel runs are disabled for the assembly because
 * InitializeAsync sets a process-wide environment variable.
 */
using System.Collections.Concurrent;
using dralaria.driver.streletz.module.service;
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

namespace dralaria.driver.streletz.tests;

/// <summary>
/// The module joined as the host joins it and activated against the Streletz-Integral server stand-in
/// on 127.0.0.1 (one segment with a wireless controller, a loop unit, a cloud module, a zone, a zone
/// group, an output group and a user group).
/// </summary>
public class StreletzJobsTests : IAsyncLifetime
{
    /// <summary>
    /// Unit ids follow the driver's tree, where each level below the root is an element type plus
    /// an index, so these paths must match what Download returns for the server's objects.
    /// </summary>
    private const string Root = "streletz-1";
    private const string Segment = Root + "/AX_STRELETZ_SEGMENT.0";
    private const string Detector = Segment + "/AX_STRELETZ_RROP_I.0/AX_STRELETZ_RADIO_DEVICE.1";
    private const string Bracelet = Segment + "/AX_STRELETZ_RROP_I.0/AX_STRELETZ_BRACELETE.2";
    private const string Loop = Segment + "/AX_STRELETZ_IO_DEVICE.1/AX_STRELETZ_IO_DEVICE_INPUT.1";
    private const string Zone = Segment + "/AX_STRELETZ_PARTITION.3";
    private const string ZoneGroup = Segment + "/AX_STRELETZ_GLOBAL_ZONE_GROUP.4";
    private const string Outputs = Segment + "/AX_STRELETZ_GROUP_OUTPUTS.5";
    private const string UserGroup = Segment + "/AX_STRELETZ_SYSTEM_USER_GROUP.6";
    /// <summary>
    /// These are the credentials the server accepts; Start passes "secret" by default, and the
    /// wrong-password test relies on any other value being refused.
    /// </summary>
    private readonly StreletzServer _server = new("admin", "secret");
    /// <summary>
    /// The background reader in Start fills this with every message the module publishes, and
    /// Raised searches it, so it only grows during a test.
    /// </summary>
    private readonly ConcurrentQueue<IIxrarenModel> _bus = new();
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;
    private int _port;

    public async Task InitializeAsync()
    {
        // Port 0 lets the server pick a free port; the chosen port is kept so that a test can stop
        // the server and start it again on the same port.
        _port = await _server.StartAsync(0);
        // The variable is set before the services are built, so a fresh temporary directory is in
        // place when they are created.
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        // The module's own section must be present with Enabled set; the last test shows that
        // StreletzDi registers nothing without it.
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.streletz:Enabled"] = "true",
            ["IxrarenChannel:ChannelCapacity"] = "10000"
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        // Core services, then the driver library, then the module are registered, in the order in
        // which the host joins them.
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new StreletzDi().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        // The context UID is set before the controller is looked up by its owner type.
        context.SetContextUID("test");
        _driver = context.GetDeviceControllerByOwner("AX_STRELETZ");
    }

    public async Task DisposeAsync()
    {
        _driver.Dispose();
        await _provider.DisposeAsync();
        await _server.StopAsync();
    }

    private async Task Start(string password = "secret")
    {
        // Each Start makes a new data bus, and the unawaited task copies every message into _bus,
        // so tests can look for events after they were raised.
        var dataBus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        _ = Task.Run(async () => { await foreach (var m in dataBus.ReadAll(default)) _bus.Enqueue(m); });
        var settings = new Dictionary<string, object> { ["host"] = "127.0.0.1", ["port"] = _port, ["login"] = "admin", ["password"] = password }
            .CreateSettings();
        // Activate only sets up the root; PostInitialize runs the driver's loop and is not
        // awaited, so connection states arrive later and must be waited for.
        await _driver.Activate(Root, dataBus, settings, default);
        _ = _driver.PostInitialize(Root).AsTask();
    }

    /// <summary>
    /// Downloads the server's objects and restarts the driver's loop as the host does after a
    /// download, until the zone has its state from the server again.
    /// </summary>
    private async Task<dralaria.primitives.dto.meta.Unit[]> Download()
    {
        // The whole download is collected before the loop is restarted; waiting on the zone keeps
        // tests from acting before the server's states are applied.
        var units = await _driver.DownloadConfiguration(Root, default).ToListAsync();
        _ = _driver.PostInitialize(Root).AsTask();
        await Until(async () => !(await States(Zone)).Contains("UNKNOWN"));
        // Each pair carries the unit as its second item; duplicate uids and the root itself are
        // dropped, leaving the 15 objects that the download test counts.
        return units.Select(u => u.Item2).DistinctBy(u => u.Uid).Where(u => u.Uid != Root).ToArray();
    }

    private async Task<string[]> States(string uid) => (await _driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray();

    /// <summary>
    /// The last matching event wins, so a test that raises the same event twice sees the newest
    /// one.
    /// </summary>
    private IEvent? Raised(string id, string uid) => _bus.OfType<IEvent>().LastOrDefault(e => e.Id == id && e.Uid == uid);

    /// <summary>
    /// Every action result must be an event; callers check its Id (ACTION_COMPLETED or
    /// ACTION_FAILED) and its Description.
    /// </summary>
    private async Task<IEvent> Perform(string uid, string action, Dictionary<string, object>? settings = null) =>
        Assert.IsAssignableFrom<IEvent>(await _driver.PerformAction(new IxrarenAction(uid, action, (settings ?? []).CreateSettings()), default));

    private static async Task Until(Func<Task<bool>> done)
    {
        // This polls up to 600 times, 100 ms apart, for about a minute; the final assert runs the
        // check once more, so a timeout fails the test instead of returning quietly.
        for (var i = 0; i < 600 && !await done(); i++)
            await Task.Delay(100);
        Assert.True(await done());
    }

    private static Task Until(Func<bool> done) => Until(() => Task.FromResult(done()));

    /// <summary>
    /// This brings a test to a connected, downloaded driver; the download needs the root to be
    /// CONNECTED first.
    /// </summary>
    private async Task Connected()
    {
        await Start();
        await Until(async () => (await States(Root)).Contains("CONNECTED"));
        await Download();
    }

    [Fact]
    public async Task Host_lists_the_unit_types_and_the_device_description()
    {
        await Start();
        // The root offers a single child factory, the segment, and its description lists exactly
        // the four connection settings that Start passes.
        Assert.Equal("AX_STRELETZ_SEGMENT", Assert.Single(await _driver.GetElementFactories(Root)).InternalType);
        Assert.Equal(["host", "login", "password", "port"], (await _driver.GetElement(Root))!.Properties.Select(p => p.Id).Order());
    }

    [Fact]
    public async Task Download_yields_the_objects_by_type_with_their_ids_and_server_states()
    {
        await Start();
        await Until(async () => (await States(Root)).Contains("CONNECTED"));
        var units = await Download();
        Assert.Equal(15, units.Length);
        Assert.Equal("AX_STRELETZ_BRACELETE", units.Single(u => u.Uid == Bracelet).InternalType);
        Assert.Equal("Operator 1", units.Single(u => u.Uid == Segment + "/AX_STRELETZ_SYSTEM_USER_GROUP.6/AX_STRELETZ_SYSTEM_USER_GROUP.0").DisplayName);
        var zone = units.Single(u => u.Uid == Zone);
        Assert.Equal("Zone 1", zone.DisplayName);
        // The zone carries the server's id for object 12 in its strelezid property.
        Assert.Equal(StreletzServer.Id(12).ToString(), zone.Properties.Single(p => p.Id == "strelezid").Value.ToString());
        // These states come from the server during the download wait: the zone starts disarmed,
        // the segment connected and the output group normal.
        Assert.Contains("DISARM", await States(Zone));
        Assert.Contains("CONNECTED", await States(Segment));
        Assert.Contains("NORMAL", await States(Outputs));
    }

    [Fact]
    public async Task Commands_reach_the_server_and_the_states_it_broadcasts_follow()
    {
        await Connected();
        // Each command completes at once, but the new state arrives only with the server's
        // broadcast, so that state is awaited separately.
        Assert.Equal("ACTION_COMPLETED", (await Perform(Zone, "ARM")).Id);
        await Until(async () => (await States(Zone)).Contains("ARM"));
        Assert.Equal("ACTION_COMPLETED", (await Perform(Outputs, "ON")).Id);
        await Until(async () => (await States(Outputs)).Contains("ACTIVE"));
        // A zone group's command reaches its zones too.
        Assert.Equal("ACTION_COMPLETED", (await Perform(ZoneGroup, "DISARM")).Id);
        await Until(async () => (await States(Zone)).Contains("DISARM") && (await States(ZoneGroup)).Contains("DISARM"));
        // The message text comes back in a SYS_INFO event on the bracelet, which is how the test
        // sees that the server received it.
        Assert.Equal("ACTION_COMPLETED", (await Perform(Bracelet, "SEND_SMS", new() { ["message"] = "gate 2" })).Id);
        await Until(() => Raised("SYS_INFO", Bracelet)?.Description.Contains("gate 2") == true);
        // An action no executor takes for the type, and a user action on a type that has none.
        Assert.Equal("ACTION_FAILED", (await Perform(Loop, "ARM")).Id);
        Assert.Contains("not supported for unit type AX_STRELETZ_PARTITION", (await Perform(Zone, "CREATE_USER_GROUP")).Description);
    }

    [Fact]
    public async Task User_groups_and_the_system_are_saved_on_the_server()
    {
        await Connected();
        // segmentGuid is a server id passed as a string and number is an int; the server's list is
        // checked to show that the group was stored.
        var created = await Perform(UserGroup, "CREATE_USER_GROUP",
            new() { ["segmentGuid"] = StreletzServer.Id(2).ToString(), ["description"] = "Guards", ["number"] = 7 });
        Assert.Equal(("ACTION_COMPLETED", "User group 'Guards' created successfully"), (created.Id, created.Description));
        Assert.Contains("Guards", _server.List());
        // The user group's own id names it on the server; a zone group is no user group.
        Assert.Equal("ACTION_COMPLETED", (await Perform(UserGroup, "UPDATE_USER_GROUP", new() { ["description"] = "Duty" })).Id);
        Assert.Contains("Duty", _server.List());
        Assert.Contains("not supported", (await Perform(ZoneGroup, "DELETE_USER_GROUP")).Description);
        // SAVE_SYSTEM is performed on the root unit itself.
        Assert.Equal("ACTION_COMPLETED", (await Perform(Root, "SAVE_SYSTEM")).Id);
    }

    [Fact]
    public async Task Events_positions_analog_values_and_connection_states_reach_the_module_stream()
    {
        await Connected();
        // Each Raise names a server object by number; the unit the test waits on shows where the
        // driver maps it, here the loop input.
        await _server.Raise("alarm", 9);
        await Until(() => Raised("ALARM", Loop) is not null);
        Assert.Contains("ALARM", await States(Loop));
        await _server.Raise("restore", 9);
        // A restore arrives as NORM, with its description ending in [RESTORED].
        await Until(() => Raised("NORM", Loop)?.Description.EndsWith("[RESTORED]") == true);
        await _server.Raise("fire", 5);
        // The detector's alarm description starts with the server's own event text.
        await Until(() => Raised("ALARM", Detector)?.Description.StartsWith("Пожар") == true);
        await _server.Raise("access", 12);
        await Until(() => Raised("ACCESS_IN", Zone) is not null);
        await _server.Geo(6, 55.76, 37.62);
        // Coordinates are written with six decimals and a dot as the separator.
        await Until(() => Raised("SYS_INFO", Bracelet)?.Description == "Location: Lat=55.760000, Lon=37.620000");
        await _server.Analog(5, "31", "2.1", "Обрыв");
        // The analog values are folded into one alarm description: 2.1 V is reported as LOW, and
        // the fault text is carried through unchanged.
        await Until(() => Raised("ALARM", Detector)?.Description.Contains("Battery: 2.1V (LOW) | Fault: Обрыв") == true);
        // Losing the segment link marks the segment disconnected; losing the system link then
        // marks the root.
        await _server.Link("segment", false);
        await Until(async () => (await States(Segment)).Contains("DISCONNECTED"));
        await _server.Link("system", false);
        await Until(async () => (await States(Root)).Contains("DISCONNECTED"));
    }

    [Fact]
    public async Task Events_reach_the_module_when_the_server_comes_up_after_the_driver()
    {
        // The server is stopped before the driver starts, so the first connection fails and the
        // loop must retry by itself once the server returns on the same port.
        await _server.StopAsync();
        await Start();
        await Until(async () => (await States(Root)).Contains("DISCONNECTED"));
        await _server.StartAsync(_port);
        await Until(async () => (await States(Root)).Contains("CONNECTED"));
        await Download();
        await _server.Raise("alarm", 9);
        await Until(() => Raised("ALARM", Loop) is not null);
    }

    [Fact]
    public async Task Wrong_password_keeps_the_server_disconnected_until_the_settings_change()
    {
        await Start("wrong");
        await Until(async () => (await States(Root)).Contains("DISCONNECTED"));
        // After a refused login, a download fails with the server's message rather than returning
        // nothing.
        var error = await Assert.ThrowsAnyAsync<Exception>(async () => await _driver.DownloadConfiguration(Root, default).ToListAsync());
        Assert.Contains("Incorrect login or password", error.Message);
        // A change of the root's settings starts the driver's loop again with them.
        await _driver.ApplySettings(Root, new Dictionary<string, object> { ["password"] = "secret" }.CreateSettings(), default);
        await Until(async () => (await States(Root)).Contains("CONNECTED"));
    }

    [Fact]
    public void Module_registers_nothing_without_its_settings_section()
    {
        // An empty configuration has no module section, so the collection must stay empty.
        var services = new ServiceCollection();
        new StreletzDi().ConfigureServices(services, new ConfigurationBuilder().Build());
        Assert.Empty(services);
    }
}
