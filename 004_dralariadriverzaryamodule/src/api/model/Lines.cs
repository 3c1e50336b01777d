/*
 * Container under ZaryaConfiguration that collects repeated Line children inline into one list,
 * with its own key, type, parent key and name attributes.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace dralaria.driver.zarya.module.api.model;

[XmlRoot(ElementName = "Lines")]
public class Lines
{
    [XmlElement(ElementName = "Line")]
    public List<Line>? Line { get; set; }

    [XmlAttribute(AttributeName = "ItemKey")]
    public string? ItemKey { get; set; }

    [XmlAttribute(AttributeName = "ItemType")]
    public string? ItemType { get; set; }

    [XmlAttribute(AttributeName = "ParentItemKey")]
    public string? ParentItemKey { get; set; }

    [XmlAttribute(AttributeName = "Name")]
    public string? Name { get; set; }
}
