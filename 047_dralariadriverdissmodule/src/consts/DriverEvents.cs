/*
 * Event names used by the driver, plus one source text and two action outcome codes.
 */
namespace dralaria.driver.diss.module.consts;

internal static class DriverEvents
{
    /// <summary>
    /// The only value here with spaces and mixed case.
    /// </summary>
    internal const string SOURCE_ACCESS_IN = "Access Grant";

    internal const string ACCESS_IN = "ACCESS_IN";
    internal const string ACCESS_DENIED = "ACCESS_DENIED";

    internal const string ACTION_FAILED = "action_failed";
    internal const string ACTION_COMPLETED = "action_completed";
}
