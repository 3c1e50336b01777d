/*
 * Base contract for every transport: connect, report liveness as a TransportState, disconnect, and
 * configuration.
 */
using dralaria.lib.driver.module.transports;

namespace dralaria.lib.driver.transport;

public interface IBaseTransport : IConfigurable
{
    ValueTask Connect(CancellationToken token);

    ValueTask<TransportState> IsAlive(CancellationToken token);

    ValueTask Disconnect(CancellationToken token);
}
