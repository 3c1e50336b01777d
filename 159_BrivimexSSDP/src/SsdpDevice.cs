/*
 * Models a UPnP device description so that Newtonsoft.Json and XmlSerializer can read and write
 * it. JSON stores the parts (Domain, Type, Version, ID). XML stores only the composed strings,
 * deviceType and UDN, whose setters split them back into those parts through the regexes and parse
 * helpers at the end of the class. Nested devices, services and icons sit in lists that start
 * empty. Because XML fills parts through DeviceType and UDN while JSON sets them directly, both
 * sides must keep the URN and UUID formats in step.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace Brivimex.SSDP
{
    [XmlRoot("device")]
    public class SsdpDevice
    {
        /// <summary>
        /// Required.Always makes Newtonsoft.Json throw while deserializing when "type" is missing;
        /// the XML form sets Type through DeviceType.
        /// </summary>
        [JsonProperty(PropertyName = "type", Required = Required.Always)]
        [XmlIgnore]
        public string Type { get; set; }

        [JsonProperty(PropertyName = "name", Required = Required.Always)]
        [XmlElement(ElementName = "friendlyName")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "manufacturer", Required = Required.Always)]
        [XmlElement(ElementName = "manufacturer")]
        public string Manufacturer { get; set; }

        [JsonProperty(PropertyName = "manufacturer_url", Required = Required.Default)]
        [XmlElement(ElementName = "manufacturerURL")]
        public string ManufacturerUrl { get; set; }

        /// <summary>
        /// Without an XmlElement attribute, XmlSerializer uses the property name itself,
        /// ModelDescription, as the element name.
        /// </summary>
        [JsonProperty(PropertyName = "model_description")]
        public string ModelDescription { get; set; }

        [JsonProperty(PropertyName = "model_name", Required = Required.Always)]
        [XmlElement(ElementName = "modelName")]
        public string ModelName { get; set; }

        [JsonProperty(PropertyName = "model_number")]
        [XmlElement(ElementName = "modelNumber")]
        public string ModelNumber { get; set; }

        [JsonProperty(PropertyName = "model_url")]
        [XmlElement(ElementName = "modelURL")]
        public string ModelUrl { get; set; }

        [JsonProperty(PropertyName = "serial_number")]
        [XmlElement(ElementName = "serialNumber")]
        public string SerialNumber { get; set; }

        /// <summary>
        /// XML fills ID only through the UDN setter, without the "uuid:" prefix.
        /// </summary>
        [JsonProperty(PropertyName = "id", Required = Required.Always)]
        [XmlIgnore]
        public string ID { get; set; }

        [JsonProperty(PropertyName = "upc", Required = Required.Default)]
        [XmlElement(ElementName = "UPC")]
        public string UniversalProductCode { get; set; }

        [JsonProperty(PropertyName = "presentation_url")]
        [XmlElement(ElementName = "presentationURL")]
        public string PresentationUrl { get; set; }

        /// <summary>
        /// Defaults to the standard UPnP domain, so a device built in code gets
        /// "urn:schemas-upnp-org:device:..." unless a vendor domain is set.
        /// </summary>
        [JsonProperty(PropertyName = "domain", Required = Required.Default)]
        [XmlIgnore]
        public string Domain { get; set; } = SsdpConstants.DomainNameUPnPStandard;

        [JsonIgnore]
        [XmlElement(ElementName = "deviceType")]
        public string DeviceType
        {
            // Built from the parts on each read, e.g. Domain "schemas-upnp-org", Type
            // "MediaRenderer", Version 1 gives "urn:schemas-upnp-org:device:MediaRenderer:1".
            get => $"urn:{Domain}:device:{Type}:{Version}";
            set
            {
                // The result of ParseURN is ignored: when the value doesn't parse, Domain and Type
                // become null, and Version falls back to 1 rather than keeping its old value.
                ParseURN(value, out var domain, out var type, out var version);
                Domain = domain;
                Type = type;
                Version = version ?? 1;
            }
        }

        [JsonIgnore]
        [XmlElement(ElementName = "UDN")]
        public string UDN
        {
            get => $"uuid:{ID}";
            // Stores the text after "uuid:", e.g. "uuid:4d696e69-444c" sets ID to "4d696e69-444c";
            // the getter adds the prefix back, so reading after writing returns the same string.
            set => ID = value.RegexMatch(UDNRegex)?.Groups["id"]?.Value;
        }

        [JsonProperty(PropertyName = "version", Required = Required.Default)]
        [XmlIgnore]
        public int Version { get; set; } = 1;

        [JsonProperty(PropertyName = "icons", Required = Required.Default)]
        [XmlArray(ElementName = "iconList")]
        [XmlArrayItem(ElementName = "icon")]
        public List<SsdpDeviceIcon> Icons { get; set; } = new List<SsdpDeviceIcon>();

        [JsonProperty(PropertyName = "devices", Required = Required.Default)]
        [XmlArray(ElementName = "deviceList")]
        [XmlArrayItem(ElementName = "device")]
        public List<SsdpDevice> Devices { get; set; } = new List<SsdpDevice>();

        [JsonProperty(PropertyName = "services", Required = Required.Default)]
        [XmlArray(ElementName = "serviceList")]
        [XmlArrayItem(ElementName = "service")]
        public List<SsdpDeviceService> Services { get; set; } = new List<SsdpDeviceService>();

        [JsonIgnore]
        [XmlIgnore]
        public static readonly Regex UDNRegex = new Regex(@"^uuid:(?<id>.+)$");
        [JsonIgnore]
        [XmlIgnore]
        public static readonly Regex URNRegex = new Regex(@"^urn:(?<domain>.+):device:(?<type>.+):(?<version>\d+)$");

        /// <summary>
        /// Returns false with a null id when RegexMatch yields no Match; otherwise id is the text
        /// after "uuid:".
        /// </summary>
        public static bool ParseUDN(string value, out string id)
        {
            if (value.RegexMatch(UDNRegex) is Match match)
            {
                id = match.Groups["id"]?.Value;
                return true;
            }
            id = null;
            return false;
        }

        /// <summary>
        /// Same split as the DeviceType setter, but it reports success; when RegexMatch yields no
        /// Match, all three outputs are null.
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

        /// <summary>
        /// Name followed by the prefixed UDN, e.g. "Living Room uuid:1234".
        /// </summary>
        public override string ToString() => $"{Name} {UDN}";
    }
}
