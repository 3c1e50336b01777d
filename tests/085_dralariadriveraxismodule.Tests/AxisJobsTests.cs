/*
 * Tests the door-controller module against a controller that AxisController serves on loopback.
 * For each test, ModuleTests starts the controller on a free port, points the data path at a new
 * temporary directory and builds the container as the host does, with in-memory providers for
 * people, levels and time zones. It then activates the root device, waits for it to connect and
 * downloads its configuration. The tests act through the driver or the controller and observe the
 * results by polling device states, the events collected from the data bus, or the controller's
 * own modes and users. People, Levels and Timezones are the lists the providers read, so adding to
 * them changes what an upload sees.
 */
using System.Collections.Concurrent;
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.axis.module.services;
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

namespace dralaria.driver.axis.tests;

/// <summary>
/// The module joined as the host joins it and activated against the door controller stand-in on
/// 127.0.0.1, its configuration downloaded.
/// </summary>
public abstract class ModuleTests : IAsyncLifetime
{
    protected const string Root = "axis-1";
    /// <summary>
    /// These credentials must match the login and password passed to Activate below, or the root
    /// never connects.
    /// </summary>
    protected readonly AxisController Controller = new("root", "pass");
    /// <summary>
    /// Every model the driver publishes, collected in the background; Raised filters it.
    /// </summary>
    protected readonly ConcurrentQueue<IIxrarenModel> Bus = new();
    protected readonly List<Person> People = [];
    protected readonly List<Level> Levels = [];
    protected readonly List<Timezone> Timezones = [];
    protected ServiceProvider Provider = null!;
    protected IDriverContext Context = null!;
    protected IDeviceController Driver = null!;
    protected int Port;

    public virtual async Task InitializeAsync()
    {
        // Port 0 lets the controller pick a free port, and StartAsync returns that port.
        Port = await Controller.StartAsync(0);
        // The environment variable is process-wide, and the assembly disables parallel tests, so
        // only one test at a time sets it.
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.axis:Enabled"] = "true",
            ["IxrarenChannel:ChannelCapacity"] = "10000"
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        // The module's mapping profiles are loaded from its own assembly.
        services.ConfigureCoreDralariaServices(config).AddAutoMapper(_ => { }, typeof(AxisDi).Assembly);
        new LibDriverDi().ConfigureServices(services, config);
        new AxisDi().ConfigureServices(services, config);
        // These come after the module's registrations, so a single resolve of these services
        // returns these providers over any earlier registration.
        services.AddSingleton<IDataProvider<Person>>(new ListProvider<Person>(People, p => p.Uid));
        services.AddSingleton<IDataProvider<Level>>(new ListProvider<Level>(Levels, l => l.Uid));
        services.AddSingleton<IDataProvider<Timezone>>(new ListProvider<Timezone>(Timezones, t => t.Uid));
        Provider = services.BuildServiceProvider();
        Context = Provider.GetRequiredService<IDriverContext>();
        Context.SetContextUID("test");
        Driver = Context.GetDeviceControllerByOwner("AXIS_SYSTEM");
        var dataBus = Provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        // Given no token, the test never cancels this reader.
        _ = Task.Run(async () => { await foreach (var m in dataBus.ReadAll(default)) Bus.Enqueue(m); });
        await Driver.Activate(Root, dataBus, Settings(("address", "127.0.0.1"), ("port", Port), ("login", "root"), ("password", "pass")), default);
        // Not awaited; the wait for the connected state below takes its place.
        _ = Driver.PostInitialize(Root).AsTask();
        await Until(() => States(Root), "CONNECTED");
        // The download creates the door, access point and reader elements that Uid looks up by
        // token.
        await Driver.DownloadConfiguration(Root, default).ToListAsync();
    }

    public async Task DisposeAsync()
    {
        // Torn down in reverse of setup.
        Driver.Dispose();
        await Provider.DisposeAsync();
        await Controller.StopAsync();
    }

    /// <summary>
    /// A duplicate key throws ArgumentException from ToDictionary.
    /// </summary>
    protected static ISettings Settings(params (string Key, object Value)[] values) =>
        values.ToDictionary(v => v.Key, v => v.Value).CreateSettings();

    protected async Task<string[]> States(string uid) => (await Driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray();

    /// <summary>
    /// The driver polls the controller about twice a second; a condition gets a minute.
    /// </summary>
    protected static async Task Until(Func<Task<string[]>> states, string state)
    {
        for (var i = 0; i < 600 && !(await states()).Contains(state); i++)
            await Task.Delay(100);
        // On a timeout the final assert fails and shows the last list of states.
        Assert.Contains(state, await states());
    }

    protected static async Task Until(Func<bool> done)
    {
        for (var i = 0; i < 600 && !done(); i++)
            await Task.Delay(100);
        // The condition is read once more so that a timeout shows up as a failed assertion.
        Assert.True(done());
    }

    /// <summary>
    /// Finds the element whose token setting matches. The result is used without a null check, so
    /// an unknown token fails the test with a null dereference.
    /// </summary>
    protected async Task<string> Uid(string token) => (await Driver.GetElement(u => u.Settings.Get("token", "") == token))!.Uid;

    /// <summary>
    /// A snapshot of the bus at the time of the call, so a poll has to call it again on each try.
    /// </summary>
    protected IEvent[] Raised(string id, string uid) => Bus.OfType<IEvent>().Where(e => e.Id == id && e.Uid == uid).ToArray();

    protected Task<IMessage> Perform(string uid, string action, params (string Key, object Value)[] settings) =>
        Driver.PerformAction(new IxrarenAction(uid, action, Settings(settings)), default);
}

/// <summary>
/// Each job through the controller as the host calls it.
/// </summary>
public class AxisJobsTests : ModuleTests
{
    [Fact]
    public async Task Host_lists_the_unit_types_and_downloads_doors_access_points_and_readers()
    {
        // Only the controller type is offered as a factory; doors, access points and readers come
        // from the download.
        Assert.Equal(["AX_AXIS_CONTROLLER"], (await Driver.GetElementFactories(Root)).Select(u => u.InternalType));
        var door = await Uid("Axis-door-1");
        Assert.Equal("AX_AXIS_DOOR", (await Driver.GetElement(door))!.InternalType);
        // The element properties hold the values the download brought: the door's access time and,
        // below, the access point's direction.
        Assert.Equal(5, (await Driver.GetElement(door))!.Properties.Single(p => p.Id == "access_time").Value);
        Assert.Equal("AX_AXIS_ACCESS_POINT", (await Driver.GetElement(await Uid("Axis-accesspoint-2")))!.InternalType);
        Assert.Equal("out", (await Driver.GetElement(await Uid("Axis-accesspoint-2")))!.Properties.Single(p => p.Id == "direction").Value);
        Assert.Equal("AX_AXIS_IDPOINT", (await Driver.GetElement(await Uid("Axis-idpoint-3")))!.InternalType);
        await Until(() => States(door), "LOCKED");
        Assert.Contains("PHYSICAL_DOOR_CLOSED", await States(door));
    }

    [Fact]
    public async Task Door_actions_change_the_door_and_a_refused_one_reports_its_failure()
    {
        var door = await Uid("Axis-door-1");
        // The action has already reached the controller when it returns, because the mode is read
        // right after it; the device state only follows on a later poll.
        Assert.Equal("SYS_INFO", (await Perform(door, "UNLOCK_DOOR")).Id);
        Assert.Equal("Unlocked", Controller.Mode(1));
        await Until(() => States(door), "UNLOCKED");
        await Perform(door, "DOUBLE_LOCK_DOOR");
        Assert.Equal("DoubleLocked", Controller.Mode(1));
        await Until(() => States(door), "DOUBLELOCKED");
        await Perform(door, "LOCK_DOWN_DOOR");
        // While the door is locked down, an unlock is refused with an ERROR message and the mode
        // stays the same.
        Assert.Equal("ERROR", (await Perform(door, "UNLOCK_DOOR")).Id);
        Assert.Equal("LockedDown", Controller.Mode(1));
        await Perform(door, "LOCK_DOWN_RELEASE_DOOR");
        // With open_time at 1 the door goes back to Locked by itself soon after, which the wait
        // below checks.
        await Perform(door, "ACCESS_TIME_DOOR", ("open_time", 1), ("open_too_long_time", 15), ("pre_alarm_time", 10));
        Assert.Equal("Accessed", Controller.Mode(1));
        await Until(() => Controller.Mode(1) == "Locked");
        // The root is not a door, so a door action on it throws instead of returning an error
        // message.
        await Assert.ThrowsAnyAsync<Exception>(() => Perform(Root, "UNLOCK_DOOR"));
    }

    [Fact]
    public async Task Card_events_and_door_alarms_reach_the_module_stream()
    {
        var (door, point) = (await Uid("Axis-door-2"), await Uid("Axis-accesspoint-3"));
        await Until(() => States(point), "NORM");
        // A card the controller does not know is denied, and the event text names the card number.
        Controller.Present(3, "4242");
        await Until(() => Raised("DENIED", point).Length > 0);
        Assert.Contains("4242", Raised("DENIED", point)[0].Description);
        // Opening the door without a granted access counts as forced, which gives both the alarm
        // state and the event.
        Controller.Move(2, "open");
        await Until(() => States(door), "ALARM_DOORFORCEDOPEN");
        await Until(() => Raised("EVT_DOOR_FORCED_OPEN", door).Length > 0);
        Controller.Enable(3, false);
        await Until(() => States(point), "AXIS_DISABLE");
    }

    [Fact]
    public async Task People_upload_fills_the_controller_and_its_cards_name_the_people()
    {
        var (entrance, exit) = (await Uid("Axis-accesspoint-1"), await Uid("Axis-accesspoint-2"));
        // Open from 8 to 18 every day. The exit uses this zone, while the entrance is open at all
        // times.
        var day = new Timezone("day", 1, "Day", [new TimezoneInterval("d", "Day", ActiveDay.Everyday, DateTime.Today.AddHours(8), DateTime.Today.AddHours(18))], [], new Dictionary<string, object>());
        Timezones.Add(day);
        var level = new Level("staff", 1, "Staff", [new AccessPoint(entrance, "", Timezone.Always, new Dictionary<string, object>()), new AccessPoint(exit, "", day, new Dictionary<string, object>())], new Dictionary<string, object>());
        Levels.Add(level);
        // p1 has a Wiegand card that is presented below as 7, p2 has smart card 88 but is blocked,
        // and p3 has no card.
        People.AddRange([Holder("p1", new Identifier<Wiegand>(new Wiegand(1, 7, 26)), false, level), Holder("p2", new Identifier<SmartCard>(new SmartCard(0, "88", "", "")), true, level),
            Holder("p3", null, false, level)]);
        var consumer = Context.GetService<IEnumerable<IFactoryDataProcessor>>().Single(f => f.AsmName == Driver.AsmName).CreateConsumer(Root);
        Assert.True((await consumer.Upload(Root, default).ToListAsync()).Last().IsDone);
        // p3 has no card and so is not uploaded; p2 is held even though blocked.
        Assert.Equal(["p1", "p2"], Controller.Users);
        // Uploading again clears the controller first, so nobody is held twice.
        Assert.True((await consumer.Upload(Root, default).ToListAsync()).Last().IsDone);
        Assert.Equal(["p1", "p2"], Controller.Users);

        Controller.Present(1, "7");
        // The access event carries the person's uid as a setting.
        await Until(() => Raised("ACCESS_IN", entrance).Any(e => e.Settings.Get("person_uid", "") == "p1"));
        Controller.Present(1, "88");
        // p2's card is on the controller, yet p2 is blocked and the card is denied.
        await Until(() => Raised("DENIED", entrance).Length > 0);

        // Update takes the old and the new person: old alone deletes and new alone adds.
        Assert.Equal(DataError.OK, await consumer.Update<Person?>(People[1], null, default));
        Assert.Equal(["p1"], Controller.Users);
        Assert.Equal(DataError.OK, await consumer.Update<Person?>(null, Holder("p4", new Identifier<SmartCard>(new SmartCard(0, "99", "", "")), false, level), default));
        Assert.Equal(["p1", "p4"], Controller.Users);
        // A person without a card cannot be added and reports a processing fault.
        Assert.Equal(DataError.DataProcessingFault, await consumer.Update<Person?>(null, Holder("p5", null, false, level), default));
        // A hex card number and a level with no profile on the controller still give access.
        var never = new Level("never", 2, "Never", [new AccessPoint(exit, "", Timezone.Never, new Dictionary<string, object>())], new Dictionary<string, object>());
        // p6 holds both levels and a card number written in hex; the staff level alone is enough
        // for the grant.
        Assert.Equal(DataError.OK, await consumer.Update<Person?>(null, Holder("p6", new Identifier<SmartCard>(new SmartCard(0, "C0DE", "", "")), false, never, level), default));
        Assert.Contains("AccessGranted", Controller.Present(1, "C0DE"));
    }

    [Fact]
    public async Task A_wrong_password_or_an_unreachable_controller_disconnects_until_the_settings_are_right()
    {
        await Driver.ApplySettings(Root, Settings(("password", "wrong")), default);
        await Until(() => States(Root), "DISCONNECTED");
        await Until(() => Raised("DISCONNECTED", Root).Length > 0);
        await Driver.ApplySettings(Root, Settings(("password", "pass")), default);
        await Until(() => States(Root), "CONNECTED");

        // Binding port 0 and stopping at once gives a port that nothing listens on.
        var closed = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        closed.Start();
        var port = ((System.Net.IPEndPoint)closed.LocalEndpoint).Port;
        closed.Stop();
        await Driver.ApplySettings(Root, Settings(("port", port)), default);
        await Until(() => States(Root), "DISCONNECTED");
        // The download then fails while the device is disconnected.
        await Assert.ThrowsAnyAsync<Exception>(() => Driver.DownloadConfiguration(Root, default).ToListAsync().AsTask());
    }

    [Fact]
    public void Module_registers_nothing_without_its_settings_section()
    {
        var services = new ServiceCollection();
        new AxisDi().ConfigureServices(services, new ConfigurationBuilder().Build());
        Assert.Empty(services);
    }

    /// <summary>
    /// Copies an empty Person with the given uid, bio, blocked flag, levels and at most one card; a
    /// null card gives an empty identifier list.
    /// </summary>
    private static Person Holder(string uid, IIdentifier? card, bool blocked, params Level[] levels) => new Person() with
    {
        Uid = uid,
        Bio = new Bio("Ann", uid, ""),
        Properties = new Properties(blocked, false, false, null, null),
        AccessData = new AccessData(levels, card is null ? [] : [card])
    };
}

/// <summary>
/// The host's people, levels and time zones as the access manager hands them to the driver.
/// </summary>
internal class ListProvider<T>(List<T> items, Func<T, string> uid) : IDataProvider<T>
{
    /// <summary>
    /// Searches the live list through the uid selector and returns default when nothing matches.
    /// </summary>
    public ValueTask<T?> Get(string id, CancellationToken token) => ValueTask.FromResult(items.FirstOrDefault(i => uid(i) == id));
    public async IAsyncEnumerable<T?> GetAll([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        // Enumerates a copy of the list so that tests can change it during an upload; Task.Yield
        // makes each step asynchronous.
        foreach (var item in items.ToList()) { await Task.Yield(); yield return item; }
    }
    /// <summary>
    /// Only Get and GetAll are served; every find and paged member throws NotSupportedException.
    /// </summary>
    public ValueTask<T?> Find(T probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<T?> FindAll(T? probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<T?> FindAll(T?[] probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<PagedResponse<T?>> GetAllPaged(CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<PagedResponse<T?>> FindAllPaged(T? probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<PagedResponse<T?>> FindAllPaged(T?[] probe, CancellationToken token) => throw new NotSupportedException();
}
