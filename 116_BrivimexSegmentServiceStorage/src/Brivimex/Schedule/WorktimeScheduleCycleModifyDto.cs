/*
 * Carries the cycle part of a schedule modify request: an optional NodaTime date interval and an
 * optional list of shift entries.
 */
using System.Collections.Generic;
using NodaTime;
using Newtonsoft.Json;

namespace Brivimex.Schedule
{
    public class WorktimeScheduleCycleModifyDto
    {
        [JsonProperty(PropertyName = "interval")]
        public OptionalValue<LocalDateInterval?> Interval { get; set; }

        [JsonProperty(PropertyName = "shifts")]
        public OptionalValue<List<WorktimeScheduleShiftModifyDto>> Shifts { get; set; }
    }
}
