/*
 * Internal string codes for connection, event and door states, with door codes nested by lock,
 * override, position and time-zone mode. The classes are public but every constant is internal, so
 * only this assembly can read them.
 */
namespace dralaria.driver.selnora.module.consts;

public static class States
{
    internal const string UNKNOWN = "UNKNOWN";

    internal const string NORM = "NORM";

    internal const string CONNECTED = "CONNECTED";

    internal const string DISCONNECTED = "DISCONNECTED";

    internal const string ONLINE = "ONLINE";

    internal const string OFFLINE = "OFFLINE";

    internal const string EVENT_UNI = "EVENT_UNI";

    internal const string ACCESS_IN = "ACCESS_IN";

    internal const string ACCESS_DENIED = "ACCESS_DENIED";

    /// <summary>
    /// Unlike the other codes, this value is lowercase and differs from its constant's name.
    /// </summary>
    internal const string UNAUTHORIZED_TEXT_RES_ID = "event_odyssey_unauthorized";

    public static class Door
    {
        public static class LockStates
        {
            /// <summary>
            /// Lock codes carry a LOCK_ prefix, so they never equal the bare LockState member
            /// names.
            /// </summary>
            internal const string LOCKED = "LOCK_LOCKED";

            internal const string UNLOCKED = "LOCK_UNLOCKED";
        }//LockStates

        public static class OverrideStates
        {
            /// <summary>
            /// Upper-cased OverrideType members, except Unknown, which maps to the shared UNKNOWN
            /// code.
            /// </summary>
            internal const string NOOVERRIDE = "NOOVERRIDE";

            internal const string OVERRIDDENUNTILRESUME = "OVERRIDDENUNTILRESUME";

            internal const string OVERRIDDENUNTILNEXTSCHEDULE = "OVERRIDDENUNTILNEXTSCHEDULE";

            internal const string OVERRIDDENUNTILTIMEDURATION = "OVERRIDDENUNTILTIMEDURATION";
        }//OverrideStates

        public static class PositionStates
        {
            /// <summary>
            /// Upper-cased DoorState members with a POSITION_ prefix, keeping underscores, for
            /// example Held_Open becomes POSITION_HELD_OPEN.
            /// </summary>
            internal const string CLOSED = "POSITION_CLOSED";

            internal const string OPEN = "POSITION_OPEN";

            internal const string HELD_OPEN = "POSITION_HELD_OPEN";

            internal const string FORCED_OPEN = "POSITION_FORCED_OPEN";
        }//PositionStates

        public static class TimeZoneStates
        {
            /// <summary>
            /// Upper-cased DoorTimeZoneMode members in declaration order, for example
            /// UnlockWithFirstCardIn becomes UNLOCKWITHFIRSTCARDIN.
            /// </summary>
            internal const string LOCKDOWN = "LOCKDOWN";

            internal const string CARD = "CARD";

            internal const string PIN = "PIN";

            internal const string CARDORPIN = "CARDORPIN";

            internal const string CARDANDPIN = "CARDANDPIN";

            internal const string UNLOCK = "UNLOCK";

            internal const string UNLOCKWITHFIRSTCARDIN = "UNLOCKWITHFIRSTCARDIN";

            internal const string DUALCARD = "DUALCARD";
        }//TimeZoneStates
    }//Door
}
