/*
 * Lightweight view of an object reference inside a shared buffer, kept as the array plus a start
 * offset and decoded on demand. Every reader interprets the bytes at that one offset, so the
 * caller must already know which kind of object the slot holds. Each reader returns false instead
 * of throwing when the buffer is too short.
 */
using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models
{
    public readonly record struct RubezhObject
    {
        /// <summary>
        /// Referenced, not copied: later writes to the array change what the parsers return, and
        /// equality compares the array by reference.
        /// </summary>
        readonly byte[] _data;
        readonly int _startIndex;
        internal RubezhObject(byte[] data, int startIndex)
        {
            _data = data;
            _startIndex = startIndex;
        }

        public bool TryParseTcoId(out TcoId result)
        {
            return TcoId.TryParse(_data, _startIndex, out result);
        }
        public bool TryParseZone(out RObjectNumber result)
        {
            return RObjectNumber.TryParse(_data, _startIndex, out result);
        }

        public bool TryParseHardwareId(out HardwareId result)
        {
            return HardwareId.TryParse(_data, _startIndex, out result);
        }

        public bool TryParseUserNumber(out ushort result)
        {
            if (_data.Length < _startIndex + 2)
            {
                result = 0;
                return false;
            }

            result = _data.ToUInt16(_startIndex);

            return true;
        }

        /// <summary>
        /// Reads the same two bytes as TryParseUserNumber; the method chosen only labels them.
        /// </summary>
        public bool TryParseRsProgram(out ushort result)
        {
            if (_data.Length < _startIndex + 2)
            {
                result = 0;
                return false;
            }

            result = _data.ToUInt16(_startIndex);

            return true;
        }
        /// <summary>
        /// This, TryParseTimeZone and TryParseAccessLevel all return the single byte at the offset.
        /// </summary>
        public bool TryParseTcoGroup(out byte result)
        {
            if (_data.Length < _startIndex + 1)
            {
                result = 0;
                return false;
            }

            result = _data[_startIndex];

            return true;
        }
        public bool TryParseTimeZone(out byte result)
        {
            if (_data.Length < _startIndex + 1)
            {
                result = 0;
                return false;
            }

            result = _data[_startIndex];

            return true;
        }

        public bool TryParseAccessLevel(out byte result)
        {
            if (_data.Length < _startIndex + 1)
            {
                result = 0;
                return false;
            }

            result = _data[_startIndex];

            return true;
        }
    }
}
