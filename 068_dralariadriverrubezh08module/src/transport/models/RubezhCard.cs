/*
 * Decodes a nine-byte identifier record. Byte 0 selects the kind, and the remaining eight bytes
 * are read according to that kind.
 */
using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models;

public record struct RubezhCard(RubezhCard.IdentifierType CardType, RubezhWiegand26 W26, uint RadioKey, IReadOnlyCollection<byte> Tm)
{
    public enum IdentifierType : byte
    {
        NOT = 0,
        WIEGAND26 = 1,
        TOUCHMEMORY = 2,
        RADIOKEY = 3
    }

    internal static bool TryParse(byte[] data, out RubezhCard identifier)
    {
        identifier = default;
        // Any length other than nine, or an undefined kind byte, fails and leaves identifier at
        // default.
        if (data.Length != 9 || !Enum.IsDefined(typeof(IdentifierType), data[0]))
        {
            return false;
        }

        IdentifierType cardType = (IdentifierType)data[0];
        // A radio key reads four bytes at offset 1. Wiegand-26 reads a facility byte at 1 and a
        // code at 2. Touch memory keeps all eight trailing bytes, and NOT fills nothing.
        identifier = cardType switch
        {
            IdentifierType.RADIOKEY => new(cardType, W26: default, RadioKey: RubezhBitConverter.ToUInt32(data, 1), Tm: Array.Empty<byte>()),
            IdentifierType.TOUCHMEMORY => new(cardType, W26: default, RadioKey: 0, Tm: data[1..]),
            IdentifierType.WIEGAND26 => new(cardType, new(data[1], RubezhBitConverter.ToUInt16(data, 2)), RadioKey: 0, Tm: Array.Empty<byte>()),
            _ => new(cardType, W26: default, RadioKey: 0, Tm: Array.Empty<byte>()),
        };
        return true;
    }
}
