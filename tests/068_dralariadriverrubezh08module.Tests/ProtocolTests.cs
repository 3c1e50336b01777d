/*
 * Checks the Rubezh wire format without any connection or service container: request frames from
 * RubezhRequestPacket, responses from the Panel class parsed by RubezhResponsePacket, the
 * fixed-width name and string packing in ProtocolUtils, binary round trips of device and
 * control-unit records, and the mapping from action names to command codes. Each case builds a
 * value and turns it into bytes. It then either reads the bytes back or compares them with
 * expected bytes.
 */
using dralaria.driver.rubezh_08.module.extensions;
using dralaria.driver.rubezh_08.module.transport;
using dralaria.driver.rubezh_08.module.transport.helpers;
using dralaria.driver.rubezh_08.module.transport.models;
using RubezhPanel;
using Xunit;

namespace dralaria.driver.rubezh_08.module.tests;

public class ProtocolTests
{
    [Fact]
    public void A_request_frame_carries_serial_length_command_and_checksum()
    {
        // GetRawData(true) gives the frame without serial-line escaping. The last two bytes are
        // the checksum, so the prefix is compared as plain bytes. The tail is read with
        // BitConverter and matched against GetCrc over everything before it.
        var raw = new RubezhRequestPacket(3261, Protocol.BaseCommands.CLOCK, 1).GetRawData(true).ToArray();
        Assert.Equal(new byte[] { 0xB6, 0x49, 0x01, 0xBD, 0x0C, 2, 0x89, 1 }, raw[..^2]);
        Assert.Equal(ProtocolUtils.GetCrc(raw[..^2]), BitConverter.ToUInt16(raw, raw.Length - 2));

        // On a serial line a start byte inside the frame is followed by a zero.
        var serial = new RubezhRequestPacket(0xB6, Protocol.BaseCommands.GETVERSION).GetRawData(false);
        // Only the first six bytes are compared, which covers the escaped position.
        Assert.Equal(new byte[] { 0xB6, 0x49, 0x01, 0xB6, 0x00, 0x00 }, serial.Take(6));
    }

    [Fact]
    public void A_response_is_parsed_only_with_its_length_and_checksum_right()
    {
        var panel = new Panel(0, 3261);
        // Panel.Answer builds the reply to a raw request frame, so a response is available without
        // a network.
        var answer = panel.Answer(new RubezhRequestPacket(3261, Protocol.BaseCommands.GETVERSION).GetRawData(true).ToArray())!;
        var parsed = RubezhResponsePacket.Parse(answer, true)!;
        Assert.Equal(Protocol.BaseCommands.GETVERSION, parsed.BaseCommand);
        Assert.Equal(Protocol.ReturnCodes.OK, parsed.ReturnCode);
        Assert.Equal(4, parsed.Data.Length);

        var badCrc = answer.ToArray();
        // Flipping every bit of the last byte corrupts only the checksum.
        badCrc[^1] ^= 0xFF;
        Assert.Null(RubezhResponsePacket.Parse(badCrc, true));
        var badLength = answer.ToArray();
        // The byte at index 5 changes while the checksum stays as it was, so a length that
        // disagrees with the frame must also be rejected.
        badLength[5]++;
        Assert.Null(RubezhResponsePacket.Parse(badLength, true));
        // An eight-byte prefix cannot hold the whole frame and also yields null.
        Assert.Null(RubezhResponsePacket.Parse(answer[..8], true));
    }

    [Fact]
    public void Names_and_strings_are_padded_and_trimmed()
    {
        // Names take four bytes: "Z1" is padded with two spaces, and "Z0012" is cut to its first
        // four characters.
        Assert.Equal("Z1  "u8.ToArray(), ProtocolUtils.PackRubegName("Z1"));
        Assert.Equal("Z001", ProtocolUtils.UnpackRubegName(ProtocolUtils.PackRubegName("Z0012"), 0));
        // Strings are padded to the given width, 16 here, and the padding is trimmed again when
        // unpacking.
        Assert.Equal("Entrance", ProtocolUtils.UnpackRubegString(ProtocolUtils.PackRubegString("Entrance", 16), 0, 16));
    }

    [Fact]
    public void A_device_record_reads_back_what_it_writes()
    {
        var skusk = new RubezhSuSkusk01R { HardwareType = 29, Serial = 12, Function3 = 4, LockTime = 9, OnChangeInputEvent = true };
        Assert.True(RubezhSuSkusk01R.TryParse(skusk.GetRaw().ToArray(), out var back));
        // Assert.Equal relies on the type's own equality, so every property set above must survive
        // the round trip.
        Assert.Equal(skusk, back);
        // A ten-byte prefix is refused, so TryParse checks the length before reading fields.
        Assert.False(RubezhSuSkusk01R.TryParse(skusk.GetRaw().Take(10).ToArray(), out _));
    }

    [Fact]
    public void Control_unit_blocks_read_back_what_they_write()
    {
        var printer = new RubezhBcpPrinterData(1, 2, 1, true, false, false, false, false, true, false, false);
        Assert.True(RubezhBcpPrinterData.TryParse(printer.GetRaw().ToArray(), out var printerBack));
        Assert.Equal(printer, printerBack);
        var network = new RubezhBcpNetworkData(300, 1000, 5000, 20, 240);
        Assert.True(RubezhBcpNetworkData.TryParse(network.GetRaw().ToArray(), out var networkBack));
        Assert.Equal(network, networkBack);
        Assert.True(RubezhBcpForcingPinCodeData.TryParse(new RubezhBcpForcingPinCodeData(1234).GetRaw().ToArray(), out var pin));
        Assert.Equal(1234u, pin.PinCode);
        var sixBytes = new SixBytesConfigProperty(0);
        // 70000 is above 65535, so the packed form must keep more than two bytes for the value to
        // come back unchanged.
        Assert.Equal(70000ul, sixBytes.Unpack(sixBytes.Pack("70000")));
    }

    [Fact]
    public void Actions_name_their_command_codes()
    {
        Assert.True("REMOTE_TEST".TryGetCommandCode(out var test));
        // A plain action name maps to a fixed code.
        Assert.Equal(2, test);
        Assert.True("REACT0101".TryGetCommandCode(out var arm));
        // For REACT names the four hex digits that follow give the code, so REACT0101 becomes
        // 0x0101.
        Assert.Equal(0x0101, arm);
        // A name with no known code returns false rather than throwing.
        Assert.False("ARM".TryGetCommandCode(out _));
    }
}
