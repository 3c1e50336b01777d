using System.Xml.Serialization;

namespace DralaRia.Driver.Elsys.Api.Models;

/// <summary>
/// Device info.
/// </summary>
/// <remarks>
/// <![CDATA[Message: RXBInfoDevItem]]>
/// </remarks>
public sealed class InfoDevItem
{
    /// <summary>
    /// Device ID.
    /// </summary>
    [XmlElement]
    public int ID;

    /// <summary>
    /// Actual, that device installed and work. Only for disprove devices.
    /// </summary>
    [XmlElement]
    public bool Actual;

    /// <summary>
    /// MB models type.
    /// </summary>
    /// <remarks>
    /// <para>See <see cref="MBTypes" />.</para>
    /// </remarks>
    [XmlElement]
    public MBTypes MBType;

    /// <summary>
    /// XVM models type.
    /// </summary>
    /// <remarks>
    /// <para>See <see cref="XBTypes" />.</para>
    /// </remarks>
    [XmlElement]
    public XBTypes XBType;

    /// <summary>
    /// Count time zone items. Only for device type MB.
    /// </summary>
    [XmlElement]
    public int TZItemCount;

    /// <summary>
    /// Version of the program in the concentrator.
    /// Bits 0..11 contain 12-bit version number (5200 = 5.2.0). Bits 12..14 contain 3-bit build number. Bit 15 is 1 if this version is debug, 0 if release.
    /// </summary>
    [XmlElement]
    public ushort Version;

    /// <summary>
    /// Turnkey solution version. Same bit format as Version.
    /// </summary>
    [XmlElement]
    public ushort EVersion;

    /// <summary>
    /// If true, concentrator/module support configuration RS485/Network. Need to set concentrator/module address.
    /// </summary>
    [XmlElement]
    public bool HWAddr;

    /// <summary>
    /// If true, concentrator/module support configuration transfer rate of RS485. Need to set bits transfer rate.
    /// </summary>
    [XmlElement]
    public bool HWBaud;
}
