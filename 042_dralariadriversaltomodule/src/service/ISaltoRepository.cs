/*
 * Stores a last-event marker per server id; the result is nullable, so callers must handle a
 * server with no stored marker.
 */
namespace dralaria.driver.salto.module.service;

public interface ISaltoRepository : IDisposable
{
    ValueTask<SaltoLastEvent?> GetLastEventInfo(string serverId, CancellationToken token);
    ValueTask UpdateLastEventInfo(SaltoLastEvent lastEvent, CancellationToken token);
}
