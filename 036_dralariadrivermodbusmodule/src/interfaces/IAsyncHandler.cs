/*
 * Asynchronous handler with no result; PeriodicHandlers implements it for its timer loop.
 */
namespace dralaria.driver.modbus.module.interfaces;

public interface IAsyncHandler
{
    Task Handle(CancellationToken token);
}
