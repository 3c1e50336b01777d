/*
 * Collects the text of each repeated Addr child element into a list of strings, in document order.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace dralaria.driver.zarya.module.api.model;

[XmlRoot(ElementName = "LanternsList")]
public class LanternsList
{
    [XmlElement(ElementName = "Addr")]
    public List<string>? Addr { get; set; }
}
