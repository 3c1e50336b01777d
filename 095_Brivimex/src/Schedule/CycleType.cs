/*
 * Schedule cycle kinds with localized titles; WeekCycle is zero, so an unset value reads as
 * "week_cycle".
 */
using System.Runtime.Serialization;

namespace Brivimex.Schedule;

public enum CycleType
{
    [System.TitleLocalized(typeof(Resources.CycleType))]
    [EnumMember(Value = "week_cycle")]
    WeekCycle = 0,

    [System.TitleLocalized(typeof(Resources.CycleType))]
    [EnumMember(Value = "shift_cycle")]
    ShiftCycle = 1
}
