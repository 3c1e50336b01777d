/*
 * Shared constants for the Suprema driver: page sizes, concurrency and retry limits, defaults for
 * new users, BioStar response codes, endpoint paths and bit masks for decoding a door status
 * integer.
 */
namespace dralaria.driver.suprema.module.consts;

internal static class ApiConsts
{
    internal const int    DEVICE_SEARCH_PAGE_SIZE = 350;
    internal const int    DEVICE_SEARCH_MAX_CONCURRENCY = 4;
    internal const int    EVENT_POLL_INTERVAL_MS = 3000;
    internal const int    AUDIT_SEARCH_PAGE_SIZE = 50;
    internal const int    EVENT_LOG_CHUNK_SIZE = 100;

    internal const int    STREAM_CHANNEL_CAPACITY = 100;
    internal const int    USER_SEARCH_PAGE_SIZE = 50;
    internal const int    USER_DELETE_BATCH_SIZE = 10;
    internal const int    SCHEDULE_SEARCH_PAGE_SIZE = 50;
    /// <summary>
    /// Iteration cap, far larger than any page size defined here.
    /// </summary>
    internal const int    ACS_CLEAR_MAX_ITERATIONS = 10_000;
    internal const int    USER_SEARCH_RETRY_DELAY_MS = 5_000;
    internal const int    ACS_CLEAR_MAX_RETRIES = 3;
    internal const int    ACS_CLEAR_RETRY_DELAY_MS = 5_000;

    // Admin group ID 1, admin user ID 1 and admin schedule ID 1 are built-in BioStar records.
    // They must be excluded from every clear-acs enumeration and deletion path.
    internal const int    PROTECTED_USER_GROUP_ID = 1;
    /// <summary>
    /// User and schedule ids are strings while the protected group id is an int, so comparisons
    /// must use the matching type.
    /// </summary>
    internal const string PROTECTED_USER_ID = "1";
    internal const string PROTECTED_SCHEDULE_ID = "1";

    internal const string DEFAULT_USER_PERMISSION_ID    = "255";
    /// <summary>
    /// ISO 8601 UTC text, stored as a string rather than a DateTime.
    /// </summary>
    internal const string DEFAULT_USER_EXPIRY_DATETIME  = "2030-12-31T23:59:00.00Z";
    internal const int    ACS_USER_GROUP_CREATE_DEPTH = 1;
    internal const int    BIOSTAR_NAME_MAX_LENGTH = 48;
    internal const int    USER_OPERATOR_LEVEL_ALL = 0;
    /// <summary>
    /// Field name and sort flag joined by a colon.
    /// </summary>
    internal const string USER_ORDER_BY_ID_ASC = "user_id:false";

    // BioStar REST API response codes.
    internal const string BIOSTAR_CODE_SUCCESS              = "0";
    /// <summary>
    /// Response codes are compared as strings, not as numbers.
    /// </summary>
    internal const string BIOSTAR_CODE_USER_GROUP_NOT_EXIST = "600";
    internal const string BIOSTAR_CODE_DB_QUERY_FAILED      = "800";

    // UserAudit audit menu values (extensions.UserAudit)
    internal const string AUDIT_MENU_USER       = "user";
    internal const string AUDIT_MENU_USER_GROUP = "user_group";

    internal const string VERSION_INFO_PATH = "/js/info.json";
    internal const string DOOR_STATUS_V2_PATH = "/api/v2/doors/status";
    internal const string DEVICE_STATUS_V2_PATH = "/api/v2/devices/status";

    /// <summary>
    /// The low three bits line up with DoorAlarms HeldOpen, ForcedOpen and Apb. For example, status
    /// 50 (0b110010) gives 50 &amp; 0b111 = 2 (ForcedOpen), bit 16 set (opened) and bit 32 set
    /// (unlocked).
    /// </summary>
    internal const int DOOR_STATUS_ALARM_MASK = 0b111;          // 1|2|4
    /// <summary>
    /// Keeps bits 8 through 15. For example, 0x0300 &amp; mask = 0x0300, which is EmergencyLocked |
    /// EmergencyUnlocked in DoorStatus.
    /// </summary>
    internal const int DOOR_STATUS_MODE_MASK = 0b1111_1111_0000_0000;
    internal const int DOOR_STATUS_BIT_OPENED = 1 << 4;         // 16
    internal const int DOOR_STATUS_BIT_UNLOCKED = 1 << 5;       // 32
}
