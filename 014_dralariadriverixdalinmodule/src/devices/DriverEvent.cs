/*
 * Carries one reader event: the device and card, when it happened, the direction and an optional
 * photo. ParentIP and Photo have no initializer, so they stay null unless set.
 */
namespace dralaria.driver.ixdalin.module.devices
{
    public record DriverEvent
    {
        public string DriverEventID { get; set; } = string.Empty;
        public string ParentIP { get; set; }
        public string IPAddress { get; set; } = string.Empty;
        public DateTime EventDateTime { get; set; }
        public bool AccessIn { get; set; }
        public string CardNumber { get; set; } = string.Empty;
        public string Photo { get; set; }
        public string DeviceSerial { get; set; } = string.Empty;
    }
}
