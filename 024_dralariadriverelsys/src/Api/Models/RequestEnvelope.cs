/*
 * Outgoing root element named Envelope, wrapping a single polymorphic request body.
 */
using System.Xml.Serialization;

namespace DralaRia.Driver.Elsys.Api.Models;

[XmlRoot("Envelope")]
public class RequestEnvelope
{
    [XmlElement]
    public RequestBody Body;
}
