/*
 * Checks the Norrinix wire protocol one rule at a time, with no server: byte arrays are built by
 * hand and fed to the parsing and message-building code. Integers are written big-endian through
 * be, and packet wraps bytes in an asynchronous packet as the parsers receive them. Event parsing
 * needs a DbWorker, built once over a SphinxServer with null parts, and the joined module fixture
 * supplies the strings that event texts are checked against.
 */
using System.Security.Cryptography;
using System.Text;
using DRAREREX.Misc;
using RunModule;
using RunModule.BitUtils;
using RunModule.Connection;
using RunModule.DeviceProtocol;

namespace dralaria.driver.norrinix.module.tests;

/// <summary>
/// The rules of the server protocol: framing, the login reply, state and variable words, event
/// records and the direction a granted pass is reported with. The joined module gives the strings.
/// </summary>
public class ProtocolTests : IClassFixture<JoinedModule>
{
    private static readonly DbWorker Db = new(new SphinxServer("1", null!, null!, null!, null!), dralaria.brivirio.module.services.SprParser.Get(), Microsoft.Extensions.Logging.Abstractions.NullLogger.Instance);

    private static SphinxPacket packet(params byte[] data) => new(0xE5, PacketType.Async, 0, data);

    private static byte[] be(int value) => value.ToByteArray();

    [Fact]
    public void Frames_carry_a_big_endian_header_and_are_taken_whole_from_the_stream()
    {
        // The header is four big-endian words: data length 12, the packet type, transaction 7 and
        // command 0x59. The three data words follow.
        var frame = new SphinxPacket(new PktRequestDeviceVariable(13, 2), 7).Serialize().ToArray();
        Assert.Equal([.. be(12), .. be(1), .. be(7), .. be(0x59), .. be(2), .. be(13), .. be(-1)], frame);

        // The buffer holds a whole frame followed by 20 bytes of a second one. Parse returns only
        // the whole frame and removes its bytes from the list, leaving the 20 for later.
        var buffer = new List<byte>([.. frame, .. frame.Take(20)]);
        var first = Assert.Single(SphinxPacket.Parse(buffer));
        Assert.Equal((7, 0x59, PacketType.Request), (first.TransactionId, first.Command, first.PackType));
        Assert.Equal(20, buffer.Count);
        // Once the rest arrives, the second frame parses and the list is left empty.
        buffer.AddRange(frame.Skip(20));
        Assert.Equal([2, 13, -1], Assert.Single(SphinxPacket.Parse(buffer)).UserData.Chunk(4).Select(c => c.ToInt(0)));
        Assert.Empty(buffer);

        // A negative length in the header is rejected with ReceivedException.
        Assert.Throws<ReceivedException>(() => SphinxPacket.Parse([.. be(-5), .. be(0), .. be(0), .. be(0)]));
    }

    [Fact]
    public void The_login_reply_gives_the_database_login_with_its_password_decoded()
    {
        // The database password is coded by XOR with the MD5 of "ACS", the login password and
        // "SPHINX", with the key repeating every 16 bytes. The ten padding zeros are coded too.
        var key = MD5.HashData(Encoding.ASCII.GetBytes("ACSsecretSPHINX"));
        var coded = Encoding.ASCII.GetBytes("dbpass").Concat(new byte[10]).Select((b, i) => (byte)(b ^ key[i % 16]));
        // The reply consists of a zero result word, 36 zero bytes, database type word 1 (read as
        // Internal), port 3306, a zero-terminated login and the coded password.
        var reply = packet([.. be(0), .. new byte[36], .. be(1), .. be(3306), .. Encoding.ASCII.GetBytes("norrinix\0"), .. coded]);
        var data = PktLogin.Parse(reply, "secret", PktLogin.VER3_INTERFACE);
        Assert.True(data.IsValid);
        Assert.Equal((SpxDbType.Internal, null, 3306, "norrinix", "dbpass"), (data.DBType, data.Host, data.Port, data.DBLogin, data.DBPass));

        // A reply holding only INCORRECT_PASS gives an invalid result. Its text is the same "Wrong
        // password" that NorrinixJobsTests waits for on the bus.
        var refused = PktLogin.Parse(packet(be(PktLogin.INCORRECT_PASS)), "secret", PktLogin.VER3_INTERFACE);
        Assert.False(refused.IsValid);
        Assert.Equal("Wrong password", refused.Result);
    }

    [Fact]
    public void State_words_and_variables_name_the_access_point_and_its_flags()
    {
        // Each word names one access point, with 0x0211 giving key 2 and 0x0302 giving key 3. The
        // -1 word ends the list, so 0x0411 after it adds nothing.
        var states = SphinxUtils.ParseDevStates(packet([.. be(0x0211), .. be(0x0302), .. be(-1), .. be(0x0411)]));
        Assert.Equal([2, 3], states.Keys);
        Assert.Equal((true, SphinxAp.ApState.ApMode.Locked), (states[2].IsOnline, states[2].Mode));
        Assert.Equal((false, SphinxAp.ApState.ApMode.Unlocked), (states[3].IsOnline, states[3].Mode));

        // The value word has two bits set, and they come back as the true entries, keys 13 and 28.
        var flags = SphinxUtils.ParseDeviceVariable(Microsoft.Extensions.Logging.Abstractions.NullLogger.Instance, packet([.. be(1), .. be(13), .. be(0x00200010)]));
        Assert.Equal([13, 28], flags.Where(f => f.Value).Select(f => f.Key));
    }

    [Fact]
    public void Event_records_give_type_card_direction_and_object_name()
    {
        // Builds a 40-byte event record with the following layout: date and time bytes, access
        // point id 2 at offset 8, the event type big-endian at offsets 20 and 21, and direction
        // byte 2 at offset 24. A card with width byte 24 comes next, followed by the facility and
        // 0x03 0x09, which give 777. The zero-terminated object name ends the record.
        byte[] record(ushort type, int cardAt, int facility = 5)
        {
            var data = new byte[40];
            (data[1], data[2], data[3], data[4], data[5], data[6], data[7]) = (0x07, 0xEA, 3, 4, 10, 20, 30);
            be(2).CopyTo(data, 8);
            be(9).CopyTo(data, 12);
            be(20).CopyTo(data, 16);
            (data[20], data[21], data[24]) = ((byte)(type >> 8), (byte)type, 2);
            data[cardAt] = 24;
            (data[cardAt + 1], data[cardAt + 2], data[cardAt + 3]) = ((byte)facility, 0x03, 0x09);
            return [.. data, .. Encoding.UTF8.GetBytes("Ivanov\0")];
        }

        var denied = DevEventBase.Parse(Db, packet(record(0xFE07, 30)));
        Assert.Equal((EventType.PassDeny, 2, Direction.In, 5, 777), (denied.Type, denied.ApId, denied.Direction, denied.Card.Facility, denied.Card.Number));
        Assert.Equal(new DateTime(2026, 3, 4, 10, 20, 30), denied.DateTime);
        Assert.Equal(["ACCESS_DENIED"], denied.GetEventAction());
        // The info text joins the direction word, the object name, the facility in parentheses and
        // the card number.
        Assert.Equal("Entry, Ivanov (5) 777", denied.GetEventInfo());
        // A granted pass has its card one byte earlier.
        var granted = DevEventBase.Parse(Db, packet(record(0xFE0E, 29, 6)));
        Assert.Equal((6, 777), (granted.Card.Facility, granted.Card.Number));
        // Cards of another width are not read.
        var other = record(0xFE07, 30);
        // A width byte of 26 instead of 24 leaves the card unread, and the parse returns the
        // shared CardInfo.None.
        other[30] = 26;
        Assert.Same(CardInfo.None, DevEventBase.Parse(Db, packet(other)).Card);
    }

    [Fact]
    public void A_granted_pass_is_reported_as_entry_where_automatic_passage_is_on()
    {
        // A fresh access point; the granted record below has direction In, from byte 24.
        var ap = new SphinxAp(new Msg("SPHINX_AP", "1.1", "INIT"), Microsoft.Extensions.Logging.Abstractions.NullLogger.Instance);
        var data = new byte[40];
        (data[2], data[3], data[4], data[20], data[21], data[24]) = (1, 1, 1, 0xFE, 0x0E, 2);
        var granted = DevEventBase.Parse(Db, packet(data));
        // Without automatic passage, a grant is ALLOWED_ACCESS. AutoPass.In, which matches the
        // record's In direction, turns it into ACCESS_IN, while AutoPass.Out leaves it as
        // ALLOWED_ACCESS.
        Assert.Equal(["ALLOWED_ACCESS"], granted.CreateMsg(ap, false).Select(m => m.Action));
        Assert.Equal(["ACCESS_IN"], granted.CreateMsg(ap, false, AutoPass.In).Select(m => m.Action));
        Assert.Equal(["ALLOWED_ACCESS"], granted.CreateMsg(ap, false, AutoPass.Out).Select(m => m.Action));
    }

    [Fact]
    public void A_repeated_battery_status_keeps_the_battery_state_until_line_power_returns()
    {
        // Builds a status record with the given byte at offset 25. A value of 1 sets POWER_ACCU
        // and 0 clears it.
        DevEventBase status(byte extCmnd)
        {
            var data = new byte[40];
            (data[2], data[3], data[4], data[20], data[21], data[25]) = (1, 1, 1, 0xFE, 0x0F, extCmnd);
            return DevEventBase.Parse(Db, packet(data));
        }
        var states = new List<string>();
        // SetState reports whether the list changed, so the repeat returns false and adds no
        // second entry.
        Assert.True(status(1).SetState(ref states));
        Assert.False(status(1).SetState(ref states));
        Assert.Equal(["POWER_ACCU"], states);
        Assert.True(status(0).SetState(ref states));
        Assert.Empty(states);
    }
}
