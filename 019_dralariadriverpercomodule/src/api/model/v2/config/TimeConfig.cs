/*
 * Encodes a date and time as the 7-byte payload for command 0x0402, which is also the clock prefix
 * of InitSession; Serialize reads the clock when no time was given.
 */
using dralaria.driver.perco.module.interfaces;
using System;
using System.Collections.Generic;

namespace dralaria.driver.perco.module.api.model.v2.config
{
    internal struct TimeConfig : IPercoData<IEnumerable<byte>>
    {
        internal const ushort CMND = 0x0402;

        // Unset, as with new TimeConfig(), the current time is sent.
        private readonly DateTime? _time;

        internal TimeConfig(DateTime time) => _time = time;

        public IEnumerable<byte> Serialize()
        {
            var result = new List<byte>();

            var timeNow = _time ?? DateTime.Now;
            var dw = (byte)((timeNow.DayOfWeek == DayOfWeek.Sunday) ? 6 : ((int)timeNow.DayOfWeek - 1));
            // The order is second, minute, hour, weekday, day, month, year. Weekday runs from
            // Monday = 1 to Sunday = 7 (Sunday maps to 6, then plus 1). The year is stored as year
            // - 2000, so one byte holds 2000 to 2255.
            result.AddRange(
                new byte[]{
                        (byte)timeNow.Second,
                        (byte)timeNow.Minute,
                        (byte)timeNow.Hour,
                        (byte)(1+((timeNow.DayOfWeek == DayOfWeek.Sunday) ? 6 : ((int)timeNow.DayOfWeek - 1))),
                        (byte)timeNow.Day,
                        (byte)timeNow.Month,
                        (byte)(timeNow.Year - 2000),
                }
            );

            return result;
        }
        public ushort RealSize { get { return 7; } }
        public ushort Command { get { return CMND; } }
    }
}
