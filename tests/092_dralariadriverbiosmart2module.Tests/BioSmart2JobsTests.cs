/*
 * Runs the terminal module end to end through IDeviceController. Each test builds the container as
 * the host does, points the native SDK's device search at a local Terminals listener holding one
 * terminal with serial 4001, and drains the data bus into _messages. The main test runs download,
 * actions, a cancelled upload and real uploads, card presentations and a dropped link in one
 * sequence, because later steps use the units found earlier. Other tests cover a repeated
 * download, a search that finds nothing, and the mapping of journal codes, relay states and stored
 * outputs.
 */
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using BioSmartTerminals;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.biosmart2.module.service;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.biosmart2.module.tests;

/// <summary>
/// The module joined as the host joins it, driven through IDeviceController; its native SDK is the
/// stand-in library, which finds and reaches the terminals' stand-in listening on 127.0.0.1.
/// </summary>
public class BioSmart2JobsTests : IAsyncLifetime
{
    /// <summary>
    /// DisposeAsync cancels this token to stop the terminals and the bus readers; actions and
    /// uploads pass the same token.
    /// </summary>
    private readonly CancellationTokenSource _cts = new();
    /// <summary>
    /// One terminal with serial 4001; its listening port is read from Port after construction.
    /// </summary>
    private readonly Terminals _terminals = new(0, [4001]);
    private readonly ConcurrentQueue<IIxrarenModel> _messages = new();
    /// <summary>
    /// Shared with the Person provider registered below, so people added to this list are seen by
    /// later uploads.
    /// </summary>
    private readonly List<Person> _people = [];
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;
    private const string Root = "bs2";

    // The native library reads the process environment, which Environment.SetEnvironmentVariable leaves alone.
    [DllImport("libc")]
    private static extern int setenv(string name, string value, int overwrite);

    public Task InitializeAsync()
    {
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        // The overwrite flag 1 replaces any search address set earlier in the process. The
        // terminals are started before the driver is activated.
        setenv("DEVICESDK5_SEARCH", $"127.0.0.1:{_terminals.Port}", 1);
        _ = _terminals.Run(_cts.Token);
        // The lib driver ships no resource file yet; its localizer needs one to exist.
        var libResources = Path.Combine(AppContext.BaseDirectory, "iv", "038_dralarialibdriver.resx");
        if (!File.Exists(libResources)) File.WriteAllText(libResources, "<root/>");
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.biosmart2:Enabled"] = "true",
            ["IxrarenChannel:ChannelCapacity"] = "10000",
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new Biosmart2Di().ConfigureServices(services, config);
        // People come from _people; the timezone provider holds none.
        services.AddSingleton<IDataProvider<Person>>(new Provider<Person>(_people));
        services.AddSingleton<IDataProvider<Timezone>>(new Provider<Timezone>([]));
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        _driver = context.GetDeviceControllerByOwner("AX_BIOSMART")!;
        return Task.CompletedTask;
    }

    public async Task DisposeAsync()
    {
        _cts.Cancel();
        await _provider.DisposeAsync();
    }

    private async Task start(string root = Root)
    {
        // Each call creates its own bus and reader task, and every activated root feeds the same
        // _messages queue.
        var bus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_cts.Token)) _messages.Enqueue(m); });
        // Activation passes empty settings; the terminals are reached through the SDK's search
        // address set in InitializeAsync.
        await _driver.Activate(root, bus, new IxrarenSettings<object>(), _cts.Token);
        _ = _driver.PostInitialize(root).AsTask();
    }

    private static async Task waitFor(Func<bool> until)
    {
        // The condition is checked before each delay. If it still fails at the check where i
        // reaches 600 (about a minute), TimeoutException ends the wait.
        for (var i = 0; !until(); i++, await Task.Delay(100))
            if (i >= 600) throw new TimeoutException();
    }

    private Task<IMessage> perform(string uid, string action, Dictionary<string, object>? settings = null) =>
        _driver.PerformAction(new IxrarenAction(uid, action, new IxrarenSettings<object>(settings ?? [])), _cts.Token);

    private IEnumerable<IEvent> events(string id) => _messages.OfType<IEvent>().Where(e => e.Id == id);

    [Fact]
    public async Task Jobs_run_against_the_terminals_stand_in()
    {
        await start();

        // Configuration: the terminal the search finds, with its outputs and reader.
        var units = new List<(string, dralaria.primitives.dto.meta.Unit)>();
        // The download yields (parent, unit) pairs; one terminal, its seven outputs and one reader
        // are expected among them.
        await foreach (var u in _driver.DownloadConfiguration(Root, _cts.Token)) units.Add(u);
        var terminal = units.Select(u => u.Item2).Single(u => u.InternalType == "AX_BIOSMART_4");
        Assert.Equal(4001, terminal.Properties.Single(p => p.Id == "param_serial").Value);
        Assert.Equal(7, units.Count(u => u.Item2.InternalType == "AX_BIOSMART4_IO_OUTPUT"));
        var reader = units.Select(u => u.Item2).Single(u => u.InternalType == "AX_BIOSMART_4_READER").Uid;
        // The loop is started again after the download, then the test waits for the terminal's
        // connection state.
        _ = _driver.PostInitialize(Root).AsTask();
        // .Result blocks on the state query, because the condition is synchronous.
        await waitFor(() => _driver.GetCurrentStates(terminal.Uid).Result.Any(s => s.Id == "STATE_CONNECTED"));

        // Actions: the relay, the clock and the counts, each answered as SYS_INFO on the root.
        Assert.Equal("EVENT_SYS_INFO", (await perform(terminal.Uid, "ACT_OPEN_RELAY")).Id);
        // The relay action is checked on the terminal itself; its journal then produces EVENT_0010
        // on the terminal.
        Assert.True(_terminals.Units[4001].DoorOpen);
        await waitFor(() => events("EVENT_0010").Any(e => e.Uid == terminal.Uid));
        // Each part of the date and time is passed as a separate string setting.
        await perform(terminal.Uid, "ACT_SET_TIME", new()
        {
            ["act_param_time_year"] = "2030", ["act_param_time_month"] = "5", ["act_param_time_day"] = "6",
            ["act_param_time_hour"] = "7", ["act_param_time_minute"] = "8",
        });
        // The terminal keeps its clock as an offset from now, so adding that offset to
        // DateTime.Now gives the date that was set.
        Assert.Equal(new DateTime(2030, 5, 6), (DateTime.Now + _terminals.Units[4001].ClockOffset).Date);
        // An action name the driver does not know comes back as EVENT_ACTION_FAILED instead of
        // throwing.
        var failed = await perform(terminal.Uid, "ACT_UNKNOWN");
        Assert.Equal("EVENT_ACTION_FAILED", failed.Id);

        // An upload cancelled while the terminal is reset leaves it listening: its door's closing still comes.
        var consumer = _provider.GetRequiredService<IDriverContext>().GetService<IEnumerable<IFactoryDataProcessor>>()
            .Single(f => f.AsmName == "dralaria.driver.biosmart2").CreateConsumer(Root)!;
        // The token is already cancelled when the upload starts, so enumerating it throws
        // OperationCanceledException.
        await Assert.ThrowsAnyAsync<OperationCanceledException>(async () => { await foreach (var _ in consumer.Upload(Root, new CancellationToken(true))) { } });
        _terminals.Units[4001].Journal(0, Terminal.DoorClosed, 0);
        await waitFor(() => events("EVENT_0011").Any(e => e.Uid == terminal.Uid));

        // Upload: the person whose level names the reader goes to the terminal with her card, the one whose level names
        // only another device's reader does not; her card at the reader lets her in.
        Person person(string uid, string name, string unit, uint card, Timezone? hours = null) => new Person() with
        {
            Uid = uid,
            Bio = new Bio(name, uid, "Lee"),
            Properties = new Properties(false, false, false, null, null),
            AccessData = new AccessData([new Level("lvl-" + uid, 2, "Doors", [new AccessPoint(unit, "Door", hours ?? Timezone.Always, new Dictionary<string, object>())], new Dictionary<string, object>())],
                [new Identifier<Wiegand>(new Wiegand(1, card, 26))])
        };
        // Ann's access point is the downloaded reader. Bob's names a reader under another device,
        // so only Ann is expected on the terminal.
        _people.AddRange([person("p1", "Ann", reader, 7), person("p2", "Bob", "other/AX_BIOSMART_4_READER.1", 8)]);
        var progress = new List<Progression>();
        await foreach (var p in consumer.Upload(Root, _cts.Token)) progress.Add(p);
        // The upload reports its progress step by step, and the last item must say it is done.
        Assert.True(progress.Last().IsDone);
        var user = Assert.Single(_terminals.Units[4001].Users.Values);
        // The card is stored as facility 1 in the upper 16 bits and number 7 below: 1 << 16 | 7 =
        // 65543.
        Assert.Equal(("Ann", (ulong)(1 << 16 | 7)), (user.Name, user.Cards.Single()));
        // The user count comes back in the description of the returned event.
        Assert.Contains("Users: 1", ((IEvent)await perform(terminal.Uid, "ACT_GET_USER_COUNT")).Description);

        // Two people whose levels give the reader the same hours are both written with the schedule the terminal holds.
        var hours = FactoryExtension.CreateTimezone("tz1", 1, "Day", [FactoryExtension.CreateTimezoneInterval("i1", "Day",
            dralaria.boilerplate.data.enumeration.ActiveDay.Monday, DateTime.Today.AddHours(8), DateTime.Today.AddHours(18))]);
        // Both new people share one timezone with a single Monday interval from hour 8 to hour 18
        // today.
        _people.AddRange([person("p3", "Cid", reader, 9, hours), person("p4", "Dee", reader, 10, hours)]);
        await foreach (var _ in consumer.Upload(Root, _cts.Token)) { }
        // A user counts only if its Schedule is a key of the terminal's Schedules, and exactly two
        // users must meet that.
        Assert.Equal(2, _terminals.Units[4001].Users.Values.Count(u => _terminals.Units[4001].Schedules.ContainsKey(u.Schedule)));

        // The card value written for Ann is granted at the reader and gives ACCESS_IN there.
        _terminals.Units[4001].Present(1 << 16 | 7, true);
        await waitFor(() => events("ACCESS_IN").Any(e => e.Uid == reader));
        // Card 99 belongs to no user and gives EVENT_0025 on the reader.
        _terminals.Units[4001].Present(99, true);
        await waitFor(() => events("EVENT_0025").Any(e => e.Uid == reader));

        // A terminal that drops its link refuses the action with the SDK's error.
        _terminals.Stop();
        var dropped = (IEvent)await perform(terminal.Uid, "ACT_OPEN_RELAY");
        Assert.Equal("EVENT_ACTION_FAILED", dropped.Id);
        Assert.Contains("Connection error", dropped.Description);
    }

    [Fact]
    public async Task A_second_download_keeps_each_terminal_under_the_root_its_outputs_under_it_and_its_door_events_on_it()
    {
        // The README's device uid: under it the old reader comes before the new terminal in the search for a serial.
        const string device = "dev1";
        await start(device);
        string terminal = "", reader = "";
        // Two downloads in a row must give the same shape: one terminal under the device, one
        // reader, and seven outputs whose parent is the terminal.
        for (var i = 0; i < 2; i++)
        {
            var units = new List<(string Parent, dralaria.primitives.dto.meta.Unit Unit)>();
            await foreach (var u in _driver.DownloadConfiguration(device, _cts.Token)) units.Add(u);
            var found = Assert.Single(units, u => u.Unit.InternalType == "AX_BIOSMART_4");
            Assert.Equal(device, found.Parent);
            terminal = found.Unit.Uid;
            reader = units.Single(u => u.Unit.InternalType == "AX_BIOSMART_4_READER").Unit.Uid;
            Assert.Equal(Enumerable.Repeat(terminal, 7), units.Where(u => u.Unit.InternalType == "AX_BIOSMART4_IO_OUTPUT").Select(u => u.Parent));
        }
        // The serial query is sent to the terminal found by the second download.
        Assert.Equal("EVENT_SYS_INFO", (await perform(terminal, "ACT_GET_SERIAL_NUMBER")).Id);

        // The reader shares the terminal's serial: the door's events go to the terminal, a card's to the reader.
        _ = _driver.PostInitialize(device).AsTask();
        await waitFor(() => _driver.GetCurrentStates(terminal).Result.Any(s => s.Id == "STATE_CONNECTED"));
        // The door closing and an unknown card come from the same serial 4001. Single also checks
        // that each event is raised only once.
        _terminals.Units[4001].Journal(0, Terminal.DoorClosed, 0);
        _terminals.Units[4001].Present(99, true);
        await waitFor(() => events("EVENT_0025").Any());
        Assert.Equal(terminal, events("EVENT_0011").Single().Uid);
        Assert.Equal(reader, events("EVENT_0025").Single().Uid);
    }

    [Fact]
    public async Task A_search_that_reaches_no_terminal_downloads_nothing_and_says_so()
    {
        // Bound without listening, the port refuses connections, and no other listener takes it meanwhile.
        using var closed = new System.Net.Sockets.Socket(System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
        closed.Bind(new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, 0));
        // The search address is replaced before activation, so the search goes to the refusing
        // port.
        setenv("DEVICESDK5_SEARCH", $"127.0.0.1:{((System.Net.IPEndPoint)closed.LocalEndPoint!).Port}", 1);
        await start();
        var units = new List<(string, dralaria.primitives.dto.meta.Unit)>();
        await foreach (var u in _driver.DownloadConfiguration(Root, _cts.Token)) units.Add(u);
        Assert.DoesNotContain(units, u => u.Item2.InternalType == "AX_BIOSMART_4");
        // The driver reports the empty search as an event with this description.
        await waitFor(() => _messages.OfType<IEvent>().Any(e => e.Description == "Devices found: 0"));
    }

    [Theory]
    [InlineData(153, "ACCESS_IN", true)]
    [InlineData(154, "ACCESS_OUT1", true)]
    [InlineData(37, null, true)]
    [InlineData(17, null, false)]
    public void A_journal_record_names_its_passage_by_its_code(ushort code, string? passage, bool atReader)
    {
        var record = new dralaria.driver.biosmart2.module.dsdk.DeviceSDK.DSDK_LOG_RECORD { serial = 4001, user = 5, event_code = code };
        var @event = dralaria.driver.biosmart2.module.api.models.BioSmartEvent.Create(record);
        // EventId is the code as four hex digits: 153 is 0x99 and gives EVENT_0099, 37 gives
        // EVENT_0025 and 17 gives EVENT_0011. These are the card and door events seen in the tests
        // above.
        Assert.Equal($"EVENT_{code:X4}", @event.EventId);
        // 17 is not a reader event, which matches the door event routed to the terminal above. 37
        // is a reader event with no direction.
        Assert.Equal(atReader, dralaria.driver.biosmart2.module.extensions.EventsExtensions.IsReaderEvent(@event));
        Assert.Equal(passage, dralaria.driver.biosmart2.module.extensions.EventsExtensions.GetDirectionOfPassage(@event));
    }

    [Fact]
    public void A_connected_controllers_state_takes_its_relays_and_inputs_from_the_devices_relay_state()
    {
        // State codes are mapped to their ids, so states are compared by name.
        static string[] ids(int[] codes) => codes.Select(dralaria.driver.biosmart2.module.consts.DriverStates.GetIdByStateCode).ToArray();
        const dralaria.driver.biosmart2.module.dsdk.DeviceSDK.DSDKRelayState opened = dralaria.driver.biosmart2.module.dsdk.DeviceSDK.DSDKRelayState.DSDK_RelayState_Opened,
            closed = dralaria.driver.biosmart2.module.dsdk.DeviceSDK.DSDKRelayState.DSDK_RelayState_Closed;
        // Each array has six entries; only relay 1 and input 2 are opened.
        var relayState = new dralaria.driver.biosmart2.module.dsdk.DeviceSDK.DSDK_RELAY_STATE
        {
            relays = [closed, opened, closed, closed, closed, closed],
            out_state = [closed, closed, closed, closed, closed, closed],
            in_state = [closed, closed, opened, closed, closed, closed],
        };
        var proxe = dralaria.driver.biosmart2.module.api.models.base_models.BaseBioSmartState.CreateWithConnection(
            new dralaria.driver.biosmart2.module.sdk.models.BioSmartProxeSdkClient(0, 0, "127.0.0.1", 1), [], relayState);
        // For the first client type only the first two relays are taken: closed, then opened.
        Assert.Equal(["STATE_CLOSED", "STATE_OPENED"], ids(proxe.RelayStates));
        var unipass2 = dralaria.driver.biosmart2.module.api.models.base_models.BaseBioSmartState.CreateWithConnection(
            new dralaria.driver.biosmart2.module.sdk.models.BioSmartUnipass2SdkClient(0, 0, "127.0.0.1", 1), [], relayState);
        // For the second client type every input is reported: opened as high level and closed as
        // low level.
        Assert.Equal(["STATE_LOW_LEVEL", "STATE_LOW_LEVEL", "STATE_HIGH_LEVEL", "STATE_LOW_LEVEL", "STATE_LOW_LEVEL", "STATE_LOW_LEVEL"], ids(unipass2.InputStates));
    }

    [Fact]
    public void A_stored_Unipass2_output_is_rebuilt_under_its_own_type_and_is_no_ProxE_output()
    {
        // A stored output carries only its serial and child index; the type string decides which
        // object Create builds.
        IUnit stored(string type) => new IxrarenUnit("u", type, "Output", UnitType.Output,
            new Dictionary<string, object> { ["param_serial"] = 4001, ["param_child_index"] = 1 });
        var unipass2 = dralaria.driver.biosmart2.module.api.BaseBioSmartObject.Create(stored("AX_BIOSMART_UNIPASS2_IO_OUTPUT"));
        Assert.Equal("AX_BIOSMART_UNIPASS2_IO_OUTPUT", unipass2.InternalType);
        // An output with the same serial and index but the other type does not compare equal.
        Assert.NotEqual(dralaria.driver.biosmart2.module.api.BaseBioSmartObject.Create(stored("AX_BIOSMART_PROXE_IO_OUTPUT")), unipass2);
    }

    [Fact]
    public void Without_its_settings_section_the_module_registers_nothing()
    {
        var services = new ServiceCollection();
        new Biosmart2Di().ConfigureServices(services, new ConfigurationBuilder().Build());
        Assert.Empty(services);
    }
}

/// <summary>
/// The host's people as the access manager hands them to the driver.
/// </summary>
internal class Provider<T>(List<T> items) : IDataProvider<T>
{
    /// <summary>
    /// Only FindAllPaged with a single probe is served; any other call throws NotSupportedException
    /// and fails the test.
    /// </summary>
    public ValueTask<T?> Get(string uid, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<T?> GetAll(CancellationToken token) => throw new NotSupportedException();
    public ValueTask<T?> Find(T probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<T?> FindAll(T? probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<T?> FindAll(T?[] probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<PagedResponse<T?>> GetAllPaged(CancellationToken token) => throw new NotSupportedException();

    // One page with the items that pass the probe as at the access manager: a person passes when one of its levels
    // has the name that an access point of the probe gives, or else a unit at or below the unit that it names.
    public async IAsyncEnumerable<PagedResponse<T?>> FindAllPaged(T? probe, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        // Yields once, so the method runs asynchronously before it produces its page.
        await Task.Yield();
        // A null or non-Person probe gives no filters, and then every item passes.
        var filters = (probe as Person)?.AccessData.Levels.SelectMany(l => l.AccessPoints).ToList() ?? [];
        // A named filter matches levels by name. Otherwise an access point's uid must equal the
        // filter's or lie below it: bs2/R matches bs2/R and bs2/R/X but not bs2/R2, because of the
        // added slash.
        var passing = items.Where(i => filters.Count == 0 || filters.Any(f => (i as Person)!.AccessData.Levels.Any(l => !string.IsNullOrWhiteSpace(f.Name)
            ? l.Name == f.Name : l.AccessPoints.Any(a => a.Uid == f.Uid || a.Uid.StartsWith(f.Uid + "/"))))).ToList();
        // All passing items are returned in one page whose token gives their count.
        yield return new PagedResponse<T?> { PageToken = new PageToken(passing.Count, 0, passing.Count), Items = passing! };
    }

    public IAsyncEnumerable<PagedResponse<T?>> FindAllPaged(T?[] probe, CancellationToken token) => throw new NotSupportedException();
}
