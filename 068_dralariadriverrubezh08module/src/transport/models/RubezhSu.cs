/*
 * Holds a device's identity read from a 6-byte block: type, a 16-bit serial at offsets 1–2,
 * version, subversion and hardware flags. GetRaw writes the same layout back.
 */
using dralaria.driver.rubezh_08.module.transport.helpers;
using System.Collections.Generic;

namespace dralaria.driver.rubezh_08.module.transport.models;

public record RubezhSu
{
    public byte HardwareType { get; init; }
    public ushort Serial { get; init; }
    public byte Version { get; init; }
    public byte Subversion { get; init; }
    public byte HardwareFlags { get; init; }

    public RubezhSu()
    {
    }

    /// <summary>
    /// Used by derived records. Unlike TryParse it does not check the length, so data must hold at
    /// least 6 bytes.
    /// </summary>
    protected RubezhSu(byte[] data)
    {
        this.HardwareType = data[0];
        this.Serial = RubezhBitConverter.ToUInt16(data, 1);
        this.Version = data[3];
        this.Subversion = data[4];
        this.HardwareFlags = data[5];
    }

    public static bool TryParse(byte[] data, out RubezhSu dto)
    {
        if (data.Length < 6)
        {
            // Because this is a record class its default is null, so dto is null whenever false is
            // returned.
            dto = default;
            return false;
        }

        dto = new RubezhSu()
        {
            HardwareType = data[0],
            Serial = RubezhBitConverter.ToUInt16(data, 1),
            Version = data[3],
            Subversion = data[4],
            HardwareFlags = data[5]
        };

        return true;
    }

    /// <summary>
    /// Virtual so that derived records can extend the byte layout.
    /// </summary>
    public virtual IReadOnlyCollection<byte> GetRaw()
    {
        List<byte> raw = new List<byte>(6)
        {
            this.HardwareType,
        };
        raw.AddRange(RubezhBitConverter.GetBytes(this.Serial));
        raw.Add(this.Version);
        raw.Add(this.Subversion);
        raw.Add(this.HardwareFlags);

        return raw;
    }
}
