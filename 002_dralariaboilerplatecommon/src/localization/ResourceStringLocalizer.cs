/*
 * Implements `IStringLocalizer` by creating a new `LocalizationResource` for every lookup and
 * disposing it afterwards, so each call reads the resource files again. Missing or empty entries
 * come back with empty text and are flagged as not found.
 */
using System.Globalization;
using Microsoft.Extensions.Localization;

namespace dralaria.boilerplate.common.localization;

public class ResourceStringLocalizer(
	 string asmName, CultureInfo culture, CultureInfo defaultCulture): IStringLocalizer
{
	public LocalizedString this[string name] => Get(name);

	public LocalizedString this[string name, params object[] arguments] => Get(name, arguments);

	public CultureInfo Culture { get; } = culture;

	public CultureInfo DefaultCulture { get;} = defaultCulture;

    public string Asm { get; } = asmName;

    /// <summary>
    /// `includeParentCultures` is ignored, and every yielded string is flagged as
    /// resource-not-found. The `using` keeps the files open until enumeration ends.
    /// </summary>
    public IEnumerable<LocalizedString> GetAllStrings(bool includeParentCultures)
    {
		using var doc = new LocalizationResource(Culture, DefaultCulture, Asm);
		var data = doc.GetAllElems();
        foreach ((string name, string? value) in data)
        {
			if(value is not null)
				yield return new(name, value, true);
			else
				yield return new(name, "", true);
        }
	}

	protected virtual LocalizedString Get(string name)
	{
		return LoadString(name);
	}

	protected virtual LocalizedString Get(string name, params object[] arguments)
	{
		// Example: the stored text `Total {0}` with argument `42` gives `Total 42`. A placeholder
		// index with no matching argument makes `string.Format` throw `FormatException`.
		var s = LoadString(name);
		if (s is null)
			return new LocalizedString(name, string.Empty, true);
		return new(name, string.Format(s, arguments));
	}

	protected LocalizedString LoadString(string name)
	{
		using var doc = new LocalizationResource(Culture, DefaultCulture, Asm);
		var val = doc.GetElem(name);
		// Empty text covers both a missing entry and an empty stored value; either case is
		// reported as not found.
		if (val is not null && !string.IsNullOrEmpty(val))
			return new LocalizedString(name, val);
		return new LocalizedString(name, "", true);
	}
}
