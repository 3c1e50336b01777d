/*
 * A single input entry under Inputs, deserialized from attributes only, with no child elements.
 * Its values, including the relay, group and lantern matrices and the normal state, are kept as
 * unparsed strings, so their encoding is left to consumers.
 */
using System.Xml.Serialization;

namespace dralaria.driver.zarya.module.api.model;

[XmlRoot(ElementName = "Input")]
public class Input
{
    /// <summary>
    /// Kept verbatim; XmlSerializer does not split or check the matrix text.
    /// </summary>
    [XmlAttribute(AttributeName = "RelayMatrix")]
    public string? RelayMatrix { get; set; }

    [XmlAttribute(AttributeName = "ID")]
    public string? ID { get; set; }

    [XmlAttribute(AttributeName = "GroupMatrix")]
    public string? GroupMatrix { get; set; }

    [XmlAttribute(AttributeName = "Monitoring")]
    public string? Monitoring { get; set; }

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

    [XmlAttribute(AttributeName = "LanternMatrix")]
    public string? LanternMatrix { get; set; }

    [XmlAttribute(AttributeName = "NormalState")]
    public string? NormalState { get; set; }
}
