/*
 * Builds one FileLogger from configuration and the environment and hands that same instance to
 * every category, so all loggers share one file and one queue.
 */
#nullable enable
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

namespace dralaria.lib.core.module.services;

public class FileLoggerProvider : ILoggerProvider
{
    public const string LEVEL = "NGP_LOG_LEVEL";
    private readonly ILogger _logger;
    private readonly IConfiguration? _configuration;

    public FileLoggerProvider(IConfiguration? configuration = null)
    {
        _configuration = configuration;
        var loggerConfiguration = new FileLoggerConfiguration(getName(), getLogLevel(), getSize(), getMaxParts(),
            getWaitMode());
        _logger = new FileLogger(loggerConfiguration); // creates FileLogger here
    }

    public ILogger CreateLogger(string categoryName) => _logger;

    public void Dispose()
    {
    }

    private string getName() => _configuration?.GetValue<string>("Logging:Name") ?? "ixraren.service";

    private int getMaxParts() => _configuration?.GetValue<int>("Logging:Parts") ?? -1;

    /// <summary>
    /// Without a configuration, size and parts fall back to -1. With one, a missing key reads as 0
    /// because GetValue&lt;int&gt; returns the default. Either way rotation stays off.
    /// </summary>
    private long getSize() => _configuration?.GetValue<int>("Logging:Size") ?? -1;

    private bool getWaitMode() => _configuration?.GetValue<bool>("Logging:Wait") ?? false;

    /// <summary>
    /// An unset or unknown value maps to None, so FileLogger.IsEnabled is false for every real
    /// level.
    /// </summary>
    private LogLevel getLogLevel() => Environment.GetEnvironmentVariable(LEVEL) switch
    {
        "TRACE" => LogLevel.Trace,
        "ALL" => LogLevel.Trace,
        "DEBUG" => LogLevel.Debug,
        "INFO" => LogLevel.Information,
        "WARN" => LogLevel.Warning,
        "ERROR" => LogLevel.Error,
        "OFF" => LogLevel.None,
        _ => LogLevel.None
    };
}
