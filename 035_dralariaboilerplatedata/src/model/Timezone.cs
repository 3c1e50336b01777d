/*
 * Models a time zone as a record holding regular and shiftwork intervals, plus Always and Never
 * sentinels built fresh on each read.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace dralaria.boilerplate.data.model
{
    public record Timezone(string Uid, int SerialId, string Name, IReadOnlyCollection<TimezoneInterval> Intervals,
        IReadOnlyCollection<TimezoneShiftworkInterval> ShiftworkIntervals, IReadOnlyDictionary<string, object> AdditionalParams)
    {
        /// <summary>
        /// Always and Never both have empty interval lists and differ only by uid, name and serial
        /// (-1 versus -2).
        /// </summary>
        public static Timezone Always => new ("always", -1, "everywhere", Array.Empty<TimezoneInterval>(), Array.Empty<TimezoneShiftworkInterval>(), new ConcurrentDictionary<string, object>());

        public static Timezone Never => new("never", -2, "nowhere", Array.Empty<TimezoneInterval>(), Array.Empty<TimezoneShiftworkInterval>(), new ConcurrentDictionary<string, object>());
    }
}
