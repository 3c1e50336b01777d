/*
 * Access check outcome with wire strings; zero is Undefined, neither allowed nor denied.
 */
using System.Runtime.Serialization;

namespace Brivimex.LogicalDevice;

public enum AccessVerifyResultType
{
    [EnumMember(Value = "undefined")]
    Undefined = 0,

    [EnumMember(Value = "allowed")]
    Allowed = 1,

    [EnumMember(Value = "denied")]
    Denied = 2
}
