/*
 * Represents one time-zone interval as an 8-byte block whose bytes map one-to-one onto the
 * properties in declaration order, so GetRaw returns the first 8 bytes that TryParse read.
 */
using dralaria.driver.rubezh_08.module.transport.helpers;
using System.Collections.Generic;

namespace dralaria.driver.rubezh_08.module.transport.models;

public readonly record struct RubezhTimezone
{
    public byte Config { get; init; }
    public byte TimeZone { get; init; }
    public byte Number { get; init; }
    public byte BeginHour { get; init; }
    public byte BeginMinute { get; init; }
    public byte EndHour { get; init; }
    public byte EndMinute { get; init; }
    public byte Days { get; init; }

    public static bool TryParse(byte[] data, out RubezhTimezone dto)
    {
        // Bytes beyond the eighth are ignored. Shorter input yields false and an all-zero value.
        if (data.Length < 8)
        {
            dto = default;
            return false;
        }

        dto = new RubezhTimezone()
        {
            Config = data[0],
            TimeZone = data[1],
            Number = data[2],
            BeginHour = data[3],
            BeginMinute = data[4],
            EndHour = data[5],
            EndMinute = data[6],
            Days = data[7]
        };

        return true;
    }

    public IReadOnlyCollection<byte> GetRaw()
    {
        // This order must match the offsets in TryParse for a round trip to reproduce the input.
        var raw = new List<byte>(8)
        {
            this.Config,
            this.TimeZone,
            this.Number,
            this.BeginHour,
            this.BeginMinute,
            this.EndHour,
            this.EndMinute,
            this.Days
        };

        return raw;
    }
}
