using System.Xml.Serialization;

namespace DralaRia.Driver.Elsys.Api.Models;

/// <summary>
/// <![CDATA[Message: ControlCmdsBody]]>
/// </summary>
public class ControlCmdsBody : RequestBody
{
    /// <summary>
    /// <![CDATA[Message: XBControlCmds]]>
    /// </summary>
    [XmlElement]
    public CControlCmds ControlCmds;

    /// <summary>
    /// Always creates the container so commands can be appended directly.
    /// </summary>
    public ControlCmdsBody() { ControlCmds = new CControlCmds(); }
}
