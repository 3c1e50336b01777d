/*
 * String codes for command outcomes: completed, not completed, and alarm reset impossible.
 */
namespace dralaria.driver.st_perimetr.module.consts;

internal static class DriverEvents
{
    internal const string ALARM_RESET_IMPOSSIBLE = "ALARM_RESET_IMPOSSIBLE";
    internal const string ACTION_COMPLETED = "ACTION_COMPLETED";
    internal const string ACTION_NOT_COMPLETED = "ACTION_NOT_COMPLETED";
}
