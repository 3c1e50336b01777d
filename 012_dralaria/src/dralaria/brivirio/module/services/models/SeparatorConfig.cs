/*
 * Holds the single-character delimiters for access levels, accounts, timezones, departments and
 * holidays, fixed when the struct is built. One preset uses printable characters and the other
 * uses control characters. The five static CII characters are separate constants that no instance
 * changes.
 */
namespace dralaria.brivirio.module.services.models;

public readonly struct SeparatorConfig
{
  public static readonly char CII_TYPE_DELIM = '\x0001';
  public static readonly char CII_PARAM_NAME_DELIM = '\x0002';
  public static readonly char CII_PARAM_NAMES_DELIM = '\x0003';
  public static readonly char CII_PARAM_DELIM = '\x0004';
  public static readonly char CII_INSTANCE_DELIM = '\x0005';

  public char AccessLevelSep { get; }
  public char AccessLevelItemSep { get; }
  public char AccountsSep { get; }
  public char AccountsItemSep { get; }
  public char AccountsLevelSep { get; }
  public char TimezoneSep { get; }
  public char TimezoneItemSep { get; }
  public char DepartmentSep { get; }
  public char DepartmentItemSep { get; }
  public char HolidaySep { get; }

  public SeparatorConfig(char alSep, char alItemSep, char acSep, char acItemSep, char acLevelSep, char tzSep,
    char tzItemSep, char depSep, char depItemSep,
    char holidaySep)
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
  /// The printable preset uses '%' between records and ';' inside them, with '$' only for account
  /// levels.
  /// </summary>
  public static SeparatorConfig GetDefaultAlphaConfig() => new('%', ';', '%', ';', '$', '%', ';', '%', ';', '%');

  /// <summary>
  /// The control-character preset keeps the same layout: \x01 between records, \x02 inside them and
  /// \x03 for account levels.
  /// </summary>
  public static SeparatorConfig GetDefaultNonAlphaConfig() =>
    new(
      '\x0001', '\x0002', '\x0001', '\x0002', '\x0003',
      '\x0001', '\x0002',
      '\x0001', '\x0002', '\x0001');
}
