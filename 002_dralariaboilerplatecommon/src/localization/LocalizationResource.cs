/*
 * Looks up named text entries in `.resx` XML files. Each lookup first tries the file chosen for
 * the request culture, then a separate default-culture file if one exists. `init` opens both files
 * lazily on the first lookup, and the XML trees stay in memory for later lookups. The readers and
 * streams stay open until `Dispose`, so callers wrap each instance in `using`.
 */
using System.Globalization;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using Microsoft.Extensions.Localization;

namespace dralaria.boilerplate.common.localization;

internal record struct LocalizationResource(
	CultureInfo RequestCulture,
	CultureInfo DefaultCulture,
	string Asm
) : IDisposable
{

	#region Default

	/// <summary>
	/// * data->
	/// * data/value-> text 
	/// </summary>
	private static void initEx(out XmlReader reader,in FileStream file, out XElement root, out XmlNamespaceManager? namespaceManager, in string asm)
    {
		reader = XmlReader.Create(file);
		root = XElement.Load(reader);
		namespaceManager = null;
		if (root is null)
			return;
		namespaceManager = new XmlNamespaceManager(reader.NameTable);
		namespaceManager.AddNamespace("at", "http://www.w3.org/XML/1998/namespace");
	}

	/// <summary>
	/// Returns the `value` child of the first `data` element, at any depth, whose `name` attribute
	/// matches. When names repeat, the earliest one wins. Returns null when the root is null,
	/// nothing matches, or the match has no `value` child.
	/// </summary>
	private static XElement? selectValue(XElement? root, XmlNamespaceManager? namespaceManager, string name)
		=> root?.XPathSelectElements("//data", namespaceManager)
			.FirstOrDefault(x => x.Attribute("name")?.Value == name)?.Element("value");

	/// <summary>
	/// These handles are kept so that `Dispose` can release them.
	/// </summary>
	private XmlReader? _reader;
	private FileStream? _file;
	private XElement? _root;
	private XmlNamespaceManager? _namespaceManager;
	private XmlReader? _defaultReader;
	private FileStream? _defaultFile;
	private XElement? _defaultRoot;
	private XmlNamespaceManager? _defNamespaceManager;

	private void init()
	{
		// Loads only once, because later calls see `_root` set. The primary file is required,
		// since `getFile(string)` throws when it is missing; the default-culture file is optional.
		if (_root == null)
		{
			_file = getFile(Asm + ".resx").OpenRead();
			initEx(out _reader, in _file, out _root, out _namespaceManager, Asm);
			var defaultFileInfo = getFile(DefaultCulture, Asm + ".resx");
			if (defaultFileInfo != null)
			{
				_defaultFile = defaultFileInfo.OpenRead();
				initEx(out _defaultReader, in _defaultFile, out _defaultRoot, out _defNamespaceManager, Asm);
			}
		}
	}

	/// <summary>
	/// The `LocalizedString` is returned through its implicit conversion to `string`. A name found
	/// in neither file becomes `""`, not null.
	/// </summary>
	internal string? GetElem(string name)
	{
		init();
		if (_root is null)
			throw new IOException("Resource file cannot be found: " + name);
		var item = selectValue(_root, _namespaceManager, name);
		// Falls back only when the entry is absent, not when its value is empty.
		if (item == null && _defaultRoot is not null)
		{
			item = selectValue(_defaultRoot, _defNamespaceManager, name);
			return new LocalizedString(name, item?.Value ?? "", true);
		}

		return new LocalizedString(name, item?.Value ?? "", false);
	}

	internal IEnumerable<(string, string)> GetAllElems()
	{
		init();
		if (_root is null)
			throw new IOException("Resource file cannot be found: " + Asm);
		return getAllElems();
	}

	private IEnumerable<(string, string)> getAllElems()
	{
		// Turns each `data` element into a name and value pair; either part is null when its
		// attribute or child is missing.
		var entries = _root!.XPathSelectElements($"//data", _namespaceManager).Select(x => (
			x.Attribute("name")?.Value,
			x.Element("value")?.Value
		));
		if (entries is null || entries.Any() == false)
			yield break;
        foreach ((string? name, string? value) in entries)
        {
			// Non-blank values pass through. A blank or missing value is filled from the default
			// file, or `""`, if that file was loaded; otherwise the entry is skipped. Unnamed
			// entries are always skipped. Names that exist only in the default file never appear.
			if (name is not null && !string.IsNullOrWhiteSpace(value))
			{
				yield return (name, value);
			}
			else if(name is not null && _defaultRoot != null)
			{
				var defaultValue = selectValue(_defaultRoot, _defNamespaceManager, name);
				yield return (name, defaultValue?.Value ?? "");
			}
        }
	}

	#endregion

	#region CultureInfo

	/// <summary>
	/// Ищет ресурс в папке Root/<paramref name="culture"/>.ToLower()
    /// или в папке Root/<paramref name="culture"/>.TwoLetterISOLanguageName.ToLower().
	/// </summary>
	/// <param name="culture">Контекст культуры.</param>
	/// <param name="name">Имя файла.</param>
	private static (bool, string) getCultureFile(CultureInfo culture, string name)
	{
		// Example: culture `ru-RU` and name `App.resx` probe `<BaseDirectory>/ru-ru/App.resx` and
		// then `<BaseDirectory>/ru/App.resx`.
		var path = Path.Combine(AppContext.BaseDirectory, culture.Name.ToLower(), name);
		if (File.Exists(path))
			return (true, path);
		path = Path.Combine(AppContext.BaseDirectory, culture.TwoLetterISOLanguageName.ToLower(), name);
		if (File.Exists(path))
			return (true, path);
		return (false, "");
	}

	/// <summary>
	/// Tries the request culture's folders first. Next it tries the default culture's two-letter
	/// folder, which is not lowercased. If neither has the file, it throws an `IOException` that
	/// names every path it tried.
	/// </summary>
	private FileInfo getFile(string name)
	{
		var (found, path) = getCultureFile(RequestCulture, name);
		var defFile = Path.Combine(AppContext.BaseDirectory,
			DefaultCulture.TwoLetterISOLanguageName, name ?? "");
		if (found)
			return new(path);
		if (File.Exists(defFile))
			return new(defFile);
		throw new IOException($"Resource file cannot be found: {name}. basePath: {path}. Culture: {RequestCulture?.DisplayName}. BDir: {AppContext.BaseDirectory}.ExPath: {defFile}");
	}

	/// <summary>
	/// Looks only in this culture's own folders; returns null instead of throwing when the file is
	/// missing.
	/// </summary>
	private static FileInfo? getFile(CultureInfo culture, string name)
	{
		var (found, path) = getCultureFile(culture, name);
		if (found)
			return new(path);
		return null;
	}
	#endregion
	#region IDisposable

	public void Dispose()
	{
		_reader?.Dispose();
		_file?.Dispose();
		// Clearing the roots makes a later lookup reopen and reload both files.
		_root = null;
		_namespaceManager = null;
		_defaultReader?.Dispose();
		_defaultFile?.Dispose();
		_defaultRoot = null;
		_defNamespaceManager = null;
	}
	#endregion
}
