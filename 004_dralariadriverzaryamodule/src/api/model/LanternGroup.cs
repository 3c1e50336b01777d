/*
 * One lantern group: its own identity attributes plus a LanternsList child that holds Addr strings
 * rather than nested Lantern objects.
 */
using System.Xml.Serialization;

namespace dralaria.driver.zarya.module.api.model;

[XmlRoot(ElementName = "LanternGroup")]
public class LanternGroup
{
    [XmlAttribute(AttributeName = "ID")]
    public string? ID { get; set; }

    [XmlAttribute(AttributeName = "ItemKey")]
    public string? ItemKey { get; set; }

    [XmlAttribute(AttributeName = "ItemType")]
    public string? ItemType { get; set; }

    [XmlAttribute(AttributeName = "ParentItemKey")]
    public string? ParentItemKey { get; set; }

    [XmlAttribute(AttributeName = "Addr")]
    public string? Addr { get; set; }

    [XmlAttribute(AttributeName = "Name")]
    public string? Name { get; set; }

    /// <summary>
    /// Null when the group element has no LanternsList child.
    /// </summary>
    [XmlElement(ElementName = "LanternsList")]
    public LanternsList? LanternsList { get; set; }
}
