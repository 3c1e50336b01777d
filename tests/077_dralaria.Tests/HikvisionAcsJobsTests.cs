/*
 * Runs the Hikvision access-control module end to end against a Terminal object the test owns,
 * listening on a loopback port. The test builds the host's service container from the core,
 * driver-library, drawing and module registrations, then takes the root device controller by its
 * owner name. Every message the module publishes is copied from its data bus into a shared queue.
 * The wait helpers poll that queue, or the controller's current states, until a condition holds or
 * about a minute passes. The long test must run in order: activate, wait for the link, download
 * the configuration, then actions, terminal commands, uploads and imports, because each later step
 * finds units that the download created. A second test checks that the module registers nothing
 * without its configuration section, and a small in-memory Provider serves the people that the
 * module reads for upload.
 */
using System.Collections.Concurrent;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.hikvision.acs.module.services;
using dralaria.lib.core.module.containers;
using dralaria.lib.draw;
using dralaria.lib.driver.service;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace dralaria.driver.hikvision.acs.module.tests;

/// <summary>
/// The module joined as the host joins it, driven through IDeviceController; its SDK calls go
/// through the native SDK stand-in to the terminal stand-in listening on 127.0.0.1.
/// </summary>
public class HikvisionAcsJobsTests : IAsyncLifetime
{
    /// <summary>
    /// Cancelled in DisposeAsync; it stops the bus reader loop started in the main test and is
    /// passed to every controller call.
    /// </summary>
    private readonly CancellationTokenSource _cts = new();
    /// <summary>
    /// Filled by the background bus reader and never drained, so the wait helpers also see events
    /// published before they were called.
    /// </summary>
    private readonly ConcurrentQueue<IIxrarenModel> _messages = new();
    /// <summary>
    /// Shared with the Provider registered below, which enumerates this same list, so a person
    /// added here later is seen by the module on its next read.
    /// </summary>
    private readonly List<Person> _people = [];
    /// <summary>
    /// The root settings pass the same admin/secret pair; the last step sends a different password
    /// to get the SDK's password error.
    /// </summary>
    private readonly Terminal _terminal = new("admin", "secret");
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;
    /// <summary>
    /// Set from the port the OS assigned when the terminal listened on port 0.
    /// </summary>
    private int _port;
    private const string Root = "acs1";

    public Task InitializeAsync()
    {
        // Points the data path at a fresh temporary directory, so each run starts with empty
        // stored data.
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        // Listening on port 0 lets the OS choose a free port, which is read back from the
        // listener's endpoint.
        _port = ((System.Net.IPEndPoint)_terminal.Listen(0).LocalEndpoint).Port;
        // If the driver library's resource file is absent from the output folder's iv directory, a
        // file holding only an empty root element is written there before the services are built.
        var libResources = Path.Combine(AppContext.BaseDirectory, "iv", "038_dralarialibdriver.resx");
        if (!File.Exists(libResources)) File.WriteAllText(libResources, "<root/>");
        // The 0.3 s state polling interval sets how often the terminal's work status is read back,
        // so polled states follow the terminal's changes quickly.
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.hikvision.acs:StatePollingInterval"] = "00:00:00.3",
            ["IxrarenChannel:ChannelCapacity"] = "10000",
        }).Build();
        // Logging goes to the null provider, so module logs are dropped.
        var services = new ServiceCollection().AddLogging(b => b.AddProvider(NullLoggerProvider.Instance)).AddSingleton<IConfiguration>(config);
        // Registration follows the host's order: core services, then the driver library, drawing
        // and the Hikvision module, with the person provider last.
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new DrawDi().ConfigureServices(services, config);
        new HikvisionAcsDi().ConfigureServices(services, config);
        services.AddSingleton<IDataProvider<Person>>(new Provider(_people));
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        // The root controller is resolved through the driver context only after the context UID
        // has been set.
        _driver = context.GetDeviceControllerByOwner("AX_HIKVISION_ACS_ROOT");
        return Task.CompletedTask;
    }

    public async Task DisposeAsync()
    {
        // Cancelling first ends the bus reader before the driver and the container are disposed.
        _cts.Cancel();
        _driver.Dispose();
        await _provider.DisposeAsync();
    }

    /// <summary>
    /// Scans the whole message queue every 100 ms for up to 600 rounds, about 60 s; because the
    /// queue is never cleared, an event published before the call also matches; on timeout the
    /// exception carries the given text.
    /// </summary>
    private async Task<IEvent> waitEvent(Func<IEvent, bool> match, string what)
    {
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (_messages.OfType<IEvent>().FirstOrDefault(match) is { } e)
                return e;
        throw new TimeoutException(what);
    }

    /// <summary>
    /// Reads the unit's current state ids every 100 ms until the predicate holds, for up to about
    /// 60 s; the timeout message lists the last states read.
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
    public async Task Jobs_run_against_the_terminal_stand_in()
    {
        var bus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        // The reader runs until _cts is cancelled and starts before activation, so link and error
        // events from activation on reach the queue.
        _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_cts.Token)) _messages.Enqueue(m); });
        // The root settings give the terminal's loopback address, the port it was assigned and the
        // admin credentials.
        var settings = new IxrarenSettings<object>(new Dictionary<string, object>
            { ["param_ip_address"] = "127.0.0.1", ["param_port"] = _port, ["param_login"] = "admin", ["password"] = "secret" });
        await _driver.Activate(Root, bus, settings, _cts.Token);
        // PostInitialize is left unawaited; the test instead waits until the root reports LINK_OK.
        _ = _driver.PostInitialize(Root).AsTask();
        await waitStates(Root, s => s.Contains("LINK_OK"));

        // Configuration: two doors with two readers each, the inputs, outputs and the case sensor.
        var units = new List<(string, dralaria.primitives.dto.meta.Unit)>();
        // The download yields pairs, and only their unit part is checked, by internal type.
        await foreach (var u in _driver.DownloadConfiguration(Root, _cts.Token)) units.Add(u);
        Assert.Equal(["Door 1", "Door 2"], units.Where(u => u.Item2.InternalType == "AX_HIKVISION_ACS_DOOR").Select(u => u.Item2.DisplayName).Order());
        Assert.Equal(4, units.Count(u => u.Item2.InternalType == "AX_HIKVISION_ACS_READER"));
        Assert.Equal(2, units.Count(u => u.Item2.InternalType == "AX_HIKVISION_ACS_INPUT"));
        Assert.Equal(2, units.Count(u => u.Item2.InternalType == "AX_HIKVISION_ACS_OUTPUT"));
        // PostInitialize is started again after the download, before units are looked up by name.
        _ = _driver.PostInitialize(Root).AsTask();
        // Units are found by the display names the download produced, so these lookups depend on
        // the terminal's door, reader, input and output names.
        var door = (await _driver.GetElement(u => u.Name == "Door 1"))!.Uid;
        var reader = (await _driver.GetElement(u => u.Name == "Reader 1"))!.Uid;
        var input = (await _driver.GetElement(u => u.Name == "Input 1"))!.Uid;
        var output = (await _driver.GetElement(u => u.Name == "Output 2"))!.Uid;
        // DOOR_NORMAL shows that the door's states are being polled before any action changes
        // them.
        await waitStates(door, s => s.Contains("DOOR_NORMAL"));

        // Actions change the terminal, and its polled work status comes back as the units' states.
        Assert.StartsWith("Device time", (await _driver.PerformAction(new IxrarenAction(Root, "GET_TIME", null!), _cts.Token)).Description);
        // REMAIN_OPEN returns a SYS_INFO message straight away; DOOR_P_OPEN only appears after a
        // later poll, hence the wait.
        Assert.Equal("SYS_INFO", (await _driver.PerformAction(new IxrarenAction(door, "REMAIN_OPEN", null!), _cts.Token)).Id);
        await waitStates(door, s => s.Contains("DOOR_P_OPEN"));
        // The action goes to a reader, yet the state is awaited on Door 1, so a reader's door
        // action lands on the reader's door.
        await _driver.PerformAction(new IxrarenAction(reader, "REMAIN_CLOSE", null!), _cts.Token);
        await waitStates(door, s => s.Contains("DOOR_P_CLOSED"));
        await _driver.PerformAction(new IxrarenAction(input, "GUARD", null!), _cts.Token);
        await waitStates(input, s => s.Contains("INPUT_ARMED"));
        await _driver.PerformAction(new IxrarenAction(output, "ON", null!), _cts.Token);
        await waitStates(output, s => s.Contains("ON"));
        // Terminal commands change the terminal's status the way a device would; the module only
        // learns of them through its polling and events.
        _terminal.Command("input 1 alarm");
        await waitStates(input, s => s.Contains("INPUT_ALARM"));
        _terminal.Command("door 1 break");
        _terminal.Command("tamper 1 on");
        // The break shows on Door 1 and the tamper on Reader 1, each as a state of its own unit.
        await waitStates(door, s => s.Contains("LOCK_BREAK"));
        await waitStates(reader, s => s.Contains("READER_TAMPER"));

        // Configuration upload writes every door and reader back to the terminal.
        Assert.Equal(100f, (await _driver.UploadConfiguration(Root, _cts.Token).ToListAsync()).Last().Percent);

        // Access data: the person goes to the terminal with the card, and the card at a reader of
        // the door the person may pass names the person on the door's entry event.
        _people.Add(new Person() with
        {
            Uid = "p1",
            Bio = new Bio("Ann", "Lee", "B"),
            AccessData = new AccessData([Level.Everywhere], [new Identifier<SmartCard>(string.Empty, 0, string.Empty, new SmartCard(0, "4660", string.Empty, string.Empty))])
        });
        // The consumer comes from the module's data processor, chosen by assembly name; its Upload
        // reads people through the Provider, so the person added above goes out with card 4660.
        var consumer = _provider.GetRequiredService<IDriverContext>().GetService<IEnumerable<IFactoryDataProcessor>>()
            .Single(f => f.AsmName == "dralaria.driver.hikvision.acs").CreateConsumer(Root)!;
        // The last progress item of the upload must report that it is done.
        Assert.True((await consumer.Upload(Root, _cts.Token).ToListAsync()).Last().IsDone);
        // The output of the terminal's list command must name the uploaded person.
        Assert.Contains("Ann", _terminal.Command("list"));
        // Import reads the terminal's people back with their cards and the levels of their right plans.
        var imported = await _provider.GetRequiredService<IDriverContext>().GetService<IEnumerable<IFactoryDataProcessor>>()
            .Single(f => f.AsmName == "dralaria.driver.hikvision.acs").CreateDataProvider<Person>(Root)!.GetAll(_cts.Token).ToListAsync();
        // Exactly one person comes back, the one that was uploaded.
        var read = Assert.Single(imported)!;
        Assert.Equal("4660", Assert.IsType<Identifier<SmartCard>>(Assert.Single(read.AccessData.Identifiers)).Id.Card);
        // Upload gave one level, but the import is expected to return two.
        Assert.Equal(2, read.AccessData.Levels.Count);
        // Presenting card 4660 at reader 1 must raise ACCESS_IN on Door 1, with the person's uid
        // p1 in its settings.
        _terminal.Command("card 1 4660");
        var entry = await waitEvent(e => e.Id == "ACCESS_IN" && e.Uid == door, "ACCESS_IN");
        Assert.Equal("p1", entry.Settings.Get<string>("person_uid"));
        // The unknown card 999 gives a card-not-found event under its raw event id.
        _terminal.Command("card 2 999");
        Assert.Equal("Card not found", (await waitEvent(e => e.Id == "EVENT00050009", "invalid card")).FriendlyName);
        // An abnormal reading of 38.5 surfaces as TEMPERATURE_ALARM, whose description begins with
        // the value.
        _terminal.Command("temperature 38.5 abnormal");
        Assert.StartsWith("38.5", (await waitEvent(e => e.Id == "TEMPERATURE_ALARM", "temperature")).Description);
        // Every event on the stream has its name and is declared on its unit.
        foreach (var e in _messages.OfType<IEvent>().ToList())
        {
            // The event id serves as the assertion message, so a failure names the event with no
            // friendly name.
            Assert.False(string.IsNullOrEmpty(e.FriendlyName), e.Id);
            // Each event's id must be among the events declared on the unit it came from.
            Assert.Contains((await _driver.GetElement(e.Uid, _cts.Token)).Events, d => d.Id == e.Id);
        }

        // A wrong password in the root's settings: the connection fails with the SDK's reason.
        await _driver.ApplySettings(Root, new IxrarenSettings<object>(new Dictionary<string, object> { ["password"] = "wrong" }), _cts.Token);
        // The settings change carries only a new password; the next connection then fails, and the
        // ERROR event's description holds the SDK error name.
        await waitEvent(e => e.Id == "ERROR" && e.Description.Contains("NET_DVR_PASSWORD_ERROR"), "password error");
    }

    [Fact]
    public void Without_its_settings_section_the_module_registers_nothing()
    {
        // Without a dralaria.driver.hikvision.acs section in the configuration, ConfigureServices
        // must add no registration at all.
        var services = new ServiceCollection();
        new HikvisionAcsDi().ConfigureServices(services, new ConfigurationBuilder().Build());
        Assert.Empty(services);
    }
}

/// <summary>
/// Serves the test's shared person list as the module's person source; probes are ignored, so every
/// FindAll returns all people, while Find by probe throws NotSupportedException.
/// </summary>
internal class Provider(List<Person> people) : IDataProvider<Person>
{
    public async IAsyncEnumerable<Person?> GetAll([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        // Enumerates a snapshot taken with ToList and yields after each person, so people added
        // during an enumeration do not break the loop.
        foreach (var person in people.ToList()) { await Task.Yield(); yield return person; }
    }
    /// <summary>
    /// Returns the first person with the uid, or null when there is none.
    /// </summary>
    public ValueTask<Person?> Get(string uid, CancellationToken token) => ValueTask.FromResult(people.FirstOrDefault(p => p.Uid == uid));
    public ValueTask<Person?> Find(Person probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<Person?> FindAll(Person? probe, CancellationToken token) => GetAll(token);
    public IAsyncEnumerable<Person?> FindAll(Person?[] probe, CancellationToken token) => GetAll(token);
    public async IAsyncEnumerable<PagedResponse<Person?>> GetAllPaged([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        await Task.Yield();
        // Returns all people as a single page, whose token holds the count, zero and the count
        // again.
        yield return new PagedResponse<Person?> { PageToken = new PageToken(people.Count, 0, people.Count), Items = people.ToArray() };
    }
    public IAsyncEnumerable<PagedResponse<Person?>> FindAllPaged(Person? probe, CancellationToken token) => GetAllPaged(token);
    public IAsyncEnumerable<PagedResponse<Person?>> FindAllPaged(Person?[] probe, CancellationToken token) => GetAllPaged(token);
}
