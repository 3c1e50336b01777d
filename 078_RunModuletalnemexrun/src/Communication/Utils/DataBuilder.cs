/*
 * Builds a byte list one bit at a time, most significant bit first, so fields of any width from 1
 * to 64 bits can be packed back to back across byte boundaries. Every typed Add method goes
 * through addLong or addULong, which write the requested number of low-order bits, highest first,
 * by calling AddBool. AddBool starts a new zero byte whenever the current one is full, and
 * unwritten low bits of the last byte stay zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RunModule.talnemex_run.Communication.Utils
{
    internal class DataBuilder
    {
        /// <summary>
        /// The last element is the byte currently being filled.
        /// </summary>
        private List<byte> _data;
        /// <summary>
        /// Position in current byte. From 0 to 7.
        /// </summary>
        private int _posInByte;
        internal int CountBytes
        {
            get { return _data.Count; }
        }
        internal long CountBits
        {
            // Counts the bits written so far. After one AddBool there is one byte with _posInByte
            // at 6, giving 1; after eight, _posInByte is -1, giving 8.
            get { return _data.Count == 0 ? 0 : (_data.Count - 1) * 8 + (7 - _posInByte); }
        }

        /// <summary>
        /// Creates new item instance.
        /// </summary>
        public DataBuilder()
        {
            _data = new List<byte>();
            _posInByte = 0;
        }

        /// <summary>
        /// Adds the bool value to the data.
        /// </summary>
        public void AddBool(bool value)
        {
            // A value of -1 means the current byte is full.
            if (_posInByte < 0 || _data.Count == 0)
            {
                _data.Add(0);
                _posInByte = 7;
            }
            if (value)
            {
                // Example: AddBool(true) followed by AddInt(5, 3) fills bits 7 to 4 and gives 1101
                // 0000, which is 0xD0.
                int b = 1 << _posInByte;
                _data[_data.Count - 1] |= (byte)b;
            }
            _posInByte--;
        }
        public void AddByte(byte value, int size = 8)
        {
            addULong(value, size, 8);
        }
        public void AddSByte(sbyte value, int size = 8)
        {
            addLong(value, size, 8);
        }
        public void AddShort(short value, int size = 16)
        {
            addLong(value, size, 16);
        }
        public void AddUShort(ushort value, int size = 16)
        {
            addULong(value, size, 16);
        }
        public void AddInt(int value, int size = 32)
        {
            addLong(value, size, 32);
        }
        public void AddUInt(uint value, int size = 32)
        {
            addULong(value, size, 32);
        }
        public void AddLong(long value, int size = 64)
        {
            addLong(value, size, 64);
        }
        public void AddLong(ulong value, int size = 64)
        {
            addULong(value, size, 64);
        }
        public void AddULong(ulong value, int size = 64)
        {
            addULong(value, size, 64);
        }
        public void AddBytes(IEnumerable<byte> value)
        {
            foreach (byte b in value)
            {
                AddByte(b);
            }
        }

        private void addLong(long value, int size, int maxSize)
        {
            // A width outside 1..maxSize throws before any bit is written.
            if (size < 1 || size > maxSize)
            {
                throw new ArgumentOutOfRangeException();
            }
            // Only the low size bits are written and higher bits are dropped, so AddInt(300, 8)
            // writes 0x2C. Negative values contribute their two's-complement low bits.
            for (int i = size - 1; i >= 0; i--)
            {
                AddBool(((value >> i) & (long)1) == (long)1);
            }
        }
        private void addULong(ulong value, int size, int maxSize)
        {
            if (size < 1 || size > maxSize)
            {
                throw new ArgumentOutOfRangeException();
            }
            for (int i = size - 1; i >= 0; i--)
            {
                AddBool(((value >> i) & (ulong)1) == (ulong)1);
            }
        }

        /// <summary>
        /// Возвращает содержимое пакета в виде списка байтов.
        /// </summary>
        public List<byte> ToList()
        {
            // Returns a new list, so later Add calls do not change a list already handed out.
            return _data.ToList();
        }
    }
}
