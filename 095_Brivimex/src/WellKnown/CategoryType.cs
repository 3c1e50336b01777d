/*
 * Classifies items by category, with lowercase wire strings and localized titles from the
 * CategoryTypeTitle resources for every member except Undefined. Strings such as "system",
 * "service", "access_point" and "log" also appear in EventCategoryType, but each enum decodes them
 * to its own numbers; for example, "service" is 8 here and 30 there. Casting a value between the
 * two enums therefore changes its meaning.
 */
using System.Runtime.Serialization;
using Brivimex.WellKnown.Resources;

namespace Brivimex.WellKnown;

public enum CategoryType
{
    /// <summary>
    /// Zero is the default for an unset field and carries no localized title.
    /// </summary>
    [EnumMember(Value = "undefined")]
    Undefined = 0,

    [EnumMember(Value = "system")]
    [System.TitleLocalized(typeof(CategoryTypeTitle))]
    System = 1,

    [EnumMember(Value = "readonly")]
    [System.TitleLocalized(typeof(CategoryTypeTitle))]
    Readonly = 2,

    [EnumMember(Value = "mandatory")]
    [System.TitleLocalized(typeof(CategoryTypeTitle))]
    Mandatory = 3,

    [EnumMember(Value = "custom")]
    [System.TitleLocalized(typeof(CategoryTypeTitle))]
    Custom = 4,

    [EnumMember(Value = "static")]
    [System.TitleLocalized(typeof(CategoryTypeTitle))]
    Static = 5,

    [EnumMember(Value = "plugin")]
    [System.TitleLocalized(typeof(CategoryTypeTitle))]
    Plugin = 6,

    [EnumMember(Value = "executable")]
    [System.TitleLocalized(typeof(CategoryTypeTitle))]
    Executable = 7,

    [EnumMember(Value = "service")]
    [System.TitleLocalized(typeof(CategoryTypeTitle))]
    Service = 8,

    [EnumMember(Value = "access_point")]
    [System.TitleLocalized(typeof(CategoryTypeTitle))]
    AccessPoint = 9,

    /// <summary>
    /// NC and DTR keep their capitalized member names but serialize as lowercase "nc" and "dtr".
    /// </summary>
    [EnumMember(Value = "nc")]
    [System.TitleLocalized(typeof(CategoryTypeTitle))]
    NC = 10,

    [EnumMember(Value = "dtr")]
    [System.TitleLocalized(typeof(CategoryTypeTitle))]
    DTR = 11,

    [EnumMember(Value = "report")]
    [System.TitleLocalized(typeof(CategoryTypeTitle))]
    Report = 12,

    [EnumMember(Value = "messaging")]
    [System.TitleLocalized(typeof(CategoryTypeTitle))]
    Messaging = 13,

    [EnumMember(Value = "automation")]
    [System.TitleLocalized(typeof(CategoryTypeTitle))]
    Automation = 14,

    [EnumMember(Value = "upload")]
    [System.TitleLocalized(typeof(CategoryTypeTitle))]
    Upload = 15,

    [EnumMember(Value = "log")]
    [System.TitleLocalized(typeof(CategoryTypeTitle))]
    Log = 16,

    [EnumMember(Value = "backup")]
    [System.TitleLocalized(typeof(CategoryTypeTitle))]
    Backup = 17,

    [EnumMember(Value = "snapshot")]
    [System.TitleLocalized(typeof(CategoryTypeTitle))]
    Snapshot = 18,

    /// <summary>
    /// Events (19) is the highest value; numbering runs without gaps from 0 to 19.
    /// </summary>
    [EnumMember(Value = "events")]
    [System.TitleLocalized(typeof(CategoryTypeTitle))]
    Events = 19
}
