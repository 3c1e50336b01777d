/*
 * Names the driver events as string constants, where each value is the same as its constant's
 * name.
 */
namespace dralaria.driver.emulator.module.consts;

static class DriverEvents
{
    public const string OPENED = "OPENED";
    public const string CLOSED = "CLOSED";
    public const string ALARM = "ALARM";
    public const string NORM = "NORM";
    public const string ACTIVATE = "ACTIVATE";
    public const string DISCONNECTED = "DISCONNECTED";
    public const string CONNECTED = "CONNECTED";
    public const string CRACKED = "CRACKED";

    /// <summary>
    /// nameof gives the identifier's own name, so SYS_INFO holds "SYS_INFO"; the interpolated
    /// string is still a compile-time constant.
    /// </summary>
    public const string SYS_INFO = $"{nameof(SYS_INFO)}";
    public const string CMND_EXECUTE_SUCCESS = $"{nameof(CMND_EXECUTE_SUCCESS)}";

    /// <summary>
    /// These values equal DriverState.LOCKED and UNLOCKED, so the same text can serve as an event
    /// and as a state.
    /// </summary>
    public const string LOCKED = $"{nameof(LOCKED)}";
    public const string UNLOCKED = $"{nameof(UNLOCKED)}";

    public const string ACCESS_IN = $"{nameof(ACCESS_IN)}";
    public const string ACCESS_GRANTED = $"{nameof(ACCESS_GRANTED)}";
    public const string ACCESS_DENIED = $"{nameof(ACCESS_DENIED)}";
}
