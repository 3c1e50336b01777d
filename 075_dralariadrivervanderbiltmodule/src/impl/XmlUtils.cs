using System.Xml.Linq;
using dralaria.driver.vanderbilt.module.impl.FleXMLCommands;

namespace dralaria.driver.vanderbilt.module.impl;

/// <summary>
/// Reads optional attributes of panel XML: false when the attribute is missing or malformed.
/// </summary>
internal static class XmlUtils
{
    internal static bool TryGetInt32Attribute(this XElement xml, string name, out int value)
    {
        value = 0;
        return xml.Attribute(name) is { } attr && int.TryParse(attr.Value, out value);
    }

    internal static bool TryGetTimestamp14(this XElement xml, string name, out DateTime value)
    {
        value = default;
        return xml.Attribute(name) is { } attr && Timestamp14.TryParse(attr.Value, out value);
    }
}
