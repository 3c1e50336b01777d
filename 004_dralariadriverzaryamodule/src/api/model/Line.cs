/*
 * One line node: optional ExtendedSettings and Controllers children, plus port name, baud rate and
 * identifying attributes. NetGroup uses the same two child element types, so both branches of the
 * tree lead to the same Controller model.
 */
using System.Xml.Serialization;

namespace dralaria.driver.zarya.module.api.model;

[XmlRoot(ElementName = "Line")]
public class Line
{
    [XmlElement(ElementName = "ExtendedSettings")]
    public ExtendedSettings? ExtendedSettings { get; set; }

    [XmlElement(ElementName = "Controllers")]
    public Controllers? Controllers { get; set; }

    [XmlAttribute(AttributeName = "ID")]
    public string? ID { get; set; }

    [XmlAttribute(AttributeName = "PortName")]
    public string? PortName { get; set; }

    /// <summary>
    /// Raw attribute text, so a non-numeric value still deserializes without error and must be
    /// parsed before use.
    /// </summary>
    [XmlAttribute(AttributeName = "BaudRate")]
    public string? BaudRate { get; set; }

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
}
