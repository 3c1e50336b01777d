/*
 * Holds a group's number and name pointer as two raw bytes. TryParse reads bytes 0 and 1 and
 * ignores any extra bytes, and GetRaw emits the same two bytes in the same order.
 */
using System.Collections.Generic;

namespace dralaria.driver.rubezh_08.module.transport.models;

public readonly record struct RubezhGroup
{
    public byte Number { get; init; }
    public byte NamePtr { get; init; }

    public static bool TryParse(byte[] data, out RubezhGroup dto)
    {
        if (data.Length < 2)
        {
            dto = default;
            return false;
        }

        dto = new RubezhGroup
        {
            Number = data[0],
            NamePtr = data[1]
        };
        return true;
    }

    public IReadOnlyCollection<byte> GetRaw()
    {
        return new List<byte>(2) { Number, NamePtr };
    }
}
