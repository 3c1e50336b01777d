/*
 * Three reader light modes with EnumMember names; values start at 1, so a default zero matches no
 * member.
 */
using System.Runtime.Serialization;

namespace Brivimex.QR.Abstractions
{
    public enum LightType
    {
        [EnumMember(Value = "always_on")] AlwaysOn = 1,
        [EnumMember(Value = "always_off")] AlwaysOff = 2,
        [EnumMember(Value = "auto_light")] AutoLight = 3
    }
}
