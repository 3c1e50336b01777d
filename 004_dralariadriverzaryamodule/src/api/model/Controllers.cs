/*
 * Collects repeated Controller child elements inline into one list, with no wrapper element; Line
 * and NetGroup both use it.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace dralaria.driver.zarya.module.api.model;

[XmlRoot(ElementName = "Controllers")]
public class Controllers
{
    [XmlElement(ElementName = "Controller")]
    public List<Controller>? Controller { get; set; }
}
