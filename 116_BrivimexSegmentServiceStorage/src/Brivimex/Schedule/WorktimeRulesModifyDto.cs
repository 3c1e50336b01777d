/*
 * Carries the work-time rule fields of a modify request, serialized by Newtonsoft.Json under
 * snake_case names, each a nullable TimeSpan inside OptionalValue.
 */
using System;
using Newtonsoft.Json;

namespace Brivimex.Schedule
{
    public class WorktimeRulesModifyDto
    {
        [JsonProperty(PropertyName = "worktime_before_shift")]
        public OptionalValue<TimeSpan?> WorktimeBeforeShift { get; set; }

        [JsonProperty(PropertyName = "worktime_after_shift")]
        public OptionalValue<TimeSpan?> WorktimeAfterShift { get; set; }

        /// <summary>
        /// The late, early-exit and absence tolerances are TimeSpan durations, so each value is a
        /// length of time rather than a clock time.
        /// </summary>
        [JsonProperty(PropertyName = "acceptable_late_time")]
        public OptionalValue<TimeSpan?> AcceptableLateTime { get; set; }

        [JsonProperty(PropertyName = "acceptable_early_exit_time")]
        public OptionalValue<TimeSpan?> AcceptableEarlyExitTime { get; set; }

        [JsonProperty(PropertyName = "acceptable_absence_time")]
        public OptionalValue<TimeSpan?> AcceptableAbsenceTime { get; set; }
    }
}
