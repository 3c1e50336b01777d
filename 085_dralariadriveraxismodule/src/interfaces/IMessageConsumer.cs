/*
 * Contract for handling a message of any type against an AxisDevice root node, with cancellation
 * support.
 */
using dralaria.driver.axis.module.devices;
using dralaria.lib.driver.abstraction;

namespace dralaria.driver.axis.module.interfaces;

public interface IMessageConsumer
{
    Task ProcessMessage<T>(T data, RootNode<AxisDevice> root, CancellationToken token);
}
