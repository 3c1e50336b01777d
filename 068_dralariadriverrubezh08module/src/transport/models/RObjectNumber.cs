/*
 * Decodes a packed decimal number from four bytes starting at startIndex. The first three bytes
 * hold up to six digits, high nibble first, and a nibble of 10 ends the digits. The fourth byte
 * says how many leading digits come before the decimal point.
 */
using System.Linq;

namespace dralaria.driver.rubezh_08.module.transport.models;

public readonly record struct RObjectNumber(float Number)
{
    internal static bool TryParse(byte[] data, int startIndex, out RObjectNumber result)
    {
        if (data.Length < startIndex + 4)
        {
            result = default;
            return false;
        }

        var length = 0;
        float number = 0;
        // The range end is exclusive, so only three bytes are read. A break here ends the whole
        // loop, not only the current byte.
        foreach (var x in data[startIndex..(startIndex + 3)])
        {
            var twoDigitsHi = x >> 4;
            if (twoDigitsHi == 10)
            {
                break;
            }

            length++;
            number *= 10;
            number += twoDigitsHi;
            var twoDigitsLo = x & 0xF;
            if (twoDigitsLo == 10)
            {
                break;
            }

            length++;
            number *= 10;
            number += twoDigitsLo;
        }

        // For bytes 0x12 0x34 0xA0 with a fourth byte of 2, the digits are 1234 and length is 4,
        // so the result is 1234 / 10^(4-2) = 12.34. A fourth byte of 4 or more means no division.
        number /= float.Pow(10, float.Max(length - data[startIndex + 3], 0));
        result = new RObjectNumber(number);
        return true;
    }
}
