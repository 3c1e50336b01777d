/*
 * Two reader aiming modes; values start at 1, so a default zero matches no member.
 */
using System.Runtime.Serialization;

namespace Brivimex.QR.Abstractions
{
    public enum AimingType
    {
        [EnumMember(Value = "always_on")] AlwaysOn = 1,
        [EnumMember(Value = "always_off")] AlwaysOff = 2,
    }
}
