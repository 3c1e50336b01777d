/*
 * Fixed identity strings for the driver, plus an event id for logging.
 */
using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_08.module.consts;

internal static class Driver
{
    public const string BRAND = "Rubezh";

    public const string MODEL = "08";

    public const string VERSION = "1.0.0";

    public const string ASM = "dralaria.driver.rubezh_08";

    /// <summary>
    /// The event name joins BRAND and MODEL, giving "Rubezh08".
    /// </summary>
    public static EventId LogId = new(156, BRAND + MODEL);
}
