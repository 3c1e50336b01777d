/*
 * Defines reaction name strings; SEARCH_DEVICES and SET_VALUE repeat the values of
 * Events.SEARCH_DEVICES and Commands.SET_VALUE.
 */
namespace dralaria.driver.bacnet.module.consts;

internal static class Reacts
{
    internal const string SEARCH_DEVICES = "SEARCH_DEVICES";
    internal const string SET_VALUE = "SET_VALUE";
    internal const string UPDATE_PROVIDE_PARAMS = "UPDATE_PROVIDE_PARAMS";
    internal const string REINIT = "REINIT";

    internal const string STATE_CHANGED = "STATE_CHANGED";
    internal const string UPDATED = "UPDATED";
}
