/*
 * Builds the Beltano module through the same dependency-injection calls the host makes, activates
 * it against a local test server, and checks it from outside. The checks cover the tree it
 * downloads, server states and events on the data bus, actions, uploading and reading people,
 * importing schedules and recovering from bad settings. Each test gets a fresh server, provider
 * and driver from InitializeAsync, which waits until the root reports STATE_OK, and DisposeAsync
 * tears them down. A background loop copies published messages into _bus, which tests poll through
 * Until and Raised instead of awaiting them.
 */
using System.Collections.Concurrent;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.beltano.grpc.common;
using dralaria.driver.beltano.models;
using dralaria.driver.beltano.module.service;
using dralaria.lib.core.module.containers;
using dralaria.lib.draw;
using dralaria.lib.driver.service;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using ImageMagick;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.beltano.tests;

/// <summary>
/// Joins the module as the host does and drives it against the server stand-in on 127.0.0.1.
/// </summary>
public sealed class BeltanoDriverTests : IAsyncLifetime
{
    private const string Root = "beltano-1";
    /// <summary>
    /// Expects the login and password that Activate sends below. StartAsync(0) returns the port it
    /// listens on, which is kept in _port for the settings.
    /// </summary>
    private readonly BeltanoServerStandIn _server = new("admin", "secret");
    /// <summary>
    /// Written only by the background loop started in InitializeAsync. It is concurrent because
    /// that loop writes while test code reads it.
    /// </summary>
    private readonly ConcurrentQueue<IIxrarenModel> _bus = new();
    /// <summary>
    /// These lists back the Person and Timezone providers registered below, so a test that adds to
    /// them changes what the driver reads on its next upload.
    /// </summary>
    private readonly List<Person> _people = [];
    private readonly List<Timezone> _timezones = [];
    private ServiceProvider _provider = null!;
    private IDriverContext _context = null!;
    private IDeviceController _driver = null!;
    private int _port;

    public async Task InitializeAsync()
    {
        _port = await _server.StartAsync(0);
        // The data path is set before any service is built and points at a new directory, so each
        // test starts with empty stored data.
        Environment.SetEnvironmentVariable("NGP_IXRAREN_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        // Short reconnect and read timeouts keep the connection loop well inside the 15-second
        // polling limit of Until. Without the Enabled key the module registers nothing, as the
        // last test shows.
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.beltano:Enabled"] = "true",
            ["dralaria.driver.beltano:ReconnectDelayMs"] = "200",
            ["dralaria.driver.beltano:ReadEventTimeoutMs"] = "100",
            ["dralaria.driver.beltano:ReadStateTimeoutMs"] = "100",
            ["IxrarenChannel:ChannelCapacity"] = "10000"
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        // Core services and the driver and draw libraries are registered before BeltanoDi, and the
        // data providers after it.
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new DrawDi().ConfigureServices(services, config);
        new BeltanoDi().ConfigureServices(services, config);
        services.AddSingleton<IDataProvider<Person>>(new Provider<Person>(_people));
        services.AddSingleton<IDataProvider<Timezone>>(new Provider<Timezone>(_timezones));
        // Levels are served from a new empty list that no test fills.
        services.AddSingleton<IDataProvider<Level>>(new Provider<Level>([]));
        _provider = services.BuildServiceProvider();
        _context = _provider.GetRequiredService<IDriverContext>();
        _context.SetContextUID("test");
        _driver = _context.GetDeviceControllerByOwner("AX_BELTANO");
        var dataBus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        // This task is not awaited and keeps copying every message the driver publishes into _bus
        // while the test runs.
        _ = Task.Run(async () => { await foreach (var m in dataBus.ReadAll(default)) _bus.Enqueue(m); });
        // Activate gets the full connection settings. Later ApplySettings calls in the tests pass
        // only the keys they change.
        await _driver.Activate(Root, dataBus, Settings(("param_server_address", "127.0.0.1"), ("param_port", _port),
            ("param_login", "admin"), ("param_password", "secret")), default);
        // PostInitialize is started and left running without await. The connection counts as ready
        // only once the root's states include STATE_OK.
        _ = _driver.PostInitialize(Root).AsTask();
        await Until(() => States(Root), "STATE_OK");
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

    /// <summary>
    /// Polls up to 150 times at 100 ms, about 15 seconds, until the state's presence equals
    /// present. It then asserts once more, so a timeout fails the test instead of returning
    /// quietly.
    /// </summary>
    private static async Task Until(Func<Task<string[]>> states, string state, bool present = true)
    {
        for (var i = 0; i < 150 && (await states()).Contains(state) != present; i++)
            await Task.Delay(100);
        Assert.Equal(present, (await states()).Contains(state));
    }

    /// <summary>
    /// Uses the same 15-second polling for any condition over _bus or the server, and ends in an
    /// assertion.
    /// </summary>
    private static async Task Until(Func<bool> done)
    {
        for (var i = 0; i < 150 && !done(); i++)
            await Task.Delay(100);
        Assert.True(done());
    }

    /// <summary>
    /// Searches every message received so far, not only new ones, so tests that look for a repeated
    /// id clear _bus first. A null description matches any description.
    /// </summary>
    private bool Raised(string id, string uid, string? description = null) =>
        _bus.Any(m => m is IEvent e && e.Id == id && e.Uid == uid && (description is null || e.Description == description));

    /// <summary>
    /// Downloads the server's configuration as the host does (the connection starts again after it)
    /// and returns the units' uids by name.
    /// </summary>
    private async Task<Dictionary<string, string>> Download()
    {
        // The download stream is consumed fully before PostInitialize restarts the connection. The
        // root must report STATE_OK again before units are looked up.
        await _driver.DownloadConfiguration(Root, default).ToListAsync();
        _ = _driver.PostInitialize(Root).AsTask();
        await Until(() => States(Root), "STATE_OK");
        var units = new Dictionary<string, string>();
        // GetElement with a predicate gives null when no unit matches, so the ! turns a missing
        // unit into a NullReferenceException in the test.
        foreach (var name in new[] { "Door 1", "Door 2", "Turnstile 1", "Controller 1", "Converter 1", "Face terminal" })
            units[name] = (await _driver.GetElement(u => u.Name == name))!.Uid;
        return units;
    }

    /// <summary>
    /// Actions carry empty settings. Tests cast the returned message to IEvent to read its id.
    /// </summary>
    private Task<IMessage> Act(string uid, string id) => _driver.PerformAction(new IxrarenAction(uid, id, Settings()), default);

    [Fact]
    public async Task Host_lists_the_unit_types_and_the_device_description()
    {
        Assert.Equal("AX_BELTANO_NET", Assert.Single(await _driver.GetElementFactories(Root)).InternalType);
        Assert.Contains("param_server_address", (await _driver.GetElement(Root))!.Properties.Select(p => p.Id));
    }

    [Fact]
    public async Task Download_builds_the_server_tree_and_a_second_one_keeps_its_units()
    {
        var units = await Download();
        // A uid is a slash-separated path of TYPE.index segments from the root, so the door's
        // place in the server tree is part of its uid.
        Assert.EndsWith("/AX_BELTANO_LAN_CONVERTERS_GROUP.2/AX_BELTANO_LAN_CONVERTER.0/AX_BELTANO_CAN_CONTROLLER.0/AX_BELTANO_DOOR.0", units["Door 1"]);
        var controller = (await _driver.GetElement(units["Controller 1"]))!.Properties.ToDictionary(p => p.Id, p => p.Value?.ToString());
        Assert.Equal(("12:34:56", "1"), (controller["param_sid"], controller["param_bus_address"]));
        var converter = (await _driver.GetElement(units["Converter 1"]))!.Properties.ToDictionary(p => p.Id, p => p.Value?.ToString());
        Assert.Equal(("00:11:22:33:44:55", "3.7"), (converter["param_mac"], converter["param_version"]));
        // Server objects of an unknown driver type must be left out of the tree and not added as
        // unresolved units.
        Assert.Null(await _driver.GetElement(u => u.InternalType == "AX_BELTANO_UNRESOLVED"));
        // A second download must map every name to the same uid, compared as whole dictionaries.
        Assert.Equal(units, await Download());
    }

    [Fact]
    public async Task Server_states_and_events_reach_the_module_stream()
    {
        var units = await Download();
        await Until(() => States(units["Door 1"]), "STATE_CLOSED");
        // The last argument is the log subtype the server reports. The door's state must follow,
        // and so must a SYS_INFO event worded as name, property and value.
        _server.SetState("Door 1", "OpenState", "Opened", LogMsgSubType.DeviceStateChanged);
        await Until(() => States(units["Door 1"]), "STATE_OPENED");
        await Until(() => Raised("SYS_INFO", units["Door 1"], "Door 1, OpenState: Opened"));
        _server.SetState("Controller 1", "Tamper", "Alert", LogMsgSubType.ControllerTamperAlarm);
        await Until(() => States(units["Controller 1"]), "STATE_TAMPER_ALARM");
        // A pass in the direction that gives ACCESS_OUT1 below, with key 99 which no person holds,
        // is still reported as SYS_INFO naming the key.
        _server.Pass("Door 2", false, 99);
        await Until(() => Raised("SYS_INFO", units["Door 2"], "Door 2, Key 99"));
    }

    [Fact]
    public async Task Actions_are_performed_on_the_server_and_their_states_read_back()
    {
        var units = await Download();
        // COMMAND_SENDED is the event for a command the server accepted. The test then reads the
        // server's own property to confirm it took effect.
        Assert.Equal("COMMAND_SENDED", ((IEvent)await Act(units["Door 1"], "ACT_BLOCK")).Id);
        Assert.Equal("True", _server.State("Door 1", "IsBlocked"));
        await Act(units["Door 1"], "ACT_ARMGUARD");
        // ACT_UPDATE_STATE rereads the door, so the blocked and armed states can be asserted right
        // away without polling.
        await Act(units["Door 1"], "ACT_UPDATE_STATE");
        Assert.Contains("STATE_BLOCKED", await States(units["Door 1"]));
        Assert.Contains("STATE_ARMED", await States(units["Door 1"]));
        await Act(units["Controller 1"], "ACT_SYNCHRONIZE_TIME");
        Assert.NotNull(_server.State("Controller 1", "Time"));
        await Act(units["Face terminal"], "ACT_RESTART_BIOMETRIC_DEVICE");
        Assert.NotNull(_server.State("Face terminal", "Restarted"));
        // Both refused actions come back as an ERROR event, not as an exception.
        Assert.Equal("ERROR", ((IEvent)await Act(units["Door 1"], "ACT_REBOOT_CONTROLLER")).Id);
        Assert.Equal("ERROR", ((IEvent)await Act(units["Turnstile 1"], "ACT_OPEN")).Id);
    }

    [Fact]
    public async Task Upload_writes_dated_people_schedules_and_levels_and_a_pass_names_the_person()
    {
        var units = await Download();
        var day = new Timezone("tz1", 1, "Day", [new TimezoneInterval("i1", "Day", dralaria.boilerplate.data.enumeration.ActiveDay.Monday,
            new DateTime(1, 1, 1, 8, 0, 0), new DateTime(1, 1, 1, 18, 0, 0))], [], new Dictionary<string, object>());
        _timezones.Add(day);
        var level = new Level("l1", 1, "Office", [new AccessPoint(units["Door 1"], "Door 1", day, new Dictionary<string, object>())], new Dictionary<string, object>());
        using var image = new MagickImage(MagickColors.Red, 8, 8) { Format = MagickFormat.Png };
        // The access manager's client hands the dates on in local time.
        var (begin, expired) = (new DateTime(2030, 1, 2, 8, 0, 0, DateTimeKind.Local), new DateTime(2031, 1, 2, 8, 0, 0, DateTimeKind.Local));
        // Ann has a level on Door 1, a Wiegand card, a photo and a dated validity. Bob has only a
        // card and default properties, so upload must also work without levels or dates.
        _people.Add(new Person() with
        {
            Uid = "p1", Bio = new Bio("Ann", "Lee", "M"), Properties = new Properties(false, false, false, begin, expired),
            AccessData = new AccessData([level], [new Identifier<Wiegand>(new Wiegand(12, 345, 26)),
                new Identifier<Picture>(new Picture("png", new BeltanoPhoto(image.ToByteArray())))])
        });
        _people.Add(new Person() with
        {
            Uid = "p2", Bio = new Bio("Bob", "Ray", "K"), Properties = new Properties(),
            AccessData = new AccessData([], [new Identifier<Wiegand>(new Wiegand(12, 346, 26))])
        });
        // The consumer comes from the data processor whose assembly name matches the driver's.
        // Upload yields progress items, and the last one must report IsDone.
        var consumer = _context.GetService<IEnumerable<IFactoryDataProcessor>>().Single(f => f.AsmName == _driver.AsmName).CreateConsumer(Root);
        Assert.True((await consumer.Upload(Root, default).ToListAsync()).Last().IsDone);

        var employee = _server.Employees.Values.Single(e => e.Data.FirstName.Val == "Ann");
        Assert.Equal("Lee", employee.Data.LastName.Val);
        var key = Assert.Single(employee.Keys);
        // The key number packs the facility above the card: 12 << 16 | 345 = 786432 + 345 =
        // 786777. The local begin and end dates must reach the server as UTC.
        Assert.Equal((12L << 16 | 345, begin.ToUniversalTime(), expired.ToUniversalTime()), (key.KeyNumber, key.StartDate.Date.ToDateTime(), key.EndDate.Date.ToDateTime()));
        Assert.Equal(12L << 16 | 346, Assert.Single(_server.Employees.Values.Single(e => e.Data.FirstName.Val == "Bob").Keys).KeyNumber);
        Assert.NotEmpty(employee.Photos[1]);
        Assert.Equal(3, _server.DaySchedules);
        // The level's single access point must name the server object of Door 1 by the server's
        // own id.
        var point = Assert.Single(Assert.Single(_server.Levels).Points.Values);
        Assert.Equal(_server.Find("Door 1").Id, point.Driver);

        // Passing Ann's packed key in the true direction must give ACCESS_IN on Door 1 with
        // person_uid p1. The false direction must give ACCESS_OUT1.
        _server.Pass("Door 1", true, 12L << 16 | 345);
        await Until(() => _bus.Any(m => m is IEvent { Id: "ACCESS_IN" } e && e.Uid == units["Door 1"] && e.Settings.Get<string>("person_uid") == "p1"));
        _server.Pass("Door 1", false, 12L << 16 | 345);
        await Until(() => _bus.Any(m => m is IEvent { Id: "ACCESS_OUT1" } e && e.Uid == units["Door 1"] && e.Settings.Get<string>("person_uid") == "p1"));
        // Reads people back through the paged provider and flattens every page. The packed key
        // must split again into facility 12 and card 345.
        var read = await _context.GetService<IEnumerable<IFactoryDataProcessor>>().Single(f => f.AsmName == _driver.AsmName)
            .CreateDataProvider<Person>(Root).GetAllPaged(default).SelectMany(p => p.Items.ToAsyncEnumerable()).ToListAsync();
        Assert.Equal((12u, 345u), read.Single(p => p!.Bio.Name == "Ann")!.AccessData.Identifiers.OfType<Identifier<Wiegand>>().Select(w => (w.Id.Facility, w.Id.Card)).Single());
    }

    [Fact]
    public async Task Import_reads_each_week_schedule_of_the_server_as_a_timezone_of_its_days_and_hours()
    {
        // One schedule is active on Monday and Friday with a midday gap, and the other only on
        // Sunday. Each must import as one timezone.
        _server.AddWeekSchedule([DayOfWeek.Monday, DayOfWeek.Friday], (new(8, 0), new(12, 0)), (new(13, 0), new(17, 30)));
        _server.AddWeekSchedule([DayOfWeek.Sunday], (new(10, 0), new(14, 0)));
        var timezones = await _context.GetService<IEnumerable<IFactoryDataProcessor>>().Single(f => f.AsmName == _driver.AsmName)
            .CreateDataProvider<Timezone>(Root)!.GetAll(default).ToListAsync();
        // Each interval covers a single day. Days are listed Monday before Friday and periods in
        // time order, so two days with two periods give four intervals.
        Assert.Equal([
            ["Monday 08:00-12:00", "Monday 13:00-17:30", "Friday 08:00-12:00", "Friday 13:00-17:30"],
            ["Sunday 10:00-14:00"]
        ], timezones.Select(t => t!.Intervals.Select(i => $"{i.Days} {i.Begin:HH:mm}-{i.End:HH:mm}").ToArray()).ToArray());
    }

    [Fact]
    public async Task Harmless_mistakes_leave_the_server_disconnected_until_mended()
    {
        // The mistakes are a wrong password, port 1 and an empty address. Each is applied alone
        // over working settings and then undone.
        foreach (var mistake in new[] { ("param_password", (object)"wrong"), ("param_port", 1), ("param_server_address", "") })
        {
            // Cleared so Raised sees only the error caused by this mistake.
            _bus.Clear();
            await _driver.ApplySettings(Root, Settings(mistake), default);
            await Until(() => States(Root), "STATE_DISCONNECTED");
            await Until(() => Raised("ERROR", Root, "No connection to the server"));
            // All three keys are restored, not just the changed one. The next mistake starts only
            // after the root is back at STATE_OK.
            await _driver.ApplySettings(Root, Settings(("param_password", "secret"), ("param_port", _port), ("param_server_address", "127.0.0.1")), default);
            await Until(() => States(Root), "STATE_OK");
        }
    }

    [Fact]
    public async Task Login_and_password_outside_ascii_reach_the_server_as_typed()
    {
        // A second server with non-ASCII credentials. The driver is pointed at its port, so the
        // server from InitializeAsync sits idle here.
        var server = new BeltanoServerStandIn("оператор", "пароль");
        var port = await server.StartAsync(0);
        try
        {
            // A login and password of question marks, the same length as the real ones, must leave
            // the root disconnected. Only the exact text connects.
            await _driver.ApplySettings(Root, Settings(("param_port", port), ("param_login", "????????"), ("param_password", "??????")), default);
            await Until(() => States(Root), "STATE_DISCONNECTED");
            await _driver.ApplySettings(Root, Settings(("param_login", "оператор"), ("param_password", "пароль")), default);
            await Until(() => States(Root), "STATE_OK");
        }
        finally
        {
            // Stopped in finally so a failed assertion does not leave it listening.
            await server.StopAsync();
        }
    }

    [Fact]
    public void Module_registers_nothing_without_its_settings_section()
    {
        var services = new ServiceCollection();
        new BeltanoDi().ConfigureServices(services, new ConfigurationBuilder().Build());
        // Without the Enabled key in the configuration, BeltanoDi adds no services at all.
        Assert.Empty(services);
    }
}

/// <summary>
/// The host's people, timezones and levels as the access manager hands them to the driver.
/// </summary>
internal class Provider<T>(List<T> items) : IDataProvider<T>
{
    /// <summary>
    /// Every member except GetAllPaged throws NotSupportedException, so these lists can be read
    /// only page by page.
    /// </summary>
    public ValueTask<T?> Get(string uid, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<T?> GetAll(CancellationToken token) => throw new NotSupportedException();
    public ValueTask<T?> Find(T probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<T?> FindAll(T? probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<T?> FindAll(T?[] probe, CancellationToken token) => throw new NotSupportedException();
    /// <summary>
    /// Yields a single page holding all items. Task.Yield makes the iterator asynchronous before
    /// that page, and ToList copies the list so later additions do not change a page already
    /// produced.
    /// </summary>
    public async IAsyncEnumerable<PagedResponse<T?>> GetAllPaged([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        await Task.Yield();
        yield return new PagedResponse<T?>(new PageToken(items.Count, 0, items.Count), items.ToList()!);
    }
    public IAsyncEnumerable<PagedResponse<T?>> FindAllPaged(T? probe, CancellationToken token) => throw new NotSupportedException();
    public IAsyncEnumerable<PagedResponse<T?>> FindAllPaged(T?[] probe, CancellationToken token) => throw new NotSupportedException();
}
