/*
 * Holds event-notification options for an IO: flags to reverse and emulate events, and the
 * descriptions for the off and on states.
 */
namespace dralaria.driver.satel_ethma.module.impl.Mapper.Messsages
{
    internal class EventsNotificationMessage
    {
        public bool ReverseEventsControl { get; set; }
        public bool EmulateEventsControl { get; set; }
        public string OffDescriptionControl { get; set; }
        public string OnDescriptionControl { get; set; }
    }
}
