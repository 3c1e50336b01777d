/*
 * Conversion helpers for the driver: UTF-8 text to bytes with optional fixed-size padding, hex
 * strings to and from bytes, chunked string joining, Unix-second timestamps to and from DateTime,
 * and packing a BitArray into bytes with the most significant bit first.
 */
using System.Collections;
using System.Text;

namespace dralaria.driver.peridect_plus.module.utils;

internal static class ConvertExtension
{
    public static byte[] StringEncode(this string text)
    {
        return Encoding.UTF8.GetBytes(text);
    }
    
    /// <summary>
    /// Copies the encoded bytes into a zero-filled buffer of the given length, so shorter text is
    /// padded with zero bytes; text whose encoding is longer than length makes BlockCopy throw.
    /// </summary>
    public static byte[] StringEncode(this string text, int length)
    {
        var encoded = text.StringEncode();
        var buffer = new byte[length];
        Buffer.BlockCopy(encoded, 0, buffer, 0, encoded.Length);
        return buffer;
    }
    
    public static string StringDecode(this byte[] data)
    {
        return Encoding.UTF8.GetString(data);
    }
    
    /// <summary>
    /// BitConverter yields pairs such as 0A-FF, and removing the dashes leaves uppercase hex like
    /// 0AFF.
    /// </summary>
    public static string ToBase16(this byte[] data)
    {
        return BitConverter.ToString(data).Replace("-", "");
    }
    
    /// <summary>
    /// Reads two hex digits per output byte; an odd-length string makes the last Substring throw.
    /// </summary>
    public static byte[] FromBase16(this string data)
    {
        var length = data.Length;
        var result = new byte[length / 2];
        for (var i = 0; i < length; i += 2)
        {
            result[i / 2] = Convert.ToByte(data.Substring(i, 2), 16);
        }

        return result;
    }

    /// <summary>
    /// Only whole chunks are produced because the integer division truncates, so ABCDE with
    /// chunkSize 2 yields AB and CD, and the trailing E is dropped.
    /// </summary>
    private static IEnumerable<string> Split(this string str, int chunkSize)
    {
        return Enumerable.Range(0, str.Length / chunkSize).Select(i => str.Substring(i * chunkSize, chunkSize));
    }

    public static string Split(this string str, int chunkSize, string separator)
    {
        return string.Join(separator, Split(str, chunkSize).ToArray());
    }

    public static DateTime UnixTimeToDateTime(this uint unixTime)
    {
        const long ticksDiff = 10000000L; // 100-nanoseconds
        const long ticksOffset = 116444736000000000L; // UTC_ticks - WINDOWS_ticks
        // Seconds times 10,000,000 gives 100-nanosecond ticks, and adding the offset between the
        // file-time epoch and the Unix epoch turns them into a file time read as UTC.
        return DateTime.FromFileTimeUtc(unixTime * ticksDiff + ticksOffset);
    }
    
    public static uint DateTimeToUnixTime(this DateTime unixTime)
    {
        const long ticksDiff = 10000000L; // 100-nanoseconds
        const long ticksOffset = 116444736000000000L; // UTC_ticks - WINDOWS_ticks
        // This reverses the conversion above; the division truncates to whole seconds.
        return (uint)((unixTime.ToFileTimeUtc() - ticksOffset) / ticksDiff);
    }
    
    public static byte[] ToByteArray(this BitArray bits)
    {
        // Rounds up, so 10 bits take 2 bytes and the unused low bits of the last byte stay zero.
        int numBytes = bits.Count / 8;
        if (bits.Count % 8 != 0)
            numBytes++;

        byte[] bytes = new byte[numBytes];
        int byteIndex = 0, bitIndex = 0;

        for (int i = 0; i < bits.Count; i++)
        {
            if (bits[i])
                bytes[byteIndex] |= (byte)(1 << (7 - bitIndex));

            bitIndex++;
            if (bitIndex == 8)
            {
                bitIndex = 0;
                byteIndex++;
            }
        }

        return bytes;
    }
}
