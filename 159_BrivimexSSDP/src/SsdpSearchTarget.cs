namespace Brivimex.SSDP
{
    /// <summary>
    /// Search-target (ST) values for M-SEARCH.
    /// </summary>
    public static class SsdpSearchTarget
    {
        public const string All = "ssdp:all";
        public const string RootDevice = "upnp:rootdevice";
        /// <summary>
        /// Some Windows hosts answer to this variant without the leading "u".
        /// </summary>
        public const string RootDeviceWindows = "pnp:rootdevice";

        /// <summary>
        /// Creates a searchTarget string that finds device with the specific UUID.
        /// </summary>
        /// <param name="deviceUUID">Unique ID of device</param>
        public static string UDN(string deviceUUID) => $"uuid:{deviceUUID}";

        /// <summary>
        /// Creates a searchTarget string that finds a device with the specific Device Type.
        /// </summary>
        /// <param name="deviceType">Type of the device without URN prefix</param>
        /// <param name="domain">Domain type (vendor) of the device without URN prefix</param>
        /// <param name="version">Version of the device</param>
        public static string DeviceURN(
            string deviceType,
            string domain = SsdpConstants.DomainNameUPnPStandard,
            int version = 1)
            => $"urn:{domain}:device:{deviceType}:{version}";

        /// <summary>
        /// Creates a searchTarget string that finds any device with a service with the specified Service Type.
        /// <para>For more information, see service types in the UPnP Device Architecture document at</para>
        /// <para>http://upnp.org/resourcesdocuments.asp.</para>
        /// </summary>
        /// <param name="serviceType">Type of the service without URN prefix</param>
        /// <param name="domain">Domain type (vendor) of the service without URN prefix</param>
        /// <param name="version">Version of the service</param>
        public static string ServiceURN(
            string serviceType,
            string domain = SsdpConstants.DomainNameUPnPStandard,
            int version = 1)
            => $"urn:{domain}:service:{serviceType}:{version}";
    }
}
