/*
 * Handler that streams results of T asynchronously; PeriodicHandlers writes these into a channel
 * on each tick.
 */
namespace dralaria.driver.modbus.module.interfaces;

public interface IStreamHandler<T>
{
    IAsyncEnumerable<T> Handle(CancellationToken token);
}
