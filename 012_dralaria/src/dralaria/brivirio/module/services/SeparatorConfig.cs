/*
 * Holds delimiter characters of two kinds: static control characters used to split custom
 * identifier strings, and one configurable separator per section with item-level separators inside
 * it. The sections are access levels, accounts, timezones, departments and holidays. Two factory
 * methods build either printable or control-character defaults.
 */
namespace dralaria.brivirio.module.services;

public class SeparatorConfig
{
	/// <summary>
	/// CustomIdentifier splits headers on CII_TYPE_DELIM and CII_PARAM_NAME_DELIM, and splits
	/// records on CII_PARAM_DELIM.
	/// </summary>
	public static readonly char CII_TYPE_DELIM = '\x0001', CII_PARAM_NAME_DELIM = '\x0002', CII_PARAM_NAMES_DELIM = '\x0003', CII_PARAM_DELIM = '\x0004', CII_INSTANCE_DELIM = '\x0005';

	public char AccessLevelSep { get; private set; }
	public char AccessLevelItemSep { get; private set; }
	public char AccountsSep { get; private set; }
	public char AccountsItemSep { get; private set; }
	public char AccountsLevelSep { get; private set; }
	public char TimezoneSep { get; private set; }
	public char TimezoneItemSep { get; private set; }
	public char DepartmentSep { get; private set; }
	public char DepartmentItemSep { get; private set; }
	public char HolidaySep { get; private set; }

	private SeparatorConfig()
	{ }

	/// <summary>
	/// All ten parameters are chars, so their order alone decides which separator goes to which
	/// property.
	/// </summary>
	public SeparatorConfig(char alSep, char alItemSep, char acSep, char acItemSep, char acLevelSep,
		char tzSep, char tzItemSep, char depSep, char depItemSep, char holidaySep)
	{
		AccessLevelSep = alSep;
		AccessLevelItemSep = alItemSep;
		AccountsSep = acSep;
		AccountsItemSep = acItemSep;
		AccountsLevelSep = acLevelSep;
		TimezoneSep = tzSep;
		TimezoneItemSep = tzItemSep;
		DepartmentSep = depSep;
		DepartmentItemSep = depItemSep;
		HolidaySep = holidaySep;
	}

	/// <summary>
	/// возвращает конфигурацию по-умолчанию для принтабельных кодировок character-set
	/// </summary>
	/// <returns></returns>
	public static SeparatorConfig GetDefaultAlphaConfig()
	{
		return new SeparatorConfig('%', ';', '%', ';', '$', '%', ';', '%', ';', '%');
	}

	/// <summary>
	/// возвращает конфигурацию по-умолчанию для НЕ принтабельных кодировок character-set
	/// </summary>
	/// <returns></returns>
	public static SeparatorConfig GetDefaultNonAlphaConfig()
	{
		// Codes 1 and 2 used here are the same characters as CII_TYPE_DELIM and
		// CII_PARAM_NAME_DELIM.
		return new SeparatorConfig('\x0001', '\x0002', '\x0001', '\x0002', '\x0003', '\x0001', '\x0002', '\x0001', '\x0002', '\x0001');
	}
}
