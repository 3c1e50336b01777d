/*
 * Joins the Perco module with the core and lib driver services, then activates its root unit
 * against a PercoS30 controller served on loopback. InitializeAsync starts the controller on a
 * free port, activates the root, starts PostInitialize and waits for CONNECTED, so every test
 * begins on a live connection. Tests act through IDeviceController and observe two things: polled
 * states, and events that a background reader copies from the data bus into _bus. People the
 * driver uploads or verifies come from _people through Provider<Person>, so a test adds people
 * just before the step that reads them.
 */
using System.Collections.Concurrent;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.perco.module;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using dralaria.standin.perco;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace dralaria.driver.perco.tests;

/// <summary>
/// Joins the module as the host does and drives it against the controller stand-in on 127.0.0.1.
/// </summary>
public sealed class PercoDriverTests : IAsyncLifetime
{
    /// <summary>
    /// Unit uids are paths of parent uid, internal type and index. Entry and Exit are readers 0 and
    /// 1 of executor 0.
    /// </summary>
    private const string Root = "perco-1", Password = "secret";
    private const string Exec0 = Root + "/DRALARIA_PERCO_EXEC.0";
    private const string Entry = Exec0 + "/DRALARIA_PERCO_READER.0", Exit = Exec0 + "/DRALARIA_PERCO_READER.1";
    private readonly PercoS30 _controller = new(Password);
    /// <summary>
    /// A concurrent queue is needed because the bus reader enqueues from another task while tests
    /// scan it.
    /// </summary>
    private readonly ConcurrentQueue<IIxrarenModel> _bus = new();
    /// <summary>
    /// The same list instance is handed to Provider&lt;Person&gt;, so people added by a test are
    /// seen on the next enumeration.
    /// </summary>
    private readonly List<Person> _people = [];
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;
    private int _port;

    public async Task InitializeAsync()
    {
        // Port 0 lets the controller pick a free port, which it returns and which is later passed
        // to the driver as "port".
        _port = await _controller.StartAsync(0);
        // Every test instance gets its own empty data folder, so stored driver state such as the
        // last journal id never carries over between tests.
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.perco:Enabled"] = "true",
            // The download takes the controller's answers for this long after each request; a busy machine answers later.
            ["dralaria.driver.perco:UnitDownloadTimeout"] = "3000",
            ["IxrarenChannel:ChannelCapacity"] = "10000"
        }).Build();
        // The host's log providers; the module's own web endpoint logs through one.
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config)
            .AddSingleton<ILoggerProvider>(NullLoggerProvider.Instance);
        services.ConfigureCoreDralariaServices(config);
        // AutoMapper scans the Perco module's assembly for its mapping profiles.
        services.AddAutoMapper(_ => { }, typeof(PercoDi).Assembly);
        new LibDriverDi().ConfigureServices(services, config);
        new PercoDi().ConfigureServices(services, config);
        // Only the person and timezone providers are registered; no timezones are supplied.
        services.AddSingleton<IDataProvider<Person>>(new Provider<Person>(_people));
        services.AddSingleton<IDataProvider<Timezone>>(new Provider<Timezone>([]));
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        _driver = context.GetDeviceControllerByOwner("DRALARIA_PERCO");
        var dataBus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        // The reader runs for the whole test and is never awaited; it copies every bus message
        // into _bus.
        _ = Task.Run(async () => { await foreach (var m in dataBus.ReadAll(default)) _bus.Enqueue(m); });
        await _driver.Activate(Root, dataBus, Settings(("address", "127.0.0.1"), ("port", _port), ("password", Password)), default);
        // PostInitialize is started without being awaited, and readiness is judged by the
        // CONNECTED state instead.
        _ = _driver.PostInitialize(Root).AsTask();
        await Until(Root, "CONNECTED");
    }

    public async Task DisposeAsync()
    {
        // The driver is disposed first, then the provider, and the controller is stopped last.
        _driver.Dispose();
        await _provider.DisposeAsync();
        await _controller.StopAsync();
    }

    /// <summary>
    /// Pairs become a dictionary, so a key repeated in one call makes ToDictionary throw.
    /// </summary>
    private static ISettings Settings(params (string Key, object Value)[] values) =>
        values.ToDictionary(v => v.Key, v => v.Value).CreateSettings();

    private async Task<string[]> States(string uid) =>
        (await _driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray();

    /// <summary>
    /// Waits for the condition, at most 30 seconds for a loaded machine.
    /// </summary>
    private static async Task Eventually(Func<Task<bool>> condition)
    {
        // Tries at most 300 times with 100 ms between tries, about 30 seconds. The final assert
        // evaluates the condition once more so that a timeout fails the test.
        for (var i = 0; i < 300 && !await condition(); i++)
            await Task.Delay(100);
        Assert.True(await condition());
    }

    /// <summary>
    /// With present false it waits for the state to disappear instead.
    /// </summary>
    private Task Until(string uid, string state, bool present = true) =>
        Eventually(async () => (await States(uid)).Contains(state) == present);

    /// <summary>
    /// Scans everything the bus has delivered so far, so events raised earlier in the same test
    /// also count.
    /// </summary>
    private IEvent[] Raised(string uid, string id) =>
        _bus.OfType<IEvent>().Where(e => e.Uid == uid && e.Id == id).ToArray();

    private Task Seen(string uid, string id, int count = 1) =>
        Eventually(() => Task.FromResult(Raised(uid, id).Length >= count));

    /// <summary>
    /// Returns the internal type of every unit in the order the download yields them.
    /// </summary>
    private async Task<List<string>> Download() =>
        await _driver.DownloadConfiguration(Root, default).Select(x => x.Item2.InternalType).ToListAsync();

    private Task<IMessage> Act(string uid, string id, params (string, object)[] settings) =>
        _driver.PerformAction(new IxrarenAction(uid, id, Settings(settings)), default);

    /// <summary>
    /// A person as the access manager hands it: a Mifare 4 card, block 4.
    /// </summary>
    private static Person Holder(int serial, string card) => new Person() with
    {
        Uid = $"person-{serial}",
        SerialId = serial,
        Bio = new Bio("Ann", $"Holder{serial}", "B"),
        AccessData = new AccessData([Level.Everywhere], [new Identifier<SmartCard>(new SmartCard(4, card, "", ""))])
    };

    [Fact]
    public async Task Host_lists_the_unit_types_and_the_device_description()
    {
        // The element factories name the unit types the host can create under the root, and the
        // root element exposes a "port" property.
        var factories = (await _driver.GetElementFactories(Root)).Select(x => x.InternalType).ToArray();
        Assert.Contains("DRALARIA_PERCO_EXEC", factories);
        Assert.Contains("DRALARIA_PERCO_PADS_OUTPUTS", factories);
        Assert.Contains("port", (await _driver.GetElement(Root))!.Properties.Select(p => p.Id));
    }

    [Fact]
    public async Task Download_builds_executors_with_their_readers_and_the_pads()
    {
        var types = await Download();
        // These counts follow from the layout the controller reports: 2 executors, 4 readers with
        // 4 reader objects, 2 pad inputs, 2 pad outputs and 1 system input.
        Assert.Equal(2, types.Count(t => t == "DRALARIA_PERCO_EXEC"));
        Assert.Equal(4, types.Count(t => t == "DRALARIA_PERCO_READER"));
        Assert.Equal(4, types.Count(t => t == "DRALARIA_PERCO_READER_OBJ"));
        Assert.Equal(2, types.Count(t => t == "DRALARIA_PERCO_PAD_INPUT"));
        Assert.Equal(2, types.Count(t => t == "DRALARIA_PERCO_PAD_OUTPUT"));
        Assert.Equal(1, types.Count(t => t == "DRALARIA_PERCO_PAD_SYS_INPUT"));
        var root = (await _driver.GetElement(Root))!;
        // The root's "mac" property is filled from the controller during the download.
        Assert.Equal(PercoS30.Mac, root.Properties.Single(p => p.Id == "mac").Value.ToString());
        // The Exit reader reaches CONTROL only after the driver's polling has read its state.
        await Until(Exit, "CONTROL");
    }

    [Fact]
    public async Task Controller_states_and_journal_events_reach_the_bus()
    {
        await Download();
        // Input 0 in pads input group 2.
        var input = Root + "/DRALARIA_PERCO_PADS_INPUTS.2/DRALARIA_PERCO_PAD_INPUT.0";
        await Until(input, "NORM");
        // Force(0, 1, true) acts on executor 0, reader 1, which is the Exit unit. That unit both
        // moves to BREAK and raises a FORCED journal event.
        _controller.Force(0, 1, true);
        await Until(Exit, "BREAK");
        await Seen(Exit, "FORCED");
        // Setting input 0 to 1 both changes the state to ACTIVE and raises an ACTIVE event.
        _controller.SetInput(0, 1);
        await Until(input, "ACTIVE");
        await Seen(input, "ACTIVE");
        // Opening the cover shows as CRACKED on the root unit.
        _controller.SetCover(true);
        await Until(Root, "CRACKED");
    }

    [Fact]
    public async Task Reader_executor_and_output_commands_change_the_controller()
    {
        await Download();
        // A successful command returns a CMND_EXECUTE_SUCCESS event. OPEN_ONCE with time 30 then
        // shows as the UNLOCK state and an UNLOCK_IN event.
        Assert.Equal("CMND_EXECUTE_SUCCESS", ((IEvent)await Act(Entry, "OPEN_ONCE", ("time", 30))).Id);
        await Until(Entry, "UNLOCK");
        await Seen(Entry, "UNLOCK_IN");
        await Act(Entry, "CLOSE");
        await Until(Entry, "LOCK");
        await Act(Exit, "TO_OPEN_MODE");
        await Until(Exit, "OPEN");
        await Act(Exec0, "RAISE_ALARM");
        await Until(Exec0, "ALARM");
        await Act(Exec0, "HANDLE_ALARM");
        await Until(Exec0, "NORM");
        // Output 1 in pads output group 3; ACTIVATE and NORMALIZE toggle it between ACTIVE and
        // NORM.
        var output = Root + "/DRALARIA_PERCO_PADS_OUTPUTS.3/DRALARIA_PERCO_PAD_OUTPUT.1";
        await Act(output, "ACTIVATE");
        await Until(output, "ACTIVE");
        await Act(output, "NORMALIZE");
        await Until(output, "NORM");
    }

    [Fact]
    public async Task A_command_the_controller_refuses_throws()
    {
        await Download();
        // Activating an input is refused by the controller, and the refusal reaches the caller as
        // a CoreException.
        await Assert.ThrowsAsync<CoreException>(() => Act(Root + "/DRALARIA_PERCO_PADS_INPUTS.2/DRALARIA_PERCO_PAD_INPUT.0", "ACTIVATE"));
    }

    [Fact]
    public async Task Controller_commands_set_the_time_and_count_the_users()
    {
        await Act(Root, "SYNCHRO_TIME");
        // SYNCHRO_TIME leaves a "systime" record on the controller.
        Assert.NotNull(_controller.Stored("systime"));
        await Act(Root, "GET_USER_COUNT");
        await Seen(Root, "SYS_INFO");
        // The user count arrives as a SYS_INFO event; it is 0 because nothing has been uploaded
        // yet.
        Assert.Contains(Raised(Root, "SYS_INFO"), e => e.Description == "Users in the controller: 0");
    }

    [Fact]
    public async Task A_wrong_password_is_reported_and_the_right_one_reconnects()
    {
        // Settings applied with only a password change the connection; a wrong one shows as
        // DISCONNECTED plus a SYS_INFO "wrong password" event.
        await _driver.ApplySettings(Root, Settings(("password", "wrong")), default);
        await Until(Root, "DISCONNECTED");
        await Eventually(() => Task.FromResult(Raised(Root, "SYS_INFO").Any(e => e.Description == "wrong password")));
        await _driver.ApplySettings(Root, Settings(("password", Password)), default);
        await Until(Root, "CONNECTED");
    }

    [Fact]
    public async Task Journal_events_are_not_delivered_again_after_a_reconnect()
    {
        await Download();
        _controller.Force(0, 0, true);
        await Seen(Entry, "FORCED");
        // The id of the last journal event read is stored once its batch is done.
        var repository = _provider.GetRequiredService<dralaria.driver.perco.module.services.repository.IPercoRepository>();
        // JournalCount is the number of journal records so far. The loop waits up to 60 seconds
        // (600 tries of 100 ms) until the repository holds a device whose LastId has reached it.
        var last = _controller.JournalCount;
        for (var i = 0; i < 600 && await repository.GetDevice(d => d.LastId >= last, default) is null; i++)
            await Task.Delay(100);
        // Port 1 drops the connection; restoring the real port reconnects.
        await _driver.ApplySettings(Root, Settings(("port", 1)), default);
        await Until(Root, "DISCONNECTED");
        await _driver.ApplySettings(Root, Settings(("port", _port)), default);
        await Until(Root, "CONNECTED");
        _controller.Force(0, 1, true);
        await Seen(Exit, "FORCED");
        // After the reconnect only the new FORCED on Exit arrives; the earlier Entry event is not
        // replayed, so exactly one remains.
        Assert.Single(Raised(Entry, "FORCED"));
    }

    [Fact]
    public async Task Upload_configuration_sends_every_reader_and_the_verification_rules()
    {
        await Download();
        // verification_settings is a nested settings object; here only the Entry reader gets
        // is_verify.
        await _driver.ApplySettings(Entry, Settings(("verification_settings", Settings(("is_verify", true)))), default);
        var progress = await _driver.UploadConfiguration(Root, default).ToListAsync();
        Assert.All(progress, p => Assert.Null(p.Error));
        // The last progress report of a complete upload is 100 percent.
        Assert.Equal(100, progress[^1].Percent);
        // Stored returns the controller's record as a JSON node. The Entry reader's "exdev_dir 0
        // 0" record has verify mode "software".
        Assert.Equal("software", _controller.Stored("exdev_dir 0 0")!["verify"]![0]![0]!.ToString());
        Assert.NotNull(_controller.Stored("exdev_dir 1 1"));
        // Only Entry was set to verify, so exactly one verify_acl rule is written, for exdev 0,
        // dir 0.
        var rule = Assert.Single(_controller.Stored("verify_acl")!.AsArray());
        Assert.Equal((0, 0), ((int)rule!["exdev"]!, (int)rule["dir"]!));
    }

    [Fact]
    public async Task Upload_data_writes_the_people_with_their_cards_and_rights()
    {
        await Download();
        _people.Add(Holder(7, "1234"));
        _people.Add(Holder(8, "5678") with { AccessData = new AccessData([], []) });
        _people.Add(Holder(9, "9012") with { Properties = new Properties(true, false, false, null, null) });
        // The module registers exactly one IFactoryDataProcessor; its consumer for the root
        // uploads the people.
        var consumer = _provider.GetRequiredService<IEnumerable<IFactoryDataProcessor>>().Single().CreateConsumer(Root);
        var progress = await consumer.Upload(default).ToListAsync();
        Assert.Equal(100, progress[^1].Percentage);
        // Person 8 has no levels and no identifiers and is not written, so only users "7" and "9"
        // reach the controller.
        Assert.Equal(["7", "9"], _controller.Users.Keys.Order());
        Assert.Equal("7", _controller.Cards["1234"]);
        // PresentCard(1, 1, …) presents a card at executor 1, reader 1; a granted card raises
        // ACCESS_IN on that reader.
        Assert.True(await _controller.PresentCard(1, 1, "1234"));
        await Seen(Root + "/DRALARIA_PERCO_EXEC.1/DRALARIA_PERCO_READER.1", "ACCESS_IN");
        // Card "5678" belongs to person 8, who was never written, so access is refused.
        Assert.False(await _controller.PresentCard(1, 1, "5678"));
        // A blocked person's right is written locked, and a locked right opens no door.
        Assert.False(await _controller.PresentCard(1, 1, "9012"));
    }

    [Fact]
    public async Task Verification_requests_are_answered_by_the_access_managers_people()
    {
        await Download();
        // The driver listens for verification requests once its session's streams run; a reader's
        // polled state shows they do, and a request sent before reaches no one.
        await Until(Entry, "CONTROL");
        // People are added after the session is running; the driver answers from whatever the
        // provider holds when asked.
        _people.Add(Holder(9, "4321"));
        _people.Add(Holder(10, "8765") with { Properties = new Properties(true, false, false, null, null) });
        await _driver.ApplySettings(Entry, Settings(("verification_settings", Settings(("is_verify", true)))), default);
        await _driver.UploadConfiguration(Root, default).ToListAsync();
        // With verification uploaded for Entry, the driver decides each card: "4321" is granted,
        // blocked person 10's "8765" is refused, and the unknown "9999" is refused with an
        // ACCESS_DENIED event.
        Assert.True(await _controller.PresentCard(0, 0, "4321"));
        Assert.False(await _controller.PresentCard(0, 0, "8765"));
        Assert.False(await _controller.PresentCard(0, 0, "9999"));
        await Seen(Entry, "ACCESS_DENIED");
    }
}

/// <summary>
/// The host's people and timezones as the access manager hands them to the driver.
/// </summary>
internal class Provider<T>(List<T> items) : IDataProvider<T>
{
    public ValueTask<T?> Get(string uid, CancellationToken token) => throw new NotSupportedException();
    public async IAsyncEnumerable<T?> GetAll([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        // Enumerates a copy so a test can add people while an upload is reading. Task.Yield makes
        // each item arrive asynchronously.
        foreach (var item in items.ToList()) { await Task.Yield(); yield return item; }
    }
    /// <summary>
    /// Find always answers with no match.
    /// </summary>
    public ValueTask<T?> Find(T probe, CancellationToken token) => ValueTask.FromResult<T?>(default);
    public IAsyncEnumerable<T?> FindAll(T? probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<T?> FindAll(T?[] probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<PagedResponse<T?>> GetAllPaged(CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<PagedResponse<T?>> FindAllPaged(T? probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<PagedResponse<T?>> FindAllPaged(T?[] probe, CancellationToken token) => throw new NotSupportedException();
}
