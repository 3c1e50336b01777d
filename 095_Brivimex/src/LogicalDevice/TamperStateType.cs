/*
 * Tamper condition serialized as lowercase strings; Undefined (zero) precedes Normal and Tamper.
 */
using System.Runtime.Serialization;

namespace Brivimex.LogicalDevice;

public enum TamperStateType
{
    [EnumMember(Value = "undefined")]
    Undefined = 0,

    [EnumMember(Value = "normal")]
    Normal = 1,

    [EnumMember(Value = "tamper")]
    Tamper = 2
}
