/*
 * Shared SSDP protocol values: the IPv4 multicast endpoint and TTL, the default discovery timeout,
 * the standard UPnP domain names, the alive and byebye notification subtypes, and the two HTTP
 * methods SSDP adds.
 */
using System;
using System.Net;
using System.Net.Http;

namespace Brivimex.SSDP
{
    public static class SsdpConstants
    {
        public static readonly IPEndPoint MulticastEndpointIPv4 = new IPEndPoint(IPAddress.Parse("239.255.255.250"), 1900);
        public static readonly TimeSpan DiscoverTimeoutDefault = TimeSpan.FromSeconds(3);
        public const int MulticastTTL = 4;
        public const string DomainNameUPnPStandard = "schemas-upnp-org";
        public const string DomainNameServiceIDUPnPStandard = "upnp-org";
        public const string NamespaceRootDevice = "urn:schemas-upnp-org:device-1-0";
        public const string RequestSubTypeAvailable = "ssdp:alive";
        public const string RequestSubTypeUnavailable = "ssdp:byebye";
        public const string RequestGeneralResource = "*";
        /// <summary>
        /// The double quotes belong to the value, so it can be stored as the MAN header exactly as
        /// it appears on the wire.
        /// </summary>
        public const string RequestManDiscover = "\"ssdp:discover\"";

        /// <summary>
        /// HttpMethod equality compares the method text, so methods parsed from received messages
        /// compare equal to these instances, as SsdpRequestMessage.ToDebugString relies on.
        /// </summary>
        public static readonly HttpMethod MethodMSearch = new HttpMethod("M-SEARCH");
        public static readonly HttpMethod MethodNotify = new HttpMethod("NOTIFY");
    }
}
