/*
 * Defines one asynchronous, cancellable entry point for processing a message of any type.
 */
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.ixdalin.module.interfaces;

public interface IMessageConsumer
{
    Task ProcessMessage<T>(T data, CancellationToken token);
}
