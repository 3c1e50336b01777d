/*
 * Forwards log messages to the single ILogger given to Init. The object and format overloads wrap
 * their input in a delegate and pass it to the Func<string> overloads. Those call the ILogger
 * method for the matching level: Verbose maps to trace and Fatal to critical. Until Init runs,
 * _log is null, so every call does nothing and the delegate is never evaluated.
 */
using Microsoft.Extensions.Logging;

namespace CSharpRunUtils
{
    public static class Logging
    {
        private static ILogger? _log;
        public static void Init(ILogger logger)
        {
            // Because of ??=, only the first logger is kept; later Init calls leave the one
            // already stored.
            _log ??= logger;
        }

        public static void Verbose(object obj) => Verbose(() => obj.ToString());
        public static void Debug(object obj) => Debug(() => obj.ToString());
        public static void Info(object obj) => Info(() => obj.ToString());
        public static void Warn(object obj) => Warn(() => obj.ToString());
        public static void Error(object obj) => Error(() => obj.ToString());
        public static void Fatal(object obj) => Fatal(() => obj.ToString());

        /// <summary>
        /// The format is applied only if a logger is set, so a mismatched format string and
        /// argument count fails only after Init.
        /// </summary>
        public static void Verbose(string format, params object[] args) => Verbose(() => string.Format(format, args));
        public static void Debug(string format, params object[] args) => Debug(() => string.Format(format, args));
        public static void Info(string format, params object[] args) => Info(() => string.Format(format, args));
        public static void Error(string format, params object[] args) => Error(() => string.Format(format, args));
        public static void Warn(string format, params object[] args) => Warn(() => string.Format(format, args));
        public static void Fatal(string format, params object[] args) => Fatal(() => string.Format(format, args));

        /// <summary>
        /// With _log null, the ?. skips the whole call, argument included, so funcString runs only
        /// when there is a logger.
        /// </summary>
        public static void Verbose(Func<string> funcString) => _log?.LogTrace(funcString());
        public static void Info(Func<string> funcString) => _log?.LogInformation(funcString());
        public static void Debug(Func<string> funcString) => _log?.LogDebug(funcString());
        public static void Error(Func<string> funcString) => _log?.LogError(funcString());
        public static void Fatal(Func<string> funcString) => _log?.LogCritical(funcString());
        public static void Warn(Func<string> funcString) => _log?.LogWarning(funcString());

        private static void writeLog(Action<string> func, Func<string> funcString)
        {
            string value = funcString();
            func(value);
        }
    }
}
