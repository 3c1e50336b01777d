/*
 * A cycle is a date interval plus an ordered list of days that repeats across it. The day for a
 * date is found by counting days from the interval's resolved start and taking the remainder by
 * the number of days, so with seven days, a date nine days after the start uses index 2. Dates
 * outside the interval, or a cycle with no days, have no day. Shift rotates the list so dates keep
 * their days from a later start, and Merge joins two cycles day by day.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NodaTime;
using Newtonsoft.Json;

namespace Brivimex.Schedule
{
    [JsonConverter(typeof(AccessScheduleCycleJsonConverter))]
    public class AccessScheduleCycle : IEnumerable<AccessScheduleCycleDay>
    {
        public class ByIntervalComparer : IComparer<AccessScheduleCycle>
        {
            private readonly bool _descending;

            public ByIntervalComparer(bool descending = false) => _descending = descending;

            /// <summary>
            /// Multiplying by -1 reverses the order given by Interval.CompareTo when descending is
            /// set.
            /// </summary>
            public int Compare(AccessScheduleCycle lhs, AccessScheduleCycle rhs) => lhs.Interval.CompareTo(rhs.Interval) * (_descending ? -1 : 1);
        }

        [JsonProperty(PropertyName = "interval")]
        public LocalDateInterval Interval { get; set; }

        [JsonProperty(PropertyName = "days")]
        public List<AccessScheduleCycleDay> Days { get; } = new List<AccessScheduleCycleDay>();

        public AccessScheduleCycle() { }

        public AccessScheduleCycle(LocalDateInterval interval)
        {
            Interval = interval;
        }

        public AccessScheduleCycle(LocalDateInterval interval, IEnumerable<AccessScheduleCycleDay> days)
            : this(interval)
        {
            Days.AddRange(days);
        }

        public AccessScheduleCycle(LocalDateInterval interval, IEnumerable<IEnumerable<LocalTimeInterval>> days)
            : this(interval)
        {
            Days.AddRange(days.Select(x => new AccessScheduleCycleDay(x)));
        }

        public bool Equals(AccessScheduleCycle other)
        {
            if (other.IsNull()) return false;
            if (this == other) return true;

            return Interval.Equals(other.Interval) && Days.EqualsDeep(other.Days);
        }

        public override bool Equals(object obj) => Equals(obj as AccessScheduleCycle);

        public override int GetHashCode() => (Interval, Days).GetHashCodeStable();

        /// <summary>
        /// Together with Add, this lets a collection initializer fill Days.
        /// </summary>
        public IEnumerator<AccessScheduleCycleDay> GetEnumerator() => Days.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void Add(AccessScheduleCycleDay day) => Days.Add(day);

        /// <summary>
        /// Walks the same way as AccessSchedule.Enumerate but over this cycle alone; dates outside
        /// Interval yield an empty set because DayGetAt returns null for them.
        /// </summary>
        public IEnumerable<(LocalDate Date, IReadOnlyCollection<LocalTimeInterval> Intervals)> Enumerate(LocalDateInterval? interval = null)
        {
            var date = LocalDate.MinIsoValue;
            var endDate = LocalDate.MaxIsoValue;
            if (interval.IsNotNull())
            {
                date = interval.Value.Start ?? LocalDate.MinIsoValue;
                endDate = interval.Value.End ?? LocalDate.MaxIsoValue;
            }
            while (date < endDate)
            {
                yield return (date, DayGetAt(date)?.Intervals ?? new SortedSet<LocalTimeInterval>());
                date = date.PlusDays(1);
            }
        }

        // https://codereview.stackexchange.com/questions/185062/get-recurring-dates-between-a-period
        public AccessScheduleCycleDay DayGetAt(LocalDate value) =>
            Contains(value) && Days.IsNotNullOrEmpty()
                ? Days[Period.Between(Interval.StartResolved, value, PeriodUnits.Days).Days % Days.Count]
                : null;

        /// <summary>
        /// Only the date part is used; the time of day does not affect which cycle day is returned.
        /// </summary>
        public AccessScheduleCycleDay DayGetAt(LocalDateTime value) =>
            DayGetAt(value.Date);

        public AccessScheduleCycleDay DayGetAt(DateTime value) =>
            DayGetAt(LocalDate.FromDateTime(value));

        public AccessScheduleCycleDay DayGetAt(DateTimeOffset value) =>
            DayGetAt(ZonedDateTime.FromDateTimeOffset(value).LocalDateTime.Date);

        public bool Contains(LocalDate value)
            => Interval.Contains(value);

        /// <summary>
        /// Only the intervals of the cycle day that falls on this date are checked.
        /// </summary>
        public bool Contains(LocalDateTime value)
            => DayGetAt(value.Date)?.Contains(value.TimeOfDay) ?? false;

        public bool Contains(DateTime value)
            => Contains(LocalDateTime.FromDateTime(value));

        public bool Contains(DateTimeOffset value)
            => Contains(ZonedDateTime.FromDateTimeOffset(value).LocalDateTime);

        /// <summary>
        /// Returns a new cycle starting at newStartResolved with the same end, its days rotated so
        /// each date keeps the day it had. For a seven-day cycle moved two days later, shiftCount
        /// is 2 and the list becomes days 2..6 followed by days 0..1. Moving to an earlier start
        /// throws ArgumentException.
        /// </summary>
        public AccessScheduleCycle Shift(LocalDate newStartResolved)
        {
            if (newStartResolved < Interval.StartResolved)
                throw new ArgumentException("Сдвиг не туда, но можно реализовать");
            var interval = new LocalDateInterval(newStartResolved, Interval.End);
            var period = Period.Between(Interval.StartResolved, newStartResolved, PeriodUnits.Days);

            // An empty list is not rotated, which also keeps the remainder below from dividing by
            // zero. Every return gives the new cycle its own list holding the same day objects.
            if (Days.Count == 0) return new AccessScheduleCycle(interval, Days);

            var shiftCount = period.Days % Days.Count;
            if (shiftCount == 0) return new AccessScheduleCycle(interval, Days);

            var days = Days.Skip(shiftCount).Concat(Days.Take(shiftCount)).ToList();
            return new AccessScheduleCycle(interval, days);
        }

        /// <summary>
        /// Builds a cycle as long as the least common multiple of both day counts, where day i
        /// joins this cycle's day i mod first with the other's day i mod second. For 2 and 3 days
        /// that gives 6 days, with day 3 being this cycle's day 1 joined with the other's day 0.
        /// The interval is taken from this cycle.
        /// </summary>
        public AccessScheduleCycle Merge(AccessScheduleCycle cycle)
        {
            var first = Days.Count;
            var second = cycle.Days.Count;
            List<AccessScheduleCycleDay> result = new List<AccessScheduleCycleDay>();
            for (var i = 0; i < System.System.Math.MathExtension.LeastCommonMultiple(first, second); i++)
            {
                result.Add(Days[i % first]?.Merge(cycle.Days[i % second]));
            }
            return new AccessScheduleCycle(Interval, result);
        }
    }
}
