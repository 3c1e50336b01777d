/*
 * XmlSerializer mapping for an ONVIF-schema Source element, read as a list of its SimpleItem
 * children.
 */
using dralaria.lib.onvif.Helpers;
using System.Xml.Serialization;
using System.Collections.Generic;

[XmlRoot(ElementName = "Source", Namespace = "http://www.onvif.org/ver10/schema")]
public class Source {
  [XmlElement(ElementName = "SimpleItem", Namespace = "http://www.onvif.org/ver10/schema")]
  public List<SimpleItem> SimpleItems;
}
