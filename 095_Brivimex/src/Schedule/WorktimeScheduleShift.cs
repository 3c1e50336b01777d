/*
 * A shift built from schedule intervals; its start, end and length derive from them, and Clone
 * makes an offset deep copy.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivimex.Schedule
{
	public class WorktimeScheduleShift
	{
		[JsonProperty(PropertyName = "schedule_intervals")]
		public List<WorktimeScheduleInterval> ScheduleIntervals { get; set; }

		/// <summary>
		/// StartShift is the first interval's offset in list order, while EndShift is the latest
		/// interval end: intervals 8h+4h and 13h+4h give 8h, 17h and a Duration of 9h.
		/// </summary>
		[JsonIgnore]
		public TimeSpan StartShift => (ScheduleIntervals.IsNotNullOrEmpty() ? ScheduleIntervals.First().TimeShift : TimeSpan.Zero);

		[JsonIgnore]
		public TimeSpan EndShift => (ScheduleIntervals.IsNotNullOrEmpty() ? ScheduleIntervals.Max(x => x.TimeShift + x.Duration) : TimeSpan.Zero);

		[JsonIgnore]
		public TimeSpan Duration => (EndShift - StartShift);

		public WorktimeScheduleShift Clone(TimeSpan startShift)
		{
			var result = new WorktimeScheduleShift
			{
				ScheduleIntervals = new List<WorktimeScheduleInterval>(ScheduleIntervals.Count),
			};

			foreach (var x in ScheduleIntervals) result.ScheduleIntervals.Add(x.Clone(startShift));

			return result;
		}
	}
}
