/*
 * Optional tolerances for a worktime schedule read from JSON: extra worktime before and after a
 * shift, and acceptable lateness, early exit or absence; each stays null when absent.
 */
using Newtonsoft.Json;
using System;

namespace Brivimex.Schedule
{
	public class WorktimeRules
	{
		[JsonProperty(PropertyName = "worktime_before_shift")]
		public TimeSpan? WorktimeBeforeShift { get; set; }

		[JsonProperty(PropertyName = "worktime_after_shift")]
		public TimeSpan? WorktimeAfterShift { get; set; }

		[JsonProperty(PropertyName = "acceptable_late_time")]
		public TimeSpan? AcceptableLateTime { get; set; }

		[JsonProperty(PropertyName = "acceptable_early_exit_time")]
		public TimeSpan? AcceptableEarlyExitTime { get; set; }

		[JsonProperty(PropertyName = "acceptable_absence_time")]
		public TimeSpan? AcceptableAbsenceTime { get; set; }
	}
}
