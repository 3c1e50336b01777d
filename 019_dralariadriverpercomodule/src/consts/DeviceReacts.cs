/*
 * String identifiers for reactions: user count, time sync, device search, sending references,
 * configuration and routing tables, reading the config tree, mode changes, time zones, reboot,
 * arming, alarm handling, access decisions, executor locking, config apply, output control and
 * opening modes.
 */
namespace dralaria.driver.perco.module.consts;
internal static class DeviceReacts
{
    internal const string GET_USER_COUNT = "GET_USER_COUNT";
    internal const string SYNCHRO_TIME = "SYNCHRO_TIME";
    internal const string FIND_DEVICES = "FIND_DEVICES";
    internal const string SEND_SPR = "SEND_SPR";
    internal const string SEND_CNFG = "SEND_CNFG";
    internal const string SEND_MARSH_TABLE = "SEND_MARSH_TABLE";
    internal const string READ_TREE_CNFG = "READ_TREE_CNFG";
    /// <summary>
    /// Same value as Events.CHANGE_MODE, so the string alone does not show which set it came from.
    /// </summary>
    internal const string CHANGE_MODE = "CHANGE_MODE";
    internal const string WRITE_TIME_ZONES = "WRITE_TIME_ZONES";
    internal const string REBOOT_DEVICE = "REBOOT_DEVICE";
    internal const string DYNAMIC = "DYNAMIC";
    internal const string TO_ARM = "TO_ARM";
    internal const string TO_DISARM = "TO_DISARM";
    internal const string HANDLE_ALARM = "HANDLE_ALARM";
    internal const string RAISE_ALARM = "RAISE_ALARM";
    internal const string ALLOW_ACCESS = "ALLOW_ACCESS";
    internal const string DENY_ACCESS = "DENY_ACCESS";
    /// <summary>
    /// The values "UNLOCK_EXEC" and "LOCK_EXEC" are shorter than the member names; code matching on
    /// strings sees the value.
    /// </summary>
    internal const string UNLOCK_EXECUTOR = "UNLOCK_EXEC";
    internal const string LOCK_EXECUTOR = "LOCK_EXEC";
    internal const string APPLY_NEW_CONFIG = "APPLY_NEW_CONFIG";
    internal const string CONTROL_OUTPUT = "CONTROL_OUTPUT";
    internal const string OPEN_ONCE = "OPEN_ONCE";
    /// <summary>
    /// No separator between ONCE and ALWAYS, in the name or in the value.
    /// </summary>
    internal const string OPEN_ONCEALWAYS = "OPEN_ONCEALWAYS";
    internal const string OPEN_ALWAYS = "OPEN_ALWAYS";
    internal const string CLOSE = "CLOSE";
    internal const string ACTIVATE = "ACTIVATE";
    internal const string NORMALIZE = "NORMALIZE";
    internal const string TO_OPEN_MODE = "TO_OPEN_MODE";
    internal const string TO_CONTROL_MODE = "TO_CONTROL_MODE";
    internal const string TO_CLOSED_MODE = "TO_CLOSED_MODE";
}
