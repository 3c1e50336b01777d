/*
 * Worktime fix kinds, each a single bit from 1 << 10 (1024) up to 1 << 17 (131072), with localized
 * titles and snake_case wire strings. These bits lie above bits 0 to 3, which ShiftIntervalType
 * uses.
 */
using System.Runtime.Serialization;

using Brivimex.Schedule.Resources;

namespace Brivimex.Schedule;

/// <summary>
/// The uint backing type holds these bit values unsigned. No member is zero, so
/// default(WorktimeFixIntervalType) is 0, which matches no named member.
/// </summary>
public enum WorktimeFixIntervalType : uint
{
    [EnumMember(Value = "accepted_for_employment")]
    [System.TitleLocalized(typeof(WorktimeFixIntervalTypeTitle))]
    AcceptedForEmployment = 1 << 10,

    [EnumMember(Value = "fired")]
    [System.TitleLocalized(typeof(WorktimeFixIntervalTypeTitle))]
    Fired = 1 << 11,

    [EnumMember(Value = "sick_list")]
    [System.TitleLocalized(typeof(WorktimeFixIntervalTypeTitle))]
    SickList = 1 << 12,

    [EnumMember(Value = "business_trip")]
    [System.TitleLocalized(typeof(WorktimeFixIntervalTypeTitle))]
    BusinessTrip = 1 << 13,

    [EnumMember(Value = "vacation")]
    [System.TitleLocalized(typeof(WorktimeFixIntervalTypeTitle))]
    Vacation = 1 << 14,

    [EnumMember(Value = "nonpayed_vacation")]
    [System.TitleLocalized(typeof(WorktimeFixIntervalTypeTitle))]
    NonpayedVacation = 1 << 15,

    [EnumMember(Value = "work_day")]
    [System.TitleLocalized(typeof(WorktimeFixIntervalTypeTitle))]
    WorkDay = 1 << 16,

    [EnumMember(Value = "part_presence")]
    [System.TitleLocalized(typeof(WorktimeFixIntervalTypeTitle))]
    PartPresence = 1 << 17
}
