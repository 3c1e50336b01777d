/*
 * Exposes an IP address and accepts a WebSocket connection pushed for an IP.
 */
using System.Net;
using System.Net.WebSockets;

namespace dralaria.driver.perco.module.interfaces;

public interface ITransportConsumer
{
   IPAddress Address { get; }

   Task PushConnect(IPAddress ip, WebSocket webSocket, CancellationToken token);
}
