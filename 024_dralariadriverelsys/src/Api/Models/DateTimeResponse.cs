using System.Xml.Serialization;

namespace DralaRia.Driver.Elsys.Api.Models;

/// <summary>
/// Response for get EDateTime.
/// </summary>
public sealed class DateTimeResponse
{
    /// <summary>
    /// Local time of device.
    /// </summary>
    [XmlElement]
    public DateTime LocalTime;

    /// <summary>
    /// UTC time of device.
    /// </summary>
    [XmlElement]
    public DateTime UTCTime;

    /// <summary>
    /// Command result.
    /// </summary>
    [XmlElement]
    public bool Result;
}
