/*
 * Declares one async method that processes a message of any type, with cancellation.
 */
namespace dralaria.driver.brivimex.mqtt.module.interfaces;

public interface IMessageConsumer
{
    Task ProcessMessage<T>(T data, CancellationToken token);
}
