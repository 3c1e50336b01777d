/*
 * Creates UdpClient instances for an endpoint, or for a multicast group with a time-to-live that
 * defaults to 255.
 */
using System.Net;

namespace System.Net.Sockets
{
    public interface IUdpClientFactory
    {
        UdpClient Create(IPEndPoint endpoint);

        UdpClient CreateMulticast(IPEndPoint endpoint, IPAddress multicastGroup, int multicastTtl = 255);
    }
}
