/*
 * Declares a contract that returns a BACnet object identifier, and one that processes a message of
 * any type asynchronously, taking a cancellation token.
 */
using System.Collections.Concurrent;
using dralaria.driver.bacnet.module.api;

namespace dralaria.driver.bacnet.module.interfaces
{
    public interface IBACnetIxrarenUnit
    {
        System.IO.BACnet.BacnetObjectId GetObjectId();
    }

    public interface IMessageConsumer
    {
        Task ProcessMessage<T>(T data, CancellationToken token);
    }
}
