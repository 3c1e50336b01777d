/*
 * Describes one device icon for JSON and for the XML iconList, with size, colour depth, MIME type
 * and the URL the icon is fetched from.
 */
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace Brivimex.SSDP
{
    [XmlRoot("icon")]
    public class SsdpDeviceIcon
    {
        [JsonProperty(PropertyName = "mime_type", Required = Required.Always)]
        [XmlElement(ElementName = "mimetype")]
        public string MimeType { get; set; }

        /// <summary>
        /// Width, height and colour depth are plain ints, so a missing XML element leaves them 0,
        /// while JSON deserialization throws when they are absent.
        /// </summary>
        [JsonProperty(PropertyName = "width", Required = Required.Always)]
        [XmlElement(ElementName = "width")]
        public int Width { get; set; }

        [JsonProperty(PropertyName = "height", Required = Required.Always)]
        [XmlElement("height")]
        public int Height { get; set; }

        [JsonProperty(PropertyName = "color_depth", Required = Required.Always)]
        [XmlElement(ElementName = "depth")]
        public int ColorDepth { get; set; }

        [JsonProperty(PropertyName = "url", Required = Required.Always)]
        [XmlElement(ElementName = "url")]
        public string Url { get; set; }

        /// <summary>
        /// The icon's bytes travel only in JSON; XML descriptions carry just the url, so Value
        /// stays null after XML deserialization.
        /// </summary>
        [JsonProperty(PropertyName = "value")]
        [XmlIgnore]
        public byte[] Value { get; set; }
    }
}
