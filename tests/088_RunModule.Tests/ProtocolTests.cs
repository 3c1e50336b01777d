/*
 * Checks the driver's Modbus TCP side and its state decoding. Packet builds request frames and
 * parses answers, and Transport connects over TCP and exchanges one frame per call. Each unit type
 * turns a status word into named states. The transport test runs a loopback listener that answers
 * every 12-byte request with one fixed frame, and polls until the exchange succeeds. The state
 * test builds each unit from an INIT message that carries its type and address. The last tests
 * cover choosing states by rank and writing the system configuration back to XML.
 */
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using DRAREREX.Misc;
using RunModule;
using static dralaria.driver.midedex.tests.MidedexHost;

namespace dralaria.driver.midedex.tests;

public class ProtocolTests
{
    [Fact]
    public void A_request_is_the_header_the_unit_the_function_and_its_words_high_byte_first()
    {
        // The first two bytes are the transaction id and the next two are zero. The length 6
        // counts the unit byte, the function byte and two 16-bit words. Each word is written high
        // byte first, so 0x120 becomes 0x01, 0x20 and 96 becomes 0x00, 0x60.
        Assert.Equal([0, 1, 0, 0, 0, 6, 5, 3, 0x01, 0x20, 0, 0x60], new Packet(1, 5, 3, [0x120, 96]).toArrayByte());
        // 2432 is 0x0980, so its bytes are 0x09 and 0x80.
        Assert.Equal([0, 2, 0, 0, 0, 6, 0, 6, 0x09, 0x80, 0, 3], new Packet(2, 0, 6, [2432, 3]).toArrayByte());
    }

    [Fact]
    public void A_read_answer_gives_its_registers_in_order_and_a_refusal_none()
    {
        // The answer is parsed from a full 260-byte buffer, with the frame at its start and zeros
        // after it.
        var buffer = new byte[260];
        // Byte count 4 after function 3 means two registers: 0x12, 0x34 give 0x1234 and 0xAB, 0xCD
        // give 0xABCD.
        new byte[] { 0, 1, 0, 0, 0, 7, 5, 3, 4, 0x12, 0x34, 0xAB, 0xCD }.CopyTo(buffer, 0);
        Assert.Equal([0x1234, 0xABCD], new Packet(buffer).Data);
        // Setting the high bit of the function byte turns function 3 into 0x83, a Modbus exception
        // answer, for which Data is null.
        buffer[7] = 0x83;
        Assert.Null(new Packet(buffer).Data);
    }

    [Fact]
    public async Task The_transport_fails_without_a_link_retries_a_malformed_address_and_exchanges_once_connected()
    {
        // Port 0 lets the system pick a free loopback port, which is read back from LocalEndpoint.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        using var transport = new Transport();
        var request = new Packet(1, 0, 3, [0, 2]);
        // Before any Connect the exchange fails and hands back null instead of throwing.
        Assert.False(transport.TrySendAndRecive(request, out var none));
        Assert.Null(none);

        // A malformed address is traced and tried again, and the address given next is taken up.
        var traced = new Traced();
        // The listener is present only while the malformed address is tried, so later trace output
        // is not collected.
        Trace.Listeners.Add(traced);
        transport.Connect("panel.local", ((IPEndPoint)listener.LocalEndpoint).Port);
        await Until(() => traced.Lines.FirstOrDefault(l => l.Contains("invalid IP address")));
        Trace.Listeners.Remove(traced);
        transport.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
        // The accept completes for the second, well-formed address.
        using var client = await listener.AcceptTcpClientAsync();
        var received = new byte[12];
        // The peer reads exactly one 12-byte request at a time and answers each one with the same
        // frame.
        _ = Task.Run(async () =>
        {
            var stream = client.GetStream();
            while (true)
            {
                await stream.ReadExactlyAsync(received);
                await stream.WriteAsync(new byte[] { 0, 1, 0, 0, 0, 7, 0, 3, 4, 0, 0x11, 0xFF, 0xFF });
            }
        });
        // TrySendAndRecive is retried until it returns true, and its answer is then taken.
        var answer = await Until(() => transport.TrySendAndRecive(request, out var r) ? r : null);
        // The bytes the peer read are exactly the request frame: transaction 1, length 6, unit 0,
        // function 3, words 0 and 2.
        Assert.Equal([0, 1, 0, 0, 0, 6, 0, 3, 0, 0, 0, 2], received);
        // The answer's byte count of 4 yields the words 0x0011 and 0xFFFF.
        Assert.Equal([0x11, 0xFFFF], answer.Data);
        listener.Stop();
    }

    /// <summary>
    /// Builds a unit by passing its constructor an INIT message whose objtype and address
    /// parameters are set.
    /// </summary>
    static T unit<T>(Func<Msg, T> create, string type, int address) where T : MideDex7000TreeBase
    {
        var msg = new Msg(type, "1", "INIT");
        msg.SetParam("objtype", type);
        msg.SetParam("address", address);
        return create(msg);
    }

    public static TheoryData<string, ushort, string[]> Words => new()
    {
        // Flags; an idle panel word is ARM.
        { "PSU", 0x8014, ["PSU_HAS_FAULT", "MAINS_POWER_FAIL", "NO_CONNECTION_TO_PSU"] },
        { "PANEL", 0x0101, ["ACTIVE_FIRES_DZONES", "ACTIVE_BUIS_BUZZER"] },
        { "PANEL", 0, ["ARM"] },
        // A delayed protection zone is not also active; an alarm zone in warning mode or delayed is not active.
        { "PZONES", 0x18, ["PZONE_IS_DELAYED"] },
        { "AZONES", 0x48, ["AZONE_IS_ACTIVE_IN_WARNING_MODE"] },
        // The kind of an IO-module device (bits 8-10, read by its direction) and its fault code (bits 11-13).
        { "BIO_DEVICES", 0x0380, ["BIODEV_IS_INPUT_DEVICE", "FWRE_CONFIRM"] },
        { "BIO_DEVICES", 0x1204, ["BIODEV_HAS_FAULT", "FPE", "FAULT_OPEN"] },
        // The type of a loop device (bits 6-8).
        { "LOOP_DEVICES", 0x0048, ["DEVICE_HAS_FIRE_INDICATION", "HEAT_DETECTOR"] },
    };

    [Theory]
    [MemberData(nameof(Words))]
    public void A_status_word_at_the_units_address_gives_its_states(string type, ushort word, string[] states)
    {
        MideDex7000TreeBase node = type switch
        {
            "PSU" => unit(m => new MideDex7000Psu(m), "MIDEDEX7000_PSU", 144),
            "PANEL" => unit(m => new MideDex7000Panel(m), "MIDEDEX7000_PANEL", 144),
            "PZONES" => unit(m => new MideDex7000Pzones(m), "MIDEDEX7000_PZONES", 144),
            "AZONES" => unit(m => new MideDex7000Azones(m), "MIDEDEX7000_AZONES", 144),
            "BIO_DEVICES" => unit(m => new MideDex7000BioDevices(m), "MIDEDEX7000_BIO_DEVICES", 144),
            _ => unit(m => new MideDex7000LoopDevices(m), "MIDEDEX7000_LOOP_DEVICES", 144),
        };
        // SetByte ignores a word sent for another address (145 here, against the unit's 144). It
        // returns true only when the word changes the unit's states.
        Assert.False(node.SetByte(word, 145));
        Assert.True(node.SetByte(word, 144));
        // Both sides are sorted, so the order in which GetStates returns the states does not
        // matter to the check.
        Assert.Equal(states.Order(), node.DeviceState.GetStates().Order());
        // The same word again is no change.
        Assert.False(node.SetByte(word, 144));
    }

    [Fact]
    public void The_states_reported_are_those_of_the_highest_rank_and_unranked_states_are_left_out()
    {
        // Rank 5 is the highest present, so B and C are kept in input order. A ranks lower and X
        // has no rank.
        var ranks = new Dictionary<string, int> { ["A"] = 2, ["B"] = 5, ["C"] = 5 };
        Assert.Equal(["B", "C"], DeviceState.GetHighestPriorityStates(ranks, ["A", "B", "X", "C"]));
        // When only unranked states are given, nothing is reported.
        Assert.Empty(DeviceState.GetHighestPriorityStates(ranks, ["X"]));
    }

    [Fact]
    public void The_system_configuration_keeps_the_panel_printer_and_the_system_cluster_apart_when_read_and_written()
    {
        // TryRead parses the XML text and reports success. The result is then written back with
        // XmlSerializer and parsed as an XElement.
        Assert.True(CfgReader.TryRead("<system-config><panel-printer>yes</panel-printer><system-cluster>no</system-cluster></system-config>", out var config));
        var written = new System.IO.StringWriter();
        new System.Xml.Serialization.XmlSerializer(config.GetType()).Serialize(written, config);
        var root = System.Xml.Linq.XElement.Parse(written.ToString());
        // After the round trip, panel-printer keeps its value "yes" and no system-cluster element
        // is written.
        Assert.Equal(("yes", null), ((string?)root.Element("panel-printer"), (string?)root.Element("system-cluster")));
    }

    /// <summary>
    /// Collects each traced line in a concurrent queue, because the trace may be written from
    /// another thread while the test reads it.
    /// </summary>
    sealed class Traced : TraceListener
    {
        public readonly ConcurrentQueue<string> Lines = new();
        /// <summary>
        /// Only WriteLine records anything; partial Write calls are dropped.
        /// </summary>
        public override void Write(string? message) { }
        public override void WriteLine(string? message) => Lines.Enqueue(message ?? "");
    }
}
