/*
 * XmlSerializer mapping for a WS-Notification Message element. It holds ONVIF-schema Source, Key
 * and Data children, PropertyOperation and UtcTime attributes, and an optional nested Message of
 * this same class.
 */
using System;
using System.Xml.Serialization;

[XmlRoot(ElementName = "Message", Namespace = "http://docs.oasis-open.org/wsn/b-2")]
public class Message {
  [XmlElement(ElementName = "Source", Namespace = "http://www.onvif.org/ver10/schema")]
  public Source Source;
  
  [XmlElement(ElementName = "Key", Namespace = "http://www.onvif.org/ver10/schema")]
  public object Key;
  
  [XmlElement(ElementName = "Data", Namespace = "http://www.onvif.org/ver10/schema")]
  public Data Data;
  
  [XmlAttribute(AttributeName = "PropertyOperation")]
  public string PropertyOperation;
  
  /// <summary>
  /// Read as an xs:dateTime attribute; if it is absent, the field keeps default(DateTime).
  /// </summary>
  [XmlAttribute(AttributeName = "UtcTime")]
  public DateTime UtcTime;
  
  /// <summary>
  /// The ONVIF-namespace element lets a b-2 Message that wraps an ONVIF Message be read as two
  /// linked instances of this class.
  /// </summary>
  [XmlElement(ElementName = "Message", Namespace = "http://www.onvif.org/ver10/schema")]
  public Message message;
}
