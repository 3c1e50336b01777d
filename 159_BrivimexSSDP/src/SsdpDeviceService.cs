/*
 * Models one service entry of a UPnP device. As in SsdpDevice, JSON stores the parts (Domain,
 * Type, ID, Version), and the composed serviceType and serviceId strings are rebuilt from them on
 * read and split back into them on write. Both composed strings use the same Domain: serviceType
 * sets it, and serviceId only reads it.
 */
using Newtonsoft.Json;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using System;

namespace Brivimex.SSDP
{
    [XmlRoot(ElementName = "service")]
    public class SsdpDeviceService
    {
        /// <summary>
        /// The domain (vendor) namespace or UPnP standard
        /// </summary>
        [JsonProperty(PropertyName = "domain", Required = Required.Default)]
        public string Domain { get; set; } = SsdpConstants.DomainNameUPnPStandard;

        /// <summary>
        /// The name/type of the service without the prefix
        /// </summary>
        [JsonProperty(PropertyName = "type", Required = Required.Always)]
        public string Type { get; set; }

        /// <summary>
        /// The suffix ID of the service without the prefix
        /// </summary>
        [JsonProperty(PropertyName = "id", Required = Required.Always)]
        public string ID { get; set; }

        [JsonProperty(PropertyName = "version", Required = Required.Default)]
        public int Version { get; set; } = 1;

        [JsonProperty(PropertyName = "description_url", Required = Required.Default)]
        [XmlElement(ElementName = "SCPDURL")]
        public string DescriptionURL { get; set; } = "/";

        [JsonProperty(PropertyName = "control_url", Required = Required.Default)]
        [XmlElement(ElementName = "controlURL")]
        public string ControlUrl { get; set; } = "/";

        [JsonProperty(PropertyName = "events_url", Required = Required.Default)]
        [XmlElement(ElementName = "eventSubURL")]
        public string EventsUrl { get; set; } = string.Empty;

        [JsonIgnore]
        [XmlElement(ElementName = "serviceType")]
        public string ServiceType
        {
            // For example, Domain "schemas-upnp-org", Type "AVTransport", Version 1 gives
            // "urn:schemas-upnp-org:service:AVTransport:1".
            get => $"urn:{Domain}:service:{Type}:{Version}";
            set
            {
                ParseURN(value, out var domain, out var type, out var version);
                Domain = domain;
                Type = type;
                // Unlike SsdpDevice.DeviceType, which falls back to 1, an unparsed version becomes
                // 0 here; Domain and Type become null as well.
                Version = version ?? 0;
            }
        }

        [JsonIgnore]
        [XmlElement(ElementName = "serviceId")]
        public string ServiceID
        {
            // The standard domain is shortened, so ID "AVTransport" under "schemas-upnp-org" gives
            // "urn:upnp-org:serviceId:AVTransport", while a vendor domain such as "vendor-com" is
            // used unchanged.
            get => $"urn:{(Domain == SsdpConstants.DomainNameUPnPStandard ? SsdpConstants.DomainNameServiceIDUPnPStandard : Domain)}:serviceId:{ID}";
            set
            {
                // Only ID is taken from the value; the domain group is matched but dropped, so
                // setting ServiceID never changes Domain, and serviceId depends on serviceType
                // having set it.
                if (value.RegexMatch(ServiceIdRegex) is Match match)
                    ID = match.Groups["id"]?.Value;
                else
                    ID = null;
            }
        }

        [JsonIgnore]
        [XmlIgnore]
        public static readonly Regex URNRegex = new Regex(@"^urn:(?<domain>.+):service:(?<type>.+):(?<version>\d+)$");
        [JsonIgnore]
        [XmlIgnore]
        public static readonly Regex ServiceIdRegex = new Regex(@"^urn:(?<domain>.+):serviceId:(?<id>.+)$");

        /// <summary>
        /// Reports whether the value parsed; when RegexMatch yields no Match, all three outputs are
        /// null and the result is false.
        /// </summary>
        public static bool ParseURN(
            string value,
            out string domain,
            out string type,
            out int? version)
        {
            if (value.RegexMatch(URNRegex) is Match match)
            {
                domain = match.Groups["domain"]?.Value;
                type = match.Groups["type"]?.Value;
                version = match.Groups["version"]?.Value?.ToInt();
                return true;
            }
            else
            {
                domain = null;
                type = null;
                version = null;
                return false;
            }
        }
    }
}
