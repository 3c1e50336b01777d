/*
 * Shift interval kinds numbered as bits: Free is zero, and each other member is a distinct power
 * of two (1, 2, 4, 8). Bitwise OR of members therefore gives unique values, for example Worktime |
 * Break is 1 + 4 = 5. Being zero, Free is also the default for an unset field.
 */
using System.Runtime.Serialization;

namespace Brivimex.Schedule;

public enum ShiftIntervalType
{
    [EnumMember(Value = "free")]
    [System.TitleLocalized(typeof(Resources.ShiftIntervalType))]
    Free = 0,

    [EnumMember(Value = "worktime")]
    [System.TitleLocalized(typeof(Resources.ShiftIntervalType))]
    Worktime = 1 << 0,

    [EnumMember(Value = "nightshift")]
    [System.TitleLocalized(typeof(Resources.ShiftIntervalType))]
    NightShift = 1 << 1,

    [EnumMember(Value = "break")]
    [System.TitleLocalized(typeof(Resources.ShiftIntervalType))]
    Break = 1 << 2,

    [EnumMember(Value = "remote_work")]
    [System.TitleLocalized(typeof(Resources.ShiftIntervalType))]
    RemoteWork = 1 << 3
}
