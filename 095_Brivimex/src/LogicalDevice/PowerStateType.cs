/*
 * Power condition, normal or failure; the zero default, Undefined, serializes as "undefined".
 */
using System.Runtime.Serialization;

namespace Brivimex.LogicalDevice;

public enum PowerStateType
{
    [EnumMember(Value = "undefined")]
    Undefined = 0,

    [EnumMember(Value = "normal")]
    Normal = 1,

    [EnumMember(Value = "failure")]
    Failure = 2
}
