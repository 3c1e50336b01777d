namespace dralaria.driver.perco.module.api.model;

/// <summary>
/// Immutable options; the init-only timeout is set once at construction, in seconds.
/// </summary>
public record PercoOptions
{
    /// <summary>
    ///     Секунд до таймаута запроса скачивания ключей на контроллер
    /// </summary>
    public int UnitDownloadTimeout { get; init; }
}
