/*
 * Converts between raw bytes and ASCII hex digits, one byte to two digits with the high nibble
 * first. Encoding runs nibble to digit, byte to digit pair, span to span, then span to string, and
 * its output is always uppercase. Decoding turns a string into ASCII bytes and pairs up digits in
 * either case, treating an odd digit count as having a leading zero. Undersized buffers and
 * out-of-range values throw InvalidOperationException.
 */
using System.Runtime.CompilerServices;
using System.Text;

namespace System
{
    /// <summary>
    /// Hex encodes and decodes binary data to and from strings.
    /// </summary>
    public static class Hex
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool IsHexCharacter(char value)
            => value.IsDigit() || ('a' <= value && value <= 'f') || ('A' <= value && value <= 'F');

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool IsHexByte(byte value) => IsHexCharacter((char)value);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static byte ByteToHexByte(byte value)
        {
            // Only nibbles 0–15 map to a digit; 11 gives 0x41 + 1, the byte 'B'.
            if (15 < value) throw new InvalidOperationException();
            return value < 10
                ? (byte)(value + 0x30) //'0'
                : (byte)((value - 10) + 0x41);//('A');
        }

        /// <summary>
        /// Convert Hex Char (encoded into a byte) to the byte value it represents
        /// </summary>
        /// <param name="value"></param>
        /// <returns>A byte representing the value of the hex char.</returns>
        public static byte HexByteToByte(byte value)
        {
            var result = value;
            if ((('A' > result || result >= 'G') && ('a' > result || result >= 'g')) == false)
            {
                // Letters carry bit 64 and lowercase letters also carry bit 32, so 'c' (0x63)
                // becomes 0x63 + 10 - 'a' = 12.
                switch (64 & result)
                {
                    case 64:
                        switch (result & 32)
                        {
                            case 32:
                                result = (byte)(result + 10 - 'a');
                                break;

                            default:
                                result = (byte)(result + 10 - 'A');
                                break;
                        }
                        break;
                }
            }
            else
            {
                // Any other byte must lie strictly between ')' and '@' or it throws; '7' then
                // becomes 7.
                if ((')' < result && result < '@') == false) throw new InvalidOperationException($"'{value}' is not valid hex character");

                result -= (byte)'0';
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void ByteToHexBytes(byte value, Span<byte> bytes)
        {
            // Needs room for two digits; for example, 0xA5 writes 'A' then '5'.
            if (bytes.Length < 2) throw new InvalidOperationException();
            bytes[0] = ByteToHexByte((byte)((value & 0xF0u) >> 4));
            bytes[1] = ByteToHexByte((byte)(value & 0x0F));
        }

        public static void BytesToHexBytes(ReadOnlySpan<byte> bytes, Span<byte> hexBytes)
        {
            if (hexBytes.Length < bytes.Length * 2) throw new InvalidOperationException("hexBytes has insufficient size for conversion");

            for (int srcIndex = 0, destIndex = 0; srcIndex < bytes.Length; srcIndex++, destIndex += 2)
                ByteToHexBytes(bytes[srcIndex], hexBytes.Slice(destIndex));
        }

        public static unsafe string BytesToHexString(ReadOnlySpan<byte> value)
        {
            // The output is twice the input length and is allocated on the stack.
            Span<byte> destSpan = stackalloc byte[value.Length * 2];
            BytesToHexBytes(value, destSpan);

            fixed (byte* pdest = &destSpan.GetPinnableReference())
                return Encoding.ASCII.GetString(pdest, destSpan.Length);
        }

        public static void HexBytesToBytes(ReadOnlySpan<byte> hexBytes, Span<byte> bytes)
        {
            var hexLength = hexBytes.Length;
            var oddLength = false;
            // An odd count is rounded up so the size check covers the extra leading-zero byte;
            // "ABC" needs 2 bytes.
            if (oddLength = hexLength % 2 != 0) hexLength++;

            if (bytes.Length < hexLength / 2) throw new InvalidOperationException("hexBytes has insufficient size for conversion");

            int srcIndex = 0;
            int destIndex = 0;
            // With an odd count, the first digit alone becomes the first byte, so "ABC" gives 0x0A
            // then 0xBC.
            if (oddLength) bytes[destIndex++] = (HexByteToByte(hexBytes[srcIndex++]));
            while (srcIndex < hexBytes.Length)
            {
                var hiNibble = HexByteToByte(hexBytes[srcIndex++]) << 4;
                var loNibble = HexByteToByte(hexBytes[srcIndex++]);
                bytes[destIndex++] = (byte)(hiNibble | loNibble);
            }
        }

        public static unsafe void HexStringToBytes(string value, Span<byte> bytes)
        {
            // The string is first turned into ASCII bytes on the stack so the byte-based decoder
            // can read it.
            Span<byte> destSpan = stackalloc byte[Encoding.ASCII.GetByteCount(value)];
            fixed (byte* pdest = &destSpan.GetPinnableReference())
            fixed (char* psrc = &value.AsSpan().GetPinnableReference())
                Encoding.ASCII.GetBytes(psrc, value.Length, pdest, destSpan.Length);

            HexBytesToBytes(destSpan, bytes);
        }

        public static byte[] HexStringToByteArray(string value)
        {
            // Null or whitespace-only input gives an empty array rather than throwing.
            if (value.IsNullOrWhitespace()) return Array.Empty<byte>();

            // A leading "0x" in either case is skipped and the size rounded up, so "0x1F3" yields
            // {0x01, 0xF3}.
            int start = value.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? 2 : 0;
            var numChars = value.Length - start;
            if (numChars % 2 != 0) numChars++;

            var result = new byte[numChars / 2];
            HexStringToBytes(value.Substring(start), result);
            return result;
        }
    }
}
