using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace CSharpRunUtils;

/// <summary>
/// Static log of a run module's code; it writes to the logger that the module's adapter hands over
/// in Init, and to nothing before.
/// </summary>
public static class Logging
{
    private static ILogger _logger = NullLogger.Instance;

    public static void Init(ILogger logger) => _logger = logger;

    public static void Error(Exception e, string message, params object[] args) => _logger.LogError(e, message, args);
    public static void Error(string message, params object[] args) => _logger.LogError(message, args);
    public static void Warn(string message, params object[] args) => _logger.LogWarning(message, args);
    public static void Info(string message, params object[] args) => _logger.LogInformation(message, args);
    public static void Debug(string message, params object[] args) => _logger.LogDebug(message, args);
    public static void Verbose(string message, params object[] args) => _logger.LogTrace(message, args);

    /// <summary>The text is built only when trace logging is on.</summary>
    public static void Verbose(Func<string> message)
    {
        if (_logger.IsEnabled(LogLevel.Trace))
            _logger.LogTrace("{message}", message());
    }
}
