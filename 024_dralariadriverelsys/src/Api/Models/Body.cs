/*
 * Three header elements matching RequestBody's, declared as a standalone class.
 */
using System.Xml.Serialization;

namespace DralaRia.Driver.Elsys.Api.Models;

public class Body
{
    [XmlElement]
    public int CID;

    [XmlElement]
    public int SIDResp;

    [XmlElement]
    public bool FormattedXML;
}
