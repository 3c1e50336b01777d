/*
 * Container element for a controller's inputs. It collects repeated Input children inline into one
 * list, next to the container's own key, type, parent key and name attributes.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace dralaria.driver.zarya.module.api.model;

[XmlRoot(ElementName = "Inputs")]
public class Inputs
{
    [XmlElement(ElementName = "Input")]
    public List<Input>? Input { get; set; }

    [XmlAttribute(AttributeName = "ItemKey")]
    public string? ItemKey { get; set; }

    [XmlAttribute(AttributeName = "ItemType")]
    public string? ItemType { get; set; }

    [XmlAttribute(AttributeName = "ParentItemKey")]
    public string? ParentItemKey { get; set; }

    [XmlAttribute(AttributeName = "Name")]
    public string? Name { get; set; }
}
