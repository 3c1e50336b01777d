/*
 * Resolves resource strings from per-language XML files under a base folder, reading and parsing
 * the file again on every call.
 */
using System.Globalization;
using System.Resources;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

namespace dralaria.driver.adapter.services;

public class AdResourceManager : ResourceManager
{
	private string _path;
	public AdResourceManager(string path)
	{
		_path = path;
	}
	public override string GetString(string name)
	{
		// The overload without a culture always throws, so callers must pass a culture.
		throw new Exception();
	}

	public override string GetString(string name, CultureInfo culture)
	{
		if (culture == null)
		{
			throw new ArgumentException("Culture cannot be null", nameof(culture));
		}

		// For culture ru-RU and path "res" this reads "res/ru/Resources.xml"; a missing file makes
		// File.ReadAllText throw.
		string segregationFilePath = _path + "/" + culture.TwoLetterISOLanguageName + "/Resources.xml";
		var text = File.ReadAllText(segregationFilePath);

		using (var stringReader = new StringReader(text))
		using (var xmlReader = XmlReader.Create(stringReader))
		{
			var xmlDoc = XElement.Load(xmlReader);
			var nsManager = new XmlNamespaceManager(xmlReader.NameTable);
			nsManager.AddNamespace("", "http://www.w3.org/XML/1998/namespace");
			// Finds the first data element anywhere in the document whose name attribute matches;
			// if none matches, it throws ArgumentException.
			var deviceElement = xmlDoc.XPathSelectElement("//data[@name='" + name + "']", nsManager)
				?? throw new ArgumentException("deviceElement");
			var nameAttribute = deviceElement.Attribute("name")?.Value
				?? throw new ArgumentException("nameAttribute");

			return nameAttribute;
		}
	}
}
