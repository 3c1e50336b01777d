/*
 * Converts schedules between the Beltano gRPC shapes and the platform's timezone model. ToTimezone
 * turns a week of day intervals into timezone intervals tagged with their weekday. Going the other
 * way, GetRGTimeIntervalsForDay picks the intervals active on one weekday and ToRgInterval
 * converts each, while ToDayIntervals wraps the resulting array. Times are carried as time of day
 * only, with DateTime.MinValue as the date.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.driver.beltano.grpc.common;

namespace dralaria.driver.beltano.module.extensions
{
    internal static class BeltanoTimezoneExtensions
    {
        internal static TimeSpan ToTimeSpan(this TimeOfDay time)
        {
            // Seconds are kept here, but ToRgInterval writes only hours and minutes, so a round
            // trip through both drops seconds.
            return new TimeSpan(time.Hours, time.Minutes, time.Seconds);
        }

        /// <summary>
        /// One week of a week schedule as a timezone: each interval of a day becomes an interval on that
        /// day.
        /// </summary>
        internal static Timezone ToTimezone(this AcsWeekFull week)
        {
            var days = new[]
            {
                (week.Monday, ActiveDay.Monday), (week.Tuesday, ActiveDay.Tuesday), (week.Wednesday, ActiveDay.Wednesday),
                (week.Thursday, ActiveDay.Thursday), (week.Friday, ActiveDay.Friday), (week.Saturday, ActiveDay.Saturday),
                (week.Sunday, ActiveDay.Sunday)
            };
            // Days whose entry or DayIntervals is null contribute no intervals. Each time of day
            // is added to DateTime.MinValue, so only the clock time carries meaning, e.g. 08:30
            // becomes 0001-01-01 08:30.
            var intervals = days
                .Where(d => d.Item1?.DayIntervals is not null)
                .SelectMany(d => d.Item1.DayIntervals.TimeIntervals.Select(i => new TimezoneInterval(string.Empty, string.Empty, d.Item2,
                    DateTime.MinValue + i.StartTime.ToTimeSpan(), DateTime.MinValue + i.EndTime.ToTimeSpan())))
                .ToArray();
            // The timezone is built with empty name and id strings, a zero numeric field, no
            // shiftwork intervals and no extra attributes; it describes only the week's intervals.
            return new Timezone(string.Empty, 0, string.Empty, intervals, Array.Empty<TimezoneShiftworkInterval>(), new Dictionary<string, object>());
        }

        internal static RGDayIntervals ToDayIntervals(this RGTimeInterval[] timeIntervals)
        {
            RGDayIntervals rgDayIntervals = new RGDayIntervals();
            // The intervals are added to the message's repeated field in the order given.
            rgDayIntervals.TimeIntervals.AddRange(timeIntervals);
            return rgDayIntervals;
        }

        internal static RGTimeInterval[] GetRGTimeIntervalsForDay(this IReadOnlyCollection<TimezoneInterval> timezoneIntervals, DayOfWeek day)
        {
            // The default arm maps to Never, which takes effect only for values outside the seven
            // named days.
            ActiveDay currentDay = day switch
            {
                DayOfWeek.Monday => ActiveDay.Monday,
                DayOfWeek.Tuesday => ActiveDay.Tuesday,
                DayOfWeek.Wednesday => ActiveDay.Wednesday,
                DayOfWeek.Thursday => ActiveDay.Thursday,
                DayOfWeek.Friday => ActiveDay.Friday,
                DayOfWeek.Saturday => ActiveDay.Saturday,
                DayOfWeek.Sunday => ActiveDay.Sunday,
                _ => ActiveDay.Never,
            };
            // HasFlag with Never (zero) is true for every interval, so an unmapped day would then
            // select all intervals.
            return timezoneIntervals.Where(i => i.Days.HasFlag(currentDay)).Select(i => i.ToRgInterval()).ToArray();
        }

        /// <summary>
        /// Only Hour and Minute are read from Begin and End, so the date part and any seconds are
        /// dropped, e.g. 0001-01-01 17:45:30 becomes 17:45.
        /// </summary>
        internal static RGTimeInterval ToRgInterval(this TimezoneInterval timezoneInterval)
        {
            return new RGTimeInterval()
            {
                StartTime = new TimeOfDay()
                {
                    Hours = timezoneInterval.Begin.Hour,
                    Minutes = timezoneInterval.Begin.Minute
                },
                EndTime = new TimeOfDay()
                {
                    Hours = timezoneInterval.End.Hour,
                    Minutes = timezoneInterval.End.Minute
                }
            };
        }
    }
}
