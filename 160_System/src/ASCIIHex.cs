/*
 * Converts unsigned integers to and from fixed-width hexadecimal text held as ASCII bytes in
 * spans, one byte per nibble, most significant nibble first. Each ToHex writes exactly two, four
 * or eight bytes and returns that count so a caller can advance its write position. Each parsing
 * overload with an out parameter reads the same fixed count and returns it, and the
 * single-argument overloads wrap those and drop the count. Per-nibble conversion is handed to Hex
 * in both directions.
 */
using System.Runtime.CompilerServices;

namespace System
{
    public static class ASCIIHex
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static int ToHex(byte value, Span<byte> buffer)
        {
            // The length is checked before writing, so nothing is written into a span that is too
            // short; bytes after the second are left untouched.
            if (buffer.Length < 2) throw new InvalidOperationException();
            buffer[0] = Hex.ByteToHexByte((byte)((value >> 4) & 0x0F));
            buffer[1] = Hex.ByteToHexByte((byte)(value & 0x0F));
            return 2;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static int ToHex(ushort value, Span<byte> buffer)
        {
            if (buffer.Length < 4) throw new InvalidOperationException();
            // Example: 0x1A2F yields the nibbles 1, A, 2 and F, stored at indexes 0 to 3 so the
            // text reads left to right like the number.
            buffer[0] = Hex.ByteToHexByte((byte)((value >> 12) & 0x0F));
            buffer[1] = Hex.ByteToHexByte((byte)((value >> 8 ) & 0x0F));
            buffer[2] = Hex.ByteToHexByte((byte)((value >> 4 ) & 0x0F));
            buffer[3] = Hex.ByteToHexByte((byte)((value >> 0 ) & 0x0F));
            return 4;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static int ToHex(uint value, Span<byte> bytes)
        {
            if (bytes.Length < 8) throw new InvalidOperationException();
            bytes[0] = Hex.ByteToHexByte((byte)((value >> 28) & 0x0F));
            bytes[1] = Hex.ByteToHexByte((byte)((value >> 24) & 0x0F));
            bytes[2] = Hex.ByteToHexByte((byte)((value >> 20) & 0x0F));
            bytes[3] = Hex.ByteToHexByte((byte)((value >> 16) & 0x0F));

            bytes[4] = Hex.ByteToHexByte((byte)((value >> 12) & 0x0F));
            bytes[5] = Hex.ByteToHexByte((byte)((value >> 8 ) & 0x0F));
            bytes[6] = Hex.ByteToHexByte((byte)((value >> 4 ) & 0x0F));
            bytes[7] = Hex.ByteToHexByte((byte)((value >> 0 ) & 0x0F));

            return 8;
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static int ToByte(ReadOnlySpan<byte> buffer, out byte value)
        {
            // No length check here: a span shorter than two bytes makes the indexer throw
            // IndexOutOfRangeException, and bytes after the second are ignored. The first
            // character becomes the high nibble.
            value = (byte)((Hex.HexByteToByte(buffer[0]) << 4) | Hex.HexByteToByte(buffer[1]));
            return 2;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static byte ToByte(ReadOnlySpan<byte> buffer)
        {
            ToByte(buffer, out var result);
            return result;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static int ToUInt16(ReadOnlySpan<byte> buffer, out ushort value)
        {
            value = (ushort)((Hex.HexByteToByte(buffer[0]) << 12) | (Hex.HexByteToByte(buffer[1]) << 8) | (Hex.HexByteToByte(buffer[2]) << 4) | (Hex.HexByteToByte(buffer[3]) << 0));
            return 4;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static ushort ToUInt16(ReadOnlySpan<byte> buffer)
        {
            ToUInt16(buffer, out var result);
            return result;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static int ToUInt32(ReadOnlySpan<byte> buffer, out uint value)
        {
            // Each digit is cast to uint before shifting, so the first one lands in bits 28 to 31
            // without passing through a signed int.
            value = ((uint)Hex.HexByteToByte(buffer[0]) << 28)
                    | ((uint)Hex.HexByteToByte(buffer[1]) << 24)
                    | ((uint)Hex.HexByteToByte(buffer[2]) << 20)
                    | ((uint)Hex.HexByteToByte(buffer[3]) << 16)
                    | ((uint)Hex.HexByteToByte(buffer[4]) << 12)
                    | ((uint)Hex.HexByteToByte(buffer[5]) << 8)
                    | ((uint)Hex.HexByteToByte(buffer[6]) << 4)
                    | ((uint)Hex.HexByteToByte(buffer[7]) << 0);
            return 8;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static uint ToUInt32(ReadOnlySpan<byte> buffer)
        {
            ToUInt32(buffer, out var result);
            return result;
        }


    }
}
