/*
 * Asynchronous handler contract: one call, one awaited result of type T.
 */
namespace dralaria.driver.modbus.module.interfaces;

public interface IAsyncHandler<T>
{
    Task<T> Handle(CancellationToken token);
}
