/*
 * Describes a time zone as a numbered, named set of plain and shift-work intervals, plus string
 * parameters passed on to actions. It reports whether the zone is active at the current moment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using dralaria.brivirio.module.services.extensions;

namespace dralaria.brivirio.module.services
{
    
    /// <summary>
    ///  Информация о таймзоне
    /// </summary>
    public record Timezone(int Number,
                       string Name,
                       IReadOnlyList<Interval> Intervals,
                       IReadOnlyList<ShiftworkInterval> ShiftworkIntervals,
                       // Для передачи информации в параметры ТЗ -> в действия
                       IReadOnlyDictionary<string,string> ExtendedParams)
    {
        /// <summary>
        /// Builds a fresh instance on each access, numbered SprParser.ALWAYS. It has no intervals,
        /// so its IsActive returns false and only the number marks it.
        /// </summary>
        public static Timezone Always
            => new(SprParser.ALWAYS,string.Empty, Array.Empty<Interval>(),Array.Empty<ShiftworkInterval>(), new Dictionary<string, string>());

        /// <summary>
        /// Like Always, a new instance each time, numbered SprParser.NEVER.
        /// </summary>
        public static Timezone Never
            => new(SprParser.NEVER,string.Empty, Array.Empty<Interval>(), Array.Empty<ShiftworkInterval>(), new Dictionary<string, string>());
        /// <summary>
        /// Возвращает значение активность временной зоны
        /// </summary>
        public bool IsActive
        {
            get
            {
                // Uses local machine time. The zone is active if any plain or shift-work interval
                // includes this moment, and inactive when both lists are empty.
                DateTime currentDateTime = DateTime.Now;
                return Intervals.Any(interval => interval.Includes(currentDateTime)) || ShiftworkIntervals.Any(shiftworkInterval => shiftworkInterval.Includes(currentDateTime));
            }
        }

    }

}
