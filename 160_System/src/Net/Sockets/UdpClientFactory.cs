/*
 * Creates UDP clients: either one bound to an endpoint, or an IPv4 multicast receiver that shares
 * its port and joins a group.
 */
using System.Net.NetworkInformation;

namespace System.Net.Sockets
{
  public class UdpClientFactory : IUdpClientFactory
  {
    public UdpClient Create(IPEndPoint endpoint) => new UdpClient(endpoint);

    public UdpClient CreateMulticast(IPEndPoint endpoint,
                                     IPAddress multicastGroup,
                                     Int32 multicastTtl = 255)
    {
      var result = new UdpClient(AddressFamily.InterNetwork);
      // Address sharing has to be set before the bind below, and it lets several sockets use the
      // same port.
      result.ExclusiveAddressUse = false;
      result.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
      result.Client.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, multicastTtl);

      // Binding comes after the socket options and before the group join, which needs a bound socket.
      result.Client.Bind(new IPEndPoint(IPAddress.Any, endpoint.Port));

      // The endpoint's address picks the local interface for the join, and only its port is used
      // for binding.
      var option = new MulticastOption(multicastGroup, endpoint.Address);
      result.Client.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, option);
      // Loopback lets this socket receive datagrams it sends to the group.
      result.MulticastLoopback = true;

      return result;
    }
  }
}
