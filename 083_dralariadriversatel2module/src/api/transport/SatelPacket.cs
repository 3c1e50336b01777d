/*
 * Encodes and decodes panel frames. GetRawData emits FE FE, then the command, a zero byte when
 * Answer32 is set, the data and a big-endian 16-bit checksum, with each 0xFE in that body followed
 * by 0xF0, and ends with FE 0D. TryParse reverses this on a received buffer. It checks the framing
 * and the echoed command, removes the stuffing, checks the payload length through
 * Inst.GetAnswerLength and then the checksum, and returns a packet that holds only the payload.
 */
using static dralaria.driver.satel2.module.api.transport.Proto;

namespace dralaria.driver.satel2.module.api.transport;

internal class SatelPacket
{
    internal Commands       Command  { get; private set; }
    internal List<byte>     Data     { get; private set; }
    internal bool           Answer32 { get; private set; }

    private SatelPacket()
    {
        Data     = new();
        Answer32 = false;
    }

    internal SatelPacket(Commands command): this() => Command = command;

    internal SatelPacket(Commands command, bool isVersion2): this()
    {
        Command = command;
        if (isVersion2)
        {
            Answer32 = true;
        }
    }

    internal SatelPacket(Commands command, List<byte> data): this(command) => Data = data;

    internal SatelPacket(Commands command, List<byte> data, bool isVersion2): this(command, isVersion2) => Data = data;

    /// <summary>
    /// Starts at 0x1447. For each byte it rotates the 16-bit value left by one, inverts it, then
    /// adds its high byte and the data byte, keeping 16 bits.
    /// </summary>
    private static uint getCrc(IEnumerable<byte> source)
    {
        UInt32 crc = 0x1447;
        foreach (Byte b in source)
        {
            crc = rotateLeftWithCutting(crc, 1);
            crc = crc ^ 0xFFFF;
            UInt32 w = rotateRightWithCutting(crc, 8) & 0xFF;
            crc = crc + w + b & 0xFFFF;
        }
        return crc;
    }

    private static List<byte> getCrcAsList(IEnumerable<byte> source)
    {
        var crc = getCrc(source);
        return new()
               {
                   (byte)(crc >> 8 & 0xFF), (byte)crc
               };
    }

    /// <summary>
    /// Rotates within 16 bits, e.g. 0x8001 rotated left by 1 gives 0x0003.
    /// </summary>
    private static uint rotateLeftWithCutting(uint value, int count) => (value << count | value >> 16 - count) & (uint)0xFFFF;

    /// <summary>
    /// getCrc calls this only with count 8 and keeps the low byte, which yields the value's high
    /// byte.
    /// </summary>
    private static uint rotateRightWithCutting(uint value, int count) => (value >> count | value >> 16 - count) & (uint)0xFFFF;

    internal byte[] GetRawData()
    {
        var raw = new List<byte>()
                  {
                      (byte)Command
                  };
        if (Answer32)
        {
            raw.Add(0);
        }

        raw.AddRange(Data);
        // The checksum covers the command, the optional zero byte and the data, before stuffing.
        raw.AddRange(getCrcAsList(raw));
        // After an insert, the loop steps onto the new 0xF0, which is not 0xFE, so nothing is
        // stuffed twice: [10 FE 20] becomes [10 FE F0 20].
        for (int c = 0; c < raw.Count; c++)
        {
            if (raw[c] == 0xFE)
            {
                raw.Insert(c + 1, 0xF0);
            }
        }
        // Header and footer are added after stuffing, so their 0xFE bytes are not followed by
        // 0xF0.
        raw.Insert(0, 0xFE);
        raw.Insert(0, 0xFE);
        raw.Add(0xFE);
        raw.Add(0x0D);
        return raw.ToArray();
    }

    internal static ParseResult TryParse(List<byte>? raw, out SatelPacket? packet, bool waitingLongerAnswer, byte sourceComand)
    {
        packet = null;

        if (raw == null)
        {
            return ParseResult.Null;
        }

        // Seven bytes is the smallest frame: two header bytes, the command, two checksum bytes and
        // two footer bytes.
        if (raw.Count < 7)
        {
            return ParseResult.BadLength;
        }

        if (raw[0] != 0xFE || raw[1] != 0xFE)
        {
            return ParseResult.BadHeadline;
        }

        if (raw[raw.Count - 2] != 0xFE || raw[raw.Count - 1] != 0x0D)
        {
            return ParseResult.BadFooter;
        }

        if (raw[2] != sourceComand)
        {
            // A reply with a different command byte is accepted only if it is 0xEF and the request
            // was 0x80 or above.
            if (raw[2] != 0xEF || sourceComand < (byte)0x80)
            {
                return ParseResult.BadSourceCommand;
            }
        }
        var data = raw.GetRange(2, raw.Count - 4);
        for (int i = 0; i < data.Count - 1; i++)
        {
            if (data[i] == 0xFE && data[i + 1] == 0xF0)
            {
                data.RemoveAt(i + 1);
            }
        }

        // data.Count - 3 is the payload length without command and checksum. A mismatch is
        // tolerated only for command 0xEE with 20 payload bytes, and that case skips the checksum
        // check.
        if (Inst.GetAnswerLength((Commands)data[0], waitingLongerAnswer) != data.Count - 3)
        {
            if (data[0] != 0xEE || data.Count - 3 != 20)
            {
                return ParseResult.BadLength;
            }
        }
        else if ((data[data.Count - 2] << 8 | data[data.Count - 1]) != (long)getCrc(data.GetRange(0, data.Count - 2)))
        {
            return ParseResult.BadCrc;
        }

        packet = new((Commands)data[0], data.GetRange(1, data.Count - 3));
        return ParseResult.Ok;
    }

    internal List<string> GetDataAsStrings() => Inst.GetDataAsStringsList(Data);


    internal List<bool> GetDataAsCommandsBits() => Inst.BytesToBitesList(Data);
}
