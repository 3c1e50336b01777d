namespace dralaria.driver.forteza.module.api;

/// <summary>
/// One frame of the device line: address, command, data length, data, CRC-8 (polynomial 0x31, initial 0) of the
/// bytes before it.
/// </summary>
public class FortezaPacket
{
    public byte Address { get; }

    public Proto.Commands Command { get; }

    public List<byte> Data { get; }

    public FortezaPacket(byte address, Proto.Commands command, List<byte>? data = null)
    {
        Address = address;
        Command = command;
        Data = data ?? [];
    }

    public byte[] GetRawData()
    {
        List<byte> raw = [Address, (byte)Command, (byte)Data.Count, .. Data];
        raw.Add(Crc(raw));
        return raw.ToArray();
    }

    public static ParseResult TryParse(List<byte> raw, out FortezaPacket? packet)
    {
        packet = null;
        if (raw.Count == 0)
            return ParseResult.Null;
        if (raw.Count < 4 || raw.Count != raw[2] + 4)
            return ParseResult.BadLength;
        if (Crc(raw.GetRange(0, raw.Count - 1)) != raw[^1])
            return ParseResult.BadCrc;
        packet = new FortezaPacket(raw[0], (Proto.Commands)raw[1], raw.GetRange(3, raw[2]));
        return ParseResult.Ok;
    }

    internal static byte Crc(IEnumerable<byte> bytes)
    {
        byte crc = 0;
        foreach (var b in bytes)
        {
            crc ^= b;
            for (var i = 0; i < 8; i++)
                crc = (byte)((crc & 0x80) != 0 ? (crc << 1) ^ 0x31 : crc << 1);
        }
        return crc;
    }
}

/// <summary>
/// A queued command for one device, sent as its packet React.
/// </summary>
public class FortezaReact
{
    public FortezaPacket React { get; }

    public string Name { get; }

    public FortezaReact(byte address, Proto.Commands command, List<byte> data, string name = "")
    {
        React = new FortezaPacket(address, command, data);
        Name = name;
    }
}
