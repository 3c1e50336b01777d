/*
 * Container element for a controller's outputs. It collects repeated Output children inline into
 * one list, beside its own key, type, parent key and name attributes.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace dralaria.driver.zarya.module.api.model;

[XmlRoot(ElementName = "Outputs")]
public class Outputs
{
    [XmlElement(ElementName = "Output")]
    public List<Output>? Output { get; set; }

    [XmlAttribute(AttributeName = "ItemKey")]
    public string? ItemKey { get; set; }

    [XmlAttribute(AttributeName = "ItemType")]
    public string? ItemType { get; set; }

    [XmlAttribute(AttributeName = "ParentItemKey")]
    public string? ParentItemKey { get; set; }

    [XmlAttribute(AttributeName = "Name")]
    public string? Name { get; set; }
}
