/*
 * LED color choices with lowercase wire strings. Undefined (0), None (1) and Default (2) are
 * separate members, so "undefined", "none" and "default" stay distinct; named colors run from 3 to
 * 9.
 */
using System.Runtime.Serialization;

namespace Brivimex.LogicalDevice;

public enum OutputLedColorType
{
    [EnumMember(Value = "undefined")]
    Undefined = 0,

    [EnumMember(Value = "none")]
    None = 1,

    [EnumMember(Value = "default")]
    Default = 2,

    [EnumMember(Value = "red")]
    Red = 3,

    [EnumMember(Value = "green")]
    Green = 4,

    [EnumMember(Value = "amber")]
    Amber = 5,

    [EnumMember(Value = "blue")]
    Blue = 6,

    [EnumMember(Value = "magenta")]
    Magenta = 7,

    [EnumMember(Value = "cyan")]
    Cyan = 8,

    [EnumMember(Value = "white")]
    White = 9
}
