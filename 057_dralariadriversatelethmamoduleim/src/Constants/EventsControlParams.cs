/*
 * Holds control name strings for reading the device event log: a start switch, the first event
 * index, the event count and the direction.
 */
namespace dralaria.driver.satel_ethma.module.impl.Constants;

internal static class EventsControlParams
{
    internal const string START_READING_CONTROL = "_events_start_reading";
    internal const string INDEX_CONTROL = "_events_index";
    internal const string COUNT_CONTROL = "_events_count";
    internal const string DIRECTION_CONTROL = "_events_direction";
}
