/*
 * Starts the Biosmart module the same way the host does: core services, the driver library,
 * BiosmartDI, and two in-memory data providers. It then activates the root unit against the _hub
 * server on a system-chosen loopback port. A background task copies every message from the data
 * bus into _bus, and Raised scans that queue for events. Most tests first call Download so that
 * reader units exist, then drive _hub or the driver and poll with Until until the expected state
 * or event shows up.
 */
using System.Collections.Concurrent;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.biosmart.module.service;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.biosmart.tests;

/// <summary>
/// Joins the module as the host does and drives it against the hub stand-in on 127.0.0.1.
/// </summary>
public sealed class BiosmartDriverTests : IAsyncLifetime
{
    private const string Root = "biosmart-1";
    /// <summary>
    /// These credentials match the ones InitializeAsync passes to Activate. Tests that set a
    /// different password are therefore refused by the hub.
    /// </summary>
    private readonly SmartHubStandIn _hub = new("admin", "secret");
    private readonly ConcurrentQueue<IIxrarenModel> _bus = new();
    /// <summary>
    /// This same list instance backs the Person provider. People added by a test are seen by the
    /// next GetAll.
    /// </summary>
    private readonly List<Person> _people = [];
    private ServiceProvider _provider = null!;
    private IDriverContext _context = null!;
    private IDeviceController _driver = null!;
    private int _port;

    public async Task InitializeAsync()
    {
        // Port 0 lets the hub listen on a free port, which StartAsync returns.
        _port = await _hub.StartAsync(0);
        // Each test instance gets a fresh temporary data directory through the environment
        // variable.
        var data = Directory.CreateTempSubdirectory().FullName;
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", data);
        // The Enabled key under the module's section is what makes BiosmartDI register anything;
        // see the last-but-two test.
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.biosmart:Enabled"] = "true",
            ["IxrarenChannel:ChannelCapacity"] = "10000"
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new BiosmartDI().ConfigureServices(services, config);
        services.AddSingleton<IDataProvider<Person>>(new Provider<Person>(_people));
        services.AddSingleton<IDataProvider<Timezone>>(new Provider<Timezone>([]));
        _provider = services.BuildServiceProvider();
        _context = _provider.GetRequiredService<IDriverContext>();
        // The context uid is set before a controller is taken from the context.
        _context.SetContextUID("test");
        _driver = _context.GetDeviceControllerByOwner("AX_BIOSMART_SMARTHUB");
        var dataBus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        // This task is not awaited. It keeps draining the bus for the whole test so that _bus
        // gains every message.
        _ = Task.Run(async () => { await foreach (var m in dataBus.ReadAll(default)) _bus.Enqueue(m); });
        // The port is passed as an int, and the credentials equal the ones _hub was built with.
        await _driver.Activate(Root, dataBus, Settings(("param_sh_ip", "127.0.0.1"), ("param_sh_port", _port),
            ("param_sh_login", "admin"), ("param_sh_password", "secret")), default);
        // PostInitialize is not awaited. Readiness is judged instead by waiting for the root to
        // report CONNECTED.
        _ = _driver.PostInitialize(Root).AsTask();
        await Until(() => States(Root), "CONNECTED");
    }

    public async Task DisposeAsync()
    {
        // The driver is disposed before the provider that built it.
        _driver.Dispose();
        await _provider.DisposeAsync();
    }

    /// <summary>
    /// ToDictionary throws on a repeated key, so each setting may appear only once per call.
    /// </summary>
    private static ISettings Settings(params (string Key, object Value)[] values) =>
        values.ToDictionary(v => v.Key, v => v.Value).CreateSettings();

    private async Task<string[]> States(string uid) =>
        (await _driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray();

    /// <summary>
    /// Polls up to 600 times, 100 ms apart, which is about a minute. With present set to false it
    /// waits for the state to go away. The final assert turns a timeout into a test failure.
    /// </summary>
    private static async Task Until(Func<Task<string[]>> states, string state, bool present = true)
    {
        for (var i = 0; i < 600 && (await states()).Contains(state) != present; i++)
            await Task.Delay(100);
        Assert.Equal(present, (await states()).Contains(state));
    }

    private static async Task Until(Func<bool> done)
    {
        for (var i = 0; i < 600 && !done(); i++)
            await Task.Delay(100);
        Assert.True(done());
    }

    /// <summary>
    /// Only single IEvent messages are matched here; packaged events are not searched.
    /// </summary>
    private bool Raised(string id, string uid) => _bus.Any(m => m is IEvent e && e.Id == id && e.Uid == uid);

    /// <summary>
    /// Downloads the hub's configuration and returns the uids of the readers it yields, by serial.
    /// </summary>
    private async Task<Dictionary<long, string>> Download()
    {
        // For each PALMJET unit, the serial is read from its param_pj_serial property. The unit is
        // then looked up again by that serial, to get the uid the driver keeps for it.
        var units = await _driver.DownloadConfiguration(Root, default).ToListAsync();
        var readers = new Dictionary<long, string>();
        foreach (var (_, unit) in units.Where(u => u.Item2.InternalType == "AX_BIOSMART_PALMJET"))
        {
            var serial = long.Parse(unit.Properties.Single(p => p.Id == "param_pj_serial").Value.ToString());
            readers[serial] = (await _driver.GetElement(u => u.InternalType == "AX_BIOSMART_PALMJET" && u.Settings.Get<long>("param_pj_serial") == serial))!.Uid;
        }
        return readers;
    }

    private Task<IMessage> Act(string uid, string id) => _driver.PerformAction(new IxrarenAction(uid, id, Settings()), default);

    /// <summary>
    /// Every holder gets access everywhere and one 26-bit Wiegand identifier built from 1 and the
    /// card number. The blocked flag and expiry go into Properties.
    /// </summary>
    private static Person Holder(string uid, uint card, bool blocked = false, DateTime? expired = null) => new Person() with
    {
        Uid = uid,
        Bio = new Bio("Ann", uid, "B"),
        Properties = new Properties(blocked, false, false, null, expired),
        AccessData = new AccessData([Level.Everywhere], [new Identifier<Wiegand>(new Wiegand(1, card, 26))])
    };

    [Fact]
    public async Task Host_lists_the_unit_types_of_the_module()
    {
        Assert.Equal("AX_BIOSMART_PALMJET", Assert.Single(await _driver.GetElementFactories(Root)).InternalType);
        Assert.Contains("param_sh_port", (await _driver.GetElement(Root))!.Properties.Select(p => p.Id));
    }

    [Fact]
    public async Task Download_yields_linked_readers_and_a_search_links_the_new_ones()
    {
        var readers = await Download();
        // At first only reader 1001 is linked. After param_sh_need_search is applied, 1002 is
        // linked too, and _hub gains a relay entry for it.
        Assert.Equal([1001L], readers.Keys);
        await _driver.ApplySettings(Root, Settings(("param_sh_need_search", true)), default);
        readers = await Download();
        Assert.Equal([1001L, 1002L], readers.Keys.Order());
        Assert.NotNull(_hub.Relay(1002));
    }

    [Fact]
    public async Task Reader_link_and_card_events_reach_the_module_stream()
    {
        var reader = (await Download())[1001];
        await Until(() => States(reader), "CONNECTED");
        // Presenting "42" at reader 1001 must raise EVENT_0039 for that reader's uid.
        _hub.Present(1001, "42");
        await Until(() => Raised("EVENT_0039", reader));
        _hub.SetConnected(1001, false);
        await Until(() => States(reader), "DISCONNECTED");
    }

    [Fact]
    public async Task Actions_are_performed_on_the_hub_and_readers()
    {
        var reader = (await Download())[1001];
        await _driver.ApplySettings(reader, Settings(("param_pj_temp_max", 39.5)), default);
        // The hub stores the value as a JSON node, so the nested valueDouble value is cast to
        // double. RESET must bring it back to 38.0.
        Assert.Equal(39.5, (double)_hub.Setting(1001, "temperature_sensor.max")!["valueDouble"]!["value"]!);
        await Act(reader, "RESET");
        Assert.Equal(38.0, (double)_hub.Setting(1001, "temperature_sensor.max")!["valueDouble"]!["value"]!);
        await Until(() => Raised("EVENT_ACTION_COMPLETED", reader));
        await Act(Root, "SET_TIME");
        // After SET_TIME, the hub clock must be within two seconds of local time.
        Assert.True(Math.Abs((_hub.Now - DateTime.Now).TotalSeconds) < 2);
        // OPEN on the root must fail with some exception, of any type.
        await Assert.ThrowsAnyAsync<Exception>(() => Act(Root, "OPEN"));
    }

    [Fact]
    public async Task Action_on_a_reader_the_hub_does_not_know_raises_the_failure_event()
    {
        // The uid follows the Root/TYPE.index form. Serial 9 is not known to the hub, so
        // INITIALIZE must end in EVENT_ACTION_FAILED rather than an exception.
        var unit = _provider.GetRequiredService<IFactory>().CreateUnit("AX_BIOSMART_SMARTHUB",
            $"{Root}/AX_BIOSMART_PALMJET.9", "Reader", "AX_BIOSMART_PALMJET", Settings(("param_pj_serial", "9")));
        await _driver.CreateUnits(Root, [unit], default);
        await Act(unit.Uid, "INITIALIZE");
        await Until(() => Raised("EVENT_ACTION_FAILED", unit.Uid));
    }

    [Fact]
    public async Task Settings_reach_the_hub_and_the_reader_relay()
    {
        var reader = (await Download())[1001];
        await _driver.ApplySettings(Root, Settings(("param_sh_quality", 80)), default);
        // The quality setting is kept under setting key 0 and stored as valueUint, read back as
        // long.
        Assert.Equal(80, (long)_hub.Setting(0, "identification.quality")!["valueUint"]!["value"]!);
        await _driver.ApplySettings(reader, Settings(("param_pj_open_time", 3000L)), default);
        Assert.Equal(3000, (long)_hub.Relay(1001)![0]!["openTime"]!);
    }

    [Fact]
    public async Task People_upload_replaces_the_hub_employees_and_updates_follow()
    {
        await Download();
        // p3 expired a day ago, so only p1 and p2 are expected on the hub (count 2), with the
        // blocked one marked blocked.
        _people.AddRange([Holder("p1", 7), Holder("p2", 8, blocked: true), Holder("p3", 9, expired: DateTime.Now.AddDays(-1))]);
        var consumer = _context.GetService<IEnumerable<IFactoryDataProcessor>>()
            .Single(f => f.AsmName == _driver.AsmName).CreateConsumer(Root);
        var progress = await consumer.Upload(Root, default).ToListAsync();
        Assert.True(progress.Last().IsDone);
        Assert.Equal(2, _hub.EmployeeCount);
        Assert.True(_hub.IsBlocked(2));
        // The presented value combines the 1 and the card number that Holder gives Wiegand: (1 <<
        // 16) | 7 = 65543. The event must then name p1 as person_uid.
        _hub.Present(1001, ((1u << 16) | 7).ToString());
        await Until(() => _bus.Any(m => m is IEvent { Id: "EVENT_0039" } e && e.Settings.Get<string>("person_uid") == "p1"));
        // Update with an old person and no new one removes p1 (count 1). Update with no old person
        // and a new one adds p4 (count 2).
        Assert.Equal(dralaria.boilerplate.data.enumeration.DataError.OK, await consumer.Update<Person?>(_people[0], null, default));
        Assert.Equal(1, _hub.EmployeeCount);
        Assert.Equal(dralaria.boilerplate.data.enumeration.DataError.OK, await consumer.Update<Person?>(null, Holder("p4", 10), default));
        Assert.Equal(2, _hub.EmployeeCount);
    }

    [Fact]
    public async Task Upload_stops_when_the_hub_refuses_to_initialize()
    {
        await Download();
        _people.Add(Holder("p1", 7));
        await _driver.ApplySettings(Root, Settings(("param_sh_password", "wrong")), default);
        await Until(() => Raised("EVENT_DISCONNECTED", Root));
        var consumer = _context.GetService<IEnumerable<IFactoryDataProcessor>>()
            .Single(f => f.AsmName == _driver.AsmName).CreateConsumer(Root);
        // With the hub refusing to log in, Upload yields exactly one progress item, and that item
        // is not done.
        Assert.False(Assert.Single(await consumer.Upload(Root, default).ToListAsync()).IsDone);
    }

    [Fact]
    public async Task Calls_refused_for_an_expired_token_log_in_again()
    {
        // Every token the hub has issued is made invalid. The download still lists reader 1001
        // only if the driver logs in again and retries.
        _hub.ExpireTokens();
        Assert.Equal([1001L], (await Download()).Keys);
    }

    [Fact]
    public void Module_registers_nothing_without_its_settings_section()
    {
        var services = new ServiceCollection();
        new BiosmartDI().ConfigureServices(services, new ConfigurationBuilder().Build());
        // With no settings section, nothing at all is added to the collection.
        Assert.Empty(services);
    }

    [Fact]
    public async Task Wrong_password_keeps_the_hub_disconnected_until_it_is_mended()
    {
        await _driver.ApplySettings(Root, Settings(("param_sh_password", "wrong")), default);
        await Until(() => Raised("EVENT_DISCONNECTED", Root));
        // After the refusal, the root must also drop its CONNECTED state. Restoring the right
        // password must bring that state back.
        await Until(() => States(Root), "CONNECTED", false);
        await _driver.ApplySettings(Root, Settings(("param_sh_password", "secret")), default);
        await Until(() => States(Root), "CONNECTED");
    }

    [Fact]
    public async Task Unreachable_hub_downloads_the_hub_alone()
    {
        // With the hub moved to port 1, the download is expected to yield the hub alone, so no
        // reader serials come back.
        await _driver.ApplySettings(Root, Settings(("param_sh_port", 1)), default);
        Assert.Empty(await Download());
    }
}

/// <summary>
/// The host's people and timezones as the access manager hands them to the driver.
/// </summary>
internal class Provider<T>(List<T> items) : IDataProvider<T>
{
    public ValueTask<T?> Get(string uid, CancellationToken token) => throw new NotSupportedException();
    /// <summary>
    /// Iterates a copy of the list, so a test adding people while the driver enumerates cannot
    /// break the loop. Each item is yielded after Task.Yield, so the sequence is truly
    /// asynchronous. Every other member throws NotSupportedException, so only GetAll can be used in
    /// these tests.
    /// </summary>
    public async IAsyncEnumerable<T?> GetAll([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        foreach (var item in items.ToList()) { await Task.Yield(); yield return item; }
    }
    public ValueTask<T?> Find(T probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<T?> FindAll(T? probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<T?> FindAll(T?[] probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<PagedResponse<T?>> GetAllPaged(CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<PagedResponse<T?>> FindAllPaged(T? probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<PagedResponse<T?>> FindAllPaged(T?[] probe, CancellationToken token) => throw new NotSupportedException();
}
