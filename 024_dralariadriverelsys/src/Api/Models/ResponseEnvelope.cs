/*
 * Incoming root, also named Envelope, deserialized with a CommonResponseBody body.
 */
using System.Xml.Serialization;

namespace DralaRia.Driver.Elsys.Api.Models;

[XmlRoot("Envelope")]
public class ResponseEnvelope
{
    [XmlElement]
    public CommonResponseBody Body;
}
