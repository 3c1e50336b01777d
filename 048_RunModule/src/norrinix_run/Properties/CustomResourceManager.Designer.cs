namespace RunModule.norrinix_run.Properties
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Resources;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.XPath;

    // Reads resources from the resx source directly instead of putting everything in the .cs file.
    class CustomResourceManager : ResourceManager
    {
        string _path;
        public CustomResourceManager(string path)
        {
            _path = path;
        }

        public override string GetString(string name)
        {
            throw new NotSupportedException();
        }

        public override string GetString(string name, CultureInfo culture)
        {
            var text = File.ReadAllText($"{_path}/{(culture ?? CultureInfo.CurrentCulture).TwoLetterISOLanguageName}/dralaria.driver.norrinix.resx");
            using StringReader reader = new(text);
            using XmlReader xmlReader = XmlReader.Create(reader);
            var doc = XElement.Load(xmlReader);
            XmlNamespaceManager nsMgr = new XmlNamespaceManager(xmlReader.NameTable);
            nsMgr.AddNamespace("", "http://www.w3.org/XML/1998/namespace");

            return (doc.XPathSelectElement($"//data[@name='{name}']//value", nsMgr) ?? throw new Exception()).Value;
        }
    }
}
