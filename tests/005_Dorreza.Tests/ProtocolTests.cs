using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Dorreza.run;
using Dorreza.run.Protocol;
using Dorreza.run.Transport;

namespace dralaria.driver.dorreza.tests;

public class ProtocolTests
{
    [Fact]
    public void The_keep_alive_and_a_command_carry_the_server_id_and_only_the_mode_set()
    {
        // A keep-alive is just the server id, with two-space indented XML; ReplaceLineEndings
        // makes the comparison independent of the platform's newlines.
        Assert.Equal("<KRP>\n  <ID>srv</ID>\n</KRP>", Serializer.Serialize(new KRP { Id = "srv" }).ReplaceLineEndings("\n"));
        // Only the mode that was set appears inside Command; SoundMode.Enabled23 is written as 2.
        Assert.Equal("<KRP>\n  <ID>srv</ID>\n  <Command>\n    <Sound>2</Sound>\n  </Command>\n</KRP>",
            Serializer.Serialize(new KRP { Id = "srv", Command = Command.Create(SoundMode.Enabled23) }).ReplaceLineEndings("\n"));
        // BlinkMode.Light is written as 1 and TestKMode.Disabled as 0.
        Assert.Contains("<Blink>1</Blink>", Serializer.Serialize(new KRP { Command = Command.Create(BlinkMode.Light) }));
        Assert.Contains("<TestK>0</TestK>", Serializer.Serialize(new KRP { Command = Command.Create(TestKMode.Disabled) }));
    }

    [Fact]
    public void An_alarm_block_parses_and_one_with_a_non_numeric_level_is_refused()
    {
        Assert.True(Serializer.TryDeserialize<Alarm>(
            "<Alarm><State>Alarm</State><Alarm_level>3</Alarm_level><Time><AlarmMax>10:00:05</AlarmMax></Time>" +
            "<Win><SigmaDMax>9.5</SigmaDMax><Name>Co-60</Name><Sigma>8.25</Sigma></Win><Service><Sound>1</Sound></Service></Alarm>", out var alarm));
        // Alarm_level becomes Level, Time/AlarmMax becomes Time.Max and Win/Sigma becomes
        // Win.Value; TestK is absent, so it stays null.
        Assert.Equal(("Alarm", 3, "10:00:05", "Co-60", 8.25, 1, null), (alarm.State, alarm.Level, alarm.Time.Max, alarm.Win.Name, alarm.Win.Value, alarm.Service.Sound, alarm.Service.TestK));
        // Parsing a non-numeric level fails and the out value is null.
        Assert.False(Serializer.TryDeserialize<Alarm>("<Alarm><Alarm_level>high</Alarm_level></Alarm>", out var bad));
        Assert.Null(bad);
    }

    [Theory]
    [InlineData(null, 0, "DISCONNECTED")]
    [InlineData("", 0, "NORMAL")]
    [InlineData("Ready", 0, "NORMAL")]
    [InlineData("Prep", 0, "PREPARATION")]
    [InlineData("Alarm", 3, "ALARM3")]
    [InlineData("AlarmFin", 3, "ALARM_FIN")]
    [InlineData("Busy", 0, "")]
    public void A_reported_state_gives_its_event(string? state, int level, string expected)
    {
        // A null state stands for no message at all, through MessageWrapper.Empty, which reads as
        // DISCONNECTED; an unknown state such as "Busy" gives an empty string.
        var wrapper = state is null ? MessageWrapper.Empty : new MessageWrapper(new Alarm { State = state, Level = level });
        Assert.Equal(expected, wrapper.State);
    }

    [Fact]
    public async Task The_channel_takes_whole_alarm_blocks_sends_keep_alives_and_commands_and_reconnects()
    {
        var listener = new TcpListener(IPAddress.Parse("127.0.0.2"), 0);
        listener.Start();
        var received = new ConcurrentQueue<Alarm>();
        var links = new ConcurrentQueue<bool>();
        var channel = new MessageChannel("srv", (IPEndPoint)listener.LocalEndpoint, TimeSpan.FromSeconds(1));
        // Parsed alarms and link changes are queued so the test can wait on them.
        channel.OnDeviceMessage += (_, e) => received.Enqueue(e.Message);
        channel.OnLinkChanged += (_, e) => links.Enqueue(e.IsLink);
        using var stop = new CancellationTokenSource();
        // The channel works in the background until stop is cancelled.
        var work = channel.WorkAsync(stop.Token);

        using (var client = await listener.AcceptTcpClientAsync())
        {
            var reader = new StreamReader(client.GetStream(), Encoding.ASCII);
            var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true };
            // A line outside a block, a block cut short by a new one, a bad block, then a good one.
            await writer.WriteAsync("hello\n<Alarm>\n<State>Alarm</State>\n<Alarm>\n  <State>Prep</State>\n</Alarm>\n" +
                                    "<Alarm>\n<Alarm_level>x</Alarm_level>\n</Alarm>\n<Alarm>\n<State>Ready</State>\n</Alarm>\n");
            await DorrezaHost.Until(() => received.Count >= 2 ? received : null);
            Assert.Equal(["Prep", "Ready"], received.Select(a => a.State));

            // The first block the channel sends is a keep-alive with its id.
            Assert.Equal(["<KRP>", "<ID>srv</ID>", "</KRP>"], await block(reader));
            await channel.CommandAsync(Command.Create(TestKMode.Enabled));
            var lines = await block(reader);
            // A keep-alive may come first.
            if (!lines.Contains("<Command>")) lines = await block(reader);
            Assert.Equal(["<KRP>", "<ID>srv</ID>", "<Command>", "<TestK>1</TestK>", "</Command>", "</KRP>"], lines);
        }
        // The device closed the connection: the link is lost and the channel dials again.
        using (await listener.AcceptTcpClientAsync())
        {
            var seen = await DorrezaHost.Until(() => links.Count >= 3 ? links.ToArray() : null);
            // Link up, link lost, link up again.
            Assert.Equal([true, false, true], seen);
        }
        stop.Cancel();
        // WorkAsync returns once cancelled, and the listener is stopped only after that.
        await work;
        listener.Stop();
    }

    static async Task<string[]> block(StreamReader reader)
    {
        var lines = new List<string>();
        // Reads trimmed lines until a line is "</KRP>"; if the stream ends first,
        // EndOfStreamException is thrown.
        while (lines.Count == 0 || lines[^1] != "</KRP>")
            lines.Add((await reader.ReadLineAsync() ?? throw new EndOfStreamException()).Trim());
        return [.. lines];
    }
}
