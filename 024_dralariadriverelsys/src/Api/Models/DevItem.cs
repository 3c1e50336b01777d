using System.Xml.Serialization;

namespace DralaRia.Driver.Elsys.Api.Models;

/// <remarks>
/// <![CDATA[Message: RXBDevItem]]>
/// </remarks>
public class DevItem
{
    /// <summary>
    /// Device ID.
    /// </summary>
    [XmlElement]
    public int ID;

    /// <summary>
    /// Reserved.
    /// </summary>
    [XmlElement]
    public int DevState;
}
