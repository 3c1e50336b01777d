/*
 * UI layout block styles with snake_case wire names; Undefined, the zero default, alone has no
 * EnumMember attribute, unlike every other member here.
 */
using System.Runtime.Serialization;

namespace Brivimex.UISchema;

public enum UIBlockType
{
    Undefined = 0,

    [EnumMember(Value = "plain")]
    Plain = 1,

    [EnumMember(Value = "collapsible")]
    Collapsible = 2,

    [EnumMember(Value = "tabular")]
    Tabular = 3,

    [EnumMember(Value = "highlighted")]
    Highlighted = 4,

    [EnumMember(Value = "bordered")]
    Bordered = 5,

    [EnumMember(Value = "titled")]
    Titled = 6,

    [EnumMember(Value = "well")]
    Well = 7,

    [EnumMember(Value = "object")]
    Object = 8
}
