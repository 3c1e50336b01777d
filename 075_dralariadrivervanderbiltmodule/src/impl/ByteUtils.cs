/*
 * Splits integers into bytes, joins bytes back into unsigned integers, and formats byte sequences
 * as hex text; every conversion is big-endian except GetLowHighBytes.
 */
namespace dralaria.driver.vanderbilt.module.impl;

using System.Collections.Generic;
using System.Text;

internal static class ByteUtils
{
    /// <summary>
    /// Takes bits 8 to 15 and drops everything above bit 15, so 0x1234 gives 0x12.
    /// </summary>
    internal static byte GetSecondByte(int val) => (byte)((val >> 8) & 0xFF);

    internal static byte GetFirstByte(int val) => (byte)(val & 0xFF);

    internal static byte[] GetHighLowBytes(int val) => [GetSecondByte(val), GetFirstByte(val)];

    /// <summary>
    /// Low byte first, so 0x1234 becomes [0x34, 0x12].
    /// </summary>
    internal static byte[] GetLowHighBytes(int val) => [GetFirstByte(val), GetSecondByte(val)];

    internal static string ArrayToHexString(IEnumerable<byte> arr)
    {
        var sb = new StringBuilder();
        foreach (var b in arr)
        {
            // Two uppercase hex digits and a space per byte, which leaves a trailing space: [0x0A,
            // 0xFF] gives "0A FF ".
            sb.AppendFormat("{0:X2} ", b);
        }

        return sb.ToString();
    }

    /// <summary>
    /// Big-endian over count bytes starting at start; any byte past the eighth shifts the earliest
    /// ones out of the 64 bits, and count 0 returns 0.
    /// </summary>
    internal static ulong ConvertArrayToUInt64(byte[] array, int start, int count)
    {
        ulong result = 0;
        for (int i = start + count, j = start; j < i; j++)
        {
            result = result << 8;
            result = result + array[j];
        }

        return result;
    }

    /// <summary>
    /// Always reads four bytes from index, so [01 02 03 04] gives 0x01020304.
    /// </summary>
    internal static uint ConvertArrayToUInt32(byte[] arr, int index)
    {
        uint val = arr[index];
        for (var i = 1; i <= 3; i++)
        {
            val = val << 8;
            val = val + arr[index + i];
        }

        return val;
    }

    internal static byte[] ConvertUInt32ToByteArray(uint val)
    {
        var res = new byte[4];

        for (var i = 1; i <= res.Length; i++)
        {
            res[res.Length - i] = (byte)(val & 0xff);
            val = val >> 8;
        }

        return res;
    }
}
