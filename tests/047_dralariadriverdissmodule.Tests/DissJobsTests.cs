/*
 * Runs the DISS module's jobs end to end against a server in the same process on a free loopback
 * port. InitializeAsync starts that server, registers the services, takes the controller that owns
 * AX_DISS_ROOT, activates the root with the server's credentials and waits for CONNECTED, so every
 * test starts with a linked root. A reader task copies each data bus message into _bus, which the
 * assertions scan, while states are polled through GetCurrentStates. Most tests call Download
 * first, because unit uids exist only after the tree is fetched. Tests in the assembly run one at
 * a time; they share a process-wide environment variable, and one of them writes a static field of
 * DissApi.
 */
using System.Collections.Concurrent;
using System.Reflection;
using dralaria.driver.diss.module.api;
using dralaria.driver.diss.module.api.interfaces;
using dralaria.driver.diss.module.services;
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

namespace dralaria.driver.diss.tests;

/// <summary>
/// Each job through the module joined as the host joins it and activated against the server stand-in
/// on 127.0.0.1 (site HQ, building Main, floor Floor 1 with zone Lobby, Door 1, Door 2, Alarm 1).
/// </summary>
public class DissJobsTests : IAsyncLifetime
{
    private const string Root = "diss-1";
    /// <summary>
    /// The five values match the activation settings below in the same order: login, password,
    /// database name, auth login and auth password.
    /// </summary>
    private readonly DissServer _server = new("admin", "secret", "db", "Admin", "pass");
    /// <summary>
    /// Never cleared, so a later check can also match events from earlier in the same test.
    /// </summary>
    private readonly ConcurrentQueue<IIxrarenModel> _bus = new();
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;

    public async Task InitializeAsync()
    {
        // Port 0 asks for a free port; the port returned here is passed on as param_port.
        var port = await _server.StartAsync(0);
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.diss:Enabled"] = "true",
            ["IxrarenChannel:ChannelCapacity"] = "100000"
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new DissDi().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        _driver = context.GetDeviceControllerByOwner("AX_DISS_ROOT");
        var dataBus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        _ = Task.Run(async () => { await foreach (var m in dataBus.ReadAll(default)) _bus.Enqueue(m); });
        await _driver.Activate(Root, dataBus, Settings(("param_ip_address", "127.0.0.1"), ("param_port", port), ("param_login", "admin"),
            ("password", "secret"), ("param_db_name", "db"), ("param_auth_login", "Admin"), ("param_auth_password", "pass")), default);
        // Not awaited; the Until that follows waits for the root to report CONNECTED.
        _ = _driver.PostInitialize(Root).AsTask();
        await Until(() => States(Root), "CONNECTED");
    }

    public async Task DisposeAsync()
    {
        _driver.Dispose();
        await _provider.DisposeAsync();
    }

    /// <summary>
    /// With no pairs this gives empty settings, which is what Perform sends. A duplicate key makes
    /// ToDictionary throw.
    /// </summary>
    private static ISettings Settings(params (string Key, object Value)[] values) =>
        values.ToDictionary(v => v.Key, v => v.Value).CreateSettings();

    private async Task<string[]> States(string uid) => (await _driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray();

    /// <summary>
    /// The driver reads the server's states every two seconds; a condition gets a minute.
    /// </summary>
    private static async Task Until(Func<Task<string[]>> states, string state)
    {
        // After the loop it asserts once more, so a timeout fails as an assertion that lists the
        // states, not as a TimeoutException.
        for (var i = 0; i < 600 && !(await states()).Contains(state); i++)
            await Task.Delay(100);
        Assert.Contains(state, await states());
    }

    /// <summary>
    /// The same 600 rounds of 100 ms, ending in Assert.True so that a timeout shows up as a failed
    /// assertion.
    /// </summary>
    private static async Task Until(Func<bool> done)
    {
        for (var i = 0; i < 600 && !done(); i++)
            await Task.Delay(100);
        Assert.True(done());
    }

    /// <summary>
    /// Downloads the server's tree, starts the driver again as the host does after a download and
    /// returns the uid of the unit with the given server name.
    /// </summary>
    private async Task<Func<string, Task<string>>> Download()
    {
        // The whole download is drained before PostInitialize starts the connection again with the
        // new units.
        await _driver.DownloadConfiguration(Root, default).ToArrayAsync();
        _ = _driver.PostInitialize(Root).AsTask();
        // The lookup returns the first unit whose param_id setting equals the server name; if none
        // matches, dereferencing the null result throws.
        return async name => (await _driver.GetElement(u => u.Settings.Get("param_id", "") == name))!.Uid;
    }

    /// <summary>
    /// The cast assumes every action answers with an IEvent, refusals included, as the ERROR result
    /// in the door-command test shows.
    /// </summary>
    private async Task<IEvent> Perform(string uid, string action) =>
        (IEvent)await _driver.PerformAction(new IxrarenAction(uid, action, Settings()), default);

    [Fact]
    public async Task Host_lists_the_unit_types_and_downloads_the_site_tree()
    {
        // Before any download, the root offers exactly one unit type to create: the site.
        Assert.Equal("AX_DISS_SITE", Assert.Single(await _driver.GetElementFactories(Root)).InternalType);
        Assert.Contains("param_db_name", (await _driver.GetElement(Root))!.Properties.Select(p => p.Id));
        var unit = await Download();
        Assert.Equal("AX_DISS_SECURED_UNIT", (await _driver.GetElement(await unit("Door 2")))!.InternalType);
        Assert.Equal("AX_DISS_ALARM_POINT", (await _driver.GetElement(await unit("Alarm 1")))!.InternalType);
        // Lobby, a zone on the server, is downloaded as a plain unit.
        Assert.Equal("AX_DISS_UNIT", (await _driver.GetElement(await unit("Lobby")))!.InternalType);
        // A child's uid begins with its parent's uid: Floor 1's begins with Main's.
        Assert.StartsWith(await unit("Main"), await unit("Floor 1"));
    }

    [Fact]
    public async Task Door_and_alarm_states_and_card_events_reach_the_module_stream()
    {
        var unit = await Download();
        var (door, alarm) = (await unit("Door 1"), await unit("Alarm 1"));
        await Until(() => States(door), "CLOSED");
        Assert.Contains("SECURE", await States(door));
        // A closed Door 1 and a set Alarm 1 are later reported as OPENED and ALERT.
        _server.SetDoor("Door 1", false);
        _server.SetAlarm("Alarm 1", 1);
        await Until(() => States(door), "OPENED");
        await Until(() => States(alarm), "ALERT");
        await Until(() => _bus.OfType<IEvent>().Any(e => e.Id == "ALERT" && e.Uid == alarm));

        // The passage arrives as ACCESS_IN on the door, with the card number, door name and reader
        // in the description.
        _server.Card("Door 1", 77, true, "R1");
        await Until(() => _bus.OfType<IEvent>().Any(e => e.Id == "ACCESS_IN" && e.Uid == door && e.Description == "Card 77 at Door 1 (R1)"));
    }

    [Fact]
    public async Task A_restarted_driver_resumes_card_events_after_the_stored_time()
    {
        await Download();
        _server.Card("Door 1", 77, true, "R1");
        var repository = _provider.GetRequiredService<IDissRepository>();
        // Waits until the card event has stored a last event time for the server, keyed by its IP
        // alone.
        for (var i = 0; i < 600 && await repository.GetLastEventTime("127.0.0.1", default) == DateTimeOffset.MinValue; i++)
            await Task.Delay(100);
        // The driver starts again as in a new process, whose first poll has not run yet.
        typeof(DissApi).GetField("isFirstIteration", BindingFlags.NonPublic | BindingFlags.Static)!.SetValue(null, true);
        _ = _driver.PostInitialize(Root).AsTask();
        // Waits for the wall-clock second to change before card 78 is logged, so its time is in a
        // later second than card 77's.
        var second = DateTime.Now.Second;
        await Until(() => DateTime.Now.Second != second);
        _server.Card("Door 1", 78, true, "R1");
        await Until(() => _bus.OfType<IEvent>().Any(e => e.Description == "Card 78 at Door 1 (R1)"));
        // Card 77 appears only once, so the restarted driver did not deliver it again.
        Assert.Single(_bus.OfType<IEvent>(), e => e.Description == "Card 77 at Door 1 (R1)");
    }

    [Fact]
    public async Task Door_commands_change_the_door_and_report_their_result()
    {
        var unit = await Download();
        var door = await unit("Door 2");
        await Until(() => States(door), "SECURE");
        Assert.Equal(("SYS_INFO", "Set locked mode: done"), await Result(door, "SET_LOCK_ACCESS_MODE"));
        await Until(() => States(door), "LOCK");
        Assert.Equal("SYS_INFO", (await Perform(door, "UNLOCK_DOOR_ONCE")).Id);
        await Until(() => States(door), "OPENED");

        // Lobby is not a door, so LOCK_DOOR comes back as an ERROR event instead of throwing.
        var refused = await Perform(await unit("Lobby"), "LOCK_DOOR");
        Assert.Equal("ERROR", refused.Id);
        Assert.Equal("Lock the door: failed. Unknown door", refused.Description);
        // An action the door does not support also comes back as an event, with Invalid command in
        // its description.
        Assert.Contains("Invalid command", (await Perform(door, "OPEN")).Description);
    }

    private async Task<(string, string)> Result(string uid, string action) =>
        await Perform(uid, action) is var e ? (e.Id, e.Description) : default;

    [Fact]
    public async Task Settings_move_the_driver_to_another_server()
    {
        var unit = await Download();
        // A second server whose password, database and auth password differ; the auth password
        // contains & and #.
        var other = new DissServer("admin", "other", "db2", "Admin", "p&ss#1");
        var port = await other.StartAsync(0);
        other.SetAlarm("Alarm 1", 2);
        // Only the changed keys are sent; the IP, login and auth login are kept from activation.
        await _driver.ApplySettings(Root, Settings(("param_port", port), ("password", "other"), ("param_db_name", "db2"), ("param_auth_password", "p&ss#1")), default);
        // The alarm state set on the new server is shown on the unit downloaded from the first
        // server.
        await Until(() => States(unit("Alarm 1").Result), "OFFLINE");
    }

    [Fact]
    public async Task A_wrong_password_disconnects_and_the_download_fails()
    {
        // Only the password changes; the root then drops to DISCONNECTED.
        await _driver.ApplySettings(Root, Settings(("password", "wrong")), default);
        await Until(() => States(Root), "DISCONNECTED");
        // With no link, the download throws, and its message carries the server's 401.
        var error = await Assert.ThrowsAnyAsync<Exception>(() => _driver.DownloadConfiguration(Root, default).ToArrayAsync().AsTask());
        Assert.Contains("401", error.Message);
    }

    [Fact]
    public void Module_registers_nothing_without_its_settings_section()
    {
        var services = new ServiceCollection();
        new DissDi().ConfigureServices(services, new ConfigurationBuilder().Build());
        // With an empty configuration DissDi adds no service descriptor at all.
        Assert.Empty(services);
    }
}
