/*
 * Logs the success text at Debug level or the failure text at Error level, chosen by the flag.
 */
using Microsoft.Extensions.Logging;

namespace dralaria.driver.bolid.module.utils;

internal static class LoggerExtension
{
    internal static void Log(this ILogger logger, EventId eventId, bool success, string successMessage, string failureMessage)
    {
        logger.Log(success ? LogLevel.Debug : LogLevel.Error, eventId, success ? successMessage : failureMessage);
    }
}
