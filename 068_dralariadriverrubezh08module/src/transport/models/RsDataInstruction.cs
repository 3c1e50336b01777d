/*
 * Decodes an instruction's six-byte payload slot in a shared buffer into the typed value the
 * caller expects. The constructor also exposes the slot as a RubezhObject, so both views read the
 * same array from the same offset. Each parser checks the needed length first and returns false
 * with a zero or default result when the buffer is too short; composite results are assembled from
 * fixed offsets inside the slot.
 */
using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models
{
    public readonly record struct RsDataInstruction
    {
        /// <summary>
        /// Built in the constructor over the same array and offset; being init-settable, a with
        /// expression can replace it without changing the bytes the parsers read.
        /// </summary>
        public RubezhObject RubezhObject { get; init; }

        readonly byte[] _data;
        readonly int _startIndex;
        internal RsDataInstruction(byte[] data, int startIndex)
        {
            _data = data;
            _startIndex = startIndex;

            RubezhObject = new RubezhObject(data, startIndex);
        }

        /// <summary>
        /// Returns a new six-byte copy of the slot and skips the length check the parsers make, so
        /// a buffer shorter than start plus six throws.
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

        /// <summary>
        /// Reads the same six bytes the same way as TryParseULong; only the name tells callers to
        /// treat the value as packed time.
        /// </summary>
        public bool TryParsePackedTime(out ulong result)
        {
            if (_data.Length < _startIndex + 6)
            {
                result = 0;
                return false;
            }

            result = _data.ToSixBytes(_startIndex);

            return true;
        }

        public bool TryParseRsVariable(out VariableStruct result)
        {
            if (_data.Length < _startIndex + 4)
            {
                result = default;
                return false;
            }

            // Bit 7 of this byte becomes the flag, e.g. 0x80 gives true and 0x7F false; the other
            // seven bits are dropped.
            var vs = _data[_startIndex];

            result = new VariableStruct(
                ((vs >> 7) & 1) == 1,
                _data[_startIndex + 1],
                _data.ToUInt16(_startIndex + 2)
            );

            return true;
        }

        public bool TryParseZoneData(out ZoneDataStruct result)
        {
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
        public bool TryParseZoneUserData(out ZoneUserDataStruct result)
        {
            // Layout is the user number in bytes 0–1 and the object number from byte 2, so all six
            // bytes are checked before either is read.
            if (_data.Length < _startIndex + 6)
            {
                result = default;
                return false;
            }

            if (!RObjectNumber.TryParse(_data, _startIndex + 2, out var zone))
            {
                result = default;
                return false;
            }

            result = new ZoneUserDataStruct(
                _data.ToUInt16(_startIndex),
                zone
            );

            return true;
        }

        public bool TryParseRsProgram(out RsProgramDataStruct result)
        {
            // Five bytes are needed: program at 0–1, type at 2, data at 3–4; e.g. start 10 needs a
            // Length of at least 15.
            if (_data.Length < _startIndex + 5)
            {
                result = default;
                return false;
            }

            result = new RsProgramDataStruct(
                _data.ToUInt16(_startIndex),
                _data[_startIndex + 2],
                _data.ToUInt16(_startIndex + 3)
            );

            return true;
        }

        public bool TryParseRObjectWithParams(out RObjectWithParamsDataStruct result)
        {
            if (_data.Length < _startIndex + 6)
            {
                result = default;
                return false;
            }

            // A fresh view at the same offset as the RubezhObject property; the parameter word
            // comes from bytes 4–5.
            var o = new RubezhObject(_data, _startIndex);

            result = new RObjectWithParamsDataStruct(
                o,
                _data.ToUInt16(_startIndex + 4)
            );
            return true;
        }
        public bool TryParseHourMin(out HourMinDataStruct result)
        {
            // Hour is byte 0 and minute byte 1, both taken without range checks.
            if (_data.Length < _startIndex + 2)
            {
                result = default;
                return false;
            }

            result = new HourMinDataStruct(
                _data[_startIndex],
                _data[_startIndex + 1]
            );
            return true;
        }

        public bool TryParseUShort(out ushort result)
        {
            if (_data.Length < _startIndex + 2)
            {
                result = 0;
                return false;
            }

            result = _data.ToUInt16(_startIndex);
            return true;
        }

        public bool TryParseULong(out ulong result)
        {
            if (_data.Length < _startIndex + 6)
            {
                result = 0;
                return false;
            }

            result = _data.ToSixBytes(_startIndex);
            return true;
        }
    }
}
