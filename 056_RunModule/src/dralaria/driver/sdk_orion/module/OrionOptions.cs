namespace dralaria.driver.sdk_orion.module;

/// <summary>
/// Bound from the configuration section named after the driver assembly; unset keys keep the
/// defaults below.
/// </summary>
public record OrionOptions
{
    /// <summary>
    ///     Путь до TCP.бинаря Орион-Кор
    ///     default = bin/orion
    /// </summary>
    public string CoreOrionPath { get; init; } = "bin/orion";

    /// <summary>
    ///     Task timeout если соединение не установлено   
    ///     default = 10 sec
    /// </summary>
    public TimeSpan TransportTimeout { get; init; } = TimeSpan.FromSeconds(10);
}
