/*
 * Carries the analog part of an input message: the enable flag, the low and high thresholds, the
 * buffer, the texts for the normal, warning and alarm states, and flags for reading and reversing
 * events.
 */
namespace dralaria.driver.satel_ethma.module.impl.Mapper.Messsages
{
    internal class AnalogInputMessage
    {
        public bool EnableAnalogControl { get; set; }
        public double LowThresholdControl { get; set; }
        public double HighThresholdControl { get; set; }
        public double BufferControl { get; set; }
        public string NormalMsgControl { get; set; }
        public string WarningMsgControl { get; set; }
        public string AlarmMsgControl { get; set; }
        public bool EventsReadControl { get; set; }
        public bool ReverseEventsControl { get; set; }
        public string DisplayedText { get; set; }
    }
}
