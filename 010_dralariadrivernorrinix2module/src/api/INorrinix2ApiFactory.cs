using System.Text.Json;

namespace dralaria.driver.norrinix2.module.api;

/// <summary>
/// Builds API clients per connection; the event API is layered over an existing Norrinix API client.
/// </summary>
public interface INorrinix2ApiFactory
{
    /// <summary>
    ///     Получить экземпляр API Norrinix2
    /// </summary>
    INorrinixApi GetNorrinixApi(ConnectionInfo connectionInfo);

    /// <summary>
    ///     Получить экземпляр EventAPI
    /// </summary>
    IEventApi GetEventApi(INorrinixApi api);
}
