// Stand-in for NModbus's logging contract, which the driver modules bridge to their own logs.
namespace NModbus;

/// <summary>
/// Ordered as Microsoft.Extensions.Logging's levels, which the modules' bridges cast to.
/// </summary>
public enum LoggingLevel
{
    Trace,
    Debug,
    Information,
    Warning,
    Error,
    Critical
}

public interface IModbusLogger
{
    void Log(LoggingLevel level, string message);
    bool ShouldLog(LoggingLevel level);
}
