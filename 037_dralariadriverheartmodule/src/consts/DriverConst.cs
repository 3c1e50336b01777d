/*
 * Holds the heart driver's fixed brand, model, version and assembly strings, plus the event id its
 * log entries use.
 */
using Microsoft.Extensions.Logging;

namespace dralaria.driver.heart.module.consts;

internal static class DriverConst
{
    internal const string BRAND   = "FINE";
    internal const string MODEL   = "FN-6535A";
    internal const string VERSION = "1.0.0";
    internal const string ASM     = "dralaria.driver.heart";

    internal static EventId LOG_ID => new(159, "heart");
}
