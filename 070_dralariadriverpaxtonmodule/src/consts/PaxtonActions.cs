/*
 * Command codes for opening and closing doors or relays and for acknowledging alarms; each value
 * is the same text as its constant's name.
 */
namespace dralaria.driver.paxton.module.consts;

internal static class PaxtonActions
{
    internal const string OPEN_PERM = "OPEN_PERM";
    internal const string OPEN_RELAY = "OPEN_RELAY";
    internal const string CLOSE_REMOTE = "CLOSE_REMOTE";
    internal const string OPEN_REMONT = "OPEN_REMONT";
    internal const string ALARM_ACK = "ALARM_ACK";
    internal const string OPEN_RELAY1 = "OPEN_RELAY1";
    internal const string OPEN_RELAY2 = "OPEN_RELAY2";
}
