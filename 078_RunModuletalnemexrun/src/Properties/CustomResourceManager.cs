/*
 * Reads localized strings from resx files on disk, and loads and parses the file again on every
 * lookup.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

namespace RunModule.talnemex_run.Properties;

internal class CustomResourceManager : ResourceManager
{
    private readonly string _path;

    public CustomResourceManager(string path)
    {
        _path = path;
    }

    public override string GetString(string name)
    {
        // Only the overload that takes a culture works.
        throw new NotSupportedException();
    }

    public override string GetString(string name, CultureInfo? culture)
    {
        var twoLetterISOLanguageName = (culture ?? CultureInfo.InvariantCulture).TwoLetterISOLanguageName;
        var fileName                 = Assembly.GetAssembly(GetType())!.GetName().Name + ".resx";
        // With _path "res", culture fr and an assembly named A, the file read is res/fr/A.resx. A
        // null culture uses the invariant culture's code "iv".
        var path                     = Path.Combine(twoLetterISOLanguageName, fileName);
        using var xmlReader = XmlReader.Create(Path.Combine(_path, path));
        var document = XElement.Load(xmlReader);
        // A missing key throws instead of returning null.
        return document.XPathSelectElement("//data[@name='" + name + "']//value")?.Value ?? throw new Exception("Resource read error");
    }
}
