/*
 * Reader data formats, written as snake_case strings such as "formatted_reversed"; zero, the
 * default, is Undefined.
 */
using System.Runtime.Serialization;

namespace Brivimex.LogicalDevice;

public enum InputReaderDataFormatType
{
    [EnumMember(Value = "undefined")]
    Undefined = 0,

    [EnumMember(Value = "raw")]
    Raw = 1,

    [EnumMember(Value = "wiegand")]
    Wiegand = 2,

    [EnumMember(Value = "formatted")]
    Formatted = 3,

    [EnumMember(Value = "formatted_reversed")]
    FormattedReversed = 4
}
