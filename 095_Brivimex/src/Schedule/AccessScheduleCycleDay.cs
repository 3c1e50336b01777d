/*
 * Holds one day's access as a sorted set of time-of-day intervals. A time is allowed when any
 * interval contains it, and an empty set allows nothing. Merge joins two days into a list of
 * non-overlapping intervals, which is used when cycles and schedules are combined.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NodaTime;
using Newtonsoft.Json;

namespace Brivimex.Schedule
{
    [JsonConverter(typeof(AccessScheduleCycleDayJsonConverter))]
    public class AccessScheduleCycleDay
        : IEquatable<AccessScheduleCycleDay>, IEnumerable<LocalTimeInterval>
    {
        /// <summary>
        /// Sorted by LocalTimeInterval's own ordering; an interval ranked equal to one already
        /// present is dropped.
        /// </summary>
        public SortedSet<LocalTimeInterval> Intervals { get; } = new SortedSet<LocalTimeInterval>();

        public AccessScheduleCycleDay() { }

        public AccessScheduleCycleDay(IEnumerable<LocalTimeInterval> intervals) =>
            Intervals.AddRange(intervals);

        public AccessScheduleCycleDay(IEnumerable<string> intervals) =>
            Intervals.AddRange(intervals.Select(x => (LocalTimeInterval)x));

        public override int GetHashCode() => Intervals.GetHashCodeStable();

        public bool Contains(LocalTime value) => Intervals.Any(x => x.Contains(value));

        public override bool Equals(object obj) => Equals(obj as AccessScheduleCycleDay);

        public bool Equals(AccessScheduleCycleDay other)
        {
            if (other.IsNull()) return false;
            // No == operator is declared on this class, so this compares references.
            if (this == other) return true;

            return Intervals.EqualsDeep(other.Intervals);
        }

        public IEnumerator<LocalTimeInterval> GetEnumerator() => Intervals.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// Returns false when the set already holds an equal interval.
        /// </summary>
        public bool Add(LocalTimeInterval internval) => Intervals.Add(internval);

        /// <summary>
        /// <![CDATA[
        /// 
        /// CASE 1: no one got unaccessed time in middle
        /// A: 10 - 16
        /// B: 12 - 21
        /// C: 10 - 21
        /// 
        /// CASE 2: got some unaccessed time in middle
        /// A: 10 - 16
        /// B: 18 - 21
        /// C: 10 - 16, 18 - 21
        /// 
        /// ]]>
        /// </summary>
        public AccessScheduleCycleDay Merge(AccessScheduleCycleDay day)
        {
            if (day.IsNull()) throw new ArgumentNullException(nameof(day));
            // Sorting by start lets one pass join the intervals: each one either extends the
            // current run or closes it and starts a new run.
            var list = Intervals.Concat(day.Intervals).OrderBy(x => x.Start).ToList();
            if (list.IsNullOrEmpty()) return new AccessScheduleCycleDay();
            var start = list.First().Start;
            var end = list.First().End;
            var result = new List<LocalTimeInterval>();
            for (var i = 1; i < list.Count; i++)
            {
                var current = list[i];
                // Touching intervals join too: 10 - 16 followed by 16 - 18 becomes 10 - 18,
                // because a start equal to the current end counts as overlap.
                if (current.Start <= end)
                {
                    // An interval inside the current run, such as 11 - 12 within 10 - 16, leaves
                    // the end unchanged.
                    if (current.End > end)
                        end = current.End;
                    continue;
                }
                result.Add(new LocalTimeInterval(start, end));
                start = current.Start;
                end = current.End;
            }
            // The last run is still open after the loop and is added here.
            result.Add(new LocalTimeInterval(start, end));
            return new AccessScheduleCycleDay(result);
        }
    }
}
