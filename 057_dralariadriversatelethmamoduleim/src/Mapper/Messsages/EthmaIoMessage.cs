/*
 * Groups the parts of a message about one IO: input and output settings, the IO id, icon inversion
 * and event notifications. Each nested part starts as an empty object.
 */
namespace dralaria.driver.satel_ethma.module.impl.Mapper.Messsages
{
    internal class EthmaIoMessage
    {
        public InputMessage InputMessage { get; set; } = new();
        public OutputMessage OutputMessage { get; set; } = new();
        public string IdControl { get; set; }
        public bool ReverseIconControl { get; set; }
        public EventsNotificationMessage EventsNotificationMessage { get; set; } = new();
    }
}
