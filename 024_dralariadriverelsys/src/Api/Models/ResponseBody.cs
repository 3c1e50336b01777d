/*
 * Response header fields whose names mirror RequestBody's CID and SIDResp, plus a configuration
 * Guid.
 */
using System.Xml.Serialization;

namespace DralaRia.Driver.Elsys.Api.Models;

public class ResponseBody
{
    [XmlElement]
    public int CIDResp;

    [XmlElement]
    public int SID;

    [XmlElement]
    public Guid ConfigGUID;
}
