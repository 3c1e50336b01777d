/*
 * Lists the machine's non-loopback IPv4 and IPv6 unicast addresses, ranking interfaces that are up
 * and have real gateways first. The best-guess helpers then pick the first address of one family.
 */
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace System.Net
{
  public static class Network
  {
    public static Collections.Generic.List<IPAddress> GetLocalIPAddresses() =>
      (NetworkInterface.GetAllNetworkInterfaces()
                                          .Where(@interface => @interface.OperationalStatus.In(OperationalStatus.Down, OperationalStatus.Up))
                                          .Where(@interface => @interface.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
                                          .Select(@interface => (@interface, @interface.GetIPProperties()))
                                          // consider only physical interfaces, ones with valid ip address and gateway take priority
                                          .OrderBy(x => (int)x.Item1.OperationalStatus * 100 - x.Item2.GatewayAddresses.Count(gateway => IPAddress.Any.Equals(gateway.Address).IsFalse()))
                                          .SelectMany(x => x.Item2.UnicastAddresses)
                                          .Where(address => address.Address.AddressFamily.In(AddressFamily.InterNetwork, AddressFamily.InterNetworkV6))
                                          .Where(address => IPAddress.IsLoopback(address.Address).IsFalse())
                                          // workaround https://github.com/dotnet/corefx/issues/24270 -  Windows .NET Core: new method to retrieve IP addresses that are valid for a PC
                                          .Where(address => RuntimeInformation.IsOSPlatform(OSPlatform.Windows).IsFalse() || address.IsDnsEligible && address.IsTransient.IsFalse())
                                          .Select(address => address.Address)).ToList();

    /// <summary>
    /// Returns null when no address of that family is found.
    /// </summary>
    public static IPAddress GetBestGuessLocalIPv4Address() => GetLocalIPAddresses().Where(x => x.AddressFamily == AddressFamily.InterNetwork).FirstOrDefault();
    public static IPAddress GetBestGuessLocalIPv6Address() => GetLocalIPAddresses().Where(x => x.AddressFamily == AddressFamily.InterNetworkV6).FirstOrDefault();
  }
}
