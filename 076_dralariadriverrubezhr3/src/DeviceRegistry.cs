/*
 * XML-serializable model of a device registry: a root with four string attributes and a list of
 * drv elements, each with name, id and clsid attributes and a list of propInfo elements holding a
 * name and an edit type. Because every property starts as an empty string or an empty list, a
 * missing attribute or element deserializes as empty rather than null.
 */
using System.Xml.Serialization;

[XmlRoot("DeviceRegistry")]
public class DeviceRegistry
{
    [XmlAttribute("FS_Version")]
    public string FSVersion { get; set; } = string.Empty;

    [XmlAttribute("CurrentDateTime")]
    public string CurrentDateTime { get; set; } = string.Empty;

    [XmlAttribute("DateTimeISO")]
    public string DateTimeISO { get; set; } = string.Empty;

    [XmlAttribute("clsid")]
    public string Clsid { get; set; } = string.Empty;

    [XmlElement("drv")]
    public List<Drv> Drv { get; set; } = new List<Drv>();
}

public class Drv
{
    [XmlAttribute("name")]
    public string Name { get; set; } = string.Empty;

    [XmlAttribute("id")]
    public string Id { get; set; } = string.Empty;

    [XmlAttribute("clsid")]
    public string Clsid { get; set; } = string.Empty;

    [XmlElement("propInfo")]
    public List<PropInfo> PropInfoList { get; set; } = new List<PropInfo>();
}

public class PropInfo
{
    [XmlAttribute("name")]
    public string Name { get; set; } = string.Empty;

    [XmlAttribute("editType")]
    public string EditType { get; set; } = string.Empty;
}
