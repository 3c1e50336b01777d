using System.Linq;

namespace SharpUtils
{
    /// <summary>
    /// There is a list of utilities for working with bits in a byte.
    /// </summary>
    internal class BitUtils
    {
        /// <summary>
        /// This method returns the value of the <see cref="pos"/>-th bit in <see cref="b"/>
        /// </summary>
        internal static bool GetBit(byte b, int pos)
        {
            // pos is counted from the least significant bit, in the range 0–7.
            return (b & (byte)(1 << pos)) != 0;
        }

        /// <summary>
        /// This method returns the segment of byte ranging from the <see cref="offset"/>-th  by <see cref="count"/> bit.
        /// </summary>
        /// <param name="b">The initial value</param>
        /// <param name="offset">Offset from the least significant position</param>
        /// <param name="count">Number of bits to be returned</param>
        internal static int GetBits(byte b, int offset, int count)
        {
            // The shift happens on an int, so the high bits fall off. For example, 0b1011_0100
            // with offset 2 and count 3 gives 0b101 = 5.
            b >>= offset;
            var mask = 1;
            // Builds a mask of count ones: 1, 3, 7, and so on. A count of 0 or less still gives 1.
            for (var i = 1; i < count; i++)
            {
                mask *= 2;
                mask++;
            }
            return b & mask;
        }

        /// <summary>
        /// Установить или очистить бит в заданной позиции
        /// </summary>
        /// <param name="b">Число для изменения</param>
        /// <param name="index">Индекс бита (с нуля)</param>
        /// <param name="value">Значение для установки</param>
        internal static int SetBit(int b, int index, bool value)
        {
            // index is a bit position 0–31 within an int.
            if (value) { b |= (1 << index); } else { b &= ~(1 << index); }
            return b;
        }
    }
}
