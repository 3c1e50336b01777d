using System;
using System.Net;

namespace Brivimex.SSDP
{
    /// <summary>
    /// Settings a server uses when advertising; ProductName and ProductVersion are what it
    /// advertises.
    /// </summary>
    public class SsdpServerParameters
    {
        /// <summary>
        /// Gets/sets the product name the server advertises.
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// Gets/sets the product version the server advertises.
        /// </summary>
        public Version ProductVersion { get; set; }

        /// <summary>
        /// Gets/sets the IP address that the embedded-server should bind to. If null, the server will bind to any address.
        /// </summary>
        public IPAddress Address { get; set; }

        /// <summary>
        /// Gets/sets the HTTP port to bind embedded-server to. Default port: 1900
        /// </summary>
        public int HttpPort { get; set; } = 1900;
    }
}
