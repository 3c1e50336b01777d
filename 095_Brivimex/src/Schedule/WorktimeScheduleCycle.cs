/*
 * One dated cycle of a worktime schedule, whose shifts repeat within Interval every Duration.
 */
using Newtonsoft.Json;
using NodaTime;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivimex.Schedule
{
	public class WorktimeScheduleCycle
	{
		[JsonProperty(PropertyName = "interval")]
		[JsonRequired]
		public LocalDateInterval Interval { get; set; }

		[JsonProperty(PropertyName = "shifts")]
		public List<WorktimeScheduleShift> Shifts { get; set; }

		/// <summary>
		/// Duration is the EndShift of the last shift in the list, not the largest across shifts,
		/// and zero when there are no shifts.
		/// </summary>
		[JsonIgnore]
		public TimeSpan Duration
		{
			get
			{
				TimeSpan result = TimeSpan.Zero;

				var lastShift = Shifts?.LastOrDefault();
				if (lastShift != null)
				{
					result = lastShift.EndShift;
				}

				return result;
			}
		}
	}
}
