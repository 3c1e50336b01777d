/*
 * Holds connection setup values from a message: the port, the IP address and the polling time.
 */
using System.Net;

namespace dralaria.driver.satel_ethma.module.impl.Mapper.Messsages
{
    internal class ConnectionSetupMessage
    {
        public int ConnectionPortControl { get; set; }
        public IPAddress ConnectionIpControl { get; set; }
        public int PollingTime { get; set; }
    }
}
