/*
 * Converts between binary integers and packed binary-coded decimal, where each 4-bit nibble holds
 * one decimal digit and the lowest nibble is the units digit. Encoders extract digits by repeated
 * division and modulo. Decoders split the value into bytes, decode each one as a two-digit pair
 * through the byte overload, and weight each pair by a power of one hundred.
 */
namespace System
{
    public static class BCD
    {
        public static byte FromBCD(byte value)
        {
            // Example: 0x42 gives lower 2 and upper 4, so the result is 42.
            var lower = value & 0xF;
            var upper = (value >> 4) & 0xF;
            return (byte)(lower + upper * 10);
        }

        public static byte ToBCD(byte value)
        {
            // Only the two lowest decimal digits fit in a byte: 123 gives units 3 and tens 2, so
            // the result is 0x23 and the hundreds digit is dropped.
            var temp = value % 10;
            temp |= ((value / 10) % 10) << 4;

            return (byte)temp;
        }

        public static ushort FromBCD(ushort value)
        {
            // Example: 0x1234 decodes the high byte to 12 and multiplies it by 100, then adds the
            // low byte's 34 to give 1234.
            var result = (value >> 8).ToByte().FromBCD().ToUInt();
            result *= 100;
            result += value.ToByte().FromBCD().ToUInt();
            return result.ToUShort();
        }

        public static ushort ToBCD(ushort value)
        {
            var temp = value % 10;
            temp |= ((value / 10) % 10) << 4;
            temp |= ((value / 100) % 10) << 8;
            // Four digits fill sixteen bits, so an input above 9999 keeps only its last four
            // digits; 12345 becomes 0x2345.
            temp |= ((value / 1000) % 10) << 12;

            return (ushort)temp;
        }

        public static uint FromBCD(uint value)
        {
            var result = value.ToByte().FromBCD().ToUInt();

            result += (value >> 8).ToByte().FromBCD().ToUInt() * 100;
            result += (value >> 16).ToByte().FromBCD().ToUInt() * 10000;
            result += (value >> 24).ToByte().FromBCD().ToUInt() * 1000000;

            return result;
        }

        public static uint ToBCD(uint value)
        {
            var temp = value % 10;
            temp |= ((value / 10) % 10) << 4;
            temp |= ((value / 100) % 10) << 8;
            temp |= ((value / 1000) % 10) << 12;
            temp |= ((value / 10000) % 10) << 16;
            temp |= ((value / 100000) % 10) << 20;
            temp |= ((value / 1000000) % 10) << 24;
            // The eighth digit lands in bits 28 to 31, so a value above 99999999 loses its higher
            // digits.
            temp |= ((value / 10000000) % 10) << 28;
            return temp;
        }

        public static ulong FromBCD(ulong value)
        {

            var result = value.ToByte().FromBCD().ToULong();
            
            result += (value >> 8).ToByte().FromBCD().ToULong() * 100;
            result += (value >> 16).ToByte().FromBCD().ToULong() * 10000;
            result += (value >> 24).ToByte().FromBCD().ToULong() * 1000000;
            result += (value >> 32).ToByte().FromBCD().ToULong() * 100000000;
            result += (value >> 40).ToByte().FromBCD().ToULong() * 10000000000;
            result += (value >> 48).ToByte().FromBCD().ToULong() * 1000000000000;
            result += (value >> 56).ToByte().FromBCD().ToULong() * 100000000000000;
            
            return result;
        }

        public static ulong ToBCD(ulong value)
        {
            var temp = value % 10;
            temp |= ((value / 10) % 10) << 4;
            temp |= ((value / 100) % 10) << 8;
            temp |= ((value / 1000) % 10) << 12;
            temp |= ((value / 10000) % 10) << 16;
            temp |= ((value / 100000) % 10) << 20;
            temp |= ((value / 1000000) % 10) << 24;
            temp |= ((value / 10000000) % 10) << 28;
            temp |= ((value / 100000000) % 10) << 32;
            temp |= ((value / 1000000000) % 10) << 36;
            temp |= ((value / 10000000000) % 10) << 40;
            temp |= ((value / 100000000000) % 10) << 44;
            temp |= ((value / 1000000000000) % 10) << 48;
            temp |= ((value / 10000000000000) % 10) << 52;
            temp |= ((value / 100000000000000) % 10) << 56;
            temp |= ((value / 1000000000000000) % 10) << 60;

            return temp;
        }
    }
}
