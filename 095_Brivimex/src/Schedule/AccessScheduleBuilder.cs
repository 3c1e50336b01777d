/*
 * Fluent helper that fills one AccessSchedule through chained calls and hands it out from Build.
 * AddCycle configures each cycle through an AccessScheduleCycleBuilder callback. The string
 * overloads convert their arguments and pass them on to the typed ones.
 */
using System.Collections.Generic;
using System.Linq;
using NodaTime;

namespace Brivimex.Schedule
{
    public class AccessScheduleBuilder
    {
        private readonly AccessSchedule _inner = new AccessSchedule();

        /// <summary>
        /// Returns the instance being filled, not a copy, so calls made on the builder after Build
        /// still change that schedule.
        /// </summary>
        public AccessSchedule Build() => _inner;

        public AccessScheduleBuilder AddCycle(
            LocalDateInterval interval,
            System.Action<AccessScheduleCycleBuilder> cycleBuild = null)
        {
            var cycleBuilder = new AccessScheduleCycleBuilder().WithInterval(interval);
            // Without a callback the cycle has no days, and DayGetAt returns null for it on every
            // date.
            cycleBuild?.Invoke(cycleBuilder);
            _inner.Cycles.Add(cycleBuilder.Build());
            return this;
        }

        public AccessScheduleBuilder AddCycle(string interval, System.Action<AccessScheduleCycleBuilder> cycleBuild = null) =>
            AddCycle((LocalDateInterval)interval, cycleBuild);

        public AccessScheduleBuilder AddDay(LocalDate date, IEnumerable<LocalTimeInterval> intervals)
        {
            _inner.Days.Add(new AccessScheduleDay(date, intervals));
            return this;
        }

        public AccessScheduleBuilder AddDay(LocalDate date, LocalTimeInterval interval) =>
            AddDay(date, interval.ToEnumerable());

        /// <summary>
        /// The cast sends the array to the IEnumerable overload; passed as an array, the call would
        /// pick this params overload again.
        /// </summary>
        public AccessScheduleBuilder AddDay(LocalDate date, params LocalTimeInterval[] intervals) =>
            AddDay(date, intervals.As<IEnumerable<LocalTimeInterval>>());

        public AccessScheduleBuilder AddDay(string date, IEnumerable<string> intervals) =>
            AddDay(date.ToISO8601Date().ToNodaLocalDate(), intervals.Select(x => (LocalTimeInterval)x));

        public AccessScheduleBuilder AddDay(string date, string interval) =>
            AddDay(date, interval.ToEnumerable());

        public AccessScheduleBuilder AddDay(string date, params string[] intervals) =>
            AddDay(date, intervals.As<IEnumerable<string>>());
    }
}
