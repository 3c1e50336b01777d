/*
 * Event names as upper-case string constants, each value spelled exactly like its member name, so
 * a search for either finds every use.
 */
namespace RunModule
{
    internal static class Events
    {
        internal const string SYSTEM_MESSAGE = "SYSTEM_MESSAGE";

        internal const string CHECK_INITS = "CHECK_INITS";

        internal const string CHECK_TREE = "CHECK_TREE";
        internal const string CORE_CONNECTED = "CORE_CONNECTED";
        internal const string CORE_LOST = "CORE_LOST";
        internal const string TRANSPORT_EVENT = "TRANSPORT_EVENT";
        internal const string LINK_OK = "LINK_OK";
        internal const string LINK_LOST = "LINK_LOST";
        internal const string ARMED = "ARMED";
        internal const string DISARMED = "DISARMED";
        internal const string ALARM_RC = "ALARM_RC";
        internal const string ALARM_INIT = "ALARM_INIT";
        internal const string ALARM = "ALARM";
        internal const string ACS_DEV_STATUS = "ACS_DEV_STATUS";
    }
}
