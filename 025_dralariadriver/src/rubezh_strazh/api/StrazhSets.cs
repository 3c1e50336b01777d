/*
 * String vocabularies for the controller API. Two arrays list every extended-privilege name and
 * every access-point state. Nested classes give named constants for those values and for
 * notification sources and types.
 */
namespace dralaria.driver.rubezh_strazh.api;

public static class StrazhSets
{
    /// <summary>
    /// Holds the same five names as ExtPrivilege, in the same order. Being static readonly protects
    /// only the field; any caller can still change its elements.
    /// </summary>
    public static readonly string[] ExtPrivileges = [
        "SET_AP_STATE",
        "SET_ON_GUARD",
        "UNSET_ON_GUARD",
        "START_AUTOMATION",
        "CONFIRM_ACCESS",
    ];

    /// <summary>
    /// The values are written out here rather than built from the AccessPointState constants, so
    /// adding or renaming a state means editing both places.
    /// </summary>
    public static readonly string[] AccessPointStates = [
        "NORMAL",
        "BLOCKED",
        "BLOCKED_SIDE_A",
        "BLOCKED_SIDE_B",
        "UNBLOCKED",
        "GUARDED",
    ];

    public static class AccessPointState
    {
        public const string NORMAL = "NORMAL";
        public const string BLOCKED = "BLOCKED";
        public const string BLOCKED_SIDE_A = "BLOCKED_SIDE_A";
        public const string BLOCKED_SIDE_B = "BLOCKED_SIDE_B";
        public const string UNBLOCKED = "UNBLOCKED";
        public const string GUARDED = "GUARDED";
    }

    public static class ExtPrivilege
    {
        public const string SET_AP_STATE = "SET_AP_STATE";
        public const string SET_ON_GUARD = "SET_ON_GUARD";
        public const string UNSET_ON_GUARD = "UNSET_ON_GUARD";
        public const string START_AUTOMATION = "START_AUTOMATION";
        public const string CONFIRM_ACCESS = "CONFIRM_ACCESS";
    }

    /// <summary>
    /// Each source has exactly one constant, and the text matches the name.
    /// </summary>
    public static class NotificationSource
    {
        public const string HARDWARE = "HARDWARE";
        public const string NETWORK = "NETWORK";
        public const string SERVICE = "SERVICE";
        public const string SECURITY = "SECURITY";
    }

    public static class NotificationType
    {
        public const string INFO = "INFO";
        public const string WARN = "WARN";
        public const string ALERT = "ALERT";
    }

}
