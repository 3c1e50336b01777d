/*
 * Computes a CRC-32 (polynomial 0x04C11DB7, top bit first, register starting at all ones, no final
 * inversion) over a byte list, using a lookup table built once from the polynomial and reading the
 * data four bytes at a time.
 */
using System.Diagnostics;

namespace Transport
{
    internal static class CrcR
    {
        private static readonly uint POLY = 0x4c11db7;

        /// <summary>
        /// Each of the 256 entries is its index shifted into the top byte and run through eight
        /// shift steps, with POLY XORed in whenever a set top bit falls out.
        /// </summary>
        private static readonly uint[] _table = Enumerable
            .Range(0, 0x100)
            .Select(i =>
                Enumerable.Range(0, 8)
                    .Aggregate((uint)i << 24, (acc, j) =>
                        (acc & 0x80000000) > 0 ? (acc << 1) ^ POLY : acc << 1)
            ).ToArray();

        internal static uint Calculate(List<byte> data, int count)
        {
            // The loop always consumes whole four-byte groups, so any other count is rejected
            // before any data is read.
            if (count % 4 != 0)
            {
                throw new InvalidProgramException("Calculation crc failed because input doesn`t divisible by 4!");
            }
            if (data.Count < count)
            {
                throw new InvalidProgramException("Calculation crc failed because input less than specified count!");
            }
            var str = new Stopwatch();
            str.Start();
            var result = 0xffffffff;
            for (var i = 0; i < count; i += 4)
            {
                // Within each group the bytes are fed from i+3 down to i. A group stored as a
                // little-endian 32-bit word is therefore processed from its high byte to its low
                // byte.
                result = result << 8 ^ _table[(byte)(((int)result >>> 24) ^ data[i + 3])];
                result = result << 8 ^ _table[(byte)(((int)result >>> 24) ^ data[i + 2])];
                result = result << 8 ^ _table[(byte)(((int)result >>> 24) ^ data[i + 1])];
                result = result << 8 ^ _table[(byte)(((int)result >>> 24) ^ data[i + 0])];
            }
            return result;
        }
    }
}
