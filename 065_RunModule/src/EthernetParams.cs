/*
 * Carries the endpoint settings for a network connection to the device. The device side takes its
 * address and port from the caller, and the local side is fixed to the wildcard address and port
 * zero.
 */
using System.Net;
using Microsoft.Extensions.Configuration;

namespace RunModule
{
    class EthernetParams
    {
        internal readonly IPAddress PPKIp;
        internal readonly ushort PPKPort;

        internal readonly IPAddress PCIp;
        internal readonly ushort PCPort;

        internal EthernetParams(IPAddress ppkIp, ushort ppkPort)
        {
            this.PPKIp = ppkIp;
            this.PPKPort = ppkPort;
            // Port zero with the wildcard address means no particular local interface or port is
            // requested.
            this.PCIp = IPAddress.Any;
            this.PCPort = 0;
        }
    }
}
