/*
 * Transport with separate send and receive calls that exchange TData values, rather than paired
 * request and reply.
 */
using dralaria.lib.driver.module.transports;

namespace dralaria.lib.driver.transport;

public interface ITransport<TData> : IBaseTransport, IConfigurable, IAsyncDisposable, IDisposable
{
    ValueTask Send(TData model, CancellationToken token);
    ValueTask<TData> Receive(CancellationToken token);
}
