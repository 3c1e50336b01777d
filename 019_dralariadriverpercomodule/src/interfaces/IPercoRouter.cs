/*
 * A contract for sharing a WebSocket connection from an IP address and for adding or removing
 * ITransportConsumer subscribers.
 */
using System.Net;
using System.Net.WebSockets;

namespace dralaria.driver.perco.module.interfaces;

public interface IPercoRouter
{
   Task ShareConnect(IPAddress address, WebSocket ws, CancellationToken token);

   T Subscribe<T>(T consumer) where T : ITransportConsumer;

   T RemoveSubscriber<T>(T transportConsumer) where T : ITransportConsumer;
}
