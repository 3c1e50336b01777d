/*
 * Root of the XML configuration tree. Both Lines and NetGroups lead down to Controllers.
 */
using System.Xml.Serialization;

namespace dralaria.driver.zarya.module.api.model;

[XmlRoot(ElementName = "ZaryaConfiguration")]
public class ZaryaConfiguration
{
    [XmlElement(ElementName = "Lines")]
    public Lines? Lines { get; set; }

    [XmlElement(ElementName = "NetGroups")]
    public NetGroups? NetGroups { get; set; }

    [XmlAttribute(AttributeName = "ConfigGUID")]
    public string? ConfigGUID { get; set; }

    /// <summary>
    /// The XML attribute is lowercase "version" while the property is PascalCase, so this
    /// AttributeName is what connects the two.
    /// </summary>
    [XmlAttribute(AttributeName = "version")]
    public string? Version { get; set; }

    [XmlAttribute(AttributeName = "UNIINDEX")]
    public string? UNIINDEX { get; set; }
}
