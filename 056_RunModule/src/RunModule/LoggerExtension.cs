/*
 * Adds ILogger extension methods named after each log level, and all of them call one private
 * helper. That helper logs with a fixed EventId built from Code and Name. It also puts Name and a
 * colon in front of the message.
 */
using Microsoft.Extensions.Logging;
using System.Runtime.CompilerServices;

namespace RunModule
{
    internal static class LoggerExtension
    {
        public static string Name => "SdkOrion";
        public static int Code => 122;

        internal static void Critical(this ILogger logger, string message, params object?[] args)
        {
            log(logger, LogLevel.Critical, message, args);
        }

        internal static void Error(this ILogger logger, string message, params object?[] args)
        {
            log(logger, LogLevel.Error, message, args);
        }

        internal static void Warning(this ILogger logger, string message, params object?[] args)
        {
            log(logger, LogLevel.Warning, message, args);
        }

        internal static void Information(this ILogger logger, string message, params object?[] args)
        {
            log(logger, LogLevel.Information, message, args);
        }

        internal static void Debug(this ILogger logger, string message, params object?[] args)
        {
            log(logger, LogLevel.Debug, message, args);
        }

        internal static void Trace(this ILogger logger, string message, params object?[] args)
        {
            log(logger, LogLevel.Trace, message, args);
        }

        private static void log(ILogger logger, LogLevel level, string message, params object?[] args)
        {
            // The prefix becomes part of the message template, so args still fill the placeholders
            // in message. For example, Warning("lost {Id}", 5) logs "SdkOrion: lost 5" with event
            // id 122.
            logger.Log(level, new EventId(Code, Name), $"{Name}: " + message, args);
        }
    }
}
