/*
 * Immutable result of TryParseZoneData on RsDataBis or RsDataInstruction: the object number
 * decoded at the start of a six-byte slot, plus the type and group bytes from offsets 4 and 5.
 */
namespace dralaria.driver.rubezh_08.module.transport.models
{
    public readonly record struct ZoneDataStruct
    {
        public ZoneDataStruct(RObjectNumber RObjectNumber, byte TcoType, byte TcoGroup)
        {
            _rObjectNumber = RObjectNumber;
            _tcoType = TcoType;
            _tcoGroup = TcoGroup;
        }

        readonly RObjectNumber _rObjectNumber;
        readonly byte _tcoType;
        readonly byte _tcoGroup;

        public RObjectNumber RObjectNumber { get => _rObjectNumber; init => _rObjectNumber = value; }
        public byte TcoType { get => _tcoType; init => _tcoType = value; }
        public byte TcoGroup { get => _tcoGroup; init => _tcoGroup = value; }

        /// <summary>
        /// Yields the fields in constructor order, which is also their byte order in the slot.
        /// </summary>
        public void Deconstruct(out RObjectNumber RObjectNumber, out byte TcoType, out byte TcoGroup)
        {
            RObjectNumber = this.RObjectNumber;
            TcoType = this.TcoType;
            TcoGroup = this.TcoGroup;
        }
    }
}
