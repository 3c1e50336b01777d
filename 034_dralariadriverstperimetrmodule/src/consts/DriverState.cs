/*
 * String state codes: connection states plus loop conditions, several of which mirror
 * LoopStatusPUI flags.
 */
namespace dralaria.driver.st_perimetr.module.consts;

internal static class DriverState
{
    internal const string DISCONNECTED = "DISCONNECTED";
    internal const string CONNECTED = "CONNECTED";
    internal const string UNKNOWN = "UNKNOWN";
    /// <summary>
    /// Normal and noise states carry a STATE_ prefix in their values while the constant names do
    /// not, so comparisons must use the value, not the name.
    /// </summary>
    internal const string NORMAL_ON = "STATE_NORMAL_ON";
    internal const string NORMAL_OFF = "STATE_NORMAL_OFF";
    internal const string ALARM = "ALARM";
    internal const string NOISE_ON = "STATE_NOISE_ON";
    internal const string NOISE_OFF = "STATE_NOISE_OFF";
    internal const string VOLTAGE_DROP = "VOLTAGE_DROP";
    internal const string MALFUNCTION = "MALFUNCTION";
    internal const string OPENING = "OPENING";
    internal const string FAKED = "FAKED";
    internal const string CONNECTION_LOSS = "CONNECTION_LOSS";
}
