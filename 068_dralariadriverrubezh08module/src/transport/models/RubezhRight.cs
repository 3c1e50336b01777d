/*
 * Maps an access right to and from a 14-byte record: TryParse reads the fields at fixed offsets
 * and GetRaw writes them back in the same order.
 */
using dralaria.driver.rubezh_08.module.transport.helpers;
using System.Collections.Generic;
using System.Text;

namespace dralaria.driver.rubezh_08.module.transport.models;

public readonly record struct RubezhRight
{
    public bool Inhibition { get; init; }
    public byte AccessLevel { get; init; }
    public string ZoneName { get; init; }
    public byte ZoneStatus { get; init; }
    public byte TcoType { get; init; }
    public byte Group { get; init; }
    public uint Map { get; init; }
    public byte TimeZone { get; init; }

    /// <summary>
    /// Bits 7 and 6 are always set and bit 4 carries Inhibition, so true gives 0xD0 and false gives
    /// 0xC0.
    /// </summary>
    internal byte Config => (byte)((byte)0b1100_0000 | (this.Inhibition ? 0b0001_0000 : 0));


    public static bool TryParse(byte[] data, out RubezhRight dto)
    {
        if (data.Length < 14)
        {
            dto = default;
            return false;
        }

        // Only bit 4 of the config byte is kept. Its other bits are dropped, and on writing they
        // come from Config instead.
        var config = data[0];

        dto = new RubezhRight()
        {
            Inhibition = ((config >> 4) & 1) == 1,
            AccessLevel = data[1],
            ZoneName = RubezhBitConverter.ToName(data, 2),
            ZoneStatus = data[6],
            TcoType = data[7],
            Group = data[8],
            Map = RubezhBitConverter.ToUInt32(data, 9),
            TimeZone = data[13],
        };

        return true;
    }

    public IReadOnlyCollection<byte> GetRaw()
    {
        var raw = new List<byte>(14)
        {
            this.Config,
            this.AccessLevel
        };
        raw.AddRange(RubezhBitConverter.GetNameBytes(this.ZoneName));
        raw.Add(this.ZoneStatus);
        raw.Add(this.TcoType);
        raw.Add(this.Group);
        raw.AddRange(RubezhBitConverter.GetBytes(this.Map));
        raw.Add(this.TimeZone);

        return raw;
    }

}
