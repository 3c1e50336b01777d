/*
 * Checks the RubiconPanel protocol layer directly: framing and checksums of PPKRequest, parsing of
 * network and serial answers, SNID net ids and status decoding, and event records. It also tests
 * the network transport's resends against a raw TcpListener, and a configuration read and written
 * back through a PpkPanel running on loopback. The constructor sets the two pieces of process-wide
 * state that a running module would otherwise set, the module logger and the code-page encodings,
 * before any of this code runs.
 */
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Microsoft.Extensions.Logging.Abstractions;
using RubiconPanel;
using RunModule;
using static RunModule.Protocol;

namespace dralaria.driver.rubicon.tests;

public class ProtocolTests
{
    public ProtocolTests()
    {
        // The network answers log through the module's logger, which a running module sets.
        typeof(RubiconModule).GetProperty("RLogger", BindingFlags.NonPublic | BindingFlags.Static)!.SetValue(null, NullLogger.Instance);
        // The panel's names are in code page 1251, which a running module registers.
        System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
    }

    [Fact]
    public void Requests_are_framed_with_their_checksum_and_stuffed_start_bytes()
    {
        // The checksum of the nine ASCII digits 1 to 9 serves as a fixed reference value for CRC
        // routines.
        Assert.Equal(0x4B37, Utils.CalcCrc("123456789"u8.ToArray()));
        // Network form: each 0xB6 after the third byte is followed by 0; the transaction number ends it.
        Assert.Equal([0xB6, 0x49, 0x22, 0xB6, 0x00, 0x00, 0x01, 0x81, 0xDD, 0x2D, 0x07, 0x00], new PPKRequest(0x00B6, Commands.GET_STATE).GetBytes(7));
        // Serial form: the slave start bytes, 0xB6 stuffed as well, the frame wrapped in 0xFF.
        var serial = new PPKRequest(1, Commands.GET_EVENTS, 0xB6).GetBytes(false);
        Assert.Equal([0xFF, 0xB9, 0x46, 0x22, 0x01, 0x00, 0x02, 0x86, 0xB6, 0x00], serial.Take(10));
        Assert.Equal(0xFF, serial[^1]);
        // A file larger than one request goes in chunks of 240 bytes, the header in the first.
        var chunks = Utils.GetWriteFileRequests(1, RbcFileHeaderSizes.PC, RbcFileTypes.FILE_TYPE_BIN, 0x4001, 0xFFFF, 3, [.. new byte[300]]);
        // The two chunks carry 248 and 78 data bytes in all.
        Assert.Equal([248, 78], chunks.Select(c => c.Data.Count));
        Assert.Equal([0x01, 0x40, 0, 240, 0, 0, 0, 0, 10, 0, 44, 1, 0, 0, 0xFF, 0xFF, 3, 0], chunks[0].Data.Take(18));
        Assert.Equal(240u, BitConverter.ToUInt32([.. chunks[1].Data], 4));
    }

    [Fact]
    public void Answers_are_unstuffed_and_a_wrong_checksum_or_device_is_refused()
    {
        byte[] frame = [0xB9, 0x46, 0x22, 0xB9, 0x00, 0x00, 0x06, 0x88, 0x81, 0x00, 0x00, 0xB6, 0x00, 0x01, 0x7D, 0x68, 0x02, 0x01];
        // The frame is passed with a stray 0x00 and 0xFF bytes around it and still parses.
        Assert.True(PPKNetworkResponse.TryParse([0x00, 0xFF, .. frame, 0xFF], out var answer));
        // The stuffed B9 00 and B6 00 pairs each lose their 0, so the serial reads 0x00B9 and the
        // data reads [0xB6, 0x01]. The transaction 0x0102 comes little-endian from the bytes 02
        // 01.
        Assert.Equal(((ushort)0x00B9, Commands.GET_STATE, ReturnCodes.OK, (ushort)0x0102), (answer.Serial, answer.BaseCommand, answer.ReturnCode, answer.TransactionNumber));
        Assert.Equal(StateWord.NEW_STATUSES | StateWord.PROTOCOL, answer.State);
        Assert.Equal([0xB6, 0x01], answer.Data);

        // The serial form: master start bytes, the CRC last.
        byte[] serial = [0xB6, 0x49, 0x22, 0x01, 0x00, 0x05, 0x00, 0x86, 0x1F, 0x00, 0x05, 0x05, 0xE0];
        Assert.True(PPKSerialResponse.TryParse([.. serial], out var serialAnswer));
        Assert.Equal((ReturnCodes.NONEWPROTOCOLRECORDS, 5), (serialAnswer.ReturnCode, serialAnswer.Data.Single()));
        // Changing only the last byte, the CRC, makes the otherwise identical frame fail.
        Assert.False(PPKSerialResponse.TryParse([.. serial[..^1], 0xE1], out _));
        // A sub-unit's answer names its device type.
        Assert.True(SUSerialResponse.TryParse([.. frame], NetDevTypes.PPK, out _));
        // Parsing the same frame with KA2 as the expected type fails.
        Assert.False(SUSerialResponse.TryParse([.. frame], NetDevTypes.KA2, out _));
    }

    [Fact]
    public void Net_ids_name_the_panels_objects_and_statuses_decode_to_states()
    {
        // Within a PPK, the net id alone picks the system type. The ids 0x7000 and 0x2C00 match no
        // known type, so they give null below.
        Assert.Equal(SystemSNIDTypes.AREAS, SNID.Create(NetDevTypes.PPK, 1, 0x4005).SystemType);
        Assert.Equal(SystemSNIDTypes.SCRIPT, SNID.Create(NetDevTypes.PPK, 1, 0x3001).SystemType);
        Assert.Equal(SystemSNIDTypes.NDS, SNID.Create(NetDevTypes.PPK, 1, 0xFFFF).SystemType);
        Assert.Equal((SystemSNIDTypes.IN, (ushort)1), (SNID.Create(NetDevTypes.SKSHS01, 501, 0x2301).SystemType, SNID.Create(NetDevTypes.SKSHS01, 501, 0x2301).InnerIndex));
        // The two-argument form builds a loop-device id. The serial 1001 is 0x03E9, which sits
        // inside 0x2203E900, and net id 0xB125 gives train B, address 0x12 and element 5.
        var loopDevice = Assert.IsType<TrainSNID>(SNID.Create(0x2203E900u, 0xB125));
        Assert.Equal((TrainSNID.Trains.B, (byte)0x12, (byte)5, (ushort)1001), (loopDevice.AUTrain, loopDevice.AUAddress, loopDevice.AUElement, loopDevice.Serial));
        Assert.Equal(LadogaDevTypes.MK1_RK, Assert.IsType<LadogaSNID>(SNID.Create(NetDevTypes.RK, 7, 0xF087)).LadogaType);
        Assert.Null(SNID.Create(NetDevTypes.PPK, 1, 0x7000));
        Assert.Null(SNID.Create(NetDevTypes.PPK, 1, 0x2C00));

        // A zero status word gives NORM alone. With bits 2 and 8 set, the flags come out in bit
        // order, ON then ALARM.
        Assert.Equal([ShortStatuses.NORM], Utils.GetShortStatuses(0));
        Assert.Equal([ShortStatuses.ON, ShortStatuses.ALARM], Utils.GetShortStatuses(1 << 2 | 1 << 8));
        // The bool switches status 6 between RESTORE and NORM, and an unknown status such as 99
        // falls back to NORM.
        Assert.Equal(AreaStatuses.RESTORE, Utils.GetAreaStatuses(6, false).Single());
        Assert.Equal(AreaStatuses.NORM, Utils.GetAreaStatuses(6, true).Single());
        Assert.Equal(AreaStatuses.NORM, Utils.GetAreaStatuses(99, false).Single());
    }

    [Fact]
    public void Events_carry_their_custom_code_and_one_from_an_unknown_address_is_refused()
    {
        // Builds a 24-byte event header in which everything is fixed except the source net id and
        // the event code, both written through BitConverter.
        byte[] header(ushort sourceNetId, ushort code) =>
            [5, 0, 0, 0, 60, 0, 0, 0, 0, 0xE9, 0x03, 0x22, 0xFF, 0xFF, 0, 0xE9, 0x03, 0x22, .. BitConverter.GetBytes(sourceNetId), .. BitConverter.GetBytes(code), 0xFF, 0xFF];
        // The first four bytes give event index 5. The next four give 60, read as seconds after
        // the start of 2000, so the time is 00:01:00. Code 0 followed by two more bytes carries a
        // custom code, here ON.
        Assert.True(RubiconEvent.TryParse([.. header(0x4001, 0), 0x43, 0x00], out var custom));
        Assert.Equal((5u, EventCodes.ON, new DateTime(2000, 1, 1, 0, 1, 0)), (custom.EventIndex, custom.CustomEventCode!.Value, custom.EventDateTime));
        // A real event code, 0x030C, followed by its own data leaves CustomEventCode null.
        Assert.True(RubiconEvent.TryParse([.. header(0x4001, 0x030C), 0x34, 0x12, 7], out var card));
        Assert.Null(card.CustomEventCode);
        // A source net id for which no SNID exists, such as 0x7001, is refused, and so is a header
        // cut short by one byte to 23.
        Assert.False(RubiconEvent.TryParse([.. header(0x7001, 0)], out _));
        Assert.False(RubiconEvent.TryParse([.. header(0x4001, 0)[..23]], out _));
    }

    [Fact]
    public async Task The_transport_sends_again_past_an_answer_to_another_transaction_and_gives_up_after_three_sends()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(60));
        var accept = listener.AcceptTcpClientAsync(cts.Token).AsTask();
        var transport = await PPKNetworkTransport.Connect(new EthernetParams(IPAddress.Loopback, (ushort)((IPEndPoint)listener.LocalEndpoint).Port), 500, cts.Token);
        using var client = await accept;
        var stream = client.GetStream();
        var buffer = new List<byte>();
        // Collects bytes from the socket until TryTakeFrame can cut a whole request frame, then
        // returns that frame's command byte and transaction number. The buffer persists between
        // calls.
        async Task<(byte Command, ushort Transaction)> request()
        {
            var read = new byte[512];
            while (true)
            {
                if (PpkPanel.TryTakeFrame(buffer, out _, out var command, out _, out var transaction))
                    return (command, transaction);
                buffer.AddRange(read.Take(await stream.ReadAsync(read, cts.Token)));
            }
        }
        // Builds a panel answer for the given transaction with PpkPanel's own framing.
        byte[] answer(ushort transaction) => PpkPanel.Frame(0xB9, 0x46, 1, [0, 0x81, 0, 0], transaction);

        // DoCommandSync is started but not awaited, so the test can play the panel's side of the
        // socket.
        var first = transport.DoCommandSync(new PPKRequest(1, Commands.GET_STATE));
        Assert.Equal(((byte)0x81, (ushort)0), await request());
        // An answer for transaction 9 does not match the pending transaction 0, so the transport
        // sends the same request again.
        await stream.WriteAsync(answer(9), cts.Token);
        Assert.Equal(((byte)0x81, (ushort)0), await request());
        await stream.WriteAsync(answer(0), cts.Token);
        // Only the answer for transaction 0 completes the first command.
        Assert.Equal(Commands.GET_STATE, (await first).BaseCommand);

        // The next command takes transaction 1. With no answer at all, it is sent three times and
        // then yields null.
        var second = transport.DoCommandSync(new PPKRequest(1, Commands.GET_STATE));
        for (var i = 0; i < 3; i++)
            Assert.Equal(((byte)0x81, (ushort)1), await request());
        Assert.Null(await second);
        transport.Dispose();
        listener.Stop();
    }

    [Fact]
    public async Task The_configuration_written_to_the_panel_reads_back_the_same_and_without_a_login_nothing_is_read()
    {
        using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(60));
        // Serial 1001 and code 1234 are the values that the requests and the handshake below use.
        var panel = new PpkPanel(0, 1001, 1234);
        _ = panel.Run(cts.Token);
        var transport = await PPKNetworkTransport.Connect(new EthernetParams(IPAddress.Loopback, (ushort)panel.Port), 3000, cts.Token);
        var feedback = new List<string>();
        // Before the SYNC login nothing can be read: Read returns null and reports the failure
        // through feedback.
        Assert.Null(await PPKCfgHelper.Read(1001, transport, feedback.Add, PPKTypes.PPK_E));
        Assert.Equal("Не удалось получить список файлов.", feedback.Last());

        // CalcHandshakeData turns the code 1234 into the SYNC payload, and an OK return code lets
        // the reads that follow succeed.
        Assert.Equal(ReturnCodes.OK, (await transport.DoCommandSync(new PPKRequest(1001, Commands.SYNC, Utils.CalcHandshakeData(1234, 0)))).ReturnCode);
        var read = (await PPKCfgHelper.Read(1001, transport, feedback.Add, PPKTypes.PPK_E))!;
        Assert.Equal(["Area 1", "Area 2"], read.Areas.Select(a => a.PPKName));
        Assert.Equal([(byte)33, 39, 0x11], read.Areas[0].Nodes.Select(n => n.UseCaseType));
        Assert.Equal(["AVI", "ISM1"], read.TrainLine1.Select(t => t.TrainType.ToString()));
        Assert.Equal("Script 1", read.Scripts.Single().PPKName);

        // Writes the configuration just read back to the panel, then reads it again.
        Assert.True(await PPKCfgHelper.Write(1001, read, feedback.Add, PPKTypes.PPK_E, transport));
        var again = (await PPKCfgHelper.Read(1001, transport, feedback.Add, PPKTypes.PPK_E))!;
        Assert.Equal(read.Areas.Select(a => (a.NetID, a.PPKName)), again.Areas.Select(a => (a.NetID, a.PPKName)));
        // The nodes are compared after Order, so the sequence in which the panel returns them does
        // not matter.
        Assert.Equal(read.Areas.SelectMany(a => a.Nodes.Select(n => (n.NodeSNID.NetID, n.UseCaseType))).Order(), again.Areas.SelectMany(a => a.Nodes.Select(n => (n.NodeSNID.NetID, n.UseCaseType))).Order());
        Assert.Equal(read.TrainLine1.Select(t => (t.Number, t.Serial, Convert.ToHexString([.. t.ConfigData]))), again.TrainLine1.Select(t => (t.Number, t.Serial, Convert.ToHexString([.. t.ConfigData]))));
        // The sub-unit comes back with net id 0x5001.
        Assert.Equal((ushort)0x5001, again.SUs.Single().SuSNID.NetID);
        Assert.Equal(read.ConfigData, again.ConfigData);
        transport.Dispose();
        cts.Cancel();
    }
}
