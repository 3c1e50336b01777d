/*
 * Serves localized strings from a repository of LocalizedString entries looked up by name. The
 * non-generic manager is given its culture and its repository. The generic manager starts with an
 * empty in-memory repository. Format arguments go through string.Format on the stored value, and
 * the entry's ResourceNotFound flag is kept.
 */
using dralaria.boilerplate.common.factories;
using dralaria.boilerplate.common.interfaces;
using dralaria.boilerplate.common.models;
using Microsoft.Extensions.Localization;
using System.Collections.Generic;
using System.Globalization;

namespace dralaria.boilerplate.common.localization;

public class ResourceStringManager : IStringLocalizer
{
	public CultureInfo Culture { get; }
	public IRepository<LocalizedString> Localization { get; }

	public ResourceStringManager(CultureInfo culture, IRepository<LocalizedString> localization)
	{
		this.Culture = culture;
		this.Localization = localization;
	}

	/// <summary>
	/// A missing key yields an empty value instead of throwing; arguments are applied with the culture.
	/// </summary>
	public LocalizedString this[string name] => this.Localization.Get(name) ?? new(name, "");

	/// <summary>
	/// For example, the stored value "Hello {0}" with the argument "world" gives "Hello world". A
	/// missing key gives an empty value and no formatting is done.
	/// </summary>
	public LocalizedString this[string name, params object[] arguments] => this.Localization.Get(name) is { } s ? new(name, string.Format(this.Culture, s.Value, arguments), s.ResourceNotFound) : new(name, "");

	/// <summary>
	/// Returns everything in the repository whatever includeParentCultures says.
	/// </summary>
	public IEnumerable<LocalizedString> GetAllStrings(bool includeParentCultures) => this.Localization.GetAll();
}

public class ResourceStringManager<T> : IStringLocalizer<T>
{
	/// <summary>
	/// This is the simple name of the assembly that defines T, or "" if none can be found.
	/// </summary>
	internal static string ResourceName => typeof(T).Assembly?.GetName()?.Name ?? "";
	public ResourceStringManager()
	{
		this.Localization = RepoFactory.CreateTemp<LocalizedString>();
	}

	/// <summary>
	/// Starts as an empty in-memory repository that callers fill with the strings.
	/// </summary>
	public IRepository<LocalizedString> Localization { get; }

	/// <summary>
	/// Unlike the non-generic manager, a missing key here is marked ResourceNotFound true.
	/// </summary>
	public LocalizedString this[string name] => this.Localization.Get(name) ?? new(name, "", true);

	/// <summary>
	/// No culture is passed, so string.Format uses the current culture. A missing key gives an
	/// empty value with ResourceNotFound false.
	/// </summary>
	public LocalizedString this[string name, params object[] arguments] => this.Localization.Get(name) is { } s ? new(name, string.Format(s.Value, arguments), s.ResourceNotFound) : new(name, "");

	public IEnumerable<LocalizedString> GetAllStrings(bool includeParentCultures) => this.Localization.GetAll();
}
