using System.Collections.Concurrent;
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.rubezh_08.module.services;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using RubezhPanel;
using Xunit;

namespace dralaria.driver.rubezh_08.module.tests;

/// <summary>
/// The module joined as the host joins it, driven through IDeviceController against the panel
/// stand-in listening on 127.0.0.1.
/// </summary>
public class RubezhJobsTests : IAsyncLifetime
{
    private readonly CancellationTokenSource _cts = new();
    /// <summary>
    /// The constructor arguments are not the address the tests use: the tests always connect to
    /// _panel.Port and _panel.Serial as read back from the running panel.
    /// </summary>
    private readonly Panel _panel = new(0, 3261);
    /// <summary>
    /// The bus reader task enqueues messages while the test thread scans the queue, so a concurrent
    /// queue is needed. Nothing is ever dequeued, so an event raised before a wait began is still
    /// found.
    /// </summary>
    private readonly ConcurrentQueue<IIxrarenModel> _messages = new();
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;
    private const string Root = "rubezh1";
    /// <summary>
    /// These lists back the Provider instances registered below. Items a test adds after startup
    /// are seen by any later GetAll, because Provider copies the list only when it is enumerated.
    /// </summary>
    private readonly List<Person> _people = [];
    private readonly List<Level> _levels = [];
    private readonly List<Timezone> _timezones = [];

    public Task InitializeAsync()
    {
        // xUnit builds a new class instance for each test, so each test gets its own empty data
        // directory.
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        // The panel is started without being awaited; it runs until _cts is cancelled in
        // DisposeAsync.
        _ = _panel.Run(_cts.Token);
        // The lib driver ships no resource file yet; its localizer needs one to exist.
        var libResources = Path.Combine(AppContext.BaseDirectory, "iv", "038_dralarialibdriver.resx");
        if (!File.Exists(libResources)) File.WriteAllText(libResources, "<root/>");
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.rubezh_08:PollingInterval"] = "00:00:00.200",
            ["IxrarenChannel:ChannelCapacity"] = "10000",
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        // The test's providers are registered after the lib driver's services and before the
        // module's.
        services.AddSingleton<IDataProvider<Person>>(new Provider<Person>(_people))
            .AddSingleton<IDataProvider<Level>>(new Provider<Level>(_levels))
            .AddSingleton<IDataProvider<Timezone>>(new Provider<Timezone>(_timezones));
        new RubezhDi().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        // Every test goes through this controller of the root owner type; it is not activated
        // until start runs.
        _driver = context.GetDeviceControllerByOwner("AX_RUBEZH_08_ROOT");
        return Task.CompletedTask;
    }

    public async Task DisposeAsync()
    {
        // The driver is disposed before the token is cancelled and the provider is released.
        _driver.Dispose();
        _cts.Cancel();
        await _provider.DisposeAsync();
    }

    /// <summary>
    /// Messages are read from the bus before Activate is called, so nothing the root publishes
    /// during activation is lost. PostInitialize is started without being awaited; the tests
    /// instead wait on the states it leads to.
    /// </summary>
    private async Task start(int port, ushort serial)
    {
        var bus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_cts.Token)) _messages.Enqueue(m); });
        await _driver.Activate(Root, bus, rootSettings(port, serial), _cts.Token);
        _ = _driver.PostInitialize(Root).AsTask();
    }

    /// <summary>
    /// The address and port are nested in their own settings object under ethernet_settings. The
    /// second test relies on this nesting when it changes the port.
    /// </summary>
    private static IxrarenSettings<object> rootSettings(int port, ushort serial) => new(new Dictionary<string, object>
    {
        ["serial"] = serial,
        ["ethernet_settings"] = new IxrarenSettings<object>(new Dictionary<string, object> { ["ip_address"] = "127.0.0.1", ["ip_port"] = port })
    });

    /// <summary>
    /// The delay is in the loop's increment, so the queue is checked at once and then every 100 ms,
    /// about 60 s in all. It returns the earliest matching event, and matches on uid only when one
    /// is given. On timeout, the exception message carries the awaited id.
    /// </summary>
    private async Task<IEvent> waitEvent(string id, string? uid = null)
    {
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (_messages.OfType<IEvent>().FirstOrDefault(e => e.Id == id && (uid is null || e.Uid == uid)) is { } e)
                return e;
        throw new TimeoutException(id);
    }

    /// <summary>
    /// The states are re-read on every pass and kept, so a timeout reports the last ids seen. That
    /// helps when, for example, the root never leaves DISCONNECTED.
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
    public async Task Jobs_run_against_the_panel_stand_in()
    {
        await start(_panel.Port, _panel.Serial);
        // Contains on the id array is an exact element match, so a DISCONNECTED state does not
        // satisfy this wait.
        await waitStates(Root, s => s.Contains("CONNECTED"));
        // The panel's log reaches the module stream from its start.
        await waitEvent("EVENT0001", Root);

        // Configuration: the panel's zones with their TCOs, its devices, group and word.
        var units = new List<(string, dralaria.primitives.dto.meta.Unit)>();
        await foreach (var u in _driver.DownloadConfiguration(Root, _cts.Token)) units.Add(u);
        var types = units.Select(u => u.Item2.InternalType).ToList();
        Assert.Equal(2, types.Count(t => t == "AX_RUBEZH_08_ZONE"));
        Assert.Contains("AX_RUBEZH_08_TCO_ALARM", types);
        Assert.Contains("AX_RUBEZH_08_TCO_FIRE", types);
        Assert.Contains("AX_RUBEZH_08_SU_BCP", types);
        Assert.Contains("AX_RUBEZH_08_SU_SK01", types);
        Assert.Contains("AX_RUBEZH_08_GROUP", types);
        Assert.Contains("AX_RUBEZH_08_WORD", types);
        _ = _driver.PostInitialize(Root).AsTask();
        // The TCO is looked up only after the download, by its internal type, because its uid
        // comes from the module.
        var tco = (await _driver.GetElement(u => u.InternalType == "AX_RUBEZH_08_TCO_ALARM"))!.Uid;

        // States and events raised on the panel reach the unit.
        _panel.SetTco(1, Panel.ALARM);
        await waitEvent("EVENT8305", tco);
        await waitStates(tco, s => s.Contains("STATE8305"));

        // Actions: a TCO command changes the panel's TCO, a panel command is carried out.
        var armed = await _driver.PerformAction(new IxrarenAction(tco, "REACT0101", null!), _cts.Token);
        Assert.Equal("SYS_INFO", armed.Id);
        // The command went to TCO number 1, which is element 0 of the panel's Tcos list.
        Assert.Equal(Panel.ARMED, _panel.Tcos[0].State);
        await waitStates(tco, s => s.Contains("STATE0101"));
        Assert.Equal("SYS_INFO", (await _driver.PerformAction(new IxrarenAction(Root, "SOUND_OFF", null!), _cts.Token)).Id);
        Assert.Contains("SOUND_OFF", _panel.Done);
        Assert.Equal("SYS_INFO", (await _driver.PerformAction(new IxrarenAction(Root, "GET_TIME", null!), _cts.Token)).Id);
        // ARM is not taken by the root: the driver returns an ERROR message rather than throwing.
        Assert.Equal("ERROR", (await _driver.PerformAction(new IxrarenAction(Root, "ARM", null!), _cts.Token)).Id);

        // A TCO's settings are written to the panel.
        var alarmSettings = new IxrarenSettings<object>(new Dictionary<string, object> { ["alarm_group"] = 2, ["delay_in"] = 5 });
        await _driver.ApplySettings(tco, new IxrarenSettings<object>(new Dictionary<string, object> { ["tco_alarm_settings"] = alarmSettings }), _cts.Token);
        Assert.Contains("TCO_CONFIG:1", _panel.Done);

        // The upload writes the control unit's settings, then every device and TCO.
        var progress = new List<dralaria.primitives.dto.ConfigProgress>();
        await foreach (var p in _driver.UploadConfiguration(Root, _cts.Token)) progress.Add(p);
        Assert.Contains("BCP_CONFIG:1", _panel.Done);
        Assert.Contains("SU_CONFIG:3:2", _panel.Done);
        // The last progress report must be 100 percent. Earlier reports are not checked.
        Assert.Equal(100, progress[^1].Percent);

        // The next download reads the TCO's grouped settings back as they were written.
        units.Clear();
        await foreach (var u in _driver.DownloadConfiguration(Root, _cts.Token)) units.Add(u);
        // The grouped settings come back nested under tco_alarm_settings, as they were written, so
        // the lookup goes through that key before reading the two values.
        var alarm = units.Single(u => u.Item2.InternalType == "AX_RUBEZH_08_TCO_ALARM").Item2.Properties.CreateSettings()
            .Get<ISettings>("tco_alarm_settings");
        Assert.Equal((2, 5), (alarm.Get<int>("alarm_group", 0), alarm.Get<int>("delay_in", 0)));
    }

    [Fact]
    public async Task The_root_connects_anew_only_for_a_new_link()
    {
        var other = new Panel(0, 3261);
        _ = other.Run(_cts.Token);
        await start(_panel.Port, _panel.Serial);
        await waitStates(Root, s => s.Contains("CONNECTED"));
        // The root's settings given again, unchanged, keep the link that stands.
        await _driver.ApplySettings(Root, rootSettings(_panel.Port, _panel.Serial), _cts.Token);
        // The pause gives any reconnect time to reach the panel. Links still at 1 means no second
        // connection was opened.
        await Task.Delay(1000);
        Assert.Equal(1, _panel.Links);
        // A new address, nested in the ethernet settings, connects to the panel there.
        await _driver.ApplySettings(Root, rootSettings(other.Port, other.Serial), _cts.Token);
        // Polls for up to 50 × 100 ms = 5 s for the new panel to see a connection.
        for (var i = 0; i < 50 && other.Links == 0; i++) await Task.Delay(100);
        Assert.Equal(1, other.Links);
    }

    [Fact]
    public async Task Upload_writes_the_timezones_levels_and_people_and_updates_follow()
    {
        await start(_panel.Port, _panel.Serial);
        await waitStates(Root, s => s.Contains("CONNECTED"));
        _timezones.Add(new Timezone("t1", 1, "Day", [new TimezoneInterval("i1", "work", ActiveDay.Monday,
            new DateTime(2024, 5, 6, 8, 30, 0), new DateTime(2024, 5, 6, 17, 0, 0))], [], new Dictionary<string, object>()));
        _levels.Add(new Level("l1", 1, "Office", [], new Dictionary<string, object>()));
        _people.Add(new Person() with
        {
            Uid = "p1",
            AccessData = new AccessData([Level.Everywhere], [new Identifier<Wiegand>(new Wiegand(0x12, 0xABCD, 3))])
        });
        // The consumer comes from the factory whose AsmName is this module's. It reads the
        // timezones, levels and people through the test's providers.
        var consumer = _provider.GetRequiredService<IDriverContext>().GetService<IEnumerable<IFactoryDataProcessor>>()
            .Single(f => f.AsmName == "dralaria.driver.rubezh_08").CreateConsumer(Root);

        var progress = await consumer.Upload(Root, _cts.Token).ToListAsync();
        Assert.Equal(new Progression(100, true, DataError.NoError), progress[^1]);
        // Timezone 1 from 08:30 to 17:00 on Mondays, level 1 everywhere, person 1 with its card and both levels everywhere.
        Assert.Equal([1, 1, 8, 30, 17, 0, 1], Assert.Single(_panel.Access[Panel.TIMEZONE])[1..8]);
        Assert.Equal(1, Assert.Single(_panel.Access[Panel.LEVEL])[1]);
        var person = Assert.Single(_panel.Access[Panel.USER]);
        Assert.Equal((ushort)1, BitConverter.ToUInt16(person, 1));
        // The shift binds before the or, so the expected value is 0x12 | 0xABCD00 = 0xABCD12: the
        // first Wiegand value in the low byte and the second above it.
        Assert.Equal(0x12 | 0xABCD << 8, BitConverter.ToInt64(person, 4));
        Assert.Equal([0xFF, 0xFF], [person[16], person[27]]);

        // A person removed in the access manager is removed from the panel.
        Assert.Equal(DataError.NoError, await consumer.Update(_people[0], (Person?)null, _cts.Token));
        Assert.Empty(_panel.Access[Panel.USER]);
    }

    [Fact]
    public async Task A_deleted_levels_number_is_taken_again()
    {
        await start(_panel.Port, _panel.Serial);
        // The panel's first event stores the device that the links name.
        await waitEvent("EVENT0001", Root);
        var consumer = _provider.GetRequiredService<IDriverContext>().GetService<IEnumerable<IFactoryDataProcessor>>()
            .Single(f => f.AsmName == "dralaria.driver.rubezh_08").CreateConsumer(Root);
        static Level level(int i) => new($"l{i}", i, "Office", [], new Dictionary<string, object>());

        // 251 levels made one after another, each one's predecessor deleted: one level stands at a time, far below
        // the panel's 250, and the last one takes number 1 again.
        Assert.Equal(DataError.NoError, await consumer.Update((Level?)null, level(0), _cts.Token));
        // After level(0), each pass creates level i and then deletes level i − 1. After i = 250,
        // only level(250) remains, and it must have been stored under number 1.
        for (var i = 1; i <= 250; i++)
        {
            Assert.Equal(DataError.NoError, await consumer.Update((Level?)null, level(i), _cts.Token));
            Assert.Equal(DataError.NoError, await consumer.Update(level(i - 1), (Level?)null, _cts.Token));
        }
        Assert.Equal(1, Assert.Single(_panel.Access[Panel.LEVEL])[1]);
    }

    [Fact]
    public async Task A_panel_of_another_serial_leaves_the_device_disconnected()
    {
        // 7 is passed in place of _panel.Serial, and the test expects the root to end
        // DISCONNECTED.
        await start(_panel.Port, 7);
        await waitStates(Root, s => s.Contains("DISCONNECTED"));
        // Without a link an action fails at once with the reason.
        var error = await Assert.ThrowsAnyAsync<Exception>(() => _driver.PerformAction(new IxrarenAction(Root, "GET_TIME", null!), _cts.Token));
        Assert.Contains("Api is not initialized", error.Message);
    }

    [Fact]
    public void Without_its_settings_section_the_module_registers_nothing()
    {
        var services = new ServiceCollection();
        new RubezhDi().ConfigureServices(services, new ConfigurationBuilder().Build());
        // An empty configuration has no dralaria.driver.rubezh_08 section, and the module adds no
        // service at all.
        Assert.Empty(services);
    }
}

/// <summary>
/// Serves a test-owned list as an IDataProvider. Get and Find throw NotSupportedException, so any
/// module path that calls them fails the test. Every FindAll variant ignores its probe and returns
/// the whole list.
/// </summary>
internal class Provider<T>(List<T> items) : IDataProvider<T>
{
    public async IAsyncEnumerable<T?> GetAll([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        // ToList takes a snapshot, so the list can change during enumeration. Task.Yield makes
        // each item arrive asynchronously.
        foreach (var item in items.ToList()) { await Task.Yield(); yield return item; }
    }
    public ValueTask<T?> Get(string uid, CancellationToken token) => throw new NotSupportedException();
    public ValueTask<T?> Find(T probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<T?> FindAll(T? probe, CancellationToken token) => GetAll(token);
    public IAsyncEnumerable<T?> FindAll(T?[] probe, CancellationToken token) => GetAll(token);
    public async IAsyncEnumerable<PagedResponse<T?>> GetAllPaged([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        await Task.Yield();
        // All items are returned as one page built from a copy of the list.
        yield return new PagedResponse<T?> { PageToken = new PageToken(items.Count, 0, items.Count), Items = items.ToArray() };
    }
    public IAsyncEnumerable<PagedResponse<T?>> FindAllPaged(T? probe, CancellationToken token) => GetAllPaged(token);
    public IAsyncEnumerable<PagedResponse<T?>> FindAllPaged(T?[] probe, CancellationToken token) => GetAllPaged(token);
}
