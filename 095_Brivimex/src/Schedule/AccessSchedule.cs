/*
 * Answers whether a date or moment falls inside allowed access, built from repeating date-range
 * cycles plus dated exceptions. A lookup first takes an entry in Days for the date, then the day
 * of the first cycle in Cycles that contains the date, and otherwise yields no intervals. The
 * DateTime and DateTimeOffset overloads reduce their value to a local date or local date-time and
 * then follow the same path. Merge combines two schedules into a new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NodaTime;
using Newtonsoft.Json;

namespace Brivimex.Schedule
{
    public class AccessSchedule : IEquatable<AccessSchedule>
    {
        /// <summary>
        /// One cycle over an infinite date range holds a single day that covers all times, so every
        /// date maps to that day and every time is allowed.
        /// </summary>
        private static readonly Lazy<AccessSchedule> _always = new Lazy<AccessSchedule>(() =>
            new AccessScheduleBuilder()
                .AddCycle(LocalDateInterval.Infinite, cycleBuilder => cycleBuilder
                    .AddDay(LocalTimeInterval.Infinite))
                .Build(), System.Threading.LazyThreadSafetyMode.PublicationOnly);

        private static readonly Lazy<AccessSchedule> _never = new Lazy<AccessSchedule>(() =>
            new AccessSchedule(), System.Threading.LazyThreadSafetyMode.PublicationOnly);

        /// <summary>
        /// Kept in ByIntervalComparer order with descending on, and CycleGetAt and Merge take the
        /// first match in this order. A cycle that the comparer ranks equal to one already present
        /// is not added.
        /// </summary>
        [JsonProperty(PropertyName = "cycles")]
        public SortedSet<AccessScheduleCycle> Cycles { get; } =
            new SortedSet<AccessScheduleCycle>(new AccessScheduleCycle.ByIntervalComparer(true));

        /// <summary>
        /// An entry here for a date is used in place of any cycle on that date.
        /// </summary>
        [JsonProperty(PropertyName = "days")]
        public SortedSet<AccessScheduleDay> Days { get; } =
            new SortedSet<AccessScheduleDay>(new AccessScheduleDay.ByDateComparer(false));

        [JsonProperty(PropertyName = "calendar_apply")]
        public Calendar.ProductionCalendarApplyType CalendarApply { get; set; } =
            Calendar.ProductionCalendarApplyType.None;

        public override bool Equals(object obj) => Equals(obj as AccessSchedule);

        /// <summary>
        /// Compares only Cycles and Days, element by element; CalendarApply takes no part.
        /// </summary>
        public bool Equals(AccessSchedule other)
        {
            if (other.IsNull()) return false;
            if (ReferenceEquals(this, other)) return true;

            return Cycles.EqualsDeep(other.Cycles) && Days.EqualsDeep(other.Days);
        }

        public override int GetHashCode() =>
            (Cycles, Days).GetHashCodeStable();

        public AccessScheduleCycle CycleGetAt(LocalDate value) =>
            Cycles.FirstOrDefault(x => x.Contains(value));

        /// <summary>
        /// Unlike the LocalDate overload, this goes through the cycle's time-of-day check. A cycle
        /// that covers the date but has no interval containing the time is therefore skipped.
        /// </summary>
        public AccessScheduleCycle CycleGetAt(LocalDateTime value) =>
            Cycles.FirstOrDefault(x => x.Contains(value));

        public AccessScheduleCycle CycleGetAt(DateTime value) =>
            Cycles.FirstOrDefault(x => x.Contains(value));

        public AccessScheduleCycle CycleGetAt(DateTimeOffset value) =>
            Cycles.FirstOrDefault(x => x.Contains(value));

        /// <summary>
        /// Never returns null: with no Days entry and no cycle day, a new empty set means no access
        /// on that date.
        /// </summary>
        public IReadOnlyCollection<LocalTimeInterval> IntervalsGetAt(LocalDate value) =>
            Days.FirstOrDefault(x => x.Date == value)?.Intervals
                ?? CycleGetAt(value)?.DayGetAt(value)?.Intervals
                ?? new SortedSet<LocalTimeInterval>();

        public IReadOnlyCollection<LocalTimeInterval> IntervalsGetAt(LocalDateTime value) =>
            IntervalsGetAt(value.Date);

        public IReadOnlyCollection<LocalTimeInterval> IntervalsGetAt(DateTime value) =>
            IntervalsGetAt(LocalDate.FromDateTime(value));

        public IReadOnlyCollection<LocalTimeInterval> IntervalsGetAt(DateTimeOffset value) =>
            IntervalsGetAt(ZonedDateTime.FromDateTimeOffset(value).LocalDateTime.Date);

        /// <summary>
        /// Lazily yields each date from the resolved start up to, but not including, the resolved
        /// end. Without an interval it starts at LocalDate.MinIsoValue, so callers must limit how
        /// much they take.
        /// </summary>
        public IEnumerable<(LocalDate Date, IReadOnlyCollection<LocalTimeInterval> Intervals)> Enumerate(LocalDateInterval? interval = null)
        {
            var date = LocalDate.MinIsoValue;
            var endDate = LocalDate.MaxIsoValue;
            if (interval.IsNotNull())
            {
                date = interval.Value.StartResolved;
                endDate = interval.Value.EndResolved;
            }
            while (date < endDate)
            {
                yield return (date, IntervalsGetAt(date));
                date = date.PlusDays(1);
            }
        }

        /// <summary>
        /// IntervalsGetAt never returns null, so this is true only for a date with at least one
        /// interval.
        /// </summary>
        public bool Contains(LocalDate value) => IntervalsGetAt(value).Any();

        public bool Contains(LocalDateTime value) => IntervalsGetAt(value)?.Any(x => x.Contains(value.TimeOfDay)) ?? false;

        public bool Contains(DateTime value) => Contains(LocalDateTime.FromDateTime(value));

        public bool Contains(DateTimeOffset value) => Contains(ZonedDateTime.FromDateTimeOffset(value).LocalDateTime);

        /// <summary>
        /// The same instance is returned every time, so changes to its Cycles or Days are seen by
        /// every later caller; Never behaves the same way.
        /// </summary>
        public static AccessSchedule Always => _always.Value;

        public static AccessSchedule Never => _never.Value;

        public static bool operator ==(AccessSchedule lhs, AccessSchedule rhs) =>
            lhs.IsNull() ? rhs.IsNull() : lhs.Equals(rhs);

        public static bool operator !=(AccessSchedule lhs, AccessSchedule rhs) =>
            lhs.IsNull() ? rhs.IsNotNull() : lhs.Equals(rhs).IsFalse();

        /// <summary>
        /// Splits the timeline at every resolved start and end of both schedules' cycles and
        /// handles each neighbouring pair as a range. For example, cycles over s1..e1 and s2..e2
        /// with s1 &lt; s2 &lt; e1 &lt; e2 give s1..s2 from the first only, s2..e1 from both, and
        /// e1..e2 from the second only.
        /// </summary>
        public AccessSchedule Merge(AccessSchedule accessScheduleToMergeWith)
        {
            var intervals = Cycles.Concat(accessScheduleToMergeWith.Cycles)
                    .SelectMany(x => new[] { x.Interval.StartResolved, x.Interval.EndResolved })
                    .Distinct()
                    .OrderBy(x => x)
                    .ToList();
            var result = new AccessSchedule();
            for (var i = 1; i < intervals.Count; i++)
            {
                // MinIsoValue and MaxIsoValue are turned back into null so the range stays open on
                // that side.
                var range = new LocalDateInterval(
                    intervals[i - 1] == LocalDate.MinIsoValue ? default(LocalDate?) : intervals[i - 1],
                    intervals[i] == LocalDate.MaxIsoValue ? default(LocalDate?) : intervals[i]);
                var firstCaseCycle = Cycles.FirstOrDefault(x => x.Interval.Contains(range));
                var secondCaseCycle = accessScheduleToMergeWith.Cycles.FirstOrDefault(x => x.Interval.Contains(range));
                if (firstCaseCycle.IsNull() && secondCaseCycle.IsNull())
                {
                    // A range that neither schedule covers gets no cycle.
                    continue;
                }
                else if (firstCaseCycle.IsNull() || secondCaseCycle.IsNull())
                {
                    var cycle = new AccessScheduleCycle { Interval = range };
                    // The source cycle is first realigned to start at the range start, so the day
                    // index stays aligned to the range start.
                    cycle.Days.AddRange((firstCaseCycle ?? secondCaseCycle).Shift(range.StartResolved).Days);
                    result.Cycles.Add(cycle);
                }
                else
                {
                    // Both cycles are first rotated to the range start, so their day 0 falls on
                    // the same date before the day-by-day merge.
                    result.Cycles.Add(firstCaseCycle.Shift(range.StartResolved).Merge(secondCaseCycle.Shift(range.StartResolved)));
                }
            }
            // A dated exception of either schedule stands over the cycles on its date, so the merge
            // keeps that date as an exception holding the access of both schedules on it.
            foreach (var date in Days.Concat(accessScheduleToMergeWith.Days).Select(x => x.Date).Distinct())
                result.Days.Add(new AccessScheduleDay(date, new AccessScheduleCycleDay(IntervalsGetAt(date))
                    .Merge(new AccessScheduleCycleDay(accessScheduleToMergeWith.IntervalsGetAt(date)))));
            return result;
        }
    }
}
