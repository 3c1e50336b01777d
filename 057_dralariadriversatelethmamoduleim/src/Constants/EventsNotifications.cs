/*
 * Four internal string constants name the event notification control keys, and each value starts
 * with an underscore.
 */
namespace dralaria.driver.satel_ethma.module.impl.Constants;

internal static class EventsNotifications
{
	internal const string REVERSE_EVENTS_CONTROL = "_reverse_events";
	internal const string EMULATE_EVENTS_CONTROL = "_emulate_events";
	internal const string OFF_DESCRIPTION_CONTROL = "_off_description";
	internal const string ON_DESCRIPTION_CONTROL = "_on_description";
}
