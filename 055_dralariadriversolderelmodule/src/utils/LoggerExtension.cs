/*
 * Logs an API result at Debug on success and at Error on failure.
 */
using dralaria.driver.solderel.module.api.interfaces;
using dralaria.driver.solderel.module.consts;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.solderel.module.utils;

internal static class LoggerExtension
{
    /// <summary>
    /// The chosen message gets ". {0}" appended, and the result fills that placeholder, so its
    /// string form follows the message.
    /// </summary>
    internal static void Log(this ILogger logger, IApiResult apiResult, string successMessage, string failureMessage) =>
        logger.Log(
            apiResult.Success
                ? LogLevel.Debug
                : LogLevel.Error,
            Driver.LogId, 
            (apiResult.Success
                ? successMessage
                : failureMessage
            ) + ". {0}",
            apiResult
        );
}
