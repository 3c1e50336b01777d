/*
 * XmlSerializer mapping for a WS-Notification SubscriptionReference, keeping only its Address
 * text.
 */
using System.Xml.Serialization;

[XmlRoot(ElementName = "SubscriptionReference", Namespace = "http://docs.oasis-open.org/wsn/b-2")]
public class SubscriptionReference {
  [XmlElement(ElementName = "Address")]
  public string Address;
}
