using System.Text;

namespace dralaria.driver.risco.module.protocol
{
  /// <summary>
  /// One framed message: STX, the 0x11 marker when encrypted, a two-digit reference number, the
  /// message text, ETB, a four-digit hex CRC and ETX.
  /// </summary>
  internal class Packet(byte refNum, RiscoMsg? body)
  {
    internal const byte STX = 0x02;
    internal const byte ETX = 0x03;
    internal const byte DLE = 0x10;
    internal const char ENCRYPTED = '\x11';
    internal const char ETB = '\x17';

    internal byte RefNum { get; } = refNum;
    internal RiscoMsg? Body { get; } = body;
    internal bool Encoded { get; set; }
    internal string Crc { get; private set; } = "";

    /// <summary>
    /// The CRC covers the marker, the reference number, the message text and ETB.
    /// </summary>
    private string payload => $"{(Encoded ? ENCRYPTED.ToString() : "")}{RefNum:00}{Body}{ETB}";

    internal void CalculateCRC() => Crc = crc16(payload);

    internal void CheckCRC()
    {
      if (Crc != crc16(payload))
        throw new InvalidDataException($"CRC mismatch {this}");
    }

    internal string Serialize() => $"{(char)STX}{payload}{Crc}{(char)ETX}";

    internal static Packet Deserialize(string text)
    {
      bool encoded = text.Length > 1 && text[1] == ENCRYPTED;
      int start = encoded ? 2 : 1, etb = text.Length - 6;
      if (etb < start + 2 || text[0] != STX || text[etb] != ETB || text[^1] != ETX)
        throw new InvalidDataException("Malformed packet");
      return new Packet(byte.Parse(text.AsSpan(start, 2)), new RiscoMsg(text[(start + 2)..etb]))
      {
        Encoded = encoded,
        Crc = text.Substring(etb + 1, 4)
      };
    }

    public override string ToString() => $"{RefNum:00} {Body}";

    /// <summary>
    /// CRC-16, polynomial 0x1021, starting at 0xFFFF.
    /// </summary>
    private static string crc16(string text)
    {
      ushort crc = 0xFFFF;
      foreach (byte b in Encoding.UTF8.GetBytes(text))
      {
        crc ^= (ushort)(b << 8);
        for (int i = 0; i < 8; i++)
          crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
      }
      return crc.ToString("X4");
    }
  }
}
