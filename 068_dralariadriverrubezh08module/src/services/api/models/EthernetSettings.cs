/*
 * Holds a socket protocol type together with the IP address text and port.
 */
using System.Net.Sockets;

namespace dralaria.driver.rubezh_08.module.services.api.models
{
    public readonly record struct EthernetSettings(ProtocolType Protocol, string IpAddress, int Port);
}
