/*
 * Container element for a controller's lantern groups. It collects repeated LanternGroup children
 * inline into one list and carries its own item key, type, parent key and name as string
 * attributes.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace dralaria.driver.zarya.module.api.model;

[XmlRoot(ElementName = "LanternGroups")]
public class LanternGroups
{
    [XmlElement(ElementName = "LanternGroup")]
    public List<LanternGroup>? LanternGroup { get; set; }

    [XmlAttribute(AttributeName = "ItemKey")]
    public string? ItemKey { get; set; }

    [XmlAttribute(AttributeName = "ItemType")]
    public string? ItemType { get; set; }

    [XmlAttribute(AttributeName = "ParentItemKey")]
    public string? ParentItemKey { get; set; }

    [XmlAttribute(AttributeName = "Name")]
    public string? Name { get; set; }
}
