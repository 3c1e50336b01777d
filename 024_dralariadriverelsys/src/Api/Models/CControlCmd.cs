using System.Xml.Serialization;

namespace DralaRia.Driver.Elsys.Api.Models;

/// <summary>
/// Request for control command of concentrator/module.
/// </summary>
/// <remarks>
/// <![CDATA[Message: XBControlCmd]]>
/// </remarks>
public class CControlCmd
{
    /// <summary>
    /// ID of concentrator/module.
    /// </summary>
    [XmlElement]
    public int DevID;

    /// <summary>
    /// Concentrator/module type.
    /// </summary>
    /// <remarks>
    /// See <see cref="DevTypes" />
    /// </remarks>
    [XmlElement]
    public DevTypes DevType;

    /// <summary>
    /// Command code.
    /// </summary>
    [XmlElement]
    public int Action;

    /// <summary>
    /// Reserved.
    /// </summary>
    [XmlElement]
    public int ID;

    /// <summary>
    /// Time start command.
    /// </summary>
    [XmlElement]
    public DateTime DateTime;

    /// <summary>
    /// Stop working of command.
    /// </summary>
    [XmlElement]
    public DateTime EndDateTime;
}
