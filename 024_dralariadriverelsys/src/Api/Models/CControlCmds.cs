using System.Xml.Serialization;

namespace DralaRia.Driver.Elsys.Api.Models;

/// <summary>
/// Request for control command of concentrator/modules.
/// </summary>
/// <remarks>
/// <![CDATA[Message: XBControlCmds]]>
/// </remarks>
public class CControlCmds
{
    /// <summary>
    /// Request for control command of concentrator/module. See <see cref="CControlCmd" />
    /// </summary>
    [XmlElement]
    public List<CControlCmd> ControlCmd;

    /// <summary>
    /// Starts empty; each ControlCmd added becomes a repeated element without a wrapper.
    /// </summary>
    public CControlCmds() { ControlCmd = []; }
}
