namespace dralaria.driver.risco.module.protocol
{
  /// <summary>
  /// Encryption and byte stuffing of a serialized packet.
  /// </summary>
  internal static class PacketEncryptor
  {
    /// <summary>
    /// XORs the bytes between the 0x11 marker and ETB, the reference number and the message text,
    /// with a stream drawn from the key; ETB, the CRC and ETX stay plain. Applying it twice restores
    /// the packet.
    /// </summary>
    internal static void Encode(ushort key, byte[] buffer)
    {
      ushort x = key;
      for (int i = 2; i < buffer.Length - 6; i++)
      {
        x ^= (ushort)(x << 7);
        x ^= (ushort)(x >> 9);
        x ^= (ushort)(x << 8);
        buffer[i] ^= (byte)x;
      }
    }

    internal static void Decode(ushort key, byte[] buffer) => Encode(key, buffer);

    /// <summary>
    /// Puts DLE before every STX, ETX or DLE between the packet's first and last byte.
    /// </summary>
    internal static byte[] EscapeSpecial(byte[] buffer, int offset, int count)
    {
      var result = new List<byte>(count + 8) { buffer[offset] };
      for (int i = offset + 1; i < offset + count - 1; i++)
      {
        if (buffer[i] is Packet.STX or Packet.ETX or Packet.DLE)
          result.Add(Packet.DLE);
        result.Add(buffer[i]);
      }
      result.Add(buffer[offset + count - 1]);
      return [.. result];
    }

    /// <summary>
    /// Drops each DLE and keeps the byte after it as data.
    /// </summary>
    internal static byte[] UnescapeSpecial(byte[] buffer, int offset, int count)
    {
      var result = new List<byte>(count);
      for (int i = offset; i < offset + count; i++)
      {
        if (buffer[i] == Packet.DLE && i + 1 < offset + count)
          i++;
        result.Add(buffer[i]);
      }
      return [.. result];
    }
  }
}
