using System.Xml.Serialization;

namespace DralaRia.Driver.Elsys.Api.Models;

/// <summary>
/// <![CDATA[Message: GetAPBGUIDBody]]>
/// </summary>
public class GetAPBGUIDBody : RequestBody
{
    /// <summary>
    /// Request relevance APB configuration.
    /// See APB-Web documentation for details.
    /// </summary>
    [XmlElement]
    public bool GetAPBGUID;

    /// <summary>
    /// <![CDATA[Message: GetAPBGUIDBody]]>
    /// </summary>
    public GetAPBGUIDBody() { GetAPBGUID = true; }
}
