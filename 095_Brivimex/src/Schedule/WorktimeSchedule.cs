/*
 * Describes a worktime schedule as dated cycles that each repeat a list of shifts, with rules,
 * norms and a production calendar mode. EnumerateShifts walks the cycles overlapping a date range,
 * repeats each cycle's shifts from the cycle's own start, and returns copies offset from midnight
 * of the range start. In Replace mode it also rewrites shifts on calendar rest and short days, and
 * on calendar work days it adds that day's shifts from EnumerateDayShifts.
 */
using Newtonsoft.Json;
using NodaTime;
using Brivimex.Calendar;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivimex.Schedule
{
	public class WorktimeSchedule
	{
		[JsonProperty(PropertyName = "schedule_cycle_type")]
		[JsonRequired]
		public CycleType ScheduleCycleType { get; set; } = CycleType.WeekCycle;

		[JsonProperty(PropertyName = "rules")]
		public WorktimeRules Rules { get; set; }

		[JsonProperty(PropertyName = "norms")]
		public WorktimeNorms Norms { get; set; }

		[JsonProperty(PropertyName = "calendar_apply")]
		public ProductionCalendarApplyType CalendarApply { get; set; } = ProductionCalendarApplyType.None;

		[JsonProperty(PropertyName = "cycles")]
		public List<WorktimeScheduleCycle> Cycles { get; set; }

		public IEnumerable<WorktimeScheduleShift> EnumerateShifts(LocalDateInterval interval, ProductionCalendar calendar = null)
		{
			interval.CheckIsNotNull();

			if (!interval.HasStart) throw new ArgumentOutOfRangeException(nameof(interval), "Interval has not start value");
			if (!interval.HasEnd) throw new ArgumentOutOfRangeException(nameof(interval), "Interval has not end value");

			var result = new List<WorktimeScheduleShift>();

			if (!Cycles.IsNullOrEmpty())
			{
				DateTime start = interval.Start.Value.ToDateTimeUnspecified().Date;

				for (int i = 0; i < Cycles.Count; ++i)
				{
					var cycle = Cycles[i];

					// The loop stops at the first cycle starting after the range end, so cycles
					// listed after it are never reached.
					if (cycle.Interval.Start > interval.End) break;
					if (cycle.Interval.End < interval.Start) continue;

					var nextCycle = i + 1 < Cycles.Count ? Cycles[i + 1] : null;

					LocalDate cycleEnd = cycle.Interval.EndResolved;
					if (nextCycle != null) cycleEnd = LocalDate.Min(cycleEnd, nextCycle.Interval.StartResolved);
					if (cycleEnd < interval.Start) continue;
					if (interval.End < cycleEnd) cycleEnd = interval.End.Value;

					// end is one day before cycleEnd, so repetitions start only on days before
					// cycleEnd, though their shifts may run past it.
					DateTime end = cycleEnd.ToDateTimeUnspecified().Date.AddDays(-1d);
					DateTime cycleStart = cycle.Interval.StartResolved.ToDateTimeUnspecified().Date;
					DateTime iter = cycleStart;

					bool determinantDateReached = false;

					while (iter <= end)
					{
						foreach (var shift in cycle.Shifts)
						{
							// Shifts are dropped until the first one ending after midnight of the
							// range start, and then all later ones in this cycle are kept; a shift
							// ending at 17h on a repetition beginning a day earlier ends at −7h
							// and is dropped.
							if (!determinantDateReached) determinantDateReached = iter + shift.EndShift > start;
							if (!determinantDateReached) continue;

							var sourceShift = shift;

							if (CalendarApply == ProductionCalendarApplyType.Replace && calendar != null)
							{
								var shiftStart = iter + shift.StartShift;
								// Only shifts starting in the calendar's own year are looked up.
								if (calendar.Year == shiftStart.Year)
								{
									var shiftDay = new MonthDay(shiftStart);

									var day = calendar.Days.FirstOrDefault(x => x.Day == shiftDay);
									if (day != null)
									{
										if (day.Type == ProductionCalendarDay.DayType.WorkDay && day.From != null)
										{
											var dayShifts = EnumerateDayShifts(new LocalDate(calendar.Year, day.Day.Month, day.Day.Day));

											// A transferred work day takes the shifts of the date
											// named by the calendar, moved to the shift's own day.
											// The original shift is still added below.
											foreach (var x in dayShifts) result.Add(x.Clone(TimeSpan.FromHours((shiftStart.Date - start).Days * 24)));
										}
										else if (day.Type == ProductionCalendarDay.DayType.RestDay)
										{
											// A rest day becomes one free interval starting at the
											// whole-day part of StartShift and lasting 24h, so
											// StartShift 1d 08:00 gives a free day from offset 1d.
											sourceShift = new WorktimeScheduleShift
											{
												ScheduleIntervals = new List<WorktimeScheduleInterval>
												{
													new WorktimeScheduleInterval
													{
														IntervalType = ShiftIntervalType.Free,
														TimeShift = new TimeSpan(shift.StartShift.Days, 0, 0, 0),
														Duration = TimeSpan.FromDays(1d),
													},
												},
											};
										}
										else if (day.Type == ProductionCalendarDay.DayType.ShortWorkDay)
										{
											// The clone copies the intervals, so shortening the
											// last worktime interval by an hour (9h to 8h) leaves
											// the cycle's shift untouched.
											sourceShift = shift.Clone(TimeSpan.Zero);

											var intervalDuration = sourceShift.ScheduleIntervals.Where(x => x.IntervalType == ShiftIntervalType.Worktime).LastOrDefault();
											if (intervalDuration != null) intervalDuration.Duration -= new TimeSpan(1, 0, 0);
										}
									}
								}
							}

							// Repetitions begun before the range start give negative offsets.
							result.Add(sourceShift.Clone(iter - start));
						}

						// A cycle with no shifts has zero duration, so the loop stops here.
						if (cycle.Duration <= TimeSpan.Zero) break;
						iter += cycle.Duration;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Collects every cycle shift whose start falls on the given day, moved back by the whole
		/// days of its StartShift so that offsets count from that day's midnight; here the day
		/// itself is the last repetition start checked, inclusive.
		/// </summary>
		private IEnumerable<WorktimeScheduleShift> EnumerateDayShifts(LocalDate day)
		{
			if (day == LocalDate.MinIsoValue || day == LocalDate.MaxIsoValue) throw new ArgumentOutOfRangeException(nameof(day));

			var result = new List<WorktimeScheduleShift>();

			if (Cycles.IsNullOrEmpty()) return result;

			DateTime start = day.ToDateTimeUnspecified().Date;

			for (int i = 0; i < Cycles.Count; ++i)
			{
				var cycle = Cycles[i];

				if (cycle.Interval.Start > day) break;
				if (cycle.Interval.End < day) continue;

				var nextCycle = i + 1 < Cycles.Count ? Cycles[i + 1] : null;

				LocalDate cycleEnd = (cycle.Interval.End == null) ? LocalDate.MaxIsoValue : cycle.Interval.End.Value;
				if (nextCycle != null) cycleEnd = LocalDate.Min(cycleEnd, nextCycle.Interval.Start.Value);
				if (cycleEnd < day) continue;
				if (day < cycleEnd) cycleEnd = day;

				DateTime end = cycleEnd.ToDateTimeUnspecified();
				DateTime iter = cycle.Interval.Start.Value.ToDateTimeUnspecified().Date;

				while (iter <= end)
				{
					foreach (var shift in cycle.Shifts)
					{
						if ((iter + shift.StartShift).Date == start)
						{
							result.Add(shift.Clone(TimeSpan.FromHours(-shift.StartShift.Days * 24)));
						}
					}

					if (cycle.Duration <= TimeSpan.Zero) break;
					iter += cycle.Duration;
				}
			}

			return result;
		}
	}
}
