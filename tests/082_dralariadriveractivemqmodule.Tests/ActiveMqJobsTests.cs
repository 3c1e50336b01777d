/*
 * Runs the module end to end against a STOMP broker served over a WebSocket by an in-process
 * Kestrel app, and checks the frame reader, the frame writer and the alarm parser on their own.
 * InitializeAsync starts the broker first so that its ws address can go into the device settings.
 * It then builds the container the way the host does and takes the driver from it. The broker's
 * serve handler and the tests share two queues and a channel: frames the driver sends land in
 * _received, frames the test writes to _toClient go out to the driver, and everything the driver
 * publishes on the data bus is gathered in _messages. Asserts never await a result directly; they
 * poll through Until.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Threading.Channels;
using dralaria.driver.activemq.module.api;
using dralaria.driver.activemq.module.models;
using dralaria.driver.activemq.module.models.extensions;
using dralaria.driver.activemq.module.services;
using dralaria.lib.core.module.containers;
using dralaria.lib.driver.service;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.activemq.module.tests;

/// <summary>
/// The module joined as the host joins it, against a STOMP broker on a WebSocket that the test holds on 127.0.0.1:
/// it takes the login "admin"/"secret", answers anything else with ERROR, records the subscription and sends the
/// frames the test gives it.
/// </summary>
public sealed class ActiveMqJobsTests : IAsyncLifetime
{
    /// <summary>
    /// Uid of the device under test; every driver call in the job test names it.
    /// </summary>
    private const string Root = "amq1";
    /// <summary>
    /// Filled by the background bus reader in the job test; asserts poll it for events instead of
    /// awaiting them.
    /// </summary>
    private readonly ConcurrentQueue<IIxrarenModel> _messages = new();
    /// <summary>
    /// Holds at most two frames per connection, in arrival order: the CONNECT frame and, after a
    /// successful login, the next frame the driver sends.
    /// </summary>
    private readonly ConcurrentQueue<string> _received = new();
    /// <summary>
    /// Unbounded, so writes never wait. serve is its only reader and forwards each string as one
    /// WebSocket message; frames written before the driver connects wait here.
    /// </summary>
    private readonly Channel<string> _toClient = Channel.CreateUnbounded<string>();
    /// <summary>
    /// Cancels the bus reader and the driver calls, and is cancelled only after the driver is
    /// disposed.
    /// </summary>
    private readonly CancellationTokenSource _cts = new();
    private WebApplication _broker = null!;
    private ServiceProvider _provider = null!;
    private IDeviceController _driver = null!;
    private string _uri = "";

    public async Task InitializeAsync()
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        // Port 0 lets the OS choose a free port; the real one is read back from the server
        // addresses after start.
        builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, 0));
        _broker = builder.Build();
        // The WebSockets middleware has to be added before Run, because Run's handler ends the
        // pipeline.
        _broker.UseWebSockets();
        _broker.Run(serve);
        await _broker.StartAsync();
        // The single listener's http address becomes the ws address that the driver gets as its
        // broker URI.
        _uri = _broker.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>()!.Addresses.First().Replace("http", "ws");

        // Only the module's Enabled key is set; with no section the module registers nothing, as a
        // test below checks.
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["dralaria.driver.activemq:Enabled"] = "true",
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(config);
        services.ConfigureCoreDralariaServices(config);
        new LibDriverDi().ConfigureServices(services, config);
        new ActiveMqDi().ConfigureServices(services, config);
        _provider = services.BuildServiceProvider();
        var context = _provider.GetRequiredService<IDriverContext>();
        context.SetContextUID("test");
        // The lookup can yield null; the null-forgiving operator assumes the module registered its
        // root controller.
        _driver = context.GetDeviceControllerByOwner("AX_ACTIVE_MQ_ROOT")!;
    }

    public async Task DisposeAsync()
    {
        // Torn down in reverse of setup: first the driver, then the token that stops the bus
        // reader, then the container and last the broker.
        _driver.Dispose();
        _cts.Cancel();
        await _provider.DisposeAsync();
        await _broker.DisposeAsync();
    }

    /// <summary>
    /// Handles one STOMP session per WebSocket connection. It records the CONNECT frame and answers
    /// ERROR and closes unless the frame carries the expected passcode line. Otherwise it answers
    /// CONNECTED, records one more frame and forwards whatever the test writes until the connection
    /// ends. A reconnecting driver gets a fresh run of this handler, and after the password change
    /// that run stops at the ERROR branch.
    /// </summary>
    private async Task serve(HttpContext context)
    {
        using var socket = await context.WebSockets.AcceptWebSocketAsync("stomp");
        // Each receive decodes exactly what one ReceiveAsync call returned, so a frame must arrive
        // in a single WebSocket message of at most 64 KiB.
        var buffer = new byte[65536];
        async Task<string> receive() =>
            Encoding.UTF8.GetString(buffer, 0, (await socket.ReceiveAsync(buffer, context.RequestAborted)).Count);
        Task send(string frame) => socket.SendAsync(Encoding.UTF8.GetBytes(frame), WebSocketMessageType.Text, true, context.RequestAborted);

        var connect = await receive();
        _received.Enqueue(connect);
        // The header is matched as a whole line between newlines, so a passcode that only begins
        // with the expected value is refused too.
        if (!connect.Contains("\npasscode:secret\n"))
        {
            await send("ERROR\nmessage:bad login\n\n\0");
            return;
        }
        // With no heart-beat header the broker offers none. The test still sends a bare newline
        // later to check that the driver passes over it.
        await send("CONNECTED\nversion:1.2\n\n\0");
        // The frame after login is kept for the subscription check; later frames from the driver
        // are never read.
        _received.Enqueue(await receive());
        try
        {
            // RequestAborted ends ReadAllAsync when the client leaves; the cancellation is
            // swallowed so that a closed session is no error.
            await foreach (var frame in _toClient.Reader.ReadAllAsync(context.RequestAborted))
                await send(frame);
        }
        catch (OperationCanceledException) { }
    }

    /// <summary>
    /// Calls the probe up to 600 times with 100 ms between tries, about a minute in all, and
    /// returns its first non-null result. The delay sits in the loop's step, so it runs only after
    /// a miss. A timeout throws TimeoutException instead of failing an assert.
    /// </summary>
    private static async Task<T> Until<T>(Func<Task<T?>> probe)
    {
        for (var i = 0; i < 600; i++, await Task.Delay(100))
            if (await probe() is { } value) return value;
        throw new TimeoutException();
    }

    /// <summary>
    /// Any non-null string counts as found, so a hit returns a dummy value.
    /// </summary>
    private Task State(string state) =>
        Until(async () => (await _driver.GetCurrentStates(Root)).Any(s => s.Id == state) ? "" : null);

    /// <summary>
    /// Keys must be distinct, because ToDictionary throws ArgumentException on a duplicate.
    /// </summary>
    private static ISettings settings(params (string Key, object Value)[] values) =>
        values.ToDictionary(v => v.Key, v => v.Value).CreateSettings();

    /// <summary>
    /// Every frame made here claims subscription 0 and message-id 1, and the body is followed by
    /// the NUL that ends a STOMP frame.
    /// </summary>
    private static string message(string body) => $"MESSAGE\ndestination:/topic/alarms\nsubscription:0\nmessage-id:1\n\n{body}\0";

    [Fact]
    public async Task Jobs_run_with_a_broker_that_sends_alarms()
    {
        var bus = _provider.GetRequiredService<IFactory>().CreateDataBus<IIxrarenModel>();
        _ = Task.Run(async () => { await foreach (var m in bus.ReadAll(_cts.Token)) _messages.Enqueue(m); });
        await _driver.Activate(Root, bus, settings(("broker_uri", _uri), ("username", "admin"), ("password", "secret"), ("topic", "alarms")), _cts.Token);
        // Started and left running; the test waits on device states instead of on this task.
        _ = _driver.PostInitialize(Root).AsTask();

        // The driver logs in and subscribes to its topic.
        await State("STATE_CONNECTED");
        var subscribe = await Until(async () => _received.FirstOrDefault(f => f.StartsWith("SUBSCRIBE")));
        Assert.Contains("\ndestination:/topic/alarms\n", subscribe);
        // The first recorded frame is always the CONNECT, which carries the login header.
        Assert.Contains("\nlogin:admin\n", _received.First());

        // A heart-beat and a body that is no alarm are passed over; an alarm raises the state and the event at its time.
        await _toClient.Writer.WriteAsync("\n");
        await _toClient.Writer.WriteAsync(message("not an alarm"));
        // The event's WasOccurred comes from originTime in the body, not from the time the frame
        // arrived.
        await _toClient.Writer.WriteAsync(message("""{"id":7,"areaName":"North","detector":"D-17","originTime":"2024-01-05 13:07:42"}"""));
        var alarm = await Until(async () => _messages.OfType<IEvent>().FirstOrDefault(e => e.Id == "EVENT_ALARM"));
        Assert.Equal(new DateTime(2024, 1, 5, 13, 7, 42), alarm.WasOccurred);
        await State("STATE_ALARM");

        // The action acknowledges the alarm once.
        var action = new IxrarenAction(Root, "HANDLE_ALARM", settings());
        // The first call clears the alarm so that only the connected state is left; the second
        // call finds nothing to clear.
        Assert.Equal("Alarm handled", (await _driver.PerformAction(action, _cts.Token)).Description);
        Assert.Equal(["STATE_CONNECTED"], (await _driver.GetCurrentStates(Root)).Select(s => s.Id));
        Assert.Equal("No alarm to handle", (await _driver.PerformAction(action, _cts.Token)).Description);

        // The driver downloads nothing.
        await Assert.ThrowsAsync<NotSupportedException>(async () => { await foreach (var _ in _driver.DownloadConfiguration(Root, _cts.Token)) { } });

        // Settings: a wrong password is refused by the broker and leaves the device disconnected.
        await _driver.ApplySettings(Root, settings(("password", "wrong")), _cts.Token);
        await State("STATE_DISCONNECTED");
        Assert.Contains(_messages.OfType<IEvent>(), e => e.Id == "EVENT_DISCONNECTED");
    }

    [Fact]
    public void Without_its_settings_section_the_module_registers_nothing()
    {
        var services = new ServiceCollection();
        // An empty configuration leaves the collection with no registration at all, not even part
        // of the module.
        new ActiveMqDi().ConfigureServices(services, new ConfigurationBuilder().Build());
        Assert.Empty(services);
    }

    [Fact]
    public void Frames_are_read_and_written_as_STOMP_says()
    {
        // A frame is the command line, then one name:value line per header in the given order,
        // then a blank line and the NUL.
        Assert.Equal("SUBSCRIBE\nid:0\ndestination:/topic/a\n\n\0", Frame.Format("SUBSCRIBE", [("id", "0"), ("destination", "/topic/a")]));
        // A lone line ending is a heart-beat and parses to null instead of to a frame.
        Assert.Null(Frame.Parse("\r\n"));

        // A repeated header keeps its first value; the body ends at the NUL.
        var frame = Frame.Parse("MESSAGE\r\nk:1\r\nk:2\r\n\r\nbody\0\n")!;
        Assert.Equal(("MESSAGE", "1"), (frame.Command, frame.Headers["k"]));
        Assert.Equal("body", frame.Body);
        // Error takes the message header when there is one and falls back to the body.
        Assert.Equal("bad login", Frame.Parse("ERROR\nmessage:bad login\n\ndetails\0")!.Error);
        Assert.Equal("details", Frame.Parse("ERROR\n\ndetails\0")!.Error);
    }

    [Fact]
    public void An_alarm_body_gives_the_message_and_its_time_or_the_default()
    {
        // Camel-case JSON names fill the fields, and originTime in this form gives exactly that
        // DateTime.
        var alarm = Frame.ParseAlarm("""{"areaId":3,"originTime":"2024-01-05 13:07:42"}""");
        Assert.Equal((3, new DateTime(2024, 1, 5, 13, 7, 42)), (alarm.AreaId, alarm.GetDateTime()));
        // A truncated JSON body yields the default message instead of an exception.
        Assert.Equal(default, Frame.ParseAlarm("{\"areaId\":"));

        var before = DateTime.Now;
        // A time in any other form makes GetDateTime fall back to the clock at the moment of the
        // call, which the range between the two readings of DateTime.Now shows.
        Assert.InRange(new AlarmMessage { OriginTime = "05.01.2024 13:07" }.GetDateTime(), before, DateTime.Now);
    }
}
