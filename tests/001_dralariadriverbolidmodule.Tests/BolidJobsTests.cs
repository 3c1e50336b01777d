/*
 * Runs the Bolid driver module end to end: each test builds a service provider the way the host
 * does, starts an in-process Orion server on loopback, activates the root unit against it and then
 * drives download, events, actions, settings changes, upload and import. A background task copies
 * every message the driver publishes on its data bus into a queue. The wait helpers poll that
 * queue, or the driver's current states, every 100 ms for about 30 s. Unit uids such as Device
 * exist only once a download has run, so most tests call start, wait for CONNECTED and download
 * before anything else.
 */
using System.Collections.Concurrent;
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.lib.core.module.containers;
using dralaria.lib.draw;
using dralaria.lib.driver.service;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using OrionServer;

namespace dralaria.driver.bolid.module.tests;

/// <summary>
/// The module joined as the host joins it, driven through IDeviceController against the server
/// stand-in listening on 127.0.0.1.
/// </summary>
public class BolidJobsTests : IAsyncLifetime
{
    /// <summary>
    /// The uid given to Activate; every unit uid asserted below is a path under it.
    /// </summary>
    private const string Root = "bolid1";
    /// <summary>
    /// The path runs computer 3, port 0, controller 0 and device 0, and the tests address that
    /// device's loop, reader and relay children below it.
    /// </summary>
    private const string Device = Root + "/AX_BOLID_PC.3/AX_BOLID_PORT.0/AX_BOLID_PKU.0/AX_BOLID_DEVICE.0";
    /// <summary>
    /// The single token handed to the server, the bus reader and every driver call; cancelled once,
    /// in DisposeAsync.
    /// </summary>
    private readonly CancellationTokenSource _cts = new();
    private readonly OrionServer.OrionServer _server;
    /// <summary>
    /// A concurrent queue because the bus reader enqueues on another thread while the test thread
    /// enumerates it with OfType.
    /// </summary>
    private readonly ConcurrentQueue<IIxrarenModel> _messages = new();
    /// <summary>
    /// Handed to the Listed&lt;Person&gt; provider by reference, so people a test adds after
    /// InitializeAsync are still seen by the upload.
    /// </summary>
    private readonly List<Person> _people = [];
    /// <summary>
    /// Assigned in InitializeAsync, which xUnit runs before each test, hence null! here.
    /// </summary>
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;

    public BolidJobsTests()
    {
        // Makes the code-page encodings, which .NET Core leaves out by default, available to
        // Encoding.GetEncoding; without it, asking for one of them throws.
        System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
        // Created with port 0 and the credentials admin/secret; the tests connect to whatever
        // _server.Port reports and send "secret" unless told otherwise.
        _server = new OrionServer.OrionServer(0, "admin", "secret");
    }

    public Task InitializeAsync()
    {
        // A fresh temporary data directory for each test, so data stored by one test does not
        // reach the next.
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        // Not awaited: the server runs in the background until _cts is cancelled.
        _ = _server.Run(_cts.Token);
        // Enables the module under its section name and sizes the message channel at 10000
        // entries.
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.bolid:Enabled"] = "true",
            ["IxrarenChannel:ChannelCapacity"] = "10000",
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        // AutoMapper profiles are taken from the module's own assembly.
        services.ConfigureCoreDralariaServices(config).AddAutoMapper(_ => { }, typeof(BolidDi).Assembly);
        // The access manager's people, levels and time zones, as the host provides them.
        services.AddSingleton<IDataProvider<Person>>(new Listed<Person>(_people))
                .AddSingleton<IDataProvider<Level>>(new Listed<Level>([]))
                .AddSingleton<IDataProvider<Timezone>>(new Listed<Timezone>([]));
        // The shared driver library and drawing registrations go in before the module's own, as
        // the host orders them.
        new LibDriverDi().ConfigureServices(services, config);
        new DrawDi().ConfigureServices(services, config);
        new BolidDi().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        // The context must get its uid before the root controller is looked up by its owner type.
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        _driver = context.GetDeviceControllerByOwner("AX_BOLID_ROOT");
        return Task.CompletedTask;
    }

    public async Task DisposeAsync()
    {
        // Cancelling first stops the server loop, the bus reader and pending driver calls before
        // the driver and provider are disposed under them.
        _cts.Cancel();
        _driver.Dispose();
        await _provider.DisposeAsync();
    }

    /// <summary>
    /// Activate is awaited, but PostInitialize is only started, so connecting goes on in the
    /// background; callers wait for CONNECTED or a state themselves.
    /// </summary>
    private async Task start(int port, string password = "secret")
    {
        var bus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        // Drains every bus message into _messages until the token is cancelled.
        _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_cts.Token)) _messages.Enqueue(m); });
        var settings = new IxrarenSettings<object>(new Dictionary<string, object>
        {
            ["ip_address"] = "127.0.0.1", ["port"] = port, ["login"] = "admin", ["password"] = password,
        });
        await _driver.Activate(Root, bus, settings, _cts.Token);
        _ = _driver.PostInitialize(Root).AsTask();
    }

    /// <summary>
    /// Units can be listed more than once, so callers that compare sets apply Distinct.
    /// </summary>
    private async Task<string[]> download()
    {
        var units = new List<string>();
        await foreach (var (_, unit) in _driver.DownloadConfiguration(Root, _cts.Token))
            units.Add(unit.Uid);
        // As the host does, the connection starts anew on the downloaded units.
        var connected = _messages.OfType<IEvent>().Count(e => e.Id == "CONNECTED");
        _ = _driver.PostInitialize(Root).AsTask();
        await waitEvents("CONNECTED", Root, connected + 1);
        return units.ToArray();
    }

    private async Task<IEvent[]> waitEvents(string id, string uid, int count = 1)
    {
        // The delay sits in the loop's increment, so it runs only after a failed check; 300 checks
        // of 100 ms give about 30 s. count is a minimum, and every matching event found is
        // returned.
        for (var i = 0; i < 300; i++, await Task.Delay(100))
            if (_messages.OfType<IEvent>().Where(e => e.Id == id && e.Uid == uid).ToArray() is { } found && found.Length >= count)
                return found;
        throw new TimeoutException($"{id} on {uid}");
    }

    private async Task waitStates(string uid, string state)
    {
        // Polls the unit's current states, not the message stream, until the named state appears.
        for (var i = 0; i < 300; i++, await Task.Delay(100))
            if ((await _driver.GetCurrentStates(uid)).Any(s => s.Id == state))
                return;
        throw new TimeoutException($"{state} on {uid}");
    }

    [Fact]
    public async Task Download_turns_the_servers_objects_into_units()
    {
        // A device of the controller that sits on the controller's own port is listed under the controller alone.
        _server.Devices.Add(new() { Id = 3, Address = 3, Name = "Device 3", ComPortId = 1, PKUId = 1, ComputerId = 1 });
        await start(_server.Port);
        await waitEvents("CONNECTED", Root);
        var units = await download();
        // Both sides are ordered, and duplicates are dropped from the download, so neither listing
        // order nor repeats matter.
        Assert.Equal(new[]
        {
            Root, Root + "/AX_BOLID_AZ.0", Root + "/AX_BOLID_AZ.1", Root + "/AX_BOLID_AP.2", Root + "/AX_BOLID_PC.3", Root + "/AX_BOLID_PC.3/AX_BOLID_PORT.0",
            Root + "/AX_BOLID_PC.3/AX_BOLID_PORT.0/AX_BOLID_PKU.0", Device, Device + "/AX_BOLID_LOOP.0", Device + "/AX_BOLID_LOOP.1",
            Device + "/AX_BOLID_READER.0", Device + "/AX_BOLID_RELAY.0", Root + "/AX_BOLID_PC.3/AX_BOLID_PORT.0/AX_BOLID_PKU.0/AX_BOLID_DEVICE.1", Root + "/AX_BOLID_PC.3/AX_BOLID_PORT.0/AX_BOLID_PKU.0/AX_BOLID_PKU_RELAY.0",
            Root + "/AX_BOLID_PC.3/AX_BOLID_GROUP_SECTION.0", Root + "/AX_BOLID_PC.3/AX_BOLID_SECTION.0",
        }.Order(), units.Distinct().Order());
        // The reader belongs to the entry point that lists it, entered from its access zone.
        var reader = (await _driver.GetElement(Device + "/AX_BOLID_READER.0"))!;
        // The entry point is the one with id 1, and direction 1 is entry.
        Assert.Contains(reader.Properties, p => p.Id == "access_point_id" && Equals(p.Value, 1));
        Assert.Contains(reader.Properties, p => p.Id == "direction" && Equals(p.Value, 1));
    }

    [Fact]
    public async Task The_servers_events_and_states_reach_the_module_stream()
    {
        await start(_server.Port);
        await waitEvents("CONNECTED", Root);
        await download();
        await waitStates(Device + "/AX_BOLID_LOOP.0", "STATE0001");

        // A server state code maps to a state id padded to four digits: code 2 on relay 2 becomes
        // STATE0002 on RELAY.0.
        _server.States[("RELAY", 2)] = 2;
        await waitStates(Device + "/AX_BOLID_RELAY.0", "STATE0002");
        // Events logged one after another, at any moment of the driver's polling, all arrive.
        for (var i = 0; i < 5; i++, await Task.Delay(300))
            _server.RaiseEvent("LOOP", 2, 17);
        await waitEvents("EVENT0017", Device + "/AX_BOLID_LOOP.1", 5);
        // The extra wait lets any duplicate delivery show up before the exact count of five is
        // checked.
        await Task.Delay(1500);
        Assert.Equal(5, _messages.OfType<IEvent>().Count(e => e.Id == "EVENT0017"));
        // Event 32 on an access point is its access event.
        _server.RaiseEvent("ACCESSPOINT", 1, 32, "00000A1B2C3D4E5F");
        await waitEvents("ACCESS_IN", Root + "/AX_BOLID_AP.2");
    }

    [Fact]
    public async Task Actions_command_the_item_and_its_state_is_read_back()
    {
        await start(_server.Port);
        await waitEvents("CONNECTED", Root);
        await download();
        var loop = Device + "/AX_BOLID_LOOP.0";
        // CONTROL_CMD_2 sets the server's LOOP 1, which is the unit LOOP.0, to state 2, and the
        // action answers with a SYS_INFO result.
        var result = await _driver.PerformAction(new IxrarenAction(loop, "CONTROL_CMD_2", null!), _cts.Token);
        Assert.Equal("SYS_INFO", result.Id);
        Assert.Equal(2, _server.States[("LOOP", 1)]);
        await waitStates(loop, "STATE0002");
        // A reader is commanded through the access point that holds it.
        await _driver.PerformAction(new IxrarenAction(Device + "/AX_BOLID_READER.0", "CONTROL_CMD_2", null!), _cts.Token);
        // The command goes to ACCESSPOINT 1, which holds the reader; the reader entry itself holds
        // 1.
        Assert.Equal(2, _server.States[("ACCESSPOINT", 1)]);
        Assert.Equal(1, _server.States[("READER", 1)]);
        // An action that names no command is refused.
        await Assert.ThrowsAnyAsync<Exception>(() => _driver.PerformAction(new IxrarenAction(loop, "OPEN", null!), _cts.Token));
    }

    [Fact]
    public async Task Changed_settings_connect_to_the_server_they_name()
    {
        // Bound without listening, the port refuses connections, and no other listener takes it meanwhile.
        using var closed = new System.Net.Sockets.Socket(System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
        // Binding to port 0 picks a free loopback port, which is then read back.
        closed.Bind(new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, 0));
        var port = ((System.Net.IPEndPoint)closed.LocalEndPoint!).Port;
        await start(port);
        await waitStates(Root, "DISCONNECTED");
        // While disconnected, a download throws instead of yielding an empty list.
        await Assert.ThrowsAnyAsync<Exception>(async () => { await foreach (var _ in _driver.DownloadConfiguration(Root, _cts.Token)) { } });

        // Only the port is sent; the test expects the address and credentials from start to be
        // kept, since the connection then succeeds.
        await _driver.ApplySettings(Root, new IxrarenSettings<object>(new Dictionary<string, object> { ["port"] = _server.Port }), _cts.Token);
        await waitStates(Root, "CONNECTED");
        Assert.NotEmpty(await download());

        // Back to a port nobody answers: an action fails instead of reaching the first server.
        await _driver.ApplySettings(Root, new IxrarenSettings<object>(new Dictionary<string, object> { ["port"] = port }), _cts.Token);
        await waitStates(Root, "DISCONNECTED");
        await Assert.ThrowsAnyAsync<Exception>(() => _driver.PerformAction(new IxrarenAction(Device + "/AX_BOLID_LOOP.0", "CONTROL_CMD_2", null!), _cts.Token));
        // LOOP 1 must not have reached state 2, so the action went nowhere.
        Assert.NotEqual(2, _server.States[("LOOP", 1)]);
    }

    [Fact]
    public async Task A_wrong_password_is_refused_and_reported()
    {
        await start(_server.Port, "wrong");
        var error = await waitEvents("ERROR", Root);
        // The text of the ERROR event is matched exactly.
        Assert.Equal("Not authorized: wrong login or password", error[0].Description);
        var refused = await Assert.ThrowsAnyAsync<Exception>(async () => { await foreach (var _ in _driver.DownloadConfiguration(Root, _cts.Token)) { } });
        Assert.Contains("Not authorized", refused.Message);
    }

    [Fact]
    public async Task Upload_sends_the_people_with_their_time_windows_levels_and_keys()
    {
        await start(_server.Port);
        await waitEvents("CONNECTED", Root);
        await download();
        // The low five bits of ActiveDay are set, and the check below expects Monday to Friday
        // true and Saturday and Sunday false.
        var timezone = FactoryExtension.CreateTimezone("tz1", 1, "Working hours",
            [new TimezoneInterval("", "", (ActiveDay)0b11111, DateTime.Today.AddHours(8), DateTime.Today.AddHours(18))]);
        // Another device's unit comes first in the level, as in an access manager's levels.
        var level = FactoryExtension.CreateLevel("level1", 1, "Office", [FactoryExtension.CreateAccessPoint("other/AX_OTHER_READER.0", "Gate", timezone),
            FactoryExtension.CreateAccessPoint(Device + "/AX_BOLID_READER.0", "Door 1", timezone)]);
        // One person with a touch-memory key, a Wiegand card with facility 12, number 3456 and 26
        // bits, and the PIN 1234.
        _people.Add(new Person("person1", 1, new Bio("Ann", "Lee", ""), new Properties(false, false, false, null, null),
            new AccessData([level], [new Identifier<TouchMemory>(new TouchMemory("00000A1B2C3D4E5F")), new Identifier<Wiegand>(new Wiegand(12, 3456, 26)),
                new Identifier<Pin>(new Pin("1234"))]),
            new Department(), new Dictionary<string, object>(), []));
        // A server person whose TabNum matches no one; the Single check below expects the upload
        // to remove it.
        _server.People[7] = new TPersonData { Id = 7, TabNum = "gone" };

        // The module's processor is picked out by its assembly name among every registered
        // processor.
        var consumer = _provider.GetRequiredService<IDriverContext>().GetService<IEnumerable<IFactoryDataProcessor>>()
            .Single(f => f.AsmName == "dralaria.driver.bolid").CreateConsumer(Root);
        var progress = new List<Progression>();
        await foreach (var p in consumer.Upload(Root, _cts.Token))
            progress.Add(p);

        // The last progression reports 100, finished and no error.
        Assert.Equal(new Progression(100, true, DataError.NoError), progress[^1]);
        var person = Assert.Single(_server.People.Values);
        Assert.Equal(("person1", "Ann", "Lee"), (person.TabNum, person.FirstName, person.LastName));
        // Window 1 is not the uploaded one, so it is excluded.
        var window = _server.TimeWindows.Values.Single(w => w.Id != 1);
        Assert.Equal("Working hours", window.Name);
        Assert.Equal([true, true, true, true, true, false, false], window.TimeIntervals.Single().Days[..7]);
        // Level ids up to 2 are excluded, as they are not the uploaded level.
        var accessLevel = _server.AccessLevels.Values.Single(l => l.Id > 2);
        Assert.Equal(("ACCESSPOINT", 1, window.Id), (accessLevel.Items.Single().ItemType, accessLevel.Items.Single().ItemId, accessLevel.Items.Single().TimeWindowId));
        // The touch-memory key goes in as it is, the Wiegand card as the server converts it, each with the PIN as its second code.
        var key = _server.Keys.Values.Single(k => k.CodeType == 3);
        // The PIN is stored as its value in hex: 1234 is 0x4D2, which parses back to 1234.
        Assert.Equal(("00000A1B2C3D4E5F", person.Id, accessLevel.Id, 1234L), (key.Code, key.PersonId, key.AccessLevelId, Convert.ToInt64(key.AdditionalCode, 16)));
        // Facility 12 is 0x0C and card 3456 is 0x0D80, which make up the code's last six digits.
        Assert.Equal("00000000000C0D80", _server.Keys.Values.Single(k => k.CodeType == 4).Code);
        // An access event names the person the upload linked to the key shown; an unknown key names no one.
        _server.RaiseEvent("ACCESSPOINT", 1, 32, "00000000000C0D80");
        // A key that no uploaded person holds.
        _server.RaiseEvent("ACCESSPOINT", 1, 32, "0000000000123400");
        var access = await waitEvents("ACCESS_IN", Root + "/AX_BOLID_AP.2", 2);
        // The events are expected in the order they were raised, and the unknown key gives an
        // empty person_uid.
        Assert.Equal(["person1", ""], access.Select(e => e.Settings.Get("person_uid", "")));
    }

    [Fact]
    public async Task Import_reads_the_time_windows_levels_and_people_with_their_cards()
    {
        await start(_server.Port);
        await waitEvents("CONNECTED", Root);
        await download();
        var begin = DateTime.Today.AddHours(8);
        // Days lists only two entries.
        _server.TimeWindows[5] = new TTimeWindow { Id = 5, Name = "Workdays", TimeIntervals = [new TTimeInterval { StartTime = begin, EndTime = begin.AddHours(12), Days = [true, true] }] };
        _server.AccessLevels[6] = new TAccessLevel { Id = 6, Name = "Doors", Items = [new TAccessLevelItem { ItemId = 1, ItemType = "ACCESSPOINT", TimeWindowId = 5 }] };
        _server.People[7] = new TPersonData { Id = 7, TabNum = "person1", FirstName = "Ann", LastName = "Lee" };
        // Key 8 has code type 4, the Wiegand type in the upload test, and links person 7 to level
        // 6.
        _server.Keys[8] = new TKeyData { Id = 8, PersonId = 7, Code = "00000000000C0D80", CodeType = 4, AccessLevelId = 6 };

        var processor = _provider.GetRequiredService<IDriverContext>().GetService<IEnumerable<IFactoryDataProcessor>>()
            .Single(f => f.AsmName == "dralaria.driver.bolid");
        // Picked out by name, since the providers may also return entries the server already held.
        var timezone = (await processor.CreateDataProvider<Timezone>(Root)!.GetAll(_cts.Token).ToListAsync()).Single(t => t.Name == "Workdays");
        var level = (await processor.CreateDataProvider<Level>(Root)!.GetAll(_cts.Token).ToListAsync()).Single(l => l.Name == "Doors");
        var person = Assert.Single(await processor.CreateDataProvider<Person>(Root)!.GetAll(_cts.Token).ToListAsync());

        // The level's door is the reader, in the time zone that the host links by its external id.
        var door = Assert.Single(level.AccessPoints);
        // Both the door's time zone and the imported time zone carry the server's window id 5 as
        // their external id.
        Assert.Equal((Device + "/AX_BOLID_READER.0", "5", "5"), (door.Uid, door.Timezone.AdditionalParams["external_id"].ToString(), timezone.AdditionalParams["external_id"].ToString()));
        // A proxy card comes back in the touch-memory form the server holds.
        var card = Assert.IsType<Identifier<TouchMemory>>(Assert.Single(person!.AccessData.Identifiers));
        Assert.Equal(("Ann", "00000000000C0D80"), (person.Bio.Name, card.Id.Id));
    }

    /// <summary>
    /// Stands for the host's access-manager providers: the listed records, as one page.
    /// </summary>
    private class Listed<T>(List<T> items) : IDataProvider<T>
    {
        /// <summary>
        /// Get and Find return default, which is null, so a lookup by uid or probe finds nothing;
        /// only enumeration returns the list.
        /// </summary>
        public ValueTask<T?> Get(string uid, CancellationToken token) => default;
        public IAsyncEnumerable<T?> GetAll(CancellationToken token) => items.ToAsyncEnumerable()!;
        public ValueTask<T?> Find(T probe, CancellationToken token) => default;
        public IAsyncEnumerable<T?> FindAll(T? probe, CancellationToken token) => GetAll(token);
        public IAsyncEnumerable<T?> FindAll(T?[] probe, CancellationToken token) => GetAll(token);
        /// <summary>
        /// The paged calls are not provided and throw NotSupportedException.
        /// </summary>
        public IAsyncEnumerable<PagedResponse<T?>> GetAllPaged(CancellationToken token) => throw new NotSupportedException();
        public IAsyncEnumerable<PagedResponse<T?>> FindAllPaged(T? probe, CancellationToken token) => throw new NotSupportedException();
        public IAsyncEnumerable<PagedResponse<T?>> FindAllPaged(T?[] probe, CancellationToken token) => throw new NotSupportedException();
    }
}
