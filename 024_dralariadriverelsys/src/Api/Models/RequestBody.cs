/*
 * Base of the request bodies put in RequestEnvelope.Body; XmlInclude lets each listed subtype
 * serialize with xsi:type beside the shared header elements.
 */
using System.Xml.Serialization;

namespace DralaRia.Driver.Elsys.Api.Models;

[XmlInclude(typeof(ControlCmdsBody))]
[XmlInclude(typeof(GetSysConfigBody))]
[XmlInclude(typeof(GetAPBGUIDBody))]
[XmlInclude(typeof(ChangesBody))]
[XmlInclude(typeof(NumericalHWParamsBody))]
[XmlInclude(typeof(UpdAPBConfigBody))]
public class RequestBody
{
    [XmlElement]
    public int CID;

    [XmlElement]
    public int SIDResp;

    [XmlElement]
    public bool FormattedXML;
}
