using System.Xml.Serialization;

namespace DralaRia.Driver.Elsys.Api.Models;

/// <summary>
/// <para>See <see cref="DevTypes" />.</para>
/// <![CDATA[Message: RXBEvent]]>
/// </summary>
public sealed class Event
{
    /// <summary>
    /// Date-time when event happened.
    /// </summary>
    [XmlElement]
    public DateTime DateTime;

    /// <summary>
    /// ID of device (MBNetID).
    ///
    /// <para>For <see cref="DevTypes.MB"/> must set an address Elsys. Range for MB = 1..31.</para>
    /// <para>For <see cref="DevTypes.RVM"/> must set an address Elsys + 64. Range for RVM = 65..95.</para>
    /// <para>For <see cref="DevTypes.LCP"/> must set an address Elsys + 96. Range for LCP = 97..127.</para>
    /// </summary>
    [XmlElement]
    public int ID;

    /// <summary>
    /// Device type.
    /// </summary>
    [XmlElement]
    public DevTypes DevType;

    /// <summary>
    /// Event code.
    /// </summary>
    [XmlElement]
    public byte EventCode;

    /// <summary>
    /// Device state on the event time.
    /// </summary>
    [XmlElement]
    public int DevState;

    /// <summary>
    /// Card no, if events from door.
    /// </summary>
    [XmlElement(DataType = "hexBinary")]
    public byte[] CardNo = [];
}
