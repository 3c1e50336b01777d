/*
 * Container element for a controller's lanterns. It collects repeated Lantern children inline into
 * one list, beside its own key, type, parent key and name attributes.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace dralaria.driver.zarya.module.api.model;

[XmlRoot(ElementName = "Lanterns")]
public class Lanterns
{
    [XmlElement(ElementName = "Lantern")]
    public List<Lantern>? Lantern { get; set; }

    [XmlAttribute(AttributeName = "ItemKey")]
    public string? ItemKey { get; set; }

    [XmlAttribute(AttributeName = "ItemType")]
    public string? ItemType { get; set; }

    [XmlAttribute(AttributeName = "ParentItemKey")]
    public string? ParentItemKey { get; set; }

    [XmlAttribute(AttributeName = "Name")]
    public string? Name { get; set; }
}
