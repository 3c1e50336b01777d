/*
 * Fixed identity strings for the driver, plus its logging event id.
 */
using Microsoft.Extensions.Logging;

namespace dralaria.driver.hikvision.module.consts;

internal static class DriverConst
{
    internal const string BRAND = "Hikvision";

    internal const string MODEL = "IP Receiver Pro";

    internal const string VERSION = "1.0.0";

    internal const string ASM = "dralaria.driver.hikvision";

    /// <summary>
    /// Builds a new EventId on every read.
    /// </summary>
    internal static EventId LOG_ID => new EventId(154, "hikvision");
}
