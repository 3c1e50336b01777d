/*
 * One lantern under Lanterns, deserialized from attributes only. Brightness, restore time,
 * restore-delay flag, group number and offline mode all arrive as raw strings, so their numeric or
 * boolean meaning is decided wherever they are read. An absent attribute stays null.
 */
using System.Xml.Serialization;

namespace dralaria.driver.zarya.module.api.model;

[XmlRoot(ElementName = "Lantern")]
public class Lantern
{
    [XmlAttribute(AttributeName = "SerialNo")]
    public string? SerialNo { get; set; }

    [XmlAttribute(AttributeName = "InputNormalState")]
    public string? InputNormalState { get; set; }

    [XmlAttribute(AttributeName = "ID")]
    public string? ID { get; set; }

    [XmlAttribute(AttributeName = "UID")]
    public string? UID { get; set; }

    [XmlAttribute(AttributeName = "StandbyBrightness")]
    public string? StandbyBrightness { get; set; }

    [XmlAttribute(AttributeName = "PreferredOfflineMode")]
    public string? PreferredOfflineMode { get; set; }

    [XmlAttribute(AttributeName = "ItemKey")]
    public string? ItemKey { get; set; }

    [XmlAttribute(AttributeName = "ItemType")]
    public string? ItemType { get; set; }

    [XmlAttribute(AttributeName = "AllowRestoreDelay")]
    public string? AllowRestoreDelay { get; set; }

    [XmlAttribute(AttributeName = "ParentItemKey")]
    public string? ParentItemKey { get; set; }

    /// <summary>
    /// LanternGroup holds no Lantern references, only Addr strings in its LanternsList. Group
    /// membership is therefore expressed through address text like this value.
    /// </summary>
    [XmlAttribute(AttributeName = "Addr")]
    public string? Addr { get; set; }

    [XmlAttribute(AttributeName = "GroupNo")]
    public string? GroupNo { get; set; }

    [XmlAttribute(AttributeName = "Name")]
    public string? Name { get; set; }

    [XmlAttribute(AttributeName = "RestoreTime")]
    public string? RestoreTime { get; set; }
}
