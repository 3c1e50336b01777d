/*
 * Battery condition values with lowercase wire strings; the default zero is Undefined, distinct
 * from Normal.
 */
using System.Runtime.Serialization;

namespace Brivimex.LogicalDevice;

public enum BatteryStateType
{
    [EnumMember(Value = "undefined")]
    Undefined = 0,

    [EnumMember(Value = "normal")]
    Normal = 1,

    [EnumMember(Value = "low")]
    Low = 2,

    [EnumMember(Value = "failure")]
    Failure = 3
}
