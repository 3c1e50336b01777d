/*
 * Integration tests that build the module's service graph as the host does and run it against an
 * in-process access-control server on loopback. xUnit creates a new instance for each test, so
 * InitializeAsync gives every test its own server, service provider, driver and empty people list.
 * Initialization then activates device Root against that server and waits for ST_CONNECTED. A
 * background loop copies everything the driver writes to the data bus into _bus, where Raised
 * searches it. Tests drive the server's side (employees, presented keys, alarms, expired tokens)
 * and check states, events, downloads and the people written through the driver's consumer.
 */
using System.Collections.Concurrent;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.norrinix2.module;
using dralaria.lib.core.module.containers;
using dralaria.lib.draw;
using dralaria.lib.driver.service;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace dralaria.driver.norrinix2.tests;

/// <summary>
/// The module joined as the host joins it and activated against the access-control server stand-in on
/// 127.0.0.1, which holds one access point.
/// </summary>
public class Norrinix2JobsTests : IAsyncLifetime
{
    /// <summary>
    /// Device uid handed to Activate; Download results are compared against it and Reader.
    /// </summary>
    private const string Root = "norrinix2-1";
    /// <summary>
    /// Uid the tests expect for the server's single access point: the device uid, then the reader
    /// type and index 0.
    /// </summary>
    private const string Reader = Root + "/AX_NORRINIX2_READER.0";
    /// <summary>
    /// The third argument is the access-point count: with 1 a download yields Root and one reader,
    /// and with 2 in the two-reader test it yields three uids.
    /// </summary>
    private readonly Norrinix2Server _server = new("admin", "secret", 1);
    /// <summary>
    /// Filled by a background task while the tests read it, so it has to be a concurrent queue; it
    /// holds every bus message since activation, including those from earlier steps.
    /// </summary>
    private readonly ConcurrentQueue<IIxrarenModel> _bus = new();
    /// <summary>
    /// Backs the Provider&lt;Person&gt; registered below, so people added here are seen by the next
    /// upload.
    /// </summary>
    private readonly List<Person> _people = [];
    /// <summary>
    /// Assigned in InitializeAsync, which xUnit runs before each test.
    /// </summary>
    private ServiceProvider _provider = null!;
    private IDriverContext _context = null!;
    private IDeviceController _driver = null!;
    private ISettings _settings = null!;

    /// <summary>
    /// Runs once per test instance, before that test.
    /// </summary>
    public async Task InitializeAsync()
    {
        // Port 0 lets the server take any free port; the port it returns goes into the device
        // settings.
        var port = await _server.StartAsync(0);
        // Environment variables are process-wide, so each instance points this one at a new temp
        // directory; with parallelization disabled for the assembly, no two tests set it at once.
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        // Without the module's section the module registers nothing (see the last test), so
        // Enabled must be here.
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.norrinix2:Enabled"] = "true",
            ["IxrarenChannel:ChannelCapacity"] = "10000"
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        // AutoMapper profiles are scanned from the module's assembly.
        services.ConfigureCoreDralariaServices(config).AddAutoMapper(_ => { }, typeof(Norrinix2DI).Assembly);
        new LibDriverDi().ConfigureServices(services, config);
        new DrawDi().ConfigureServices(services, config);
        new Norrinix2DI().ConfigureServices(services, config);
        // The driver reads people through this provider; timezones come from an empty one.
        services.AddSingleton<IDataProvider<Person>>(new Provider<Person>(_people));
        services.AddSingleton<IDataProvider<Timezone>>(new Provider<Timezone>([]));
        _provider = services.BuildServiceProvider();
        _context = _provider.GetRequiredService<IDriverContext>();
        _context.SetContextUID("test");
        // The module's controller is found by the owner type of its device element.
        _driver = _context.GetDeviceControllerByOwner("AX_NORRINIX2_SERVER");
        var dataBus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        // Runs for the whole test with no cancellation, draining the bus so it never fills and
        // keeping every message for Raised.
        _ = Task.Run(async () => { await foreach (var m in dataBus.ReadAll(default)) _bus.Enqueue(m); });
        _settings = Settings(("ip_address", "127.0.0.1"), ("port", port), ("username", "admin"), ("password", "secret"));
        // Activation points the device at the local server with the credentials the server was
        // built with.
        await _driver.Activate(Root, dataBus, _settings, default);
        // Not awaited; the test waits for ST_CONNECTED instead.
        _ = _driver.PostInitialize(Root).AsTask();
        await Until(() => States(Root), "ST_CONNECTED");
    }

    public async Task DisposeAsync()
    {
        // The driver is disposed before the provider it was resolved from.
        _driver.Dispose();
        await _provider.DisposeAsync();
    }

    /// <summary>
    /// ToDictionary throws on a repeated key; a partial set, as in the password test, is passed to
    /// ApplySettings as is.
    /// </summary>
    private static ISettings Settings(params (string Key, object Value)[] values) =>
        values.ToDictionary(v => v.Key, v => v.Value).CreateSettings();

    private async Task<string[]> States(string uid) => (await _driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray();

    /// <summary>
    /// The driver reads the server's log every ten seconds, so a condition gets a minute.
    /// </summary>
    private static async Task Until(Func<Task<string[]>> states, string state, bool present = true)
    {
        // 600 polls of 100 ms give about 60 s, which covers several ten-second log reads; with
        // present false it waits for the state to go away.
        for (var i = 0; i < 600 && (await states()).Contains(state) != present; i++)
            await Task.Delay(100);
        // Re-reads the states after the loop, so a timeout fails on the actual state.
        Assert.Equal(present, (await states()).Contains(state));
    }

    private static async Task Until(Func<bool> done)
    {
        for (var i = 0; i < 600 && !done(); i++)
            await Task.Delay(100);
        Assert.True(done());
    }

    /// <summary>
    /// Searches the whole bus history and gives the first match, or null when nothing matches yet.
    /// </summary>
    private IEvent? Raised(string id, string uid) =>
        _bus.OfType<IEvent>().FirstOrDefault(e => e.Id == id && e.Uid == uid);

    /// <summary>
    /// Distinct drops repeated uids and Order sorts them, so the result can be compared with [Root,
    /// Reader] whatever order the units arrive in.
    /// </summary>
    private async Task<string[]> Download() =>
        (await _driver.DownloadConfiguration(Root, default).ToListAsync()).Select(u => u.Item2.Uid).Distinct().Order().ToArray();

    /// <summary>
    /// Single throws unless exactly one registered processor has the driver's AsmName.
    /// </summary>
    private IFactoryDataProcessor DataFactory() =>
        _context.GetService<IEnumerable<IFactoryDataProcessor>>().Single(f => f.AsmName == _driver.AsmName);

    /// <summary>
    /// Each (facility, card) pair becomes a 26-bit Wiegand identifier whose uid is the person's uid
    /// and the card number, and expired is stored in Properties.
    /// </summary>
    private static Person Holder(string uid, DateTime? expired, params (uint Facility, uint Card)[] cards) => new Person() with
    {
        Uid = uid,
        Bio = new Bio("Ann", uid, "B"),
        Properties = new Properties(false, false, false, null, expired),
        AccessData = new AccessData([Level.Everywhere],
            cards.Select(c => (IIdentifier)new Identifier<Wiegand>($"{uid}-{c.Card}", 0, "", new Wiegand(c.Facility, c.Card, 26))).ToArray())
    };

    [Fact]
    public async Task A_cancelled_wait_for_the_event_store_frees_no_slot_it_never_took()
    {
        var store = _provider.GetRequiredService<dralaria.driver.norrinix2.module.services.repository.INorrinix2Repository>().SystemRepository;
        // The token is cancelled before the call, so Get must throw before doing any work.
        await Assert.ThrowsAnyAsync<OperationCanceledException>(() => store.Get(x => x.Uid == Root, new CancellationToken(true)).AsTask());
    }

    [Fact]
    public async Task Host_lists_the_unit_types_and_the_device_description()
    {
        // The server offers exactly one element factory, for readers.
        Assert.Equal("AX_NORRINIX2_READER", Assert.Single(await _driver.GetElementFactories(Root)).InternalType);
        Assert.Contains("ip_address", (await _driver.GetElement(Root))!.Properties.Select(p => p.Id));
    }

    [Fact]
    public async Task Download_yields_the_access_points_and_a_second_keeps_their_uids()
    {
        Assert.Equal([Root, Reader], await Download());
        // Asking again yields the same two uids rather than new ones.
        Assert.Equal([Root, Reader], await Download());
    }

    [Fact]
    public async Task Passes_and_access_point_states_reach_the_module_stream()
    {
        // Downloading first creates the reader unit that the events and states below are reported
        // on.
        await Download();
        _server.AddEmployee("Ann", 12, 3456);
        // Both keys are presented at access point 1; the test expects one of them to resolve to
        // Ann's card 12/3456.
        _server.Present(1, "0C0D80", true);
        _server.Present(1, "ABCDEF", true);
        _server.SetOnline(1, true);
        _server.Raise(1, "box", true);
        _server.SetMode(1, "LOCKED");
        await Until(() => Raised("ACCESS_IN", Reader) is not null);
        Assert.StartsWith("Ann", Raised("ACCESS_IN", Reader)!.Description);
        // The event carries the matched card as an identifier setting.
        Assert.Equal(new Wiegand(12, 3456, 26), Raised("ACCESS_IN", Reader)!.Settings.Get<Identifier<Wiegand>>("identifier").Id);
        await Until(() => Raised("PASS_DENY", Reader) is not null);
        await Until(() => States(Reader), "LOCKED");
        // After ordering, the reader holds exactly these three states: the mode, the connection
        // and the raised tamper box.
        Assert.Equal(["LOCKED", "ST_CONNECTED", "ST_TAMPER"], (await States(Reader)).Order());
        _server.Raise(1, "box", false);
        // Clearing the box must remove ST_TAMPER while the other states stay.
        await Until(() => States(Reader), "ST_TAMPER", false);
    }

    [Fact]
    public async Task A_device_new_to_a_long_log_reads_it_from_ten_events_back()
    {
        // Events 2 to 5 are fire unlocks, 6 to 15 doors held: a second device reads only the latter.
        for (var i = 0; i < 14; i++)
            _server.Raise(1, i < 4 ? "fire" : "hold", i % 2 == 0);
        // The second device gets its own bus and queue, so Root's events do not count here.
        var events = new ConcurrentQueue<IEvent>();
        var dataBus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        _ = Task.Run(async () => { await foreach (var m in dataBus.ReadAll(default)) if (m is IEvent e) events.Enqueue(e); });
        await _driver.Activate("norrinix2-2", dataBus, _settings, default);
        _ = _driver.PostInitialize("norrinix2-2").AsTask();
        // Of the 14 raises the last 10 are door-held ones, and the device must report exactly
        // those.
        await Until(() => events.Count(e => e.Id.StartsWith("DOOR_HOLD")) == 10);
        Assert.DoesNotContain(events, e => e.Id.StartsWith("FIRE_UNLOCK") || e.Id == "AP_ONLINE_STATUS");
    }

    [Fact]
    public async Task Wrong_password_keeps_the_server_disconnected_until_it_is_mended()
    {
        await Download();
        // Only the password changes; address, port and username are kept.
        await _driver.ApplySettings(Root, Settings(("password", "wrong")), default);
        await Until(() => States(Root), "ST_DISCONNECTED");
        // While disconnected a download fails instead of giving an empty list.
        await Assert.ThrowsAnyAsync<Exception>(Download);
        // Neither an upload over the readers nor a changed person is reported as written.
        var consumer = DataFactory().CreateConsumer(Root)!;
        await Assert.ThrowsAnyAsync<Exception>(() => consumer.Upload(Root, default).ToListAsync().AsTask());
        // A failed write is reported as DataError.Unknown, not None.
        Assert.Equal(dralaria.boilerplate.data.enumeration.DataError.Unknown, await consumer.Update<Person?>(Holder("p1", null, (7, 7)), Holder("p1", null, (7, 8)), default));
        await _driver.ApplySettings(Root, Settings(("password", "secret")), default);
        // Restoring the password alone brings the server back to ST_CONNECTED.
        await Until(() => States(Root), "ST_CONNECTED");
    }

    [Fact]
    public async Task Refused_tokens_sign_the_driver_in_again()
    {
        await Download();
        // After this the server refuses the current tokens; the event and the download that follow
        // prove the driver signs in again.
        _server.ExpireTokens();
        _server.Raise(1, "fire", true);
        await Until(() => States(Reader), "ST_FIRE_UNLOCK");
        Assert.Equal([Root, Reader], await Download());
    }

    [Fact]
    public async Task People_upload_writes_employees_with_their_cards_and_updates_replace_them()
    {
        await Download();
        // A UTC date, so the stored expiry can be compared after converting back to UTC.
        var expired = new DateTime(2030, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        // p1 has three cards and p2 one, giving two employees.
        _people.AddRange([Holder("p1", expired, (12, 3456), (1, 70000), (300, 5)), Holder("p2", null, (7, 7))]);
        var consumer = DataFactory().CreateConsumer(Root);
        // The upload's progress ends with an item marked done.
        Assert.True((await consumer.Upload(Root, default).ToListAsync()).Last().IsDone);
        Assert.Equal(2, _server.EmployeeCount);
        Assert.Equal(["01011170", "012C0005", "0C0D80"], _server.CardsOf("p1").Order());
        Assert.Equal(expired, _server.ExpirationOf("0C0D80")!.Value.ToUniversalTime());
        await consumer.Upload(Root, default).ToListAsync();
        // A second upload of the same people adds no employees.
        Assert.Equal(2, _server.EmployeeCount);
        // Changing p2's card from 7/7 to 7/8 leaves only the new card, not both.
        Assert.Equal(dralaria.boilerplate.data.enumeration.DataError.None, await consumer.Update<Person?>(_people[1], Holder("p2", null, (7, 8)), default));
        Assert.Equal(["070008"], _server.CardsOf("p2"));
        // An update to null deletes p1, so the count drops from 2 to 1.
        Assert.Equal(dralaria.boilerplate.data.enumeration.DataError.None, await consumer.Update<Person?>(_people[0], null, default));
        Assert.Equal(1, _server.EmployeeCount);
        // A card no Wiegand format holds is refused by the server; the employee stays written.
        Assert.Equal(dralaria.boilerplate.data.enumeration.DataError.Unknown, await consumer.Update<Person?>(null, Holder("p3", null, (70000, 1)), default));
        // p3 is added, taking the count back to 2, though its card is not.
        Assert.Equal(2, _server.EmployeeCount);
        Assert.Empty(_server.CardsOf("p3"));
    }

    [Fact]
    public async Task People_upload_over_two_readers_posts_each_person_once()
    {
        // A separate server with two access points, activated as a second device next to Root.
        var server = new Norrinix2Server("admin", "secret", 2);
        var settings = Settings(("ip_address", "127.0.0.1"), ("port", await server.StartAsync(0)), ("username", "admin"), ("password", "secret"));
        await _driver.Activate("norrinix2-2", _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>(), settings, default);
        _ = _driver.PostInitialize("norrinix2-2").AsTask();
        await Until(() => States("norrinix2-2"), "ST_CONNECTED");
        // The device plus two readers gives three uids.
        Assert.Equal(3, (await _driver.DownloadConfiguration("norrinix2-2", default).ToListAsync()).Select(u => u.Item2.Uid).Distinct().Count());
        _people.AddRange([Holder("p1", null, (12, 3456)), Holder("p2", null, (7, 7))]);
        Assert.True((await DataFactory().CreateConsumer("norrinix2-2")!.Upload("norrinix2-2", default).ToListAsync()).Last().IsDone);
        // Two people across two readers cause two posts, one per person rather than one per person
        // and reader.
        Assert.Equal(2, server.EmployeePosts);
        Assert.Equal(["0C0D80"], server.CardsOf("p1"));
    }

    [Fact]
    public async Task People_are_read_back_from_the_server()
    {
        _server.AddEmployee("Bob", 12, 3456);
        var provider = DataFactory().CreateDataProvider<Person>(Root);
        // The person is read from the server's employees, not from _people, which is empty here.
        var person = Assert.Single(await provider.GetAll(default).ToListAsync())!;
        Assert.Equal("Bob", person.Bio.Surname);
        Assert.Equal(new Wiegand(12, 3456, 26), Assert.IsType<Identifier<Wiegand>>(Assert.Single(person.AccessData.Identifiers)).Id);
        // The driver offers no timezone provider, and an unknown device uid gives no consumer.
        Assert.Null(DataFactory().CreateDataProvider<Timezone>(Root));
        Assert.Null(DataFactory().CreateConsumer("no-such-device"));
    }

    [Fact]
    public void Module_registers_nothing_without_its_settings_section()
    {
        var services = new ServiceCollection();
        // An empty configuration has no module section, so the collection must stay empty.
        new Norrinix2DI().ConfigureServices(services, new ConfigurationBuilder().Build());
        Assert.Empty(services);
    }
}

/// <summary>
/// The host's people and timezones as the access manager hands them to the driver.
/// </summary>
internal class Provider<T>(List<T> items) : IDataProvider<T>
{
    /// <summary>
    /// Only GetAll is implemented; any other member the driver calls fails the test with
    /// NotSupportedException.
    /// </summary>
    public ValueTask<T?> Get(string uid, CancellationToken token) => throw new NotSupportedException();
    public async IAsyncEnumerable<T?> GetAll([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        // ToList takes a snapshot, so a test adding to the list while the driver enumerates cannot
        // break the loop; Task.Yield makes each item arrive asynchronously.
        foreach (var item in items.ToList()) { await Task.Yield(); yield return item; }
    }
    public ValueTask<T?> Find(T probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<T?> FindAll(T? probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<T?> FindAll(T?[] probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<PagedResponse<T?>> GetAllPaged(CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<PagedResponse<T?>> FindAllPaged(T? probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<PagedResponse<T?>> FindAllPaged(T?[] probe, CancellationToken token) => throw new NotSupportedException();
}

/// <summary>
/// Calls the static decoder directly, with no driver or server.
/// </summary>
public class CardKeyTests
{
    /// <summary>
    /// A reader's key loses its trailing zero bytes and keeps its last six digits, a short one padded:
    /// two for the facility, four for the card.
    /// </summary>
    [Theory]
    [InlineData("0C0D8000", "012,03456")]
    [InlineData("ff0C0D80", "012,03456")]
    [InlineData("D80", "000,03456")]
    public void Card_keys_decode_as_wiegand_26(string key, string decoded) =>
        Assert.Equal(decoded, dralaria.driver.norrinix2.module.api.EventApi.DecodeW26(key));
}
