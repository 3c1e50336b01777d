/*
 * Reads bit fields back out of a byte list using the same most-significant-bit-first layout that
 * DataBuilder writes. A field is located by a starting byte, a starting bit within it (7 is the
 * most significant) and a width, and wider fields run on into the following bytes. Each typed
 * getter checks its arguments with isValidData, then builds the value one bit at a time in getLong
 * or getULong through getBool.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RunModule.talnemex_run.Communication.Utils
{
    internal class DataExecuter
    {
        private List<byte> _data;
        internal int Count
        {
            get { return _data.Count; }
        }

        public DataExecuter(List<byte> data)
        {
            // A null list becomes an empty one, so any later read throws an index exception
            // instead of dereferencing null.
            _data = data ?? new List<byte>(0);
        }
        public DataExecuter(byte value)
        {
            _data = new List<byte>() { value };
        }

        /// <summary>
        /// bitIndex is the raw bit position, with 7 as the most significant bit. Unlike the typed
        /// getters, this reads a single bit within one byte.
        /// </summary>
        public bool GetBool(int byteIndex, int bitIndex = 7)
        {
            if (!isValidData(byteIndex, bitIndex, 1, 1))
            {
                throw new ArgumentOutOfRangeException();
            }

            // Reading past the end throws IndexOutOfRangeException rather than
            // ArgumentOutOfRangeException.
            if (byteIndex >= _data.Count)
            {
                throw new IndexOutOfRangeException();
            }
            int mask = 1 << bitIndex;
            return ((_data[byteIndex] & mask) == mask);
        }
        public byte GetByte(int byteIndex, int bitIndex = 7, int size = 8)
        {
            if (!isValidData(byteIndex, bitIndex, size, 8))
            {
                throw new ArgumentOutOfRangeException();
            }
            // Example: GetByte(0, 7, 4) on the byte 0xA3 reads bits 7 to 4 and returns 0xA, which
            // is 10.
            return (byte)getULong(byteIndex, bitIndex, size);
        }
        public sbyte GetSByte(int byteIndex, int bitIndex = 7, int size = 8)
        {
            if (!isValidData(byteIndex, bitIndex, size, 8))
            {
                throw new ArgumentOutOfRangeException();
            }
            // The value is not sign-extended, so it comes out negative only when size equals the
            // type width and the cast reinterprets the top bit. A 4-bit field of 1111 gives 15.
            return (sbyte)getLong(byteIndex, bitIndex, size);
        }
        public short GetShort(int byteIndex, int bitIndex = 7, int size = 16)
        {
            if (!isValidData(byteIndex, bitIndex, size, 16))
            {
                throw new ArgumentOutOfRangeException();
            }
            return (short)getLong(byteIndex, bitIndex, size);
        }
        public ushort GetUShort(int byteIndex, int bitIndex = 7, int size = 16)
        {
            if (!isValidData(byteIndex, bitIndex, size, 16))
            {
                throw new ArgumentOutOfRangeException();
            }
            return (ushort)getULong(byteIndex, bitIndex, size);
        }
        public int GetInt(int byteIndex, int bitIndex = 7, int size = 32)
        {
            if (!isValidData(byteIndex, bitIndex, size, 32))
            {
                throw new ArgumentOutOfRangeException();
            }
            return (int)getLong(byteIndex, bitIndex, size);
        }
        public uint GetUInt(int byteIndex, int bitIndex = 7, int size = 32)
        {
            if (!isValidData(byteIndex, bitIndex, size, 32))
            {
                throw new ArgumentOutOfRangeException();
            }
            return (uint)getULong(byteIndex, bitIndex, size);
        }
        public long GetLong(int byteIndex, int bitIndex = 7, int size = 64)
        {
            if (!isValidData(byteIndex, bitIndex, size, 64))
            {
                throw new ArgumentOutOfRangeException();
            }
            return getLong(byteIndex, bitIndex, size);
        }
        public ulong GetULong(int byteIndex, int bitIndex = 7, int size = 64)
        {
            if (!isValidData(byteIndex, bitIndex, size, 64))
            {
                throw new ArgumentOutOfRangeException();
            }
            return getULong(byteIndex, bitIndex, size);
        }
        /// <summary>
        /// Copies count bytes through List.GetRange, which throws if the range goes past the end of
        /// the data.
        /// </summary>
        public List<byte> GetBytes(int byteIndex, int count)
        {
            return _data.GetRange(byteIndex, count);
        }

        private bool getBool(int byteIndex, int bitIndex)
        {
            // Here bitIndex counts from the top bit of byteIndex and may exceed 7. For example,
            // bit 10 falls in the next byte at mask position 5.
            int bi = byteIndex + (bitIndex / 8);
            int bitPos = 7 - (bitIndex % 8);
            if (bi >= _data.Count)
            {
                throw new IndexOutOfRangeException();
            }
            int mask = 1 << bitPos;
            return ((_data[bi] & mask) == mask);
        }
        private long getLong(int byteIndex, int bitIndex, int size)
        {
            // Converts the caller's bit position into an offset from the top bit. For example,
            // GetInt(0, 4, 21) starts at offset 3 and covers the low 5 bits of byte 0 plus all of
            // bytes 1 and 2.
            bitIndex = 7 - bitIndex;
            long res = 0;
            for (int i = 0; i < size; i++)
            {
                if (getBool(byteIndex, bitIndex + i))
                {
                    // The first bit read becomes the most significant bit of the result.
                    res |= ((long)1 << (size - i - 1));
                }
            }
            return res;
        }
        private ulong getULong(int byteIndex, int bitIndex, int size)
        {
            bitIndex = 7 - bitIndex;
            ulong res = 0;
            for (int i = 0; i < size; i++)
            {
                if (getBool(byteIndex, bitIndex + i))
                {
                    res |= ((ulong)1 << (size - i - 1));
                }
            }
            return res;
        }

        private bool isValidData(int byteIndex, int bitIndex, int size, int checkSize)
        {
            // A size of 0 passes and yields 0. Whether the field fits inside the data is not
            // checked here; getBool throws when a read goes past the end.
            return (byteIndex >= 0 && bitIndex >= 0 && bitIndex <= 7 && size >= 0 && size <= checkSize);
        }
    }
}
