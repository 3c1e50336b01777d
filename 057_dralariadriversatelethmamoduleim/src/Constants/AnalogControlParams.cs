/*
 * Holds the control name strings for an analog input's settings: low and high thresholds, a
 * buffer, and texts for the normal, warning and alarm levels. It also holds the flags for enabling
 * the input and for reading and reversing its events, plus its displayed text.
 */
namespace dralaria.driver.satel_ethma.module.impl.Constants;

internal static class AnalogControlParams
{
    internal const string LOW_THRESHOLD_CONTROL = "_low_threshold";
    internal const string HIGH_THRESHOLD_CONTROL = "_high_threshold";
    internal const string BUFFER_CONTROL = "_buffer";
    internal const string SATEL_ETHMA_NORMAL_MSG_CONTROL = "_normal_msg";
    internal const string SATEL_ETHMA_WARNING_MSG_CONTROL = "_warning_msg";
    internal const string SATEL_ETHMA_ALARM_MSG_CONTROL = "_alarm_msg";
    internal const string SATEL_ETHMA_ENABLE_CONTROL = "_analog_enable";
    internal const string SATEL_ETHMA_EVENTS_READ_CONTROL = "_analog_events_enable";
    internal const string SATEL_ETHMA_REVERSE_EVENTS_CONTROL = "_analog_events_reverse";
    internal const string SATEL_ETHMA_DISPLAYED_TEXT = "_analog_displayed_text";
}
