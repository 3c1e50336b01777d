/*
 * Reads localized strings from .resx XML files on disk instead of embedded resources. The
 * culture's two-letter language code picks a subfolder under the base path, and the file is named
 * after the assembly holding this type. Only the culture-taking GetString overload works; the
 * other throws.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

namespace RunModule.MideDex7000_run.Properties {
    class CustomResourceManager : ResourceManager {
        string _path;
        public CustomResourceManager(string path) {
            _path = path;
        }
        public override string GetString(string name) {
            throw new NotSupportedException();
        }
        public override string GetString(string name, CultureInfo culture) {
            // A null culture falls back to the invariant culture, whose two-letter code is "iv".
            string resxFileName = Path.Combine((culture ?? CultureInfo.InvariantCulture).TwoLetterISOLanguageName, Assembly.GetAssembly(GetType()).GetName().Name + ".resx");

            using (XmlReader reader = XmlReader.Create(Path.Combine(_path, resxFileName))) {
                var doc = XElement.Load(reader);
                // Takes the first matching data entry's value text.
                var value = doc.XPathSelectElement("//data[@name='" + name + "']//value")?.Value;
                // A missing entry throws here instead of returning null.
                if (value == null) {
                    throw new Exception("Resource read error");
                }
                return value;
            }
        }
    }
}
