/*
 * XML serializer models for the panel's configuration document and its event log. A Config root
 * holds driver entries, zones and one root device, whose nested dev elements form a tree, while
 * Events wraps a list of event records. Notification is a separate small record. All mapping is
 * declared through attributes, so XmlSerializer builds these objects straight from the response
 * text. List properties start empty, so a document without those elements still yields usable
 * empty collections.
 */
using System.Xml.Serialization;

namespace dralaria.driver.rubezh_r3.module.api.models;
#pragma warning disable CS8618 // Non-nullable field must contain a value.

[XmlRoot(ElementName = "drv")]
public class Drv
{

    /// <summary>
    /// Attributes missing from the XML leave value-type properties at their default, so an absent
    /// idx reads as 0; a value that is not an integer makes deserialization throw.
    /// </summary>
    [XmlAttribute(AttributeName = "idx")]
    public int Idx { get; set; }

    [XmlAttribute(AttributeName = "name")]
    public string Name { get; set; }

    [XmlAttribute(AttributeName = "id")]
    public string Id { get; set; }
}

[XmlRoot(ElementName = "param")]
public class Param
{

    [XmlAttribute(AttributeName = "name")]
    public string Name { get; set; }

    [XmlAttribute(AttributeName = "type")]
    public string Type { get; set; }

    [XmlAttribute(AttributeName = "value")]
    public string Value { get; set; }
}

[XmlRoot(ElementName = "zone")]
public class Zone
{

    /// <summary>
    /// Zone parameters arrive as repeated param elements directly under zone, with no wrapper
    /// element, which is why XmlElement is put on a list.
    /// </summary>
    [XmlElement(ElementName = "param")]
    public List<Param> Param { get; set; } = new();

    [XmlAttribute(AttributeName = "idx")]
    public int Idx { get; set; }

    [XmlAttribute(AttributeName = "no")]
    public int No { get; set; }

    [XmlAttribute(AttributeName = "GUID")]
    public string GUID { get; set; }

    [XmlAttribute(AttributeName = "name")]
    public string Name { get; set; }

    [XmlAttribute(AttributeName = "desc")]
    public string Desc { get; set; }

    [XmlAttribute(AttributeName = "hidden")]
    public int Hidden { get; set; }

    [XmlAttribute(AttributeName = "idZones")]
    public int IdZones { get; set; }
}

[XmlRoot(ElementName = "prop")]
public class Prop
{

    [XmlAttribute(AttributeName = "name")]
    public string Name { get; set; }

    [XmlAttribute(AttributeName = "value")]
    public string Value { get; set; }
}

/// <summary>
/// Dev is recursive: each dev element may contain further dev elements in Device, so the
/// configuration describes its hardware as a tree rooted at Config.Dev.
/// </summary>
[XmlRoot(ElementName = "dev")]
public class Dev
{

    [XmlElement(ElementName = "prop")]
    public List<Prop> Prop { get; set; } = new();

    [XmlElement(ElementName = "dev")]
    public List<Dev> Device { get; set; } = new();

    /// <summary>
    /// DataBaseInfo declares no members, so the serializer accepts the element but drops everything
    /// inside it.
    /// </summary>
    [XmlElement(ElementName = "databaseInfo")]
    public DataBaseInfo DatabaseInfo { get; set; }

    [XmlAttribute(AttributeName = "drv")]
    public int Drv { get; set; }

    [XmlAttribute(AttributeName = "addr")]
    public int Addr { get; set; }

    [XmlAttribute(AttributeName = "guid")]
    public string Guid { get; set; }

    [XmlAttribute(AttributeName = "iid")]
    public long Iid { get; set; }

    [XmlAttribute(AttributeName = "customLib")]
    public string CustomLib { get; set; }

    [XmlAttribute(AttributeName = "name")]
    public string Name { get; set; }

    [XmlAttribute(AttributeName = "fullName")]
    public string FullName { get; set; }

    [XmlAttribute(AttributeName = "disabled")]
    public int Disabled { get; set; }
}

[XmlRoot(ElementName = "databaseInfo")]
public class DataBaseInfo
{
}

/// <summary>
/// Like DataBaseInfo, this only marks the element as present; its content is not kept.
/// </summary>
[XmlRoot(ElementName = "PanelUserList")]
public class PanelUserList
{
}

[XmlRoot(ElementName = "scenaries")]
public class Scenaries
{

    [XmlAttribute(AttributeName = "blink1")]
    public int Blink1 { get; set; }

    [XmlAttribute(AttributeName = "blink2")]
    public int Blink2 { get; set; }

    [XmlAttribute(AttributeName = "blink3")]
    public int Blink3 { get; set; }

    [XmlAttribute(AttributeName = "blink4")]
    public int Blink4 { get; set; }

    [XmlAttribute(AttributeName = "blink5")]
    public int Blink5 { get; set; }
}

[XmlRoot(ElementName = "config")]
public class Config
{

    /// <summary>
    /// Bound as a string, so only the text content of the properties element is captured.
    /// </summary>
    [XmlElement(ElementName = "properties")]
    public string Properties { get; set; }

    [XmlElement(ElementName = "drv")]
    public List<Drv> Drv { get; set; } = new();

    [XmlElement(ElementName = "zone")]
    public List<Zone> Zone { get; set; } = new();

    [XmlElement(ElementName = "dev")]
    public Dev Dev { get; set; }

    [XmlElement(ElementName = "scenaries")]
    public Scenaries Scenaries { get; set; }

    [XmlElement(ElementName = "PanelUserList")]
    public PanelUserList PanelUserList { get; set; }

    [XmlAttribute(AttributeName = "FS_Version")]
    public string FSVersion { get; set; }

    /// <summary>
    /// XmlSerializer reads DateTime attributes in the XML Schema dateTime form, so a value in any
    /// other format makes the whole deserialization fail.
    /// </summary>
    [XmlAttribute(AttributeName = "DateTimeISO")]
    public DateTime DateTimeISO { get; set; }

    /// <summary>
    /// Collects any text placed directly inside config, between its child elements.
    /// </summary>
    [XmlText]
    public string Text { get; set; }
}


[XmlRoot(ElementName = "Event")]
public class Event
{

    [XmlAttribute(AttributeName = "IDEvents")]
    public int IDEvents { get; set; }

    [XmlAttribute(AttributeName = "IDSubSystem")]
    public int IDSubSystem { get; set; }

    /// <summary>
    /// DT and SysDT stay raw strings while DateTimeISO is parsed, so only the ISO field has its
    /// format checked during deserialization.
    /// </summary>
    [XmlAttribute(AttributeName = "DT")]
    public  string DT { get; set; }

    [XmlAttribute(AttributeName = "SysDT")]
    public string SysDT { get; set; }

    [XmlAttribute(AttributeName = "DateTimeISO")]
    public DateTime DateTimeISO { get; set; }

    [XmlAttribute(AttributeName = "IDTypeEvents")]
    public int IDTypeEvents { get; set; }

    [XmlAttribute(AttributeName = "EventDesc")]
    public string EventDesc { get; set; }

    [XmlAttribute(AttributeName = "IDDevices")]
    public string IDDevices { get; set; }

    [XmlAttribute(AttributeName = "IDDevicesSource")]
    public string IDDevicesSource { get; set; }

    [XmlAttribute(AttributeName = "Device")]
    public string Device { get; set; }

    [XmlAttribute(AttributeName = "DeviceSource")]
    public string DeviceSource { get; set; }

    [XmlAttribute(AttributeName = "IDZones")]
    public string IDZones { get; set; }

    [XmlAttribute(AttributeName = "Zone")]
    public string Zone { get; set; }

    /// <summary>
    /// The property name keeps the XML attribute's lower-case spelling.
    /// </summary>
    [XmlAttribute(AttributeName = "pcName")]
    public string pcName{ get; set; }

    [XmlAttribute(AttributeName = "UserName")]
    public string UserName { get; set; }

    [XmlAttribute(AttributeName = "UserInfo")]
    public string UserInfo { get; set; }
}

[XmlRoot(ElementName = "Events")]
public class Events
{

    /// <summary>
    /// Inside Events each item is matched by the lower-case event element name given here; the
    /// XmlRoot name Event on the class applies only when an Event is the document root.
    /// </summary>
    [XmlElement(ElementName = "event")]
    public List<Event> Event { get; set; } = new();
}

/// <summary>
/// Status report with a port number and two timestamps; both DateTime attributes must be in
/// dateTime form to parse.
/// </summary>
[XmlRoot(ElementName = "Notification")]
public class Notification
{

    [XmlAttribute(AttributeName = "Status")]
    public string Status { get; set; }

    [XmlAttribute(AttributeName = "Port")]
    public int Port { get; set; }

    [XmlAttribute(AttributeName = "ST")]
    public DateTime ST { get; set; }

    [XmlAttribute(AttributeName = "DateTimeISO")]
    public DateTime DateTimeISO { get; set; }
}
