/*
 * Plain XML-serialization models with no logic apart from the fault's ToString: pieces of an ONVIF
 * event message (a Message holding a Source and a Data, each wrapping one Name/Value SimpleItem),
 * recording capability flags, and a SOAP 1.2 fault with code, nested subcode and reason.
 * XmlSerializer matches elements and attributes by the names and namespaces given in the
 * attributes, so those strings, not the C# property names, have to agree with the incoming XML.
 */
using System.Xml.Serialization;

namespace dralaria.lib.onvif.Helpers
{
    /// <summary>
    /// XmlRoot only takes effect when this type is the root being read; nested inside Source or
    /// Data, the XmlElement attribute on the parent's property decides the element name.
    /// </summary>
    [XmlRoot(ElementName = "SimpleItem", Namespace = "http://www.onvif.org/ver10/schema")]
    public  class SimpleItem
    {
        [XmlAttribute(AttributeName = "Name")]
        public string Name { get; set; }
        [XmlAttribute(AttributeName = "Value")]
        public string Value { get; set; }
    }

    [XmlRoot(ElementName = "Source", Namespace = "http://www.onvif.org/ver10/schema")]
    public  class Source
    {
        [XmlElement(ElementName = "SimpleItem", Namespace = "http://www.onvif.org/ver10/schema")]
        public SimpleItem SimpleItem { get; set; }
    }

    [XmlRoot(ElementName = "Data", Namespace = "http://www.onvif.org/ver10/schema")]
    public  class Data
    {
        [XmlElement(ElementName = "SimpleItem", Namespace = "http://www.onvif.org/ver10/schema")]
        public SimpleItem SimpleItem { get; set; }
    }

    [XmlRoot(ElementName = "Message", Namespace = "http://www.onvif.org/ver10/schema")]
    public  class Message
    {
        [XmlElement(ElementName = "Source", Namespace = "http://www.onvif.org/ver10/schema")]
        public Source Source { get; set; }
        [XmlElement(ElementName = "Data", Namespace = "http://www.onvif.org/ver10/schema")]
        public Data Data { get; set; }
        /// <summary>
        /// Read from the UtcTime attribute as an xs:dateTime text.
        /// </summary>
        [XmlAttribute(AttributeName = "UtcTime")]
        public System.DateTime UtcTime { get; set; }
        [XmlAttribute(AttributeName = "PropertyOperation")]
        public string PropertyOperation { get; set; }
    }

    /// <summary>
    /// The root element is named Recording even though the class is RecordingInfo, so a serializer
    /// built for this type expects a Recording element.
    /// </summary>
    [XmlRoot(ElementName = "Recording", Namespace = "http://www.onvif.org/ver10/schema")]
    public  class RecordingInfo
    {
        [XmlElement(ElementName = "XAddr", Namespace = "http://www.onvif.org/ver10/schema")]
        public string XAddr { get; set; }
        /// <summary>
        /// The bool elements accept the xs:boolean forms true, false, 1 and 0.
        /// </summary>
        [XmlElement(ElementName = "ReceiverSource", Namespace = "http://www.onvif.org/ver10/schema")]
        public bool ReceiverSource { get; set; }
        [XmlElement(ElementName = "MediaProfileSource", Namespace = "http://www.onvif.org/ver10/schema")]
        public bool MediaProfileSource { get; set; }
        [XmlElement(ElementName = "DynamicRecordings", Namespace = "http://www.onvif.org/ver10/schema")]
        public bool DynamicRecordings { get; set; }
        [XmlElement(ElementName = "DynamicTracks", Namespace = "http://www.onvif.org/ver10/schema")]
        public bool DynamicTracks { get; set; }
        [XmlElement(ElementName = "MaxStringLength", Namespace = "http://www.onvif.org/ver10/schema")]
        public int MaxStringLength { get; set; }
    }
}

namespace dralaria.lib.onvif.Helpers
{
    /// <summary>
    /// A SOAP 1.2 Fault as SoapSerializator reads it: its code with the subcode, and the reason text.
    /// </summary>
    public class ResponseFault
    {
        [XmlElement(ElementName = "Code", Namespace = "http://www.w3.org/2003/05/soap-envelope")]
        public FaultCode Code { get; set; }
        /// <summary>
        /// Starts as an empty FaultReason, so ToString prints an empty text rather than failing
        /// when the fault has no Reason element.
        /// </summary>
        [XmlElement(ElementName = "Reason", Namespace = "http://www.w3.org/2003/05/soap-envelope")]
        public FaultReason Reason { get; set; } = new FaultReason();

        /// <summary>
        /// Only the first subcode level is printed; for Value env:Sender, Subcode ter:InvalidArgVal
        /// and text Bad token the result is "env:Sender ter:InvalidArgVal: Bad token", and a
        /// missing Code gives "  : Bad token".
        /// </summary>
        public override string ToString() => $"{Code?.Value} {Code?.Subcode?.Value}: {Reason?.Text}";
    }

    public class FaultCode
    {
        [XmlElement(ElementName = "Value", Namespace = "http://www.w3.org/2003/05/soap-envelope")]
        public string Value { get; set; }
        /// <summary>
        /// Recursive, matching SOAP 1.2, where a Subcode has its own Value and may hold a further
        /// Subcode.
        /// </summary>
        [XmlElement(ElementName = "Subcode", Namespace = "http://www.w3.org/2003/05/soap-envelope")]
        public FaultCode Subcode { get; set; }
    }

    public class FaultReason
    {
        [XmlElement(ElementName = "Text", Namespace = "http://www.w3.org/2003/05/soap-envelope")]
        public string Text { get; set; }
    }
}
