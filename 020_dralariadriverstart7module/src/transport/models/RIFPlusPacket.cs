using System.Xml.Serialization;

namespace dralaria.driver.start7.module.transport.models;

/// <summary>
/// A request to the controller: one Commands element holding a single Command and no device.
/// </summary>
[XmlRoot(ElementName = "RIFPlusPacket")]
public class RIFPlusPacket
{
    [XmlElement(ElementName = "Commands")]
    public Commands Commands { get; set; } = new();

    [XmlAttribute(AttributeName = "type")]
    public string Type { get; set; } = "";
}

/// <summary>
/// A packet from the controller: its devices (the configuration, in tree order, or their states),
/// and for the answer to a command the command it answers.
/// </summary>
public class RIFPlusDevicePacket
{
    [XmlAttribute(AttributeName = "type")]
    public string Type { get; set; } = "";

    [XmlElement(ElementName = "Commands")]
    public Commands? Commands { get; set; }

    [XmlArray(ElementName = "devices"), XmlArrayItem(ElementName = "device")]
    public List<Device> Devices { get; set; } = [];
}

public class Device
{
    [XmlAttribute(AttributeName = "option")]
    public int Option { get; set; }

    [XmlAttribute(AttributeName = "id")]
    public int Id { get; set; }

    [XmlAttribute(AttributeName = "level")]
    public int Level { get; set; }

    [XmlAttribute(AttributeName = "type")]
    public int Type { get; set; }

    [XmlAttribute(AttributeName = "num1")]
    public int Num1 { get; set; }

    [XmlAttribute(AttributeName = "num2")]
    public int Num2 { get; set; }

    [XmlAttribute(AttributeName = "num3")]
    public int Num3 { get; set; }

    [XmlAttribute(AttributeName = "name")]
    public string? Name { get; set; }

    [XmlAttribute(AttributeName = "ip")]
    public string? Ip { get; set; }

    [XmlAttribute(AttributeName = "state")]
    public string? State { get; set; }
}
