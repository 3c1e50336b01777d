/*
 * Tuning attributes shared by Line and NetGroup, each read as raw text. Timeouts, periods and
 * search options have no units or types here, so parsing is left to the reader, and an absent
 * attribute stays null.
 */
using System.Xml.Serialization;

namespace dralaria.driver.zarya.module.api.model;

[XmlRoot(ElementName = "ExtendedSettings")]
public class ExtendedSettings
{
    [XmlAttribute(AttributeName = "DeepSearch")]
    public string? DeepSearch { get; set; }

    [XmlAttribute(AttributeName = "ResponseTimeout")]
    public string? ResponseTimeout { get; set; }

    [XmlAttribute(AttributeName = "NecklaceReadyTimeout")]
    public string? NecklaceReadyTimeout { get; set; }

    [XmlAttribute(AttributeName = "LSSTransfer")]
    public string? LSSTransfer { get; set; }

    [XmlAttribute(AttributeName = "RestorationPeriod")]
    public string? RestorationPeriod { get; set; }

    [XmlAttribute(AttributeName = "SearchTime")]
    public string? SearchTime { get; set; }
}
