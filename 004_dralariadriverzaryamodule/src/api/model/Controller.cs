/*
 * One controller node of the XML configuration, filled in by XmlSerializer. Its four child
 * elements hold inputs, outputs, lanterns and lantern groups. Every attribute is read as raw text,
 * including flags, addresses, relay options and timings. Nothing is parsed or validated on load,
 * so consumers must convert each value and check it for null.
 */
using System.Xml.Serialization;

namespace dralaria.driver.zarya.module.api.model;

[XmlRoot(ElementName = "Controller")]
public class Controller
{
    /// <summary>
    /// Each container maps one optional child element. When that element is absent, the property
    /// stays null rather than holding an empty container.
    /// </summary>
    [XmlElement(ElementName = "Inputs")]
    public Inputs? Inputs { get; set; }

    [XmlElement(ElementName = "Outputs")]
    public Outputs? Outputs { get; set; }

    [XmlElement(ElementName = "Lanterns")]
    public Lanterns? Lanterns { get; set; }

    [XmlElement(ElementName = "LanternGroups")]
    public LanternGroups? LanternGroups { get; set; }

    /// <summary>
    /// Attribute names must match the XML exactly, including case. A renamed or differently cased
    /// attribute is skipped without error, and its property stays null.
    /// </summary>
    [XmlAttribute(AttributeName = "Ring")]
    public string? Ring { get; set; }

    [XmlAttribute(AttributeName = "ID")]
    public string? ID { get; set; }

    [XmlAttribute(AttributeName = "TamperUseRelay")]
    public string? TamperUseRelay { get; set; }

    [XmlAttribute(AttributeName = "SerialNo")]
    public string? SerialNo { get; set; }

    [XmlAttribute(AttributeName = "RelayRestoreTime")]
    public string? RelayRestoreTime { get; set; }

    [XmlAttribute(AttributeName = "GroupNo")]
    public string? GroupNo { get; set; }

    [XmlAttribute(AttributeName = "DisableDayAlarm")]
    public string? DisableDayAlarm { get; set; }

    [XmlAttribute(AttributeName = "Addr")]
    public string? Addr { get; set; }

    [XmlAttribute(AttributeName = "Name")]
    public string? Name { get; set; }

    [XmlAttribute(AttributeName = "AllowGrpCmd")]
    public string? AllowGrpCmd { get; set; }

    [XmlAttribute(AttributeName = "ParentItemKey")]
    public string? ParentItemKey { get; set; }

    [XmlAttribute(AttributeName = "FaultI2CUseRelay")]
    public string? FaultI2CUseRelay { get; set; }

    [XmlAttribute(AttributeName = "UID")]
    public string? UID { get; set; }

    [XmlAttribute(AttributeName = "Fault485UseRelay")]
    public string? Fault485UseRelay { get; set; }

    [XmlAttribute(AttributeName = "Gateway")]
    public string? Gateway { get; set; }

    [XmlAttribute(AttributeName = "LightSensorUseRelay")]
    public string? LightSensorUseRelay { get; set; }

    [XmlAttribute(AttributeName = "UsedLine")]
    public string? UsedLine { get; set; }

    [XmlAttribute(AttributeName = "LightSensorEmulation")]
    public string? LightSensorEmulation { get; set; }

    [XmlAttribute(AttributeName = "ItemKey")]
    public string? ItemKey { get; set; }

    [XmlAttribute(AttributeName = "IPAddr")]
    public string? IPAddr { get; set; }

    [XmlAttribute(AttributeName = "ItemType")]
    public string? ItemType { get; set; }

    [XmlAttribute(AttributeName = "SubnetMask")]
    public string? SubnetMask { get; set; }
}
