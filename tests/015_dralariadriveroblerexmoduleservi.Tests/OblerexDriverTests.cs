/*
 * Tests the fire-panel driver module against a local supervisor server. Setup joins the module as
 * the host does, activates the root with a short state polling interval, queues every published
 * model, and waits for CONNECTED. The tests download network, panel, layer and device units, then
 * look units up by their address settings. They change the server's devices or send actions, and
 * wait up to a minute for polled states or socket events. The last test runs its own minimal web
 * server, so that it can feed the event socket one frame at a time.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.WebSockets;
using System.Text;
using dralaria.driver.oblerex.module.services;
using dralaria.driver.oblerex.module.services.api;
using dralaria.driver.oblerex.module.services.api.models;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;

namespace dralaria.driver.oblerex.tests;

/// <summary>
/// Joins the module as the host does and drives it against the supervisor stand-in on 127.0.0.1.
/// </summary>
public sealed class OblerexDriverTests : IAsyncLifetime
{
    private const string Root = "oblerex-1";
    /// <summary>
    /// This internal type is shared by every device unit; devices are told apart by their
    /// identifier setting.
    /// </summary>
    private const string Device = "AX_OBLEREX_DEVICE";
    /// <summary>
    /// Its login must match the username and password the root is activated with; tests change
    /// those settings to break the connection.
    /// </summary>
    private readonly Supervisor _supervisor = new("admin", "secret");
    private readonly ConcurrentQueue<IIxrarenModel> _bus = new();
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;
    private int _port;

    public async Task InitializeAsync()
    {
        _port = await _supervisor.StartAsync(0);
        // A polling interval of 200 ms lets state changes reach the stream within a few Until
        // steps.
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.oblerex:Enabled"] = "true",
            ["dralaria.driver.oblerex:StatePollingInterval"] = "00:00:00.200",
            ["IxrarenChannel:ChannelCapacity"] = "10000"
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new OblerexDi().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        _driver = context.GetDeviceControllerByOwner("AX_OBLEREX_ROOT");
        var dataBus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        _ = Task.Run(async () => { await foreach (var m in dataBus.ReadAll(default)) _bus.Enqueue(m); });
        // display_id 2 is the value the supervisor records for a focused device, as the
        // device-command test checks.
        await _driver.Activate(Root, dataBus, Settings(("ip_address", "127.0.0.1"), ("port", _port),
            ("username", "admin"), ("password", "secret"), ("display_id", 2)), default);
        _ = _driver.PostInitialize(Root).AsTask();
        await Until(() => States(Root), "CONNECTED");
    }

    public async Task DisposeAsync()
    {
        _driver.Dispose();
        await _provider.DisposeAsync();
    }

    private static ISettings Settings(params (string Key, object Value)[] values) =>
        values.ToDictionary(v => v.Key, v => v.Value).CreateSettings();

    private async Task<string[]> States(string uid) =>
        (await _driver.GetCurrentStates(uid)).Select(s => s.Id).ToArray();

    /// <summary>
    /// Waits, for up to 600 steps of 100 ms, for a state to appear, or to disappear when present is
    /// false.
    /// </summary>
    private static async Task Until(Func<Task<string[]>> states, string state, bool present = true)
    {
        for (var i = 0; i < 600 && (await states()).Contains(state) != present; i++)
            await Task.Delay(100);
        Assert.Equal(present, (await states()).Contains(state));
    }

    private static async Task Until(Func<bool> condition)
    {
        for (var i = 0; i < 600 && !condition(); i++)
            await Task.Delay(100);
        Assert.True(condition());
    }

    /// <summary>
    /// Finds a unit by type and an integer setting, such as a device's identifier or a panel's
    /// address; when nothing matches, the dereference throws.
    /// </summary>
    private async Task<string> Uid(string type, string key, int value) =>
        (await _driver.GetElement(u => u.InternalType == type && u.Settings.Get(key, 0) == value))!.Uid;

    /// <summary>
    /// Returns only the internal types of the downloaded units, in download order.
    /// </summary>
    private async Task<List<string>> Download(string uid) =>
        await _driver.DownloadConfiguration(uid, default).Select(x => x.Item2.InternalType).ToListAsync();

    /// <summary>
    /// Sends actions with empty settings; the result is the message the driver returns, often an
    /// event.
    /// </summary>
    private Task<IMessage> Act(string uid, string id) => _driver.PerformAction(new IxrarenAction(uid, id, Settings()), default);

    [Fact]
    public async Task Host_lists_the_unit_types_and_the_device_description()
    {
        // The network is the only unit type listed under the root.
        Assert.Equal("AX_OBLEREX_NETWORK", Assert.Single(await _driver.GetElementFactories(Root)).InternalType);
        Assert.Contains("partial_download_configuration", (await _driver.GetElement(Root))!.Properties.Select(p => p.Id));
    }

    [Fact]
    public async Task Download_builds_networks_panels_layers_and_devices()
    {
        var units = await Download(Root);
        // The download must hold one network, two panels, three layers and four devices.
        Assert.Equal([1, 2, 3, 4], new[] { "AX_OBLEREX_NETWORK", "AX_OBLEREX_PANEL", "AX_OBLEREX_LAYER", Device }
            .Select(t => units.Count(u => u == t)));
        var damper = await _driver.GetElement(await Uid(Device, "identifier", 103));
        Assert.Equal(2, damper!.Properties.Single(p => p.Id == "layer_address").Value);
        // The damper is the device marked to send damper info requests.
        Assert.True(damper.Properties.Single(p => p.Id == "is_send_damper_info_request").Value);
    }

    [Fact]
    public async Task Partial_download_brings_one_level_at_a_time()
    {
        await _driver.ApplySettings(Root, Settings(("partial_download_configuration", true)), default);
        // The root itself is filtered out, so only the first level, the network, is checked.
        Assert.Equal(["AX_OBLEREX_NETWORK"], (await Download(Root)).Where(t => t != "AX_OBLEREX_ROOT"));
        var network = await Uid("AX_OBLEREX_NETWORK", "address", 1);
        // Downloading the network brings its two panels and nothing deeper.
        Assert.Equal(["AX_OBLEREX_PANEL", "AX_OBLEREX_PANEL"], (await Download(network)).Where(t => t != "AX_OBLEREX_ROOT"));
    }

    [Fact]
    public async Task Polled_states_and_socket_events_reach_the_module_stream()
    {
        await Download(Root);
        var heat = await Uid(Device, "identifier", 201);
        var damper = await Uid(Device, "identifier", 103);
        await Until(() => States(heat), "NORMAL");
        await Until(() => States(damper), "DAMPER_CLOSED");
        // After this, both the ALARM state and an ALARM event are expected; the event text joins
        // the map and location with a trailing space.
        _supervisor.Fire(201);
        await Until(() => States(heat), "ALARM");
        await Until(() => _bus.Any(m => m is IEvent { Id: "ALARM" } e && e.Uid == heat
                                        && e.Description == "Map: Panel 2 Location: Heat detector "));
        _supervisor.SetDamper(103, "Opened");
        await Until(() => States(damper), "DAMPER_OPENED");
        // The opened state replaces the closed one rather than being added beside it.
        Assert.DoesNotContain("DAMPER_CLOSED", await States(damper));
    }

    /// <summary>
    /// A value is an alarm when it holds one of the alarm words in any case; anything else is normal.
    /// </summary>
    [Theory]
    [InlineData("Open Circuit FAULT", "ALARM")]
    [InlineData("Disabled", "NORMAL")]
    public async Task Device_values_map_to_alarm_or_normal(string value, string state)
    {
        await Download(Root);
        var sounder = await Uid(Device, "identifier", 102);
        await Until(() => States(sounder), "NORMAL");
        // Going through ALARM first makes the final NORMAL case a real change rather than the
        // starting state.
        _supervisor.Devices.Single(d => d.Id == 102).Value = "Fire Alarm";
        await Until(() => States(sounder), "ALARM");
        _supervisor.Devices.Single(d => d.Id == 102).Value = value;
        await Until(() => States(sounder), state);
    }

    [Fact]
    public async Task Panel_commands_change_the_devices_and_come_back_as_events()
    {
        await Download(Root);
        var panel = await Uid("AX_OBLEREX_PANEL", "address", 1);
        var smoke = await Uid(Device, "identifier", 101);
        // A successful panel command answers with a SYS_INFO event.
        var result = await Act(panel, "SEND_ALARM");
        Assert.Equal(("SYS_INFO", "Command executed"), (((IEvent)result).Id, ((IEvent)result).Description));
        await Until(() => States(smoke), "ALARM");
        await Act(panel, "SILENCE_BUZZER");
        Assert.True(_supervisor.Panels[0].BuzzerSilenced);
        await Act(panel, "RESET");
        await Until(() => States(smoke), "NORMAL");
        // The reset shows up both as the NORMAL state and as a RESET event on the device.
        Assert.Contains(_bus, m => m is IEvent { Id: "RESET" } e && e.Uid == smoke);
        await Act(panel, "SEND_EVACUATION");
        await Until(() => States(smoke), "ALARM");
    }

    [Fact]
    public async Task Device_commands_and_reads_come_back_from_the_supervisor()
    {
        await Download(Root);
        var damper = await Uid(Device, "identifier", 103);
        var smoke = await Uid(Device, "identifier", 101);
        await Act(damper, "OUTPUT_ACTIVATION");
        await Until(() => States(damper), "DAMPER_OPENED");
        Assert.Equal("Analogue value: 12", ((IEvent)await Act(smoke, "ANALOGUE_VALUE_REQUEST")).Description);
        await Act(smoke, "FOCUS");
        // The supervisor has recorded display id 2, taken from the activation settings, for the
        // focused device 101.
        Assert.Equal(2, _supervisor.Focused[101]);
    }

    [Fact]
    public async Task Commands_a_unit_does_not_take_are_refused_and_supervisor_errors_come_back()
    {
        await Download(Root);
        var smoke = await Uid(Device, "identifier", 101);
        var panel2 = await Uid("AX_OBLEREX_PANEL", "address", 2);
        var network = await Uid("AX_OBLEREX_NETWORK", "address", 1);
        // A smoke detector takes no output activation, panel 2 no evacuation and a network no
        // reset; each is refused with CoreException NotSupported.
        Assert.Equal(CoreError.NotSupported, (await Assert.ThrowsAsync<CoreException>(() => Act(smoke, "OUTPUT_ACTIVATION"))).ExceptionName);
        Assert.Equal(CoreError.NotSupported, (await Assert.ThrowsAsync<CoreException>(() => Act(panel2, "SEND_EVACUATION"))).ExceptionName);
        Assert.Equal(CoreError.NotSupported, (await Assert.ThrowsAsync<CoreException>(() => Act(network, "RESET"))).ExceptionName);
        // The device list is locked while it changes. The supervisor then answers 404 for device
        // 101, which comes back as an ERROR event rather than an exception.
        lock (_supervisor.Devices) _supervisor.Devices.RemoveAll(d => d.Id == 101);
        var error = (IEvent)await Act(smoke, "ANALOGUE_VALUE_REQUEST");
        Assert.Equal(("ERROR", "404 Not Found. No device 101"), (error.Id, error.Description));
    }

    [Fact]
    public async Task Connection_failures_report_their_error_and_new_settings_reconnect()
    {
        // A wrong password drops the connection, and the 401 text appears in an ERROR event.
        await _driver.ApplySettings(Root, Settings(("password", "wrong")), default);
        await Until(() => States(Root), "DISCONNECTED");
        await Until(() => _bus.Any(m => m is IEvent { Id: "ERROR" } e && e.Description.Contains("401 Unauthorized. Wrong user name or password")));
        // Settings are merged: the good password stays in force while port 1 makes the connection
        // refused.
        await _driver.ApplySettings(Root, Settings(("password", "secret"), ("port", 1)), default);
        await Until(() => _bus.Any(m => m is IEvent { Id: "ERROR" } e && e.Description.Contains("Connection refused")));
        // Only the port is restored, and the root reconnects with the password set above.
        await _driver.ApplySettings(Root, Settings(("port", _port)), default);
        await Until(() => States(Root), "CONNECTED");
    }

    [Fact]
    public async Task Actions_after_an_address_change_fail_instead_of_reaching_the_old_supervisor()
    {
        await Download(Root);
        var panel = await Uid("AX_OBLEREX_PANEL", "address", 1);
        // Port 1 has no server, and the panel's uid must stop reaching the old supervisor.
        await _driver.ApplySettings(Root, Settings(("port", 1)), default);
        await Until(() => States(Root), "DISCONNECTED");
        // The action throws CONNECTION_FAILED, and the old supervisor's buzzer stays unsilenced.
        Assert.Equal(CoreError.CONNECTION_FAILED, (await Assert.ThrowsAsync<CoreException>(() => Act(panel, "SILENCE_BUZZER"))).ExceptionName);
        Assert.False(_supervisor.Panels[0].BuzzerSilenced);
    }

    /// <summary>
    /// An event message split over frames is joined, an unreadable time becomes the time of
    /// receipt, and a close from the supervisor ends the stream with an error.
    /// </summary>
    [Fact]
    public async Task Socket_messages_are_joined_across_frames_and_a_close_ends_the_stream()
    {
        // EventTime holds text that is not a time, so the event must take the time of receipt.
        var message = Encoding.UTF8.GetBytes("""{"NetworkAddress":1,"PanelAddress":1,"LayerAddress":1,"DeviceAddress":1,"Caption":"Fire Alarm","EventTime":"soon","MapName":"Hall","LocationText":""}""");
        var builder = WebApplication.CreateSlimBuilder();
        // Listens on port 0 on loopback; the bound port is read back later from app.Urls.
        builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, 0));
        await using var app = builder.Build();
        app.UseWebSockets();
        // A login and an empty device list are enough for Connect; events come over a WebSocket.
        app.MapPost("/api/login", () => Results.Ok());
        app.MapGet("/api/devices", () => Results.Text("[]"));
        app.MapGet("/api/events", async (HttpContext context) =>
        {
            using var socket = await context.WebSockets.AcceptWebSocketAsync();
            // Sends 40-byte pieces and marks only the last one as end of message. For example, a
            // 100-byte message goes as 40, 40 and 20 bytes, and the flag is set when i is 80,
            // since 80 + 40 ≥ 100.
            for (var i = 0; i < message.Length; i += 40)
                await socket.SendAsync(message.AsMemory(i, Math.Min(40, message.Length - i)), WebSocketMessageType.Text,
                    i + 40 >= message.Length, default);
            // The close from the server side must end the event stream with a Connection closed
            // error.
            await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", default);
        });
        await app.StartAsync();
        var options = Options.Create(new OblerexOptions());
        var api = new SprvsrPlusApi(NullLogger.Instance, options);
        var connection = await api.Connect(new ConnectionSettings("", "", "127.0.0.1", new Uri(app.Urls.First()).Port, false), default);
        var events = new EventApi(NullLogger.Instance, _provider.GetRequiredService<IStringLocalizer<OblerexDriver>>(), options, api,
            connection.Data!).GetEvents(null!, default).GetAsyncEnumerator();
        var received = new List<Event>();
        // Events received before the close stay in the list, and the loop itself must end by
        // throwing.
        var error = await Assert.ThrowsAsync<CoreException>(async () =>
        {
            while (await events.MoveNextAsync())
                received.Add(events.Current);
        });
        Assert.Equal("Connection closed", error.CoreMessage);
        // Takes the first item of type Event, so any other kinds before it are skipped.
        var alarm = received.First(e => e.Type == module.services.api.models.EventType.Event);
        Assert.Equal(("ALARM", "Map: Hall "), (alarm.Id, alarm.Description));
        // The timestamp must fall within the last minute, that is, the time of receipt.
        Assert.InRange(alarm.Timestamp, DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow);
    }
}
