/*
 * Checks the Cortex transport in two ways: pure parsing tests for frame types and event fields,
 * and link tests where RawPanel opens a TCP connection to the module's port, reads the HIT-VMS
 * greeting and sends a chosen answer. Writing exact bytes lets the tests check the module's
 * replies to pings and events, its handling of a peer with the wrong greeting, command timeouts, a
 * refused listener port, refused actions and a listener restart. Each link test owns its HostJoin
 * through await using.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using dralaria.driver.cortex.module.services;
using dralaria.driver.cortex.module.transport.extensions;
using dralaria.driver.cortex.module.transport.models;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace dralaria.driver.cortex.module.tests;

public class CortexProtocolTests
{
    const string Obj = HostJoin.Root + "/AX_CORTEX_OBJECT.0";

    static IxrarenAction Action(string uid, string id, string code = "") =>
        new(uid, id, new IxrarenSettings<object>(new Dictionary<string, object> { ["security_code"] = code }));

    /// <summary>
    /// Reads what one ReadAsync returns, at most 1024 bytes, and fails after 60 seconds; a closed
    /// connection gives n = 0 and so an empty string.
    /// </summary>
    static async Task<string> Read(NetworkStream stream)
    {
        var buffer = new byte[1024];
        var n = await stream.ReadAsync(buffer).AsTask().WaitAsync(TimeSpan.FromSeconds(60));
        return Encoding.UTF8.GetString(buffer, 0, n);
    }

    static async Task<NetworkStream> RawPanel(HostJoin host, string answer)
    {
        var client = new TcpClient();
        // Retries every 100 ms while the listener is not yet up; once i reaches 600, the when
        // filter no longer matches and the SocketException propagates.
        for (var i = 0; !client.Connected; i++)
            try { await client.ConnectAsync("127.0.0.1", host.Port); }
            catch (SocketException) when (i < 600) { await Task.Delay(100); }
        var stream = client.GetStream();
        Assert.Equal("HIT-VMS\r\n", await Read(stream));
        // The answer is sent without a line ending.
        await stream.WriteAsync(Encoding.UTF8.GetBytes(answer));
        return stream;
    }

    /// <summary>
    /// An event frame is recognised only with Nr, E, Z and P in that order, with or without the
    /// trailing CRLF; reordered or missing fields give Unknown.
    /// </summary>
    [Theory]
    [InlineData("@\r\n", TransportMessageType.Ping)]
    [InlineData("E5", TransportMessageType.CommandReponse)]
    [InlineData("E6", TransportMessageType.Unknown)]
    [InlineData("Nr=1,E=1130,Z=2,P=0\r\n", TransportMessageType.Message)]
    [InlineData("Nr=1,Z=1130,E=2,P=0", TransportMessageType.Unknown)]
    [InlineData("Nr=1,E=1130,Z=2", TransportMessageType.Unknown)]
    public void Message_type_follows_the_frame(string message, TransportMessageType type) =>
        Assert.Equal(type, message.GetMessageType());

    [Fact]
    public void Event_fields_are_read_by_prefix_and_bad_fields_give_null()
    {
        // The event code keeps its first four characters, so E=113012 reads as 1130, while a
        // three-character code or a non-numeric Nr gives null.
        Assert.Equal(new TransportEvent(0, 7, "1130", 2), "Nr=7,E=113012,Z=2,P=0\r\n".TryParseEvent());
        Assert.Null("Nr=7,E=113,Z=2,P=0".TryParseEvent());
        Assert.Null("Nr=x,E=1130,Z=2,P=0".TryParseEvent());
        Assert.Equal("cr_no_connection", CommandResponse.NoConnection.GetText());
    }

    [Fact]
    public void Module_registers_only_with_its_section()
    {
        var services = new ServiceCollection();
        new CortexDi().ConfigureServices(services, new ConfigurationBuilder().Build());
        Assert.Empty(services);
    }

    [Fact]
    public async Task Link_answers_pings_and_events_and_drops_a_peer_without_greeting()
    {
        await using var host = new HostJoin();
        await host.StartAsync();
        // A peer that answers the greeting with anything else is disconnected, which Read sees as
        // an empty string.
        var stranger = await RawPanel(host, "hello");
        Assert.Equal("", await Read(stranger));

        var panel = await RawPanel(host, "WinSC");
        await host.WaitFor<IEvent>(e => e.Id == "CONNECTED");
        // A ping is echoed with CRLF, and an event is acknowledged with 0 and CRLF; this event
        // also raises an ERROR event on the root.
        await panel.WriteAsync("@"u8.ToArray());
        Assert.Equal("@\r\n", await Read(panel));
        await panel.WriteAsync("Nr=9,E=1130,Z=1,P=0"u8.ToArray());
        Assert.Equal("0\r\n", await Read(panel));
        await host.WaitFor<IEvent>(e => e.Id == "ERROR" && e.Uid == HostJoin.Root);
    }

    [Fact]
    public async Task Unanswered_command_times_out_and_drops_the_link()
    {
        await using var host = new HostJoin();
        // With a command timeout of 1, the unanswered DISARM fails and the module drops the link,
        // so the root reports DISCONNECTED.
        await host.StartAsync(commandTimeout: 1);
        var panel = await RawPanel(host, "WinSC");
        await host.WaitFor<IEvent>(e => e.Id == "CONNECTED");
        await host.Download(HostJoin.Root);

        var result = host.Controller.PerformAction(Action(Obj, "DISARM", "1"), default);
        Assert.Equal("1:0.1\r\n", await Read(panel));
        Assert.Equal("ACTION_FAILED", ((IEvent)await result).Id);
        await host.WaitFor<IEvent>(e => e.Id == "DISCONNECTED" && e.Uid == HostJoin.Root);

        panel = await RawPanel(host, "WinSC");
        // The predicate ignores its argument and counts CONNECTED events in the whole bus, so it
        // waits for the reconnection's second one.
        await host.WaitFor<IEvent>(e => host.Bus.OfType<IEvent>().Count(c => c.Id == "CONNECTED") > 1);
        result = host.Controller.PerformAction(Action(Obj, "DISARM", "1"), default);
        Assert.Equal("1:0.1\r\n", await Read(panel));
        // Answering E0 completes the pending command.
        await panel.WriteAsync("E0"u8.ToArray());
        Assert.Equal("ACTION_COMPLETED", ((IEvent)await result).Id);
    }

    [Fact]
    public async Task Actions_answer_no_connection_when_the_listener_cannot_start()
    {
        await using var host = new HostJoin();
        // The listener holds the module's port, so the module's own listener cannot start and the
        // root stays DISCONNECTED; finally releases the port even if an assert fails.
        var taken = new TcpListener(IPAddress.Loopback, host.Port);
        taken.Start();
        try
        {
            await host.StartAsync();
            await host.WaitFor<IStates>(l => l.StatesCollection.Any(s => s.Uid == HostJoin.Root && s.State == "DISCONNECTED" && s.IsActive));
            await host.Download(HostJoin.Root);
            // The 60-second limit turns a hung action into a test failure.
            var result = (IEvent)await host.Controller.PerformAction(Action(Obj, "DISARM", "1"), default).WaitAsync(TimeSpan.FromSeconds(60));
            Assert.Equal(("ACTION_FAILED", "Disarm - No connection"), (result.Id, result.Description));
        }
        finally { taken.Stop(); }
    }

    [Fact]
    public async Task Refused_or_misdirected_actions_fail_and_the_driver_goes_on()
    {
        await using var host = new HostJoin();
        await host.StartAsync();
        await host.Download(HostJoin.Root);
        var children = await host.Download(Obj);
        var output = children.First(u => u.Item2.InternalType == "AX_CORTEX_OUTPUT").Item2.Uid;
        var zone = children.First(u => u.Item2.InternalType == "AX_CORTEX_ZONE").Item2.Uid;

        // Before any panel connects, actions fail with a No connection description instead of
        // throwing.
        var offline = (IEvent)await host.Controller.PerformAction(Action(output, "SET_OUTPUT_ON"), default);
        Assert.Equal(("ACTION_FAILED", "Output on - No connection"), (offline.Id, offline.Description));

        using var panel = await host.ConnectPanelAsync(host.Port);
        await host.WaitFor<IEvent>(e => e.Id == "CONNECTED");
        // The code 12a4 is refused by the panel as a syntax error, and the object stays disarmed.
        var refused = (IEvent)await host.Controller.PerformAction(Action(Obj, "ARM_STAY", "12a4"), default);
        Assert.Equal(("ACTION_FAILED", "Arm stay - Syntax error"), (refused.Id, refused.Description));
        Assert.Equal(0, panel.Objects[1].Arm);

        // With output number 3, the panel rejects SET_OUTPUT_OFF; an output action on a zone and
        // an unknown action on the object throw instead.
        await host.Controller.ApplySettings(output, new IxrarenSettings<object>(new Dictionary<string, object> { ["output_number"] = 3 }), default);
        var wrong = (IEvent)await host.Controller.PerformAction(Action(output, "SET_OUTPUT_OFF"), default);
        Assert.Equal("ACTION_FAILED", wrong.Id);
        await Assert.ThrowsAsync<CoreException>(() => host.Controller.PerformAction(Action(zone, "SET_OUTPUT_ON"), default));
        await Assert.ThrowsAsync<CoreException>(() => host.Controller.PerformAction(Action(Obj, "REBOOT"), default));
    }

    [Fact]
    public async Task Changed_root_settings_restart_the_listener()
    {
        await using var host = new HostJoin();
        await host.StartAsync();
        var port = HostJoin.FreePort();
        // Changing the root's port restarts the listener, and a panel can connect on the new port.
        await host.Controller.ApplySettings(HostJoin.Root, new IxrarenSettings<object>(new Dictionary<string, object> { ["port"] = port }), default);

        using var panel = await host.ConnectPanelAsync(port);
        await host.WaitFor<IEvent>(e => e.Id == "CONNECTED");
    }
}
