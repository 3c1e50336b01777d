/*
 * Session that holds a Perco API; Start streams objects for the given connection settings.
 */
namespace dralaria.driver.perco.module.api.interfaces;

public interface ISession : IDisposable {
    IPercoApi Api { get; }
    IAsyncEnumerable<object> Start(ConnectionSettings connectionSettings, CancellationToken token);
}
