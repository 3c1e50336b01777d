/*
 * Lists driver state names as string constants, and several of them share their text with
 * DriverEvents.
 */
namespace dralaria.driver.emulator.module.consts;

/// <summary>
/// Driver states 
/// </summary>
public static class DriverState
{
    public const string ADDED = "ADDED";
    public const string CONNECTED = "CONNECTED";
    public const string DISCONNECTED = "DISCONNECTED";
    public const string CRACKED = "CRACKED";
    public const string ARM = "ARM";
    public const string DISARM = "DISARM";
    public const string ALARM = "ALARM";
    /// <summary>
    /// The value is its own distinct string, so it is not equal to NORMAL or to the NORM event.
    /// </summary>
    public const string ALARM_ENDED = "ALARM_ENDED";
    public const string OPENED = "OPENED";
    public const string CLOSED = "CLOSED";
    /// <summary>
    /// BLOCKED and UNBLOCKED hold the same strings as LOCKED and UNLOCKED, so a string comparison
    /// cannot tell these pairs apart.
    /// </summary>
    public const string BLOCKED = "LOCKED";
    public const string UNBLOCKED = "UNLOCKED";
    public const string ACCESS_IN = "ACCESS_IN";
    public const string LOCKED = "LOCKED";
    public const string UNLOCKED = "UNLOCKED";
    public const string PASS = "PASS";
    public const string ACTIVE = "ACTIVE";
    public const string NORMAL = "NORMAL";
}
