/*
 * Splits integers into their high and low halves, joins halves back into wider integers, and
 * reorders the bytes of values, arrays and strings. The generic swaps view the value's own storage
 * as a byte span through bytes(), rearrange that span in place and return the changed local copy.
 * Byte positions in the span follow the machine's memory layout.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace dralaria.driver.modbus.utils;

internal static partial class Word
{
    public static byte HighNibble(this byte value)
    {
        // Keeps bits 4 to 7 and moves them down, so 0xAB gives 0x0A.
        return (byte)((value & 0xf0) >> 4);
    }

    public static byte HighByte(this ushort word)
    {
        return (byte)((word & 0xff00) >> 8);
    }

    public static ushort HighWord(this uint doubleWord)
    {
        return (ushort)((doubleWord & 0xffff0000) >> 16);
    }

    public static uint HighDoubleWord(this ulong quadWord)
    {
        return (uint)((quadWord & 0xffffffff00000000) >> 32);
    }

    public static byte LowNibble(this byte value)
    {
        return (byte)(value & 0x0f);
    }

    public static byte LowByte(this ushort word)
    {
        return (byte)(word & 0xff);
    }

    public static ushort LowWord(this uint doubleWord)
    {
        return (ushort)(doubleWord & 0xffff);
    }

    public static uint LowDoubleWord(this ulong quadWord)
    {
        return (uint)(quadWord & 0xffffffff);
    }

    public static ushort MakeWord(byte high, byte low)
    {
        // The high byte moves up eight bits and the low byte fills the bottom: high 0x12 and low
        // 0x34 give 0x1234.
        return (ushort)(low + (high << 8));
    }

    public static uint MakeDoubleWord(ushort high, ushort low)
    {
        return (uint)(low + (high << 16));
    }

    public static ulong MakeQuadWord(uint high, uint low)
    {
        // high is widened to ulong before the shift so its 32 bits are not lost.
        return low + ((ulong)high << 32);
    }

    public static byte[] ReverseBytes(this byte[] data)
    {
        // Array.Reverse works in place, so the caller's array is changed and that same array is
        // returned.
        Array.Reverse(data);
        return data;
    }
    public static ushort[] ReverseBytes(this ushort[] data)
    {
        for (int index = 0; index < data.Length; ++index)
        {
            // Each element gets its two bytes swapped (0x1234 becomes 0x3412), while the order of
            // the elements stays the same.
            data[index] = ReverseBytes<ushort>(data[index]);
        }
        return data;
    }
    public static string ReverseBytes(this string value)
    {
        // Reverses the UTF-8 bytes rather than the characters; for ASCII text the two amount to
        // the same thing.
        return System.Text.Encoding.UTF8.GetString(ReverseBytes(System.Text.Encoding.UTF8.GetBytes(value)));
    }

    /// <summary>
    /// The value with its bytes in the opposite order, e.g. 0x1234 gives 0x3412.
    /// </summary>
    public static T ReverseBytes<T>(T value)
    {
        // value is a parameter copy, so reversing its span changes only what is returned.
        bytes(ref value).Reverse();
        return value;
    }

    /// <summary>
    /// Reverses all bytes: ABCD gives DCBA.
    /// </summary>
    public static T MirrorSwap<T>(this T value) where T : INumber<T> => ReverseBytes(value);

    /// <summary>
    /// Swaps the two halves of the value: words CDAB for ABCD, bytes BA for a 16-bit AB.
    /// </summary>
    public static T SwapNeighboringWords<T>(this T value) where T : INumber<T>
    {
        // The first half is saved to a stack buffer, the second half is moved down, and the saved
        // half is written into the top: bytes A B C D become C D A B.
        Span<byte> data = bytes(ref value);
        int half = data.Length / 2;
        Span<byte> low = stackalloc byte[half];
        data[..half].CopyTo(low);
        data[half..].CopyTo(data);
        low.CopyTo(data[half..]);
        return value;
    }

    /// <summary>
    /// Writes through this span change value itself, because the span covers its
    /// Unsafe.SizeOf&lt;T&gt;() bytes.
    /// </summary>
    private static Span<byte> bytes<T>(ref T value) =>
        MemoryMarshal.CreateSpan(ref Unsafe.As<T, byte>(ref value), Unsafe.SizeOf<T>());
}
