/*
 * Maps a RIFPlusPacket XML document for XmlSerializer: the root carries a type attribute and one
 * Commands element, which holds one Command and one device element. Device attributes set to -1,
 * or an empty ip, are left out of the output through the ShouldSerialize methods.
 */
using System.Xml.Serialization;

[XmlRoot(ElementName = "Command")]
public class Command
{

    [XmlAttribute(AttributeName = "id")]
    public string Id { get; set; }

    [XmlAttribute(AttributeName = "name")]
    public string Name { get; set; }
}

[XmlRoot(ElementName = "device")]
public class CommandDevice
{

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

    [XmlAttribute(AttributeName = "ip")]
    public string Ip { get; set; }

    /// <summary>
    /// XmlSerializer checks ShouldSerializeLevel before writing level, and an int defaults to 0, so
    /// a caller must set -1 explicitly to drop the attribute: Level = -1 writes no level, while
    /// Level = 0 writes level="0".
    /// </summary>
    public bool ShouldSerializeLevel() => Level != -1;
    public bool ShouldSerializeType() => Type != -1;
    public bool ShouldSerializeNum1() => Num1 != -1;
    public bool ShouldSerializeNum2() => Num2 != -1;
    public bool ShouldSerializeNum3() => Num3 != -1;
    public bool ShouldSerializeIp() => Ip != string.Empty;
}

[XmlRoot(ElementName = "Commands")]
public class Commands
{

    [XmlElement(ElementName = "Command")]
    public Command Command { get; set; }

    [XmlElement(ElementName = "device")]
    public CommandDevice CommandDevice { get; set; }
}

[XmlRoot(ElementName = "RIFPlusPacket")]
public class RIFPlusCommandPacket
{

    [XmlElement(ElementName = "Commands")]
    public Commands Commands { get; set; }

    [XmlAttribute(AttributeName = "type")]
    public string Type { get; set; }
}
