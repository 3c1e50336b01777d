using System;

namespace Brivimex.AccessControl
{
    /// <summary>
    ///     32-bit identifier format.
    /// </summary>
    public static class Brivimex32Format
    {
        /// <summary>
        ///     Transforms EmMarine value to 32-bit format.
        /// </summary>
        /// <param name="value">Source identifier value.</param>
        /// <returns>Resulting value.</returns>
        public static byte[] FromEmMarine(ReadOnlySpan<byte> value) => value.Slice(0, 4).ToArray();

        /// <summary>
        ///     Transforms HID value to 32-bit format.
        /// </summary>
        /// <param name="value">Source identifier value.</param>
        /// <returns>Resulting value.</returns>
        public static byte[] FromHID(ReadOnlySpan<byte> value) => value.Slice(0, 4).ToArray();

        /// <summary>
        ///     Transforms Dallas value to 32-bit format.
        /// </summary>
        /// <param name="value">Source identifier value.</param>
        /// <returns>Resulting value.</returns>
        public static byte[] FromDallas(ReadOnlySpan<byte> value) => FromHID(value);

        /// <summary>
        ///     Transforms UID7 value to 32-bit format.
        /// </summary>
        /// <param name="value">Source identifier value.</param>
        /// <returns>Resulting value.</returns>
        public static byte[] FromUID7(ReadOnlySpan<byte> value) => value.Slice(0, 4).ToArray();

        /// <summary>
        ///     Transforms UID value to hashed 32-bit format.
        /// </summary>
        /// <param name="value">Source identifier value.</param>
        /// <returns>Resulting value.</returns>
        public static byte[] FromUIDHashed(ReadOnlySpan<byte> value)
        {
            // Folds a longer UID into four bytes: byte 0 is mixed with a CRC-8 (Maxim) over the
            // whole span, and bytes 1 to 3 are mixed with bytes 6, 5 and 4 in mirrored order. The
            // span must hold at least seven bytes, or indexing value[6] throws. Example: if bytes
            // 3 and 4 are 0x12 and 0x34, output byte 3 is 0x26.
            return new[]
                   {
                       Convert.ToByte(value[0] ^ global::System.Xtensions.Crc8Maxim(value)),
                       Convert.ToByte(value[1] ^ value[6]),
                       Convert.ToByte(value[2] ^ value[5]),
                       Convert.ToByte(value[3] ^ value[4])
                   };
        }
    }
}
