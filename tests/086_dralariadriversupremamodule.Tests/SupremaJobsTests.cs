/*
 * Runs the Suprema module with the same registrations the host uses and drives it, through
 * IDeviceController and the factory data processor, against a BioStar server double on loopback.
 * InitializeAsync starts the server, gives each run a fresh data directory, builds the container
 * and looks up the device controller by owner. Each test then calls start with a password, which
 * activates the root and pipes everything the module publishes into _bus. The until and waitEvent
 * helpers poll the controller's states or that queue, so assertions wait for asynchronous polling
 * instead of sleeping. Parallel runs are turned off for the assembly because the data-path
 * environment variable is process-wide.
 */
using System.Collections.Concurrent;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.suprema.module.service;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Server = BioStarServer.BioStarServer;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace dralaria.driver.suprema.module.tests;

/// <summary>
/// The module joined as the host joins it and activated against the server stand-in on 127.0.0.1, which holds two
/// devices with a door each.
/// </summary>
public class SupremaJobsTests : IAsyncLifetime
{
    private const string Root = "suprema1";
    private const string Lobby = Root + "/AX_SUPREMA_DEVICE.0";
    private const string LobbyDoor = Lobby + "/AX_SUPREMA_DOOR.0";
    private const string StoreDoor = Root + "/AX_SUPREMA_DEVICE.1/AX_SUPREMA_DOOR.0";
    /// <summary>
    /// Port 0 is passed here. The tests never rely on a fixed port and read the port in use back
    /// from _server.Port when they build api_host.
    /// </summary>
    private readonly Server _server = new(0, "admin", "secret");
    /// <summary>
    /// A concurrent queue, because the background reader started in start fills it while waitEvent
    /// and the assertions scan it from the test thread.
    /// </summary>
    private readonly ConcurrentQueue<IIxrarenModel> _bus = new();
    /// <summary>
    /// Shared by reference with the People provider registered in InitializeAsync, so persons added
    /// during a test are what the next upload sees.
    /// </summary>
    private readonly List<Person> _people = [];
    private ServiceProvider _provider = null!;
    private IDriverContext _context = null!;
    private IDeviceController _driver = null!;

    public async Task InitializeAsync()
    {
        await _server.Start();
        // Every test instance points the module's data path at a new, empty temporary directory,
        // so nothing stored by one run is read by the next.
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.suprema:Enabled"] = "true",
            ["IxrarenChannel:ChannelCapacity"] = "10000"
        }).Build();
        // Registration order matches the host: core services first, then the driver library, then
        // the Suprema module.
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new SupremaDI().ConfigureServices(services, config);
        // Registered after the module, so Microsoft DI's last-registration-wins rule makes
        // resolving IDataProvider<Person> return this list-backed provider.
        services.AddSingleton<IDataProvider<Person>>(new People(_people));
        _provider = services.BuildServiceProvider();
        _context = _provider.GetRequiredService<IDriverContext>();
        _context.SetContextUID("test");
        // The null-forgiving operator assumes the Suprema controller is registered. If it were
        // not, the first call in start would throw.
        _driver = _context.GetDeviceControllerByOwner("AX_SUPREMA")!;
    }

    public async Task DisposeAsync()
    {
        // The driver is disposed before the server stops, and the provider is disposed last.
        _driver.Dispose();
        await _server.Stop();
        await _provider.DisposeAsync();
    }

    private async Task start(string password)
    {
        var dataBus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        // The reader runs until the bus ends and is never awaited. Messages accumulate in _bus for
        // the whole test, so later waits can also match events that arrived earlier.
        _ = Task.Run(async () => { await foreach (var m in dataBus.ReadAll(default)) _bus.Enqueue(m); });
        // api_poll_period is set to 500, the interval the one-second delay later in the test is
        // measured against.
        var settings = new Dictionary<string, object>
        {
            ["api_host"] = $"http://127.0.0.1:{_server.Port}", ["api_user_login"] = "admin", ["password"] = password, ["api_poll_period"] = 500
        }.CreateSettings();
        await _driver.Activate(Root, dataBus, settings, default);
        // PostInitialize is started but not awaited. start returns as soon as Activate finishes,
        // and the tests wait for CONNECTED through until.
        _ = _driver.PostInitialize(Root).AsTask();
    }

    private async Task<string[]> until(string uid, string state)
    {
        string[] states = [];
        // Makes up to 600 checks with a 100 ms pause after each miss, about a minute in all. The
        // assignment inside the condition keeps the last states seen so the timeout message can
        // list them.
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if ((states = (await _driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray()).Contains(state))
                return states;
        throw new TimeoutException($"{uid}: {state} not in {string.Join(",", states)}");
    }

    private async Task<IEvent> waitEvent(string uid, string id, string text = "")
    {
        // Scans the whole queue each time, not only new messages. The default empty text always
        // matches, because every string contains the empty string.
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (_bus.OfType<IEvent>().FirstOrDefault(e => e.Uid == uid && e.Id == id && e.Description.Contains(text)) is { } e)
                return e;
        throw new TimeoutException($"{uid}: {id}");
    }

    /// <summary>
    /// Builds one person with a single level whose only access point is doorUid under
    /// Timezone.Always, and a single smart card whose three card fields all carry the same number.
    /// </summary>
    private static Person person(string uid, string card, string doorUid) => FactoryExtension.CreatePerson(
        uid, 1, new Bio("Ann", "Lee", ""), new Properties(),
        new AccessData(
            [FactoryExtension.CreateLevel("level1", 1, "Lobby staff", [FactoryExtension.CreateAccessPoint(doorUid, "Lobby door", Timezone.Always)])],
            [new Identifier<SmartCard>("", default, "", new SmartCard(0, card, card, card))]),
        FactoryExtension.CreateDepartment("dep1", "Staff"));

    [Fact]
    public async Task Jobs_run_against_the_server_stand_in()
    {
        await start("secret");
        await until(Root, "CONNECTED");

        // Configuration: the server's devices under the root, each door under its entry device.
        var units = new List<string>();
        // The root itself is skipped. The remaining units must come as each device followed by its
        // own door, in the server's order.
        await foreach (var (_, unit) in _driver.DownloadConfiguration(Root, default))
            if (unit.Uid != Root) units.Add(unit.DisplayName);
        Assert.Equal(["BioStation Lobby", "Lobby door", "BioEntry Store", "Store door"], units);
        await until(Lobby, "CONNECTED");
        await until(LobbyDoor, "LOCK");

        // A door command reaches the server; its event and the door's new state come back.
        var result = (IEvent)(await _driver.PerformAction(new IxrarenAction(LobbyDoor, "UNLOCK", new IxrarenSettings<object>()), default))!;
        Assert.Equal("SYS_INFO", result.Id);
        Assert.Equal("OperatorUnlocked", _server.Doors[0].Status);
        await until(LobbyDoor, "UNLOCK_OPERATOR");
        await waitEvent(LobbyDoor, "UNLOCK_DOOR_BY_OPERATOR");

        // Events the server logs reach the units they name; a lost device shows on its unit.
        _server.Doors[1].Alarm = "ForcedOpen";
        _server.Raise("21504", "541530002", _server.Doors[1], null);
        await waitEvent(StoreDoor, "FORCED_OPEN");
        await until(StoreDoor, "FORCED_OPEN");
        // A status of 0 on the second device is enough to turn its unit DISCONNECTED on a later
        // poll.
        _server.Devices[1].Status = 0;
        await until(Root + "/AX_SUPREMA_DEVICE.1", "DISCONNECTED");

        // Upload: the people with a level at the lobby door become users whose card opens it.
        _people.Add(person("p1", "777", LobbyDoor));
        // The consumer is created after the person is added, and the upload's last progress item
        // must report IsDone.
        var consumer = _provider.GetRequiredService<IFactoryDataProcessor>().CreateConsumer(Root)!;
        Assert.True((await consumer.Upload(default).ToListAsync()).Last().IsDone);
        // Both are logged before one poll, which reads the newest as well, not only at a later poll.
        _server.Card("541530001", "777");
        _server.Card("541530002", "777");
        // The granted read at the lobby device is described by the person's name, last name first,
        // as "Lee Ann".
        Assert.Equal("Lee Ann", (await waitEvent(Lobby, "ACCESS_IN")).Description.Trim());
        // With a poll period of 500, a one-second wait spans at least one more poll. By then the
        // store device's read must be on the bus, refused because the person's level covers only
        // the lobby door.
        await Task.Delay(1000);
        Assert.Contains(_bus.OfType<IEvent>(), e => e.Uid == Root + "/AX_SUPREMA_DEVICE.1" && e.Id == "ACCESS_DENIED_ACCESS_GROUP");

        // The data providers read the server's users, user groups, access groups and schedules back.
        var processor = _provider.GetRequiredService<IFactoryDataProcessor>();
        var users = await processor.CreateDataProvider<Person>(Root)!.GetAll(default).ToListAsync();
        Assert.Contains(users, u => u!.AccessData.Identifiers.OfType<Identifier<SmartCard>>().Any(c => c.Id.Card == "777"));
        var levels = await processor.CreateDataProvider<Level>(Root)!.GetAll(default).ToListAsync();
        // The access group read back lists the lobby device, not its door, as its access point.
        Assert.Equal([Lobby], levels.Single()!.AccessPoints.Select(a => a.Uid));
        var groups = await processor.CreateDataProvider<Department>(Root)!.GetAll(default).ToListAsync();
        // The user group's name is the department name joined to its uid, giving "Staff_dep1".
        Assert.Equal(["Staff_dep1"], groups.Single()!.Departments.Select(d => d.Name));
        Assert.Contains(await processor.CreateDataProvider<Timezone>(Root)!.GetAll(default).ToListAsync(), t => t!.Name == "Always");

        // A user added on the server comes back through the audit log as USER_ADD with the person.
        _server.AddUser("900", "Bob", "555");
        // The user is added directly on the server, outside the module, and must still reach the
        // root as a USER_ADD event naming Bob.
        await waitEvent(Root, "USER_ADD", "Bob");
    }

    [Fact]
    public async Task A_wrong_password_keeps_the_root_disconnected_and_fails_the_download()
    {
        await start("wrong");
        // With the wrong password the root never connects, and downloading its configuration
        // throws instead of returning an empty tree.
        await until(Root, "DISCONNECTED");
        await Assert.ThrowsAnyAsync<Exception>(async () => await _driver.DownloadConfiguration(Root, default).ToListAsync());
    }
}

/// <summary>
/// Only FindAllPaged returns data: one page holding every person. Get and Find always return null
/// and the other queries throw NotSupportedException, so the upload exercised here goes through
/// FindAllPaged.
/// </summary>
internal class People(List<Person> items) : IDataProvider<Person>
{
    public ValueTask<Person?> Get(string uid, CancellationToken token) => ValueTask.FromResult<Person?>(null);
    public ValueTask<Person?> Find(Person probe, CancellationToken token) => ValueTask.FromResult<Person?>(null);
    public IAsyncEnumerable<Person?> GetAll(CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<Person?> FindAll(Person? probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<Person?> FindAll(Person?[] probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<PagedResponse<Person?>> GetAllPaged(CancellationToken token) => throw new NotSupportedException();
    public async IAsyncEnumerable<PagedResponse<Person?>> FindAllPaged(Person? probe, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        // Yielding first makes the enumeration complete asynchronously. The single page is built
        // from a copy of the list taken when it is read, so it covers the whole list.
        await Task.Yield();
        yield return new PagedResponse<Person?>(new PageToken(items.Count, 0, items.Count), items.ToList()!);
    }
    public IAsyncEnumerable<PagedResponse<Person?>> FindAllPaged(Person?[] probe, CancellationToken token) => throw new NotSupportedException();
}
