/*
 * Fluent helper that fills one AccessScheduleCycle. WithInterval sets its date range, and each
 * AddDay call appends one day, so the order of calls fixes the order of days and the first day
 * added falls on the interval's resolved start. The string overloads convert their text and reach
 * the typed ones.
 */
using System.Collections.Generic;
using System.Linq;
using NodaTime;

namespace Brivimex.Schedule
{
    public class AccessScheduleCycleBuilder
    {
        private readonly AccessScheduleCycle _inner = new AccessScheduleCycle();

        /// <summary>
        /// Returns the cycle being filled, not a copy.
        /// </summary>
        public AccessScheduleCycle Build() => _inner;

        public AccessScheduleCycleBuilder WithInterval(LocalDateInterval value)
        {
            _inner.Interval = value;
            return this;
        }

        public AccessScheduleCycleBuilder WithInterval(string value) => WithInterval((LocalDateInterval)value);

        /// <summary>
        /// Adds a <see cref="AccessScheduleCycleDay"/> with no <see cref="LocalTimeInterval"/>s, meaning
        /// no access at all times.
        /// </summary>
        public AccessScheduleCycleBuilder AddDay()
        {
            _inner.Days.Add(new AccessScheduleCycleDay());
            return this;
        }

        public AccessScheduleCycleBuilder AddDay(IEnumerable<LocalTimeInterval> intervals)
        {
            _inner.Days.Add(new AccessScheduleCycleDay(intervals));
            return this;
        }

        public AccessScheduleCycleBuilder AddDay(LocalTimeInterval interval) =>
            AddDay(interval.ToEnumerable());

        /// <summary>
        /// The cast makes the call go to the IEnumerable overload rather than back to this params
        /// one.
        /// </summary>
        public AccessScheduleCycleBuilder AddDay(params LocalTimeInterval[] intervals) =>
            AddDay(intervals.As<IEnumerable<LocalTimeInterval>>());

        public AccessScheduleCycleBuilder AddDay(IEnumerable<string> intervals) =>
            AddDay(intervals.Select(x => (LocalTimeInterval)x));

        public AccessScheduleCycleBuilder AddDay(string interval) =>
            AddDay(interval.ToEnumerable());

        public AccessScheduleCycleBuilder AddDay(params string[] intervals) =>
            AddDay(intervals.As<IEnumerable<string>>());
    }
}
