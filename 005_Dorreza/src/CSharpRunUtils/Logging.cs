/*
 * Routes log calls from static code to one ILogger set by Init. Every overload ends in a
 * Func<string> method that maps to a level, with Verbose going to Trace and Fatal to Critical.
 * Because each call is null-conditional, no message text is built or written while no logger is
 * set.
 */
using Microsoft.Extensions.Logging;

namespace CSharpRunUtils;

public static class Logging
{
    private static ILogger? _log;
 
    /// <summary>
    /// Only the first logger given is kept; later calls leave it unchanged.
    /// </summary>
    public static void Init(ILogger logger)
    {
        if (_log == null) _log = logger;
    }
 
    private static void writeLog(Action<string> func, Func<string> funcString)
    {
        var msg = funcString();
        func(msg);
    }

    public static void Verbose(object obj) => Verbose(() => obj.ToString());
    public static void Debug(object obj) => Debug(() => obj.ToString());
    public static void Info(object obj) => Info(() => obj.ToString());
    public static void Warn(object obj) => Warn(() => obj.ToString());
    public static void Error(object obj) => Error(() => obj.ToString());
    /// <summary>
    /// The result puts the formatted text, then the exception message, then its stack trace, each
    /// on its own line.
    /// </summary>
    public static void Error(Exception ex, string format, params object[] args)
        => Error(() => $"{string.Format(format, args)}\nException: {ex.Message}\n{ex.StackTrace}");
    public static void Fatal(object obj) => Fatal(() => obj.ToString());

    public static void Verbose(string format, params object[] args) => Verbose(() => string.Format(format, args));
    public static void Debug  (string format, params object[] args) => Debug  (() => string.Format(format, args));
    public static void Info   (string format, params object[] args) => Info   (() => string.Format(format, args));
    public static void Error  (string format, params object[] args) => Error  (() => string.Format(format, args));
    public static void Warn   (string format, params object[] args) => Warn   (() => string.Format(format, args));
    public static void Fatal  (string format, params object[] args) => Fatal  (() => string.Format(format, args));

    /// <summary>
    /// When _log is null the whole call is skipped, so funcString is never invoked and no
    /// formatting cost is paid.
    /// </summary>
    public static void Verbose(Func<string> funcString) => _log?.LogTrace(funcString());
    public static void Info(Func<string> funcString) => _log?.LogInformation(funcString());
    public static void Debug(Func<string> funcString) => _log?.LogDebug(funcString());
    public static void Error(Func<string> funcString) => _log?.LogError(funcString());
    public static void Fatal(Func<string> funcString) => _log?.LogCritical(funcString());
    public static void Warn(Func<string> funcString) => _log?.LogWarning(funcString());
}
