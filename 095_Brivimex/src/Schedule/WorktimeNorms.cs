/*
 * Optional per-day and per-week worktime limits read from JSON; each TimeSpan stays null when its
 * property is absent.
 */
using Newtonsoft.Json;
using System;

namespace Brivimex.Schedule
{
	public class WorktimeNorms
	{
		[JsonProperty(PropertyName = "hours_per_day")]
		public TimeSpan? HoursPerDay { get; set; }

		[JsonProperty(PropertyName = "hours_per_week")]
		public TimeSpan? HoursPerWeek { get; set; }

		[JsonProperty(PropertyName = "days_per_week")]
		public TimeSpan? DaysPerWeek { get; set; }
	}
}
