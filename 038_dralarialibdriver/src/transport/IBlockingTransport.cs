/*
 * Request-reply transport in which Push sends a value and awaits a reply of the same type; one
 * overload also takes a receive package delay.
 */
using dralaria.lib.driver.module.transports;

namespace dralaria.lib.driver.transport;

public interface IBlockingTransport<TData> : IBaseTransport, IConfigurable, IAsyncDisposable, IDisposable
{
    ValueTask<TData> Push(TData model, int ReceivePackageDelay, CancellationToken token);
    ValueTask<TData> Push(TData model, CancellationToken token);
}
