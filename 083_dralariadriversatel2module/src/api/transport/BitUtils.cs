/*
 * Static bit helpers over bytes and integers: reading one bit or a field of bits, and returning a
 * copy of a value with one bit set or cleared. Position 0 is the least significant bit.
 */
namespace dralaria.driver.satel2.module.api.transport;


internal class BitUtils
{
    internal static bool GetBit(byte b, int pos)
    {
        return (b & (1 << pos)) != 0;
    }

    internal static bool GetBit(int i, int pos)
    {
        return (i & (1 << pos)) != 0;
    }

    /// <summary>
    /// Shifts the field down to bit 0, then builds a mask of count ones (1, 3, 7, ...). For
    /// example, 0xB4 with offset 2 and count 3 gives 45 &amp; 7 = 5. Counts of 0 and 1 both give a
    /// one-bit mask.
    /// </summary>
    internal static int GetBits(byte b, int offset, int count)
    {
        b >>= offset;
        int mask = 1;
        for (int i = 1; i < count; i++)
        {
            mask *= 2;
            mask++;
        }

        return b & mask;
    }

    /// <summary>
    /// The value is passed by value, so callers must use the returned result.
    /// </summary>
    internal static int SetBit(int b, int index, bool value)
    {
        if (value == true)
        {
            b |= 1 << index;
        }
        else
        {
            b &= ~(1 << index);
        }

        return b;
    }

    internal static uint SetBit(uint b, int index, bool value)
    {
        if (value == true)
        {
            b |= (uint)1 << index;
        }
        else
        {
            b &= ~((uint)1 << index);
        }

        return b;
    }

    internal static ulong SetBit(ulong b, int index, bool value)
    {
        if (value == true)
        {
            b |= (ulong)1 << index;
        }
        else
        {
            b &= ~((ulong)1 << index);
        }

        return b;
    }
}
