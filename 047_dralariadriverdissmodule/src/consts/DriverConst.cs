/*
 * Holds the driver's fixed brand, model, version and assembly strings, and builds a fresh logging
 * event id, 164 named diss, on each read.
 */
using Microsoft.Extensions.Logging;

namespace dralaria.driver.diss.module.consts;

internal static class DriverConst
{
    internal const string BRAND = "DiSS";
    internal const string MODEL = "CCS-ACM";
    internal const string VERSION = "1.0.0";
    internal const string ASM = "dralaria.driver.diss";
    internal static EventId LOG_ID => new(164, "diss");
}
