/*
 * Maps a six-byte script record to fields: Config at 0, Number at 1–2, NamePtr at 3–4 and
 * MRunLevel at 5. The 16-bit fields go through RubezhBitConverter. GetRaw writes the fields back
 * in that same layout, using RubezhBitConverter.GetBytes for the two 16-bit values.
 */
using System.Collections.Generic;
using System.Text;
using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

public readonly record struct RubezhScript
{
    public byte Config { get; init; }
    public ushort Number { get; init; }
    public ushort NamePtr { get; init; }
    public byte MRunLevel { get; init; }

    public static bool TryParse(byte[] data, out RubezhScript dto)
    {
        // Longer input passes this check, and bytes after index 5 are ignored.
        if (data.Length < 6)
        {
            dto = default;
            return false;
        }

        dto = new RubezhScript
        {
            Config = data[0],
            Number = RubezhBitConverter.ToUInt16(data, 1),
            NamePtr = RubezhBitConverter.ToUInt16(data, 3),
            MRunLevel = data[5]
        };
        return true;
    }

    public IReadOnlyCollection<byte> GetRaw()
    {
        var raw = new List<byte>(6) { Config };
        raw.AddRange(RubezhBitConverter.GetBytes(Number));
        raw.AddRange(RubezhBitConverter.GetBytes(NamePtr));
        raw.Add(MRunLevel);
        return raw;
    }
}
