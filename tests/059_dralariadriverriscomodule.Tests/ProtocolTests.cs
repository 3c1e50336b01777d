/*
 * Covers the wire-level pieces on their own: packet framing and CRC, message parsing, byte
 * escaping and the keyed encoding, reading from a socket in pieces, and the transport's
 * translation of panel error answers into RiscoException. The transport test reaches a live Panel
 * session through DriverHost's listener. Packets are built in a fixed order: CalculateCRC, then
 * Serialize, then Encode with the key, then EscapeSpecial. The connection test relies on the
 * reader undoing those steps in reverse order.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using dralaria.driver.risco.module.logic;
using dralaria.driver.risco.module.protocol;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging.Abstractions;

/// <summary>
/// Framing, CRC, escaping, encryption and answers of the panel protocol.
/// </summary>
public class ProtocolTests
{
  [Fact]
  public void Packet_round_trips_and_its_crc_catches_changes()
  {
    // Encoded is set before the CRC is computed and is read back after the round trip.
    var packet = new Packet(7, new RiscoMsg("ZSTT3=-O--")) { Encoded = true };
    packet.CalculateCRC();
    var text = packet.Serialize();
    var read = Packet.Deserialize(text);
    read.CheckCRC();
    Assert.Equal((7, "ZSTT3", "-O--", true), (read.RefNum, read.Body!.Cmd, read.Body.Value, read.Encoded));

    // The marker is covered by the CRC, as is every message character.
    Assert.Throws<InvalidDataException>(() => Packet.Deserialize(text.Remove(1, 1)).CheckCRC());
    // Changing one message character leaves the frame readable, but CheckCRC then throws.
    Assert.Throws<InvalidDataException>(() => Packet.Deserialize(text.Replace("-O--", "-OA-")).CheckCRC());
    // This frame has no CRC part, so Deserialize itself throws without CheckCRC being called.
    Assert.Throws<InvalidDataException>(() => Packet.Deserialize("\u000207ACK\u0003"));
  }

  [Fact]
  public void Messages_parse_commands_reads_writes_and_error_codes()
  {
    Assert.Equal((MsgType.Read, "RID", "RID?"), (new RiscoMsg("RID?").Type, new RiscoMsg("RID?").Cmd, new RiscoMsg("RID?").ToString()));
    Assert.Equal((MsgType.Cmd, "ACK"), (new RiscoMsg("ACK").Type, new RiscoMsg("ACK").Cmd));
    Assert.Equal((ushort)4321, new RiscoMsg("RID=4321").GetValue<ushort>());
    Assert.Equal("RMT=1234", new RiscoMsg("RMT", 1234).ToString());
    // NOK also starts with N, yet is not counted as an error, so the check is more than a
    // first-letter test.
    Assert.True(Protocol.ResultCode.IsError("N04"));
    Assert.False(Protocol.ResultCode.IsError("ACK"));
    Assert.False(Protocol.ResultCode.IsError("NOK"));
  }

  [Fact]
  public void Escaping_and_encryption_keep_the_frame_and_restore_the_data()
  {
    // The first and last bytes delimit the frame. Every special byte inside it gets a DLE put
    // before it: the inner DLE, ETX and STX become DLE DLE, DLE ETX and DLE STX, giving the nine
    // bytes below.
    byte[] frame = [Packet.STX, Packet.DLE, Packet.ETX, Packet.STX, (byte)'A', Packet.ETX];
    var escaped = PacketEncryptor.EscapeSpecial(frame, 0, frame.Length);
    Assert.Equal([Packet.STX, Packet.DLE, Packet.DLE, Packet.DLE, Packet.ETX, Packet.DLE, Packet.STX, (byte)'A', Packet.ETX], escaped);
    Assert.Equal(frame, PacketEncryptor.UnescapeSpecial(escaped, 0, escaped.Length));

    var plain = Encoding.UTF8.GetBytes("\u0002\u001103ZSTT1?\u0017ABCD\u0003");
    var data = (byte[])plain.Clone();
    // Encode works in place. The first two bytes and the last six stay as they were (the marker,
    // the four CRC characters and ETX), and only the bytes between them change.
    PacketEncryptor.Encode(4321, data);
    Assert.NotEqual(plain[2..^6], data[2..^6]);
    Assert.Equal(plain[^6..], data[^6..]);
    PacketEncryptor.Decode(4321, data);
    Assert.Equal(plain, data);
  }

  [Fact]
  public async Task Connection_reads_packets_split_across_reads_and_encrypted()
  {
    var listener = new TcpListener(IPAddress.Loopback, 0);
    listener.Start();
    using var connection = new Connection((IPEndPoint)listener.LocalEndpoint);
    await connection.OpenAsync(default);
    using var server = await listener.AcceptTcpClientAsync();
    // The key is set before any read, so every incoming packet is decoded with it.
    connection.EncryptPacketsWith(4321);

    // One stray byte before the first frame; the read is expected to skip it.
    var bytes = new List<byte> { 0x55 };
    foreach (var (refNum, msg) in new[] { (51, "ZSTT2=A---"), (52, "PSTT1=ERA-") })
    {
      var packet = new Packet((byte)refNum, new RiscoMsg(msg)) { Encoded = true };
      packet.CalculateCRC();
      var data = Encoding.UTF8.GetBytes(packet.Serialize());
      PacketEncryptor.Encode(4321, data);
      bytes.AddRange(PacketEncryptor.EscapeSpecial(data, 0, data.Length));
    }
    var stream = server.GetStream();
    // Only 9 bytes are sent, so the first ReadAsync has to wait for more data instead of returning
    // a partial packet.
    await stream.WriteAsync(bytes.ToArray().AsMemory(0, 9));
    var first = connection.ReadAsync();
    await Task.Delay(50);
    // The rest of the first packet comes with the start of the second, whose end comes later.
    await stream.WriteAsync(bytes.ToArray().AsMemory(9, bytes.Count - 14));
    Assert.Equal("51 ZSTT2=A---", (await first).ToString());
    var second = connection.ReadAsync();
    await Task.Delay(50);
    // These final five bytes complete the second packet; WaitAsync turns a hang into a failure
    // after 5 seconds.
    await stream.WriteAsync(bytes.ToArray().AsMemory(bytes.Count - 5));
    Assert.Equal("52 PSTT1=ERA-", (await second.WaitAsync(TimeSpan.FromSeconds(5))).ToString());

    server.Dispose();
    // Once the peer has closed the connection, a read throws EndOfStreamException and the
    // connection reports itself as no longer alive.
    await Assert.ThrowsAsync<EndOfStreamException>(() => connection.ReadAsync());
    Assert.False(connection.IsAlive);
  }

  [Fact]
  public async Task Transport_raises_the_panels_error_answers()
  {
    using var host = new DriverHost();
    await using var transport = new Transport(new Strings(), NullLogger.Instance, new IPEndPoint(IPAddress.Loopback, host.Port));
    await transport.ConnectAsync(default);
    // The read loop runs in the background and matches the answers to the requests below.
    _ = transport.RunAsync(null, default);

    // Before the handshake the panel answers a read with N05. After HandshakeAsync with the
    // matching code, reads succeed; an unknown zone number and an unknown command give N02 and
    // N01.
    Assert.Equal("Panel answered N05", (await Assert.ThrowsAsync<RiscoException>(() => transport.ReadAsync<string>("ZSTT1"))).Message);
    await transport.HandshakeAsync(1234, default);
    Assert.Equal("-", await transport.ReadAsync<string>("OSTT1"));
    Assert.Equal("Panel answered N02", (await Assert.ThrowsAsync<RiscoException>(() => transport.ReadAsync<string>("ZSTT99"))).Message);
    Assert.Equal("Panel answered N01", (await Assert.ThrowsAsync<RiscoException>(() => transport.CmdAsync("FOO"))).Message);
  }

  /// <summary>
  /// Returns every name as its own value and ignores any arguments.
  /// </summary>
  class Strings : IStringLocalizer
  {
    public LocalizedString this[string name] => new(name, name);
    public LocalizedString this[string name, params object[] arguments] => new(name, name);
    public IEnumerable<LocalizedString> GetAllStrings(bool includeParentCultures) => [];
  }
}
