/*
 * Tests the Voron text protocol and its TCP client. The first test checks request strings, reply
 * parsing and the regex patterns that tell replies from events. The others run VoronClient or
 * VoronService against Script, a loopback listener that answers each known request line with
 * scripted text and records what it received. A request the script does not know ends its loop,
 * which closes the connection.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Channels;
using dralaria.driver.voron.module.api;
using dralaria.driver.voron.module.api.models;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace dralaria.driver.voron.module.tests;

public class ProtocolTests
{
    [Fact]
    public void Requests_replies_and_events_follow_the_line_format()
    {
        // Requests are comma-joined fields: the command name, then its arguments.
        Assert.Equal("GET_B_COUNT", RequestBranchCount.Create().GetCommand());
        Assert.Equal("GET_B_CFG,3", RequestBranchCfg.Create(3).GetCommand());
        Assert.Equal("GET_F_CFG,2,5", RequestZoneCfg.Create(2, 5).GetCommand());
        Assert.Equal("3,12,-1", TransportCommand.Create(3, 12, -1).GetCommand());

        // Event fields are the date as day, month and year, then the time as hours, minutes and
        // seconds, then three numbers. So 01022024,134501 reads as 1 February 2024, 13:45:01.
        Assert.Equal(new ResponseEvent(new DateTime(2024, 2, 1, 13, 45, 1), 2, 3, -1), ResponseEvent.Create("01022024,134501,2,3,-1"));
        Assert.Equal(new ResponseBranchConfig(2, 4, "Rubezh 2"), ResponseBranchConfig.Create(2, "4,Rubezh 2"));
        // The zone states come before the comma, separated by dashes: 0-1-3 gives [0, 1, 3].
        Assert.Equal([0, 1, 3], ResponseZoneConfig.Create(5, "0-1-3,Zone").States);
        Assert.Equal([-1], ResponseZoneConfig.Create(5, "-1,Zone").States);
        // A branch count that is not a number throws FormatException.
        Assert.Throws<FormatException>(() => ResponseBranchCount.Create("Rubezh"));

        // Replies are told apart from events by their patterns alone.
        const string evt = "01022024,134501,2,3,4";
        // The event line has five numeric fields and matches only the event pattern, while
        // 4,Rubezh 2 fits the reply patterns but not the event one.
        Assert.Matches(ResponseEvent.Pattern, evt);
        Assert.DoesNotMatch(RequestBranchCfg.Pattern, evt);
        Assert.DoesNotMatch(RequestBranchCount.Pattern, evt);
        // The zone reply pattern accepts a negative leading state.
        Assert.Matches(RequestZoneCfg.Pattern, "-1,Zone");
        Assert.DoesNotMatch(ResponseEvent.Pattern, "4,Rubezh 2");
    }

    /// <summary>A controller that answers each request with the next of its scripted lines.</summary>
    private sealed class Script : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port, which Port reads back after Start.
        /// </summary>
        private readonly TcpListener _listener = new(IPAddress.Loopback, 0);
        /// <summary>
        /// Each answered request line is written here, so a test can wait until a given request has
        /// been sent.
        /// </summary>
        public readonly Channel<string> Received = Channel.CreateUnbounded<string>();
        public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

        public Script(Dictionary<string, Queue<string>> answers)
        {
            _listener.Start();
            _ = Task.Run(async () =>
            {
                using var client = await _listener.AcceptTcpClientAsync();
                var stream = client.GetStream();
                using var reader = new StreamReader(stream);
                // The loop ends at end of stream or on a line with no entry in answers. Leaving it
                // disposes the client, which closes the connection.
                while (await reader.ReadLineAsync() is { } line && answers.TryGetValue(line, out var queue))
                {
                    await Received.Writer.WriteAsync(line);
                    // Answers are used in order, but the last one is kept and repeated: with [A,
                    // B], requests get A, then B, then B again.
                    var answer = queue.Count > 1 ? queue.Dequeue() : queue.Peek();
                    // Answers carry their own line endings, so several lines in one answer arrive
                    // in a single write.
                    await stream.WriteAsync(Encoding.UTF8.GetBytes(answer));
                }
            });
        }

        public void Dispose() => _listener.Stop();
    }

    [Fact]
    public async Task The_client_routes_each_line_to_the_request_whose_pattern_it_matches()
    {
        // A name longer than the read buffer arrives in two reads and is still one line.
        var name = string.Concat(Enumerable.Repeat("Рубеж ", 30));
        using var script = new Script(new()
        {
            ["GET_B_COUNT"] = new(["01022024,134501,1,1,3\r\n2\r\n"]),
            ["GET_F_CFG,1,1"] = new([$"0,{name}\r\n"]),
        });
        var client = new VoronClient(NullLogger.Instance, "127.0.0.1", script.Port);
        // The read loop is started before any request and runs for the whole test, handing each
        // line to the waiting request.
        var read = client.processingRead(CancellationToken.None).AsTask();

        Assert.Equal(2, (await client.GetBranchCount(CancellationToken.None)).Count);
        Assert.Equal(name, (await client.GetZoneConfig(1, 1, CancellationToken.None)).Name);
        // An unknown request closes the connection, and the pending read fails instead of hanging.
        await Assert.ThrowsAsync<ChannelClosedException>(async () => await client.GetBranchConfig(1, CancellationToken.None));
        // The read loop completes once the script closes the connection.
        await read;
    }

    [Fact]
    public async Task An_event_sent_during_the_snapshot_follows_it()
    {
        using var script = new Script(new()
        {
            ["GET_B_COUNT"] = new(["01022024,134501,1,1,3\r\n1\r\n"]),
            ["GET_B_CFG,1"] = new(["0,Rubezh 1\r\n"]),
        });
        var client = new VoronClient(NullLogger.Instance, "127.0.0.1", script.Port);
        // A ten-second limit cancels the stream if it stalls.
        using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(10));
        await using var events = client.StreamEvents(cts.Token).GetAsyncEnumerator();

        Assert.True(await events.MoveNextAsync());
        Assert.Equal(new ResponseEvent(new DateTime(2024, 2, 1, 13, 45, 1), 1, 1, 3), events.Current);
    }

    [Fact]
    public async Task Download_skips_a_branch_whose_answer_is_malformed()
    {
        using var script = new Script(new()
        {
            ["GET_B_COUNT"] = new(["2\r\n"]),
            ["GET_B_CFG,1"] = new(["0,Rubezh 1\r\n", "1-2,Broken\r\n"]),
            ["GET_B_CFG,2"] = new(["1,Rubezh 2\r\n"]),
            ["GET_F_CFG,2,1"] = new(["0,Zone\r\n"]),
        });
        // The factory makes a client for each connection from its address and port.
        var service = new VoronService(NullLogger<VoronService>.Instance, (ip, port) => new VoronClient(NullLogger.Instance, ip, port));
        var connection = service.Connect("127.0.0.1", script.Port, CancellationToken.None).GetAsyncEnumerator();
        Assert.True(await connection.MoveNextAsync());
        // The second item is awaited only after the script has seen the last zone request.
        var states = connection.MoveNextAsync().AsTask();
        // The connection's snapshot reads every zone first.
        while (await script.Received.Reader.ReadAsync() != "GET_F_CFG,2,1") { }
        await states;

        var units = new List<InternalUnit>();
        await foreach (var unit in service.GetConfiguration(CancellationToken.None)) units.Add(unit);
        // Branch 1's malformed reply drops it and its zones, leaving branch 2 and its one zone.
        Assert.Equal([new(2, 0, "Rubezh 2", true), new(1, 2, "Zone", false)], units);
        service.Dispose();
    }
}
