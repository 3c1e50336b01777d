/*
 * Converts bytes 0–99 to and from packed BCD: tens in the high nibble, units in the low.
 */
using System;



namespace SharpUtils
{
    public static class BSDParser
    {
        public static byte fromBCD(byte x)
        {
            var hByte = (byte)((x & 0xF0) >> 4);
            var lByte = (byte)(x & 0x0F);
            if ((hByte >= 10) || (lByte >= 10)) throw new ArgumentException();
            return (byte)(lByte + 10 * hByte);
        }

        public static byte toBCD(byte x)
        {
            if (x > 99) throw new ArgumentException();
            // Example: 45 gives 5 + (4 << 4) = 0x45.
            return (byte)((x % 10) + ((x / 10) << 4));
        }

    }
}
