/*
 * Contract for asynchronously processing a message of any type, with a cancellation token.
 */
namespace dralaria.driver.integral.module.interfaces;

public interface IMessageConsumer
{
    public Task ProcessMessage<T>(T data, CancellationToken token);
}
