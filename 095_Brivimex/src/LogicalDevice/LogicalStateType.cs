/*
 * On and off states plus shorted and disconnected values, serialized as lowercase strings; zero
 * means Undefined.
 */
using System.Runtime.Serialization;

namespace Brivimex.LogicalDevice;

public enum LogicalStateType
{
    [EnumMember(Value = "undefined")]
    Undefined = 0,

    [EnumMember(Value = "off")]
    Off = 1,

    [EnumMember(Value = "on")]
    On = 2,

    [EnumMember(Value = "shorted")]
    Shorted = 3,

    [EnumMember(Value = "disconnected")]
    Disconnected = 4
}
