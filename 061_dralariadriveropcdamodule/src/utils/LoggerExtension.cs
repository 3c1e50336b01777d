/*
 * Routes the module's logging through one helper: each level wrapper calls log, which prefixes the
 * message with "Opc Da: " and tags the entry with an event id of 106 named "opc.da".
 */
namespace dralaria.driver.opc.da.module.utils
{
    internal static class LoggerExtension
    {
        /// <summary>
        /// Name and Code together form the EventId attached to every entry written through these
        /// wrappers.
        /// </summary>
        public static string Name => "opc.da";
        public static int Code => 106;

        /// <summary>
        /// The wrappers differ only in the LogLevel they hand to log; message is a template whose
        /// placeholders are filled from args in order.
        /// </summary>
        internal static void Critical(this Microsoft.Extensions.Logging.ILogger logger, string message, params object[] args)
        {
            log(logger, Microsoft.Extensions.Logging.LogLevel.Critical, message, args);
        }

        internal static void Error(this Microsoft.Extensions.Logging.ILogger logger, string message, params object[] args)
        {
            log(logger, Microsoft.Extensions.Logging.LogLevel.Error, message, args);
        }

        internal static void Warning(this Microsoft.Extensions.Logging.ILogger logger, string message, params object[] args)
        {
            log(logger, Microsoft.Extensions.Logging.LogLevel.Warning, message, args);
        }

        internal static void Information(this Microsoft.Extensions.Logging.ILogger logger, string message, params object[] args)
        {
            log(logger, Microsoft.Extensions.Logging.LogLevel.Information, message, args);
        }
        
        internal static void Debug(this Microsoft.Extensions.Logging.ILogger logger, string message, params object[] args)
        {
            log(logger, Microsoft.Extensions.Logging.LogLevel.Debug, message, args);
        }

        internal static void Trace(this Microsoft.Extensions.Logging.ILogger logger, string message, params object[] args)
        {
            log(logger, Microsoft.Extensions.Logging.LogLevel.Trace, message, args);
        }

        private static void log(Microsoft.Extensions.Logging.ILogger logger, Microsoft.Extensions.Logging.LogLevel level,
            string message, params object[] args)
        {
            // The prefix is joined to the template before formatting, so "{Id}" in message still
            // binds to args[0], and a literal brace in message must be doubled.
            Microsoft.Extensions.Logging.LoggerExtensions.Log(logger, level, new Microsoft.Extensions.Logging.EventId(LoggerExtension.Code, LoggerExtension.Name), $"Opc Da: {message}", args);
        }
    }
}
