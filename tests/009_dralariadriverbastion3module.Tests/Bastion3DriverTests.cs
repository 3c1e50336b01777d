/*
 * Runs the Bastion3 module in a provider built as the host's is, against a local server with fixed
 * credentials. The tests check discovery, download, events, actions, the person upload and
 * recovery from bad settings. InitializeAsync starts the server and registers the module plus an
 * IDataProvider<Person> backed by _people. It then activates root bastion3-1 and waits for
 * CONNECTED. A background loop copies every data-bus message into _bus; Raised reads the newest
 * matching event there, and the Until overloads poll for about a minute.
 */
using System.Collections.Concurrent;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.bastion3.module.services;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.bastion3.tests;

/// <summary>
/// Joins the module as the host does and drives it against the server stand-in on 127.0.0.1.
/// </summary>
public sealed class Bastion3DriverTests : IAsyncLifetime
{
    private const string Root = "bastion3-1";
    private readonly Bastion3ServerStandIn _server = new("admin", "secret");
    private readonly ConcurrentQueue<IIxrarenModel> _bus = new();
    private readonly List<Person> _people = [];
    private ServiceProvider _provider = null!;
    private IDriverContext _context = null!;
    private IDeviceController _driver = null!;
    private int _port;

    public async Task InitializeAsync()
    {
        _port = await _server.StartAsync(0);
        // The variable is process-wide and is set before any service is built, pointing at a fresh
        // temporary directory.
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.bastion3:Enabled"] = "true",
            ["IxrarenChannel:ChannelCapacity"] = "10000"
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new Bastion3Di().ConfigureServices(services, config);
        // Registered after the module, so a single resolution of IDataProvider<Person> returns
        // this list-backed provider, the last registration winning.
        services.AddSingleton<IDataProvider<Person>>(new Provider(_people));
        _provider = services.BuildServiceProvider();
        _context = _provider.GetRequiredService<IDriverContext>();
        _context.SetContextUID("test");
        _driver = _context.GetDeviceControllerByOwner("AX_BASTION3");
        var dataBus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        // Started before activation, so messages from the first connection are captured as well.
        _ = Task.Run(async () => { await foreach (var m in dataBus.ReadAll(default)) _bus.Enqueue(m); });
        await _driver.Activate(Root, dataBus, Settings(("ip_address", "127.0.0.1"), ("port", _port), ("username", "admin"), ("password", "secret")), default);
        // Not awaited; readiness is judged by polling for CONNECTED.
        _ = _driver.PostInitialize(Root).AsTask();
        await Until(Root, "CONNECTED");
    }

    public async Task DisposeAsync()
    {
        _driver.Dispose();
        await _provider.DisposeAsync();
        await _server.StopAsync();
    }

    private static ISettings Settings(params (string Key, object Value)[] values) =>
        values.ToDictionary(v => v.Key, v => v.Value).CreateSettings();

    private async Task<string[]> States(string uid) =>
        (await _driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray();

    private static async Task Until(Func<Task<bool>> done)
    {
        // Up to 600 checks, 100 ms apart, then one final assertion so a timeout fails instead of
        // passing silently.
        for (var i = 0; i < 600 && !await done(); i++)
            await Task.Delay(100);
        Assert.True(await done());
    }

    private static Task Until(Func<bool> done) => Until(() => Task.FromResult(done()));

    private Task Until(string uid, string state, bool present = true) => Until(async () => (await States(uid)).Contains(state) == present);

    /// <summary>
    /// The bus keeps every message of the test, so LastOrDefault returns the newest matching event,
    /// and older ones with the same id are passed over.
    /// </summary>
    private IEvent? Raised(string id, string uid) => _bus.OfType<IEvent>().LastOrDefault(e => e.Id == id && e.Uid == uid);

    /// <summary>
    /// Downloads the server's configuration as the host does; the lifecycle starts again after it, now with the
    /// configuration's id, and reads every device's state. Returns the units' uids by name.
    /// </summary>
    private async Task<Dictionary<string, string>> Download()
    {
        // ToListAsync drains the download, so every unit exists before the names are looked up.
        await _driver.DownloadConfiguration(Root, default).ToListAsync();
        _ = _driver.PostInitialize(Root).AsTask();
        var units = new Dictionary<string, string>();
        foreach (var name in new[] { "Door 1", "Zone 1", "KLS 1", "Lamp 1", "Lamp 2", "Relay output 1" })
            units[name] = (await _driver.GetElement(u => u.Name == name))!.Uid;
        // Door 1 reaching NORMAL shows that the device states were read after the restart.
        await Until(units["Door 1"], "NORMAL");
        return units;
    }

    private Task<IMessage> Act(string uid, string id, params (string Key, object Value)[] settings) =>
        _driver.PerformAction(new IxrarenAction(uid, id, Settings(settings)), default);

    [Fact]
    public async Task Host_lists_the_unit_types_and_the_device_description()
    {
        Assert.Equal("AX_BASTION3_HOST", Assert.Single(await _driver.GetElementFactories(Root)).InternalType);
        Assert.Contains("ip_address", (await _driver.GetElement(Root))!.Properties.Select(p => p.Id));
    }

    [Fact]
    public async Task Download_builds_hosts_instances_and_the_device_tree_of_each_driver()
    {
        var units = await Download();
        // The uid paths show host 0 holding two instances. Instance 0 holds a controller with its
        // door; instance 1 holds a line, a controller under it and that controller's lamp.
        Assert.EndsWith("/AX_BASTION3_HOST.0/AX_BASTION3_INSTANCE.0/AX_BASTION3_ELSYS_CONTROLLER.0/AX_BASTION3_ELSYS_DOOR.0", units["Door 1"]);
        Assert.EndsWith("/AX_BASTION3_INSTANCE.1/AX_BASTION3_ZARYA_LINE.1/AX_BASTION3_ZARYA_KLS.0/AX_BASTION3_ZARYA_LAMP.0", units["Lamp 1"]);
        var door = (await _driver.GetElement(units["Door 1"]))!.Properties.ToDictionary(p => p.Id, p => p.Value?.ToString());
        // The door's sdn, 102, is the device number that the server calls below use in
        // PresentCard(102, ...) and State(102).
        Assert.Equal(("102", "1"), (door["sdn"], door["din"]));
        Assert.True(Guid.TryParse((await _driver.GetElement(Root))!.Properties.Single(p => p.Id == "bastion3_guid").Value?.ToString(), out Guid _));
    }

    [Fact]
    public async Task Server_events_and_states_reach_the_module_stream()
    {
        var units = await Download();
        // Each server call is expected to reach a unit as an event: the alarm goes to Zone 1,
        // unknown card 999 to Door 1 with its raw text, and the last to the integration service
        // unit as COMM_LOST.
        _server.Raise(106, 6, 4);
        await Until(() => Raised("ALARM", units["Zone 1"]) is not null);
        await Until(units["Zone 1"], "ALARM");
        _server.PresentCard(102, 999);
        await Until(() => Raised("ACCESS_DENIED", units["Door 1"])?.Settings.Get<string>("RawText") == "Card 999: unknown card");
        var service = (await _driver.GetElement(u => u.InternalType == "AX_BASTION3_ZARYA_INTEGRATION_SERVICE"))!.Uid;
        _server.Raise(201, 30);
        await Until(() => Raised("COMM_LOST", service) is not null);
    }

    [Fact]
    public async Task Events_raised_while_the_driver_was_away_arrive_when_it_connects_again()
    {
        var units = await Download();
        // The wrong password breaks the connection. The card shown meanwhile is expected to arrive
        // once the right password is back.
        await _driver.ApplySettings(Root, Settings(("password", "wrong")), default);
        await Until(() => Raised("ERROR", Root)?.Description.Contains("Wrong user or password") == true);
        _server.PresentCard(102, 999);
        await _driver.ApplySettings(Root, Settings(("password", "secret")), default);
        await Until(() => Raised("ACCESS_DENIED", units["Door 1"])?.Settings.Get<string>("RawText") == "Card 999: unknown card");
    }

    [Fact]
    public async Task Actions_are_performed_on_the_server_and_their_states_read_back()
    {
        var units = await Download();
        // The server's state for device 102 has already changed when the action returns; the
        // driver's own UNLOCKED state follows later and is polled.
        Assert.Equal("SYS_INFO", ((IEvent)await Act(units["Door 1"], "OPEN_DOOR")).Id);
        Assert.Equal(16, _server.State(102));
        await Until(units["Door 1"], "UNLOCKED");
        await Act(units["KLS 1"], "ALARM_MODE_ALL_LAMPS");
        await Until(units["Lamp 2"], "ALARM");
        // The formula number travels as the text "3" inside the command the server records.
        await Act(units["Relay output 1"], "ON_RELAY_BY_FORMULA", ("formula_number", 3));
        Assert.Contains((305, 9, "3"), _server.Commands);
        var refused = (IEvent)await Act(units["Door 1"], "ARM");
        // A command the door lacks comes back as an ERROR event naming the door and code -1, not
        // as an exception.
        Assert.Equal(("ERROR", "API Error: Door 1 has no command -1"), (refused.Id, refused.Description));
    }

    [Fact]
    public async Task Upload_sends_people_with_their_cards_and_a_card_names_the_person()
    {
        var units = await Download();
        // Bio takes the first name, then the last. The card text 4660 is expected as the number
        // 4660 on the server.
        _people.Add(new Person() with
        {
            Uid = "p1", Bio = new Bio("Ann", "Lee", ""),
            AccessData = new AccessData([], [new Identifier<SmartCard>(new SmartCard { Card = "4660" })])
        });
        // The consumer comes from the data processor whose AsmName matches this driver, created
        // for the root.
        var consumer = _context.GetService<IEnumerable<IFactoryDataProcessor>>().Single(f => f.AsmName == _driver.AsmName).CreateConsumer(Root);
        Assert.True((await consumer.Upload(Root, default).ToListAsync()).Last().IsDone);
        var person = Assert.Single(_server.Persons.Values);
        Assert.Equal(("Lee", "Ann"), (person.Name, person.FirstName));
        var pass = Assert.Single(_server.Passes.Values);
        Assert.Equal((person.Id, 4660L), (pass.PersonId, _server.Cards[pass.CardId!.Value].FullCardCode));

        _server.PresentCard(102, 4660);
        // A known card names the person last name first, as "Lee Ann", and carries the host's
        // Person with its uid.
        await Until(() => Raised("ACCESS_IN", units["Door 1"])?.Settings.Get<string>("PersonName") == "Lee Ann");
        Assert.Equal("p1", Raised("ACCESS_IN", units["Door 1"])!.Settings.Get<Person>("person").Uid);

        // Updating with a new bio changes the server's person in place, so there is still a single
        // one.
        await consumer.Update(_people[0] with { Bio = new Bio("Anna", "Lee", "") }, _people[0] with { Bio = new Bio("Anna", "Lee", "") }, default);
        Assert.Equal("Anna", Assert.Single(_server.Persons.Values).FirstName);
        // A null new value removes both the person and the person's pass.
        await consumer.Update<Person>(_people[0], null!, default);
        Assert.Empty(_server.Persons);
        Assert.Empty(_server.Passes);
    }

    [Fact]
    public async Task Harmless_mistakes_raise_their_error_and_the_server_connects_again_when_mended()
    {
        foreach (var (key, value, error) in new[] { ("password", (object)"wrong", "Wrong user or password"), ("username", "", "IP, Port or User is not configured") })
        {
            // Clearing the bus makes Raised see only this round's error, not the previous round's.
            _bus.Clear();
            await _driver.ApplySettings(Root, Settings((key, value)), default);
            await Until(() => Raised("ERROR", Root)?.Description.Contains(error) == true);
            await Until(Root, "CONNECTED", false);
            // Both keys are restored, mending whichever one this round broke.
            await _driver.ApplySettings(Root, Settings(("password", "secret"), ("username", "admin")), default);
            await Until(Root, "CONNECTED");
        }
    }

    [Fact]
    public void Module_registers_nothing_without_its_settings_section()
    {
        var services = new ServiceCollection();
        // Without the dralaria.driver.bastion3 section the module adds no service.
        new Bastion3Di().ConfigureServices(services, new ConfigurationBuilder().Build());
        Assert.Empty(services);
    }
}

/// <summary>
/// The host's people as the access manager hands them to the driver.
/// </summary>
internal class Provider(List<Person> items) : IDataProvider<Person>
{
    public ValueTask<Person?> Get(string uid, CancellationToken token) => throw new NotSupportedException();
    public async IAsyncEnumerable<Person?> GetAll([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        // Task.Yield makes the enumeration continue asynchronously even though the data is in
        // memory.
        await Task.Yield();
        // ToList takes a snapshot, so a person added while the driver enumerates does not break
        // the loop. Only GetAll is implemented; the other members throw NotSupportedException.
        foreach (var item in items.ToList())
            yield return item;
    }
    public ValueTask<Person?> Find(Person probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<Person?> FindAll(Person? probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<Person?> FindAll(Person?[] probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<PagedResponse<Person?>> GetAllPaged(CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<PagedResponse<Person?>> FindAllPaged(Person? probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<PagedResponse<Person?>> FindAllPaged(Person?[] probe, CancellationToken token) => throw new NotSupportedException();
}
