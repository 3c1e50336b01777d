/*
 * Holds constants naming this driver; AuroraModule registers services only when the host
 * configuration has a top-level section keyed by ASSEMBLY_NAME.
 */
using Microsoft.Extensions.Logging;

namespace dralaria.driver.aurora.module
{
    internal static class Driver
    {
        internal const string ASSEMBLY_NAME = "dralaria.driver.aurora";
        internal const string BRAND = "Keyscan";
        internal const string MODEL = "Aurora";
        internal const string VERSION = "1.0.1";
        internal static EventId LogId = new EventId(101, "Aurora");
    }
}
