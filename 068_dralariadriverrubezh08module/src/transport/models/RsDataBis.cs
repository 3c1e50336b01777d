/*
 * Read-only view over a six-byte slot in a shared buffer that decodes the slot as whichever value
 * the caller expects. Each parser checks the array length against the bytes it needs and returns
 * false with a zero or default result instead of throwing. The identifier readers hand the same
 * array and offset to the TcoId and HardwareId parsers.
 */
using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models
{
    public readonly record struct RsDataBis
    {
        /// <summary>
        /// The array is referenced, not copied; record struct equality compares it by reference, so
        /// two views over identical bytes in different arrays are unequal.
        /// </summary>
        readonly byte[] _data;
        readonly int _startIndex;
        internal RsDataBis(byte[] data, int startIndex)
        {
            _data = data;
            _startIndex = startIndex;
        }

        /// <summary>
        /// Returns a new array holding the six bytes from the offset; unlike the parsers it checks
        /// no length, so a shorter buffer makes the range throw.
        /// </summary>
        internal byte[] GetData()
        {
            return _data[_startIndex..(_startIndex + 6)];
        }
        public bool TryParseTcoId(out TcoId result)
        {
            return TcoId.TryParse(_data, _startIndex, out result);
        }

        public bool TryParseHardwareId(out HardwareId result)
        {
            return HardwareId.TryParse(_data, _startIndex, out result);
        }

        public bool TryParseZoneData(out ZoneDataStruct result)
        {
            // Six bytes are needed: the object number read at the offset, then type and group at
            // offsets 4 and 5; e.g. start 2 needs a Length of at least 8.
            if (_data.Length < _startIndex + 6)
            {
                result = default;
                return false;
            }

            if (!RObjectNumber.TryParse(_data, _startIndex, out var zone))
            {
                result = default;
                return false;
            }

            result = new ZoneDataStruct(
                zone,
                _data[_startIndex + 4],
                _data[_startIndex + 5]
            );

            return true;
        }
        public bool TryParseTimezoneNumber(out byte result)
        {
            if (_data.Length < _startIndex + 1)
            {
                result = 0;
                return false;
            }

            result = _data[_startIndex];

            return true;
        }

        public bool TryParseRsVariable(out VariableStruct result)
        {
            if (_data.Length < _startIndex + 4)
            {
                result = default;
                return false;
            }

            // Only bit 7 of the first byte becomes the flag, e.g. 0x85 gives true and 0x7F false;
            // byte 1 and bytes 2–3 follow.
            var vs = _data[_startIndex];

            result = new VariableStruct(
                ((vs >> 7) & 1) == 1,
                _data[_startIndex + 1],
                _data.ToUInt16(_startIndex + 2)
            );

            return true;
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

        public bool TryParseDoubler(out byte result)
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
