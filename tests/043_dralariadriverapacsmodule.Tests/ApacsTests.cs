/*
 * Runs the module as the host wires it, against an in-process server on a free loopback port. It
 * checks the unit tree, states, actions, broker notifications and reconnection, and the static
 * type, state and action tables. Each test gets its own server, provider and activated root from
 * InitializeAsync, which starts the driver's lifecycle without awaiting it; tests then poll the
 * states and the collected bus messages every 100 ms for up to about 60 s. Most tests call Connect
 * first, which downloads the tree and reconnects so the new units receive states. The configured
 * events map renames one server event, so renamed and original event ids both appear on the
 * stream.
 */
using System.Collections.Concurrent;
using dralaria.boilerplate.data.model;
using dralaria.driver.apacs.module.consts;
using dralaria.driver.apacs.module.models;
using dralaria.driver.apacs.module.service;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace dralaria.driver.apacs.tests;

/// <summary>
/// Joins the module as the host does and drives it against the server stand-in on 127.0.0.1, which publishes
/// on the RabbitMQ broker of this machine (guest login, port 5672).
/// </summary>
public sealed class ApacsTests : IAsyncLifetime
{
    private const string Root = "apacs-1";
    /// <summary>
    /// Unit uids are paths of type.index segments under the root; these are the controller, and the
    /// door, detector and relay under it, as the assertions expect them after a download.
    /// </summary>
    private const string Controller = Root + "/AX_APACS_RT.0/AX_APACS_RT_SRV.0/AX_APACS_RT_SRV_U14.0";
    private const string Door = Controller + "/AX_APACS_RT_SRV_U14_U17.0";
    private const string Detector = Controller + "/AX_APACS_RT_SRV_U14_U13.1";
    private const string Relay = Controller + "/AX_APACS_RT_SRV_U14_U07.2";
    /// <summary>
    /// These credentials match the param_login and password sent at activation, and the
    /// wrong-password test relies on them.
    /// </summary>
    private readonly ApacsServer _server = new("admin", "secret");
    private readonly ConcurrentQueue<IIxrarenModel> _bus = new();
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;
    private int _port;

    public async Task InitializeAsync()
    {
        // Port 0 asks for a free port; the port actually bound is returned and passed to the
        // driver.
        _port = await _server.StartAsync(0);
        // Enabled switches the module on. The single EventsMap entry renames created_Session_Event
        // to SESSION_CREATED, while unmapped ids such as connected_To_Rabbit_MqEvent keep their
        // own names.
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.apacs:Enabled"] = "true",
            ["dralaria.driver.apacs:EventsMap:Models:0:originalEventId"] = "created_Session_Event",
            ["dralaria.driver.apacs:EventsMap:Models:0:shortEventId"] = "SESSION_CREATED",
            ["IxrarenChannel:ChannelCapacity"] = "10000"
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config)
            .AddSingleton<ILoggerProvider>(NullLoggerProvider.Instance);
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new ApacsDI().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        _driver = context.GetDeviceControllerByOwner("AX_APACS");
        var dataBus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        // Every bus message is kept, so Events can scan the whole history.
        _ = Task.Run(async () => { await foreach (var m in dataBus.ReadAll(default)) _bus.Enqueue(m); });
        // The port goes in as a string; rabbit_param_login and rabbit_param_password are the
        // broker login.
        await _driver.Activate(Root, dataBus, Settings(("param_address", "127.0.0.1"), ("param_port", _port.ToString()),
            ("param_login", "admin"), ("password", "secret"), ("rabbit_param_login", "guest"), ("rabbit_param_password", "guest")), default);
        _ = _driver.PostInitialize(Root).AsTask();
    }

    public async Task DisposeAsync()
    {
        _driver.Dispose();
        await _provider.DisposeAsync();
    }

    /// <summary>
    /// Builds ISettings from pairs; giving a key twice makes ToDictionary throw ArgumentException.
    /// </summary>
    private static ISettings Settings(params (string Key, object Value)[] values) =>
        values.ToDictionary(v => v.Key, v => v.Value).CreateSettings();

    private async Task<string[]> States(string uid) => (await _driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray();

    private static async Task Until(Func<Task<string[]>> states, string state)
    {
        // Checks first and then waits, up to 600 rounds of 100 ms; the final Assert.Contains
        // reports the states if the state never came.
        for (var i = 0; i < 600 && !(await states()).Contains(state); i++)
            await Task.Delay(100);
        Assert.Contains(state, await states());
    }

    private static async Task Until(Func<bool> condition)
    {
        // The same loop for a plain condition, ending in Assert.True.
        for (var i = 0; i < 600 && !condition(); i++)
            await Task.Delay(100);
        Assert.True(condition());
    }

    /// <summary>
    /// Flattens batched IEvents and single IEvent messages; the query is lazy, so each enumeration
    /// sees what has arrived by then.
    /// </summary>
    private IEnumerable<IEvent> Events(string uid, string id) => _bus
        .SelectMany(m => m is IEvents events ? events.EventCollection : m is IEvent e ? [e] : [])
        .Where(e => e.Uid == uid && e.Id == id);

    /// <summary>Downloads the tree once the session is up, then reconnects so the states of the new units are read.</summary>
    private async Task Connect()
    {
        // The download needs the session, so the root must be connected first.
        await Until(() => States(Root), "STATE_CONNECTED");
        await _driver.DownloadConfiguration(Root, default).ToListAsync();
        // Applying the unchanged port again restarts the connection, which is how the downloaded
        // units get their states; the door reaching STATE_NORMAL_MODE shows that this happened.
        await _driver.ApplySettings(Root, Settings(("param_port", _port.ToString())), default);
        await Until(() => States(Door), "STATE_NORMAL_MODE");
    }

    /// <summary>
    /// Actions are sent with empty settings and default cancellation.
    /// </summary>
    private Task<IMessage> Act(string uid, string id) => _driver.PerformAction(new IxrarenAction(uid, id, Settings()), default);

    [Fact]
    public async Task Host_lists_the_unit_types_of_the_module()
    {
        // Only the runtime node type can be added under the root, and the root exposes the broker
        // host setting.
        Assert.Equal("AX_APACS_RT", Assert.Single(await _driver.GetElementFactories(Root)).InternalType);
        Assert.Contains("rabbit_param_host", (await _driver.GetElement(Root))!.Properties.Select(p => p.Id));
    }

    [Fact]
    public async Task Session_and_download_bring_the_tree_with_each_objects_state()
    {
        await Connect();
        // The renamed event id shows that the events map was applied.
        Assert.NotEmpty(Events(Root, "SESSION_CREATED"));
        Assert.NotEmpty(Events(Root, "connected_To_Rabbit_MqEvent"));
        await Until(() => States(Detector), "STATE_ARMED");
        await Until(() => States(Relay), "STATE_POWER_OFF");
        // The lock under the door, index 0 of type U21, reports STATE_LOCKED.
        await Until(() => States(Controller + "/AX_APACS_RT_SRV_U14_U17.0/AX_APACS_RT_SRV_U14_U17_U21.0"), "STATE_LOCKED");
        // The server node between the root and the controller has a connection state of its own.
        await Until(() => States(Root + "/AX_APACS_RT.0/AX_APACS_RT_SRV.0"), "STATE_CONNECTED");
    }

    [Fact]
    public async Task Actions_run_on_the_server_and_notifications_come_back_over_the_broker()
    {
        await Connect();
        // Opening the door answers Done; the door then turns unlocked, and event 50 arrives
        // through the broker.
        Assert.Equal("Done", (await Act(Door, "ACT_OPEN")).Description);
        await Until(() => States(Door), "STATE_DOOR_UNLOCKED");
        await Until(() => Events(Door, "50").Any());
        Assert.StartsWith("Device time: ", (await Act(Controller, "GET_TIME")).Description);
        // A command the relay does not take still returns a message: the server's error code and
        // text become its description, not an exception.
        Assert.Equal("Error 4: Relay 1 does not take cmdUnlock", (await Act(Relay, "ACT_OPEN")).Description);
    }

    [Fact]
    public async Task Card_and_status_from_the_server_reach_the_stream()
    {
        await Connect();
        // The card is raised on server object "4", which the driver maps to the Door unit; the
        // passage arrives as event 1 carrying the person and the card number.
        _server.Card("4", 24848431928032245, "Ann Lee");
        await Until(() => Events(Door, "1").Any());
        var passage = Events(Door, "1").Single();
        // The person setting holds a Person whose Bio.Name is the cardholder name given to the
        // server.
        Assert.Equal("Ann Lee", ((Person)passage.Settings.Get("person")!).Bio.Name);
        Assert.Contains("24848431928032245", passage.Settings.Get("identifier")!.ToString());
        // Status 1 on object "6" puts the detector into STATE_ALARM.
        _server.SetStatus("6", 1);
        await Until(() => States(Detector), "STATE_ALARM");
    }

    [Fact]
    public async Task Wrong_password_disconnects_and_the_right_one_reconnects()
    {
        await Until(() => States(Root), "STATE_CONNECTED");
        // Applying only the password keeps the other settings, so restoring it reconnects to the
        // same server.
        await _driver.ApplySettings(Root, Settings(("password", "wrong")), default);
        await Until(() => States(Root), "STATE_NO_CONNECTION");
        // The refusal shows both as the root's state and as a disconnect_Error_Event.
        await Until(() => Events(Root, "disconnect_Error_Event").Any());
        await _driver.ApplySettings(Root, Settings(("password", "secret")), default);
        await Until(() => States(Root), "STATE_CONNECTED");
    }

    [Fact]
    public void Types_and_states_follow_the_parent_and_the_class()
    {
        // The child type follows the parent's type; the root class needs no parent.
        Assert.Equal("AX_APACS_RT", ApacsTypes.GetInternalTypeForChildNodeByParent("TApcRoot", null!));
        Assert.Equal("AX_APACS_RT_SRV_U14", ApacsTypes.GetInternalTypeForChildNodeByParent("TApcAAMControllerAC", "AX_APACS_RT_SRV"));
        // The same status 0 means no connection for a controller but normal mode for a door, and
        // 255 gives STATE_UNKNOWN for a door.
        Assert.Equal(("STATE_NO_CONNECTION", "STATE_NORMAL_MODE", "STATE_UNKNOWN"),
            (ApacsStates.GetState("TApcAAMControllerAC", 0), ApacsStates.GetState("TApcAAMDoorAC", 0), ApacsStates.GetState("TApcAAMDoorAC", 255)));
        // An unknown action name throws ArgumentException instead of returning a default.
        Assert.Throws<ArgumentException>(() => ApacsActions.GetApacsCommand("NO_SUCH_ACTION"));
    }

    [Fact]
    public void Object_info_with_fractional_numbers_is_read()
    {
        // strName gives the Name, and the other properties are read into Settings by key.
        var door = new ApacsObject("""{"strClassID":"TApcAAMDoorAC","strName":"Door 1","fDelay":2.5,"arr":[3000000000,0.5]}""", "AX_APACS_RT_SRV_U14_U17");
        Assert.Equal("Door 1", door.Name);
        Assert.Equal(2.5, door.Settings["fDelay"]);
        // 3000000000 is above int.MaxValue, 2147483647, so it comes back as a long, while 0.5
        // stays a double; both sit in one object list.
        Assert.Equal(new List<object?> { 3000000000L, 0.5 }, door.Settings["arr"]);
    }
}
