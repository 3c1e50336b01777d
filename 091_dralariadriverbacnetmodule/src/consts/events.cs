/*
 * Defines the event name strings. Most come as success and fail pairs for each operation, with
 * separate names for search progress and nested groups for provider and rule errors.
 */
namespace dralaria.driver.bacnet.module.consts;

internal static class Events
{
    internal const string SEARCH_DEVICES_START = "SEARCH_DEVICES_START";
    internal const string SEARCH_DEVICES_FINISH = "SEARCH_DEVICES_FINISH";
    /// <summary>
    /// Holds the same string as Reacts.SEARCH_DEVICES, so the value alone cannot tell the two
    /// apart.
    /// </summary>
    internal const string SEARCH_DEVICES = "SEARCH_DEVICES";
    internal const string SEARCH_DEVICES_IN_PROCESS = "SEARCH_DEVICES_IN_PROCESS";

    internal const string SUBSCRIBE_SUCCESS = "SUBSCRIBE_SUCCESS";
    internal const string SUBSCRIBE_FAIL = "SUBSCRIBE_FAIL";

    internal const string UNSUBSCRIBE_SUCCESS = "UNSUBSCRIBE_SUCCESS";
    internal const string UNSUBSCRIBE_FAIL = "UNSUBSCRIBE_FAIL";

    internal const string READ_PROPERTIES_SUCCESS = "READ_PROPERTIES_SUCCESS";
    internal const string READ_PROPERTIES_FAIL = "READ_PROPERTIES_FAIL";

    internal const string SET_VALUE_SUCCESS = "SET_VALUE_SUCCESS";
    internal const string SET_VALUE_FAIL = "SET_VALUE_FAIL";

    internal const string CHECK_INIT = "CHECK_INIT";

    internal const string PROVIDER_MESSAGE = "PROVIDER_MESSAGE";

    /// <summary>
    /// Nesting only groups the names; Provider.ERROR is still the bare string ERROR.
    /// </summary>
    internal static class Provider
    {
        internal const string ERROR = "ERROR";
    }

    internal static class Rule
    {
        internal const string RULE_DATA_ERROR = "RULE_DATA_ERROR";
    }
}
