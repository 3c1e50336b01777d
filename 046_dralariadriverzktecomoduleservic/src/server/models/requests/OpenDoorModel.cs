/*
 * Builds a `CONTROL DEVICE` command whose argument packs the address and time into fixed-width
 * fields.
 */
namespace dralaria.driver.zkteco.module.services.server.models.requests
{
    internal record struct OpenDoorModel(int Id, int Address, int Time = 10) : IPushIndexedMessage
    {
        public int Id { get; set; } = Id;
        public int Address { get; set; } = Address;
        public int Time { get; set; } = Time;

        public string GetCommand()
        {
            // `Address` is padded to two decimal digits and `Time` becomes two uppercase hex
            // digits, so Address 3 with the default Time 10 gives `0103010A`.
            return $"C:{Id}:CONTROL DEVICE 01{Address:D2}01{Time:X2}";
        }
    }
}
