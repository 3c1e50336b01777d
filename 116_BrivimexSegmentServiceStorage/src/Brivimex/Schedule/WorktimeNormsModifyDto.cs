/*
 * Carries the work-time norm fields of a modify request as JSON, each a nullable TimeSpan wrapped
 * in OptionalValue under a snake_case name.
 */
using System;
using Newtonsoft.Json;

namespace Brivimex.Schedule
{
    public class WorktimeNormsModifyDto
    {
        [JsonProperty(PropertyName = "hours_per_day")]
        public OptionalValue<TimeSpan?> HoursPerDay { get; set; }

        [JsonProperty(PropertyName = "hours_per_week")]
        public OptionalValue<TimeSpan?> HoursPerWeek { get; set; }

        [JsonProperty(PropertyName = "days_per_week")]
        public OptionalValue<TimeSpan?> DaysPerWeek { get; set; }
    }
}
