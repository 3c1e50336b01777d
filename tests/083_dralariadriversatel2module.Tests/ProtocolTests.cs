/*
 * Builds protocol frames and checks the parser. TryParse accepts a frame only when its start, end,
 * length, checksum and expected source command all match. Data bytes equal to 0xFE are escaped
 * when a frame is built. The password, time and event tables return the values asserted here.
 * Every test calls Proto.Init before it builds or parses anything.
 */
using dralaria.driver.satel2.module.api.transport;

/// <summary>
/// Framing, checksum, byte stuffing and answer checks of the panel protocol, and its code tables.
/// </summary>
public class ProtocolTests
{
  /// <summary>
  /// Returns the raw bytes as a list so that a test can corrupt, drop or trim them.
  /// </summary>
  static List<byte> frame(Proto.Commands command, params byte[] data) => new SatelPacket(command, [.. data]).GetRawData().ToList();

  [Fact]
  public void Frames_stuff_FE_and_parse_back_only_when_whole_and_matching()
  {
    Proto.Init(null!);
    var raw = frame(Proto.Commands.CMD_armed_partitions_REALLY, 0x01, 0xFE, 0x00, 0x80);
    // The frame opens with FE FE and the command byte. A data byte of FE is followed by F0, and
    // TryParse below removes that extra byte again.
    Assert.Equal([0xFE, 0xFE, 0x0A, 0x01, 0xFE, 0xF0], raw.Take(6));
    Assert.Equal([0xFE, 0x0D], raw.TakeLast(2));
    // The last argument is the command the answer must belong to, and the false flag picks the
    // short answer form.
    Assert.Equal(ParseResult.Ok, SatelPacket.TryParse(raw, out var packet, false, 0x0A));
    Assert.Equal([0x01, 0xFE, 0x00, 0x80], packet!.Data);

    var corrupt = raw.ToList();
    // Flipping one bit of the first data byte keeps the length the same, so only the checksum
    // check fails.
    corrupt[3] ^= 0x40;
    Assert.Equal(ParseResult.BadCrc, SatelPacket.TryParse(corrupt, out _, false, 0x0A));
    // Dropping an inner byte, the first byte or the last byte, or expecting another command, each
    // gives its own result.
    Assert.Equal(ParseResult.BadLength, SatelPacket.TryParse(raw.Where((_, i) => i != 7).ToList(), out _, false, 0x0A));
    Assert.Equal(ParseResult.BadHeadline, SatelPacket.TryParse(raw.Skip(1).ToList(), out _, false, 0x0A));
    Assert.Equal(ParseResult.BadFooter, SatelPacket.TryParse(raw.SkipLast(1).ToList(), out _, false, 0x0A));
    Assert.Equal(ParseResult.BadSourceCommand, SatelPacket.TryParse(raw, out _, false, 0x0B));
    // The longer answer form expects 32 bytes of zone flags where the short one has 16.
    Assert.Equal(ParseResult.BadLength, SatelPacket.TryParse(frame(Proto.Commands.CMD_zones_alarm, new byte[16]), out _, true, 0x02));
  }

  [Fact]
  public void Results_answer_only_control_commands()
  {
    Proto.Init(null!);
    var result = frame(Proto.Commands.CMD_Result, 0x01);
    // A result frame parses only when the expected command is one it can answer, here 0x84.
    Assert.Equal(ParseResult.Ok, SatelPacket.TryParse(result, out var packet, false, 0x84));
    Assert.Equal((Proto.Commands.CMD_Result, (byte)0x01), (packet!.Command, packet.Data[0]));
    Assert.Equal(ParseResult.BadSourceCommand, SatelPacket.TryParse(result, out _, false, 0x0A));
  }

  [Fact]
  public void Codes_times_and_event_names_follow_the_tables()
  {
    Proto.Init(null!);
    // The digits go two to a byte, an odd tail is filled with F, and the rest of the eight bytes
    // with FF.
    Assert.Equal([0x12, 0x3F, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF], Proto.Inst.GetPassAsList("123"));
    Assert.Equal(14, Proto.Inst.GetTimeAsList().Count);
    // The flag picks one of the two names of a single event code.
    Assert.Equal(("ARM", "DISARM", "SYS_MSG"),
                 (Proto.Inst.GetEventNameByEventCode(408, true), Proto.Inst.GetEventNameByEventCode(408, false), Proto.Inst.GetEventNameByEventCode(25, false)));
    Assert.Equal((byte)2, Proto.Inst.Get1stCodeAction("1ST_CODE_CANCEL"));
  }
}
