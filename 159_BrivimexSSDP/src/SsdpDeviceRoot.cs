/*
 * Root of a UPnP device description document: the optional base URL, the top-level device and the
 * spec version, all placed in the UPnP device namespace when written as XML.
 */
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace Brivimex.SSDP
{
    [XmlRoot("root", Namespace = SsdpConstants.NamespaceRootDevice)]
    public class SsdpDeviceRoot
    {
        [JsonProperty(PropertyName = "url")]
        [XmlElement(ElementName = "URLBase")]
        public string UrlBase { get; set; }

        [JsonProperty("device")]
        [XmlElement(ElementName = "device")]
        public SsdpDevice Device { get; set; }

        [JsonIgnore]
        [XmlElement(ElementName = "specVersion")]
        public SpecVersion Version { get; set; } = new SpecVersion();

        /// <summary>
        /// Shows the device's name and UDN, or the type name when no device is set.
        /// </summary>
        public override string ToString() => Device?.ToString() ?? base.ToString();

        /// <summary>
        /// Defaults to major 1, minor 0, so a new root writes specVersion 1.0.
        /// </summary>
        public class SpecVersion
        {
            [XmlElement("minor")]
            public int Minor { get; set; }
            [XmlElement("major")]
            public int Major { get; set; } = 1;
        }
    }
}
