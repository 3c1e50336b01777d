/*
 * Starts an event server at a string address, with a cancellation token.
 */
namespace dralaria.driver.integral.module.interfaces;

public interface IEventServer
{
    public Task Start(string address, CancellationToken token);
}
