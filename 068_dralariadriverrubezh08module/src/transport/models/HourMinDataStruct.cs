/*
 * Immutable pair of hour and minute bytes, filled from two consecutive bytes by
 * RsDataInstruction.TryParseHourMin; neither value is range-checked, so any byte from 0 to 255 is
 * stored as is.
 */
namespace dralaria.driver.rubezh_08.module.transport.models
{
    public readonly record struct HourMinDataStruct
    {
        public HourMinDataStruct(byte Hour, byte Min)
        {
            _hour = Hour;
            _min = Min;
        }

        readonly byte _hour;
        readonly byte _min;

        public byte Hour { get => _hour; init => _hour = value; }
        public byte Min { get => _min; init => _min = value; }

        public void Deconstruct(out byte Hour, out byte Min)
        {
            Hour = this.Hour;
            Min = this.Min;
        }
    }
}
