/*
 * Result and state models: a Response record for raw command results, a small RubezhDB record, and
 * XML models for device states and zone states. Each state root carries an FS_Version attribute
 * and a DateTimeISO timestamp.
 */
using System.Xml.Serialization;

namespace dralaria.driver.rubezh_r3.module.api.models;

#pragma warning disable CS8618 // Non-nullable field must contain a value.

/// <summary>
/// RubezhClient fills this in one of two ways: on success with the body, the status and an empty
/// ErrorMessage, and when the status is not OK with empty Data and the error text.
/// </summary>
public record struct Response(
    string Data,
    int StatusCode,
    string ErrorMessage);


public record RubezhDB
{
    public string RubezhUrl {get; set; }
    public int EventId {get;set; }

}

[XmlRoot(ElementName = "state")]
public class State
{

    [XmlAttribute(AttributeName = "id")]
    public int Id { get; set; }

    /// <summary>
    /// Unlike the other members, time is a child element, and because it is nullable it stays null
    /// when a state has no time element.
    /// </summary>
    [XmlElement(ElementName = "time")]
    public DateTime? Time { get; set; }

    [XmlAttribute(AttributeName = "code")]
    public string Code { get; set; }

    [XmlAttribute(AttributeName = "name")]
    public string Name { get; set; }
}

/// <summary>
/// Shares the dev element name with Dev in the configuration models; the two are separate types,
/// picked by which root type is deserialized.
/// </summary>
[XmlRoot(ElementName = "dev")]
public class DeviceState
{

    [XmlElement(ElementName = "state")]
    public List<State> State { get; set; } = new();

    [XmlElement(ElementName = "DeviceFullName")]
    public string DeviceFullName { get; set; }

    [XmlAttribute(AttributeName = "guid")]
    public string Guid { get; set; }

    [XmlAttribute(AttributeName = "name")]
    public string Name { get; set; }
}

[XmlRoot(ElementName = "States")]
public class States
{

    [XmlElement(ElementName = "dev")]
    public List<DeviceState> DeviceStates { get; set; } = new();

    [XmlAttribute(AttributeName = "FS_Version")]
    public string FSVersion { get; set; }

    [XmlAttribute(AttributeName = "DateTimeISO")]
    public DateTime DateTimeISO { get; set; }
}

[XmlRoot(ElementName = "stateClass")]
public class StateClass
{

    [XmlAttribute(AttributeName = "id")]
    public int Id { get; set; }

    [XmlAttribute(AttributeName = "stateCode")]
    public string StateCode { get; set; }

    [XmlAttribute(AttributeName = "code")]
    public string Code { get; set; }

    [XmlAttribute(AttributeName = "name")]
    public string Name { get; set; }
}

[XmlRoot(ElementName = "zone")]
public class ZoneState
{

    /// <summary>
    /// A zone carries a single stateClass element rather than a list.
    /// </summary>
    [XmlElement(ElementName = "stateClass")]
    public StateClass StateClass { get; set; }

    [XmlAttribute(AttributeName = "id")]
    public int Id { get; set; }

    [XmlAttribute(AttributeName = "name")]
    public string Name { get; set; }
}

[XmlRoot(ElementName = "ZoneStates")]
public class ZoneStates
{

    [XmlElement(ElementName = "zone")]
    public List<ZoneState> Zone { get; set; } = new();

    [XmlAttribute(AttributeName = "FS_Version")]
    public string FSVersion { get; set; }

    [XmlAttribute(AttributeName = "DateTimeISO")]
    public DateTime DateTimeISO { get; set; }
}
