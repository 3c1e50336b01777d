/*
 * Holds the string constants the module uses as identifiers, grouped by role: local event names,
 * names of driver reactions (commands), and localization keys. Each is a compile-time constant, so
 * its literal value is copied into every use site. Any code that matches these values as text sees
 * only the literal, so changing a value changes the identifier that code has to use.
 */
namespace dralaria.driver.rubezh_08.module.consts;

/// <summary>
/// Константы локальных событий модуля.
/// </summary>
internal static class Events
{
    /// <summary>
    /// Local event identifiers. The value, not the field name, is the string that anything matching
    /// an event will see, so keep both in mind when editing.
    /// </summary>
    internal const string ACCESS_IN = "ACCESS_IN";
    internal const string ACCESS_OUT = "ACCESS_OUT1";
    internal const string SYS_INFO = "SYS_INFO";
    internal const string ERROR = "ERROR";
};

/// <summary>
/// Константы действий - реакций (команд) драйвера.
/// </summary>
internal static class Reacts
{
    /// <summary>
    /// Reaction identifiers, one per driver command. Code that dispatches on a command has to
    /// compare against these exact upper-case strings.
    /// </summary>
    internal const string INITS_PASSED = "INITS_PASSED";
    internal const string SHOW_V_PANEL = "SHOW_V_PANEL";
    internal const string READ_CFG = "READ_CFG";
    internal const string GET_TIME = "GET_TIME";
    internal const string SET_TIME = "SET_TIME";
    internal const string SYNC_TIME = "SYNC_TIME";
    internal const string GET_INFO = "GET_INFO";
    internal const string SOUND_OFF = "SOUND_OFF";
    internal const string GROUP_CONTROL = "GROUP_CONTROL";
    internal const string REMOTE_TEST = "REMOTE_TEST";
};

/// <summary>
/// Константы языковых локализаций.
/// </summary>
internal static class Localizations
{
    /// <summary>
    /// Localization keys are lowercase strings. They are declared public, but the enclosing class
    /// is internal, so they are only reachable inside this assembly.
    /// </summary>
    public const string SYS_INFO = "sys_info";
    public const string ERROR = "error";
    public const string UNKNOWN_COMMAND = "unknown_command";
    public const string DISCONNECTED = "disconnected";
    public const string FMT_COMMAND_EXECUTED = "fmt_command_executed";
    public const string FMT_COMMAND_FAILED = "fmt_command_failed";
    public const string UPLOAD_DATA_COMPLETED = "upload_data_completed";
    public const string UPLOAD_PERSON_DATA_ERROR = "upload_person_data_error";
    public const string UPLOAD_LEVEL_DATA_ERROR = "upload_level_data_error";
    public const string UPLOAD_TIMEZONE_DATA_ERROR = "upload_timezone_data_error";
    public const string UPLOAD_DATA_COMPLETED_WITH_ERRORS = "upload_data_completed_with_errors";
    public const string PERSON_DATA = "person_data";
    public const string LEVEL_DATA = "level_data";
    public const string TIMEZONE_DATA = "timezone_data";
    public const string FMT_ERROR_REASON = "fmt_error_reason";
    public const string FAILED_CREATE_USER = "failed_create_user";
    public const string FAILED_UPDATE_USER = "failed_update_user";
    public const string FAILED_DELETE_USER = "failed_delete_user";
    public const string FAILED_CREATE_TIMEZONE = "failed_create_timezone";
    public const string FAILED_UPDATE_TIMEZONE = "failed_update_timezone";
    public const string FAILED_DELETE_TIMEZONE = "failed_delete_timezone";
    public const string FAILED_CREATE_ACCESS_LEVEL = "failed_create_access_level";
    public const string FAILED_UPDATE_ACCESS_LEVEL = "failed_update_access_level";
    public const string FAILED_DELETE_ACCESS_LEVEL = "failed_delete_access_level";
};
