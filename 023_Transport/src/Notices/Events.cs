/*
 * String keys for notice events; SYSTEM_MESSAGE carries the value "SYS_INFO" rather than its own
 * name.
 */
namespace Notices
{
    internal static class Events
    {
        internal const string SYSTEM_MESSAGE = "SYS_INFO";

        internal const string COMMAND_EXECUTED = "COMMAND_EXECUTED";
        internal const string STATUS_CHANGED = "STATUS_CHANGED";

        internal const string LINK_OK = "LINK_OK";
        internal const string LINK_LOST = "LINK_LOST";
    }
}
