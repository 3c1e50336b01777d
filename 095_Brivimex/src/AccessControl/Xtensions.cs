/*
 * Derives a five-digit decimal PIN from an identifier code, or null for the empty code.
 */
using System;

namespace Brivimex.AccessControl
{
    public static class Xtensions
    {
        public static string GeneratePin(this IdentifierCode code)
        {
            if (code.IsEmpty) return null;

            // A non-empty code has at least eight bytes, so the first four always exist.
            var buf = code.Data.Length > 4 ? code.Data.Slice(0, 4) : code.Data;

            var result = 0;
            // The bytes fold to 16 bits by XOR, e.g. 01 02 03 04 gives 0x0602. Each set bit i then
            // sets bit Magic[i] of the result, which prints as a ushort padded to five digits.
            var value = ((buf[1] ^ buf[3]) << 8) + (buf[0] ^ buf[2]);
            for (int index1 = 0, index2 = 1; index1 < 16; ++index1, index2 <<= 1)
                if ((value & index2) != 0)
                    result |= 1 << Magic[index1];

            return ((ushort)result).ToString("00000");
        }

        private static readonly Byte[] Magic = { 0x0E, 0x0C, 0x07, 0x0B, 0x0D, 0x08, 0x0F, 0x09, 0x06, 0x01, 0x05, 0x03, 0x00, 0x02, 0x04, 0x0A };
    }
}
