/*
 * A typed piece of a shift, offset by TimeShift from the shift's reference point and lasting
 * Duration.
 */
using Newtonsoft.Json;
using System;

namespace Brivimex.Schedule
{
	public class WorktimeScheduleInterval
	{
		[JsonProperty(PropertyName = "time_shift")]
		[JsonRequired]
		public TimeSpan TimeShift { get; set; }

		[JsonProperty(PropertyName = "duration")]
		[JsonRequired]
		public TimeSpan Duration { get; set; }

		[JsonProperty(PropertyName = "interval_type")]
		[JsonRequired]
		public ShiftIntervalType IntervalType { get; set; }

		/// <summary>
		/// Only the offset moves: 08:00 cloned with 2 days becomes 2d 08:00.
		/// </summary>
		public WorktimeScheduleInterval Clone(TimeSpan shift)
		{
			return new WorktimeScheduleInterval
			{
				TimeShift = TimeShift + shift,
				Duration = Duration,
				IntervalType = IntervalType,
			};
		}
	}
}
