/*
 * Extension helpers for reading and writing protocol fields. They convert int and ushort to byte
 * arrays in a chosen order, read four-byte integers from byte lists and binary readers, and read
 * zero-terminated ASCII strings.
 */
namespace RunModule.BitUtils
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    /// <summary>
    /// Integer and string coding of the protocol: integers are big-endian unless asked otherwise,
    /// strings are ASCII ended by a zero byte.
    /// </summary>
    static class ProtocolUtils
    {
        internal const int SIZE_INT = 4;

        /// <summary>
        /// BitConverter yields bytes in machine order. When the machine is little-endian and
        /// big-endian output is wanted, the bytes are reversed: on such a machine, 0x01020304 gives
        /// 04 03 02 01 and is reversed to 01 02 03 04.
        /// </summary>
        internal static byte[] ToByteArray(this int value, bool bigEndian = true)
        {
            var bytes = BitConverter.GetBytes(value);
            if (BitConverter.IsLittleEndian == bigEndian)
                Array.Reverse(bytes);
            return bytes;
        }

        internal static byte[] ToByteArray(this ushort value, bool bigEndian = true)
        {
            var bytes = BitConverter.GetBytes(value);
            if (BitConverter.IsLittleEndian == bigEndian)
                Array.Reverse(bytes);
            return bytes;
        }

        /// <summary>
        /// Four bytes are read, from index to index+3, so the list must hold that many. Big-endian
        /// 01 02 03 04 gives 0x01020304, and FF FF FF FF gives -1 because the top byte reaches the
        /// sign bit.
        /// </summary>
        internal static int ToInt(this IList<byte> data, int index, bool bigEndian = true)
        {
            return bigEndian
                ? (data[index] << 24) | (data[index + 1] << 16) | (data[index + 2] << 8) | data[index + 3]
                : (data[index + 3] << 24) | (data[index + 2] << 16) | (data[index + 1] << 8) | data[index];
        }

        /// <summary>
        /// The cast truncates the fraction, so 1 h 30 min 45 s gives 90.
        /// </summary>
        internal static int GetIntMinuts(TimeSpan time)
        {
            return (int)time.TotalMinutes;
        }

        internal static int ReadInt32BE(this BinaryReader reader)
        {
            // At the end of a stream ReadBytes returns fewer than four bytes, and ToInt then
            // throws on a missing index.
            return reader.ReadBytes(SIZE_INT).ToInt(0);
        }

        /// <summary>
        /// The terminating zero is consumed but not kept. If the stream ends before a zero,
        /// ReadByte throws EndOfStreamException. ASCII decoding turns each byte above 127 into a
        /// question mark.
        /// </summary>
        internal static string ReadSZString(this BinaryReader reader)
        {
            var bytes = new List<byte>();
            for (var b = reader.ReadByte(); b != 0; b = reader.ReadByte())
                bytes.Add(b);
            return Encoding.ASCII.GetString(bytes.ToArray());
        }
    }
}
