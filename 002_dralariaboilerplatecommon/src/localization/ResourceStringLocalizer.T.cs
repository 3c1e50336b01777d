/*
 * Serves localized strings by reading an .resx XML file each time one is asked for; nothing is
 * cached. getFile looks for "<Asm>.resx" in a folder under the application base directory named
 * after the culture's two-letter language code. get returns the value of the first data element
 * whose name attribute matches. GetAllStrings yields every name/value pair in the file and ignores
 * includeParentCultures.
 */
using dralaria.boilerplate.common.interfaces;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

namespace dralaria.boilerplate.common.localization
{

	internal class ResourceStringLocalizer<T> : IStringLocalizer<T>
	{
		public CultureInfo Culture { get; }
		public string Asm { get; }

		public ResourceStringLocalizer(string asmName, CultureInfo culture)
		{
			this.Culture = culture;
			this.Asm = asmName;
		}

		/// <summary>
		/// A key that is missing gives an empty value, and ResourceNotFound is left false.
		/// </summary>
		public LocalizedString this[string name] => new LocalizedString(name, get(name));

		/// <summary>
		/// Format arguments are applied to the value using the localizer's culture.
		/// </summary>
		public LocalizedString this[string name, params object[] arguments] => new LocalizedString(name, string.Format(this.Culture, get(name), arguments));

		/// <summary>
		/// This is an iterator, so the file is opened only when enumeration starts, and it stays
		/// open until enumeration finishes or is disposed.
		/// </summary>
		public IEnumerable<LocalizedString> GetAllStrings(bool includeParentCultures)
		{
			using var stream = this.getFile($"{this.Asm}.resx").OpenRead();

			using var reader = XmlReader.Create(stream);

			var doc = XElement.Load(reader);

			if (doc is null)
				yield break;

			var ns = new XmlNamespaceManager(reader.NameTable);

			ns.AddNamespace("at", "http://www.w3.org/XML/1998/namespace");

			var elems = doc.XPathSelectElements("//data", ns)
				.Select(x => (name: x.Attribute("name")?.Value, value: x.Element("value")?.Value));

			if (elems is not null && elems.Any())
				foreach (var item in elems)
				{
					// Data elements that have no name attribute or no value child are skipped.
					if (item.name == null || item.value == null)
						continue;

					yield return new LocalizedString(item.name, item.value);
				}		
		}

		private string get(string name)
		{
			using var stream = getFile(Asm + ".resx").OpenRead();

			using var reader = XmlReader.Create(stream);
			var doc = XElement.Load(reader);

			if (doc == null)
				return "";

			var ns = new XmlNamespaceManager(reader.NameTable);
			ns.AddNamespace("at", @"http://www.w3.org/XML/1998/namespace");

			// If the file repeats a name, the first matching element in document order that has a
			// value child wins.
			var res = doc.XPathSelectElements("//data", ns)
				.Where(x => x.Attribute("name")?.Value == name)
				.Select(x => x.Element("value"))
				.FirstOrDefault(x => x != null)?.Value;

			return res ?? "";
		}

		private FileInfo getFile(string name)
		{
			// For example, culture fr-FR has language code "fr", so the folder is
			// BaseDirectory/fr. If that folder does not exist, GetFiles throws.
			var dir = new DirectoryInfo(Path.Combine(AppContext.BaseDirectory, this.Culture.TwoLetterISOLanguageName));

			var file = dir.GetFiles()
						.Where(x => x.Extension is ".resx")
						.FirstOrDefault(x => x.Name == name);

			// If the folder exists but holds no file with exactly this name, an IOException is
			// thrown.
			if (file == null)
				throw new IOException("File isn't found");

			return file;
		}
	}
}
