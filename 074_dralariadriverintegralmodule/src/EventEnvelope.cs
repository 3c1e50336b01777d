/*
 * Maps the SOAP 1.2 envelope of a WS-Notification Notify message to classes that XmlSerializer
 * fills by element name and namespace. The chain runs Envelope, Body, Notify, NotificationMessage,
 * whose subscription reference, topic, producer and message elements each bind to their own class.
 * An element whose name or namespace differs is not bound, and its field stays null.
 */
using System.Xml.Serialization;

/// <summary>
/// The SOAP 1.2 envelope of a wsn b-2 Notify that the controller posts to the event server.
/// </summary>
[XmlRoot(ElementName = "Envelope", Namespace = "http://www.w3.org/2003/05/soap-envelope")]
public class EventEnvelope {
  /// <summary>
  /// Body must carry the SOAP 1.2 namespace, like the root; a Body element in any other namespace
  /// leaves this field null.
  /// </summary>
  [XmlElement(ElementName = "Body", Namespace = "http://www.w3.org/2003/05/soap-envelope")]
  public EventBody Body;
}

public class EventBody {
  [XmlElement(ElementName = "Notify", Namespace = "http://docs.oasis-open.org/wsn/b-2")]
  public EventNotify Notify;
}

public class EventNotify {
  [XmlElement(ElementName = "NotificationMessage", Namespace = "http://docs.oasis-open.org/wsn/b-2")]
  public NotificationMessage NotificationMessage;
}

public class NotificationMessage {
  [XmlElement(ElementName = "SubscriptionReference", Namespace = "http://docs.oasis-open.org/wsn/b-2")]
  public SubscriptionReference SubscriptionReference;

  [XmlElement(ElementName = "Topic", Namespace = "http://docs.oasis-open.org/wsn/b-2")]
  public NotificationTopic Topic;

  [XmlElement(ElementName = "ProducerReference", Namespace = "http://docs.oasis-open.org/wsn/b-2")]
  public ProducerReference ProducerReference;

  [XmlElement(ElementName = "Message", Namespace = "http://docs.oasis-open.org/wsn/b-2")]
  public Message Message;
}

/// <summary>
/// The address of the device the notification comes from.
/// </summary>
public class ProducerReference {
  [XmlElement(ElementName = "Address")]
  public string Address;
}

public class NotificationTopic {
  /// <summary>
  /// The topic expression is the element's text content, and the Dialect attribute says how to read
  /// it.
  /// </summary>
  [XmlAttribute(AttributeName = "Dialect")]
  public string Dialect;

  [XmlText]
  public string Text;
}
