using System.Xml.Serialization;

namespace DralaRia.Driver.Elsys.Api.Models;

/// <summary>
/// <![CDATA[Message: GetSysConfigBody]]>
/// </summary>
public class GetSysConfigBody : RequestBody
{
    /// <summary>
    ///  Message: GetSysConfig
    /// </summary>
    [XmlElement("GetSysConfig")]
    public GetSysConfig Params;

    /// <summary>
    /// <![CDATA[Message: GetSysConfigBody]]>
    /// </summary>
    /// <param name="cmdNo">Request number.</param>
    public GetSysConfigBody(int cmdNo) { Params = new() { CmdNo = cmdNo }; }

    /// <summary>
    /// Defaults the request number to 1.
    /// </summary>
    public GetSysConfigBody() : this(1) { }

    /// <remarks>
    /// <![CDATA[Message: GetSysConfig]]>
    /// </remarks>
    public class GetSysConfig
    {
        [XmlElement]
        public int CmdNo;
    }
}
