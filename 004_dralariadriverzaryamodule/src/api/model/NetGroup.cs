/*
 * One network group. Like Line, it has optional ExtendedSettings and Controllers children, but it
 * carries a UDP port attribute instead of a port name and baud rate. All attributes, the password
 * included, are read as unparsed strings.
 */
using System.Xml.Serialization;

namespace dralaria.driver.zarya.module.api.model;

[XmlRoot(ElementName = "NetGroup")]
public class NetGroup
{
    [XmlElement(ElementName = "ExtendedSettings")]
    public ExtendedSettings? ExtendedSettings { get; set; }

    [XmlElement(ElementName = "Controllers")]
    public Controllers? Controllers { get; set; }

    /// <summary>
    /// Raw text; converting it to a port number is left to the reader.
    /// </summary>
    [XmlAttribute(AttributeName = "UDPPort")]
    public string? UDPPort { get; set; }

    [XmlAttribute(AttributeName = "ID")]
    public string? ID { get; set; }

    [XmlAttribute(AttributeName = "ItemKey")]
    public string? ItemKey { get; set; }

    [XmlAttribute(AttributeName = "ItemType")]
    public string? ItemType { get; set; }

    [XmlAttribute(AttributeName = "Password")]
    public string? Password { get; set; }

    [XmlAttribute(AttributeName = "ParentItemKey")]
    public string? ParentItemKey { get; set; }

    [XmlAttribute(AttributeName = "Addr")]
    public string? Addr { get; set; }

    [XmlAttribute(AttributeName = "Name")]
    public string? Name { get; set; }
}
