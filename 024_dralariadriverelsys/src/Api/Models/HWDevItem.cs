using System.Xml.Serialization;

namespace DralaRia.Driver.Elsys.Api.Models;

/// <summary>
/// Returned device params.
/// </summary>
/// <remarks>
/// <![CDATA[Message: RXBHWDevItem]]>
/// </remarks>
public sealed class HWDevItem
{
    /// <summary>
    /// Device ID.
    /// </summary>
    [XmlElement]
    public int ID;

    /// <summary>
    /// Device type.
    /// </summary>
    /// <remarks>
    /// <para>See <see cref="DevTypes" />.</para>
    /// </remarks>
    [XmlElement]
    public DevTypes DevType;

    /// <summary>
    /// Card count. Only for device type MB.
    /// </summary>
    [XmlElement]
    public int CardCount;

    /// <summary>
    /// Count time blocks. Only for device type MB.
    /// </summary>
    [XmlElement]
    public int CardTmCount;

    /// <summary>
    /// Count time zone items. Only for device type MB.
    /// </summary>
    [XmlElement]
    public int TZItemCount;

    /// <summary>
    /// Count access level items. Only for device type MB.
    /// </summary>
    [XmlElement]
    public int ALItemCount;

    /// <summary>
    /// Count holiday. Only for device type MB.
    /// </summary>
    [XmlElement]
    public int HolidayCount;
}
