/*
 * Immutable pairing of a 16-bit user number with an object number, built by
 * RsDataInstruction.TryParseZoneUserData from bytes 0–1 and from byte 2 onward of a six-byte slot.
 */
namespace dralaria.driver.rubezh_08.module.transport.models
{
    public readonly record struct ZoneUserDataStruct
    {
        public ZoneUserDataStruct(ushort UserNumber, RObjectNumber Zone)
        {
            _userNumber = UserNumber;
            _zone = Zone;
        }

        readonly ushort _userNumber;
        readonly RObjectNumber _zone;

        public ushort UserNumber { get => _userNumber; init => _userNumber = value; }
        public RObjectNumber Zone { get => _zone; init => _zone = value; }

        public void Deconstruct(out ushort UserNumber, out RObjectNumber Zone)
        {
            UserNumber = this.UserNumber;
            Zone = this.Zone;
        }
    }
}
