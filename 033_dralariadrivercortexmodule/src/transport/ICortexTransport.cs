/*
 * Streams events from a server it starts and sends text commands to numbered objects; the
 * transport is disposable.
 */
using dralaria.driver.cortex.module.transport.models;

namespace dralaria.driver.cortex.module.transport;

public interface ICortexTransport : IDisposable
{
    IAsyncEnumerable<ITransportEvent> StartServerAsync(CancellationToken token);

    ValueTask<CommandResponse> SendCommandAsync(int obj, string command, CancellationToken token);
}
