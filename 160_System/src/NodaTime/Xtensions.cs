/*
 * Extension helpers that the interval types use to move between LocalDate, LocalDateTime, zoned
 * values and DateTimeOffset. Conversions without an explicit offset go through the TZDB system
 * default zone and are resolved strictly. The week and quarter helpers follow ISO week rules and
 * plain month arithmetic, and the SystemClock helpers read the current time in that same default
 * zone.
 */
using System;
using System.Runtime.CompilerServices;
using NodaTime.Calendars;
using NodaTime.Extensions;

namespace NodaTime
{
    public static class Xtensions
    {
        #region LocalDate

        /// <summary>
        /// Replaces the default LocalDate with the Unix epoch date; any other value is returned
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static LocalDate ToUnixEpochMinIfDefault(this LocalDate @this)
        {
            return @this == default ? new LocalDate(1970, 1, 1) : @this;
        }

        /// <summary>
        /// Null is treated like the default value and also maps to the Unix epoch date.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static LocalDate ToUnixEpochMinIfDefault(this LocalDate? @this)
        {
            return @this.IsNull() || @this.Value == default ? new LocalDate(1970, 1, 1) : @this.Value;
        }

        #endregion

        #region LocalDateTime

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static LocalDateTime ToUnixEpochMinIfDefault(this LocalDateTime @this)
        {
            return @this == default ? new LocalDateTime(1970, 1, 1, 0, 0, 0) : @this;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static LocalDateTime ToUnixEpochMinIfDefault(this LocalDateTime? @this)
        {
            return @this.IsNull() || @this.Value == default ? new LocalDateTime(1970, 1, 1, 0, 0, 0) : @this.Value;
        }

        /// <summary>
        /// InZoneStrictly throws when the local time falls in a gap or overlap of the system zone,
        /// such as around a daylight-saving change. ToDateTimeOffset without an offset goes through
        /// here and throws the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static ZonedDateTime ToZonedDateTime(this LocalDateTime @this)
        {
            return @this.InZoneStrictly(DateTimeZoneProviders.Tzdb.GetSystemDefault());
        }

        /// <summary>
        /// A fixed offset has no gaps or overlaps, so this overload avoids the strict-mapping
        /// errors.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static ZonedDateTime ToZonedDateTime(this LocalDateTime @this, Offset offset)
        {
            return @this.WithOffset(offset).InFixedZone();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static DateTimeOffset ToDateTimeOffset(this LocalDateTime @this)
        {
            return @this.ToZonedDateTime().ToDateTimeOffset();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static DateTimeOffset ToDateTimeOffset(this LocalDateTime @this, Offset zoneOffset)
        {
            return @this.WithOffset(zoneOffset).ToDateTimeOffset();
        }

        /// <summary>
        /// Subtracts the millisecond-of-second, e.g. 12:00:05.250 becomes 12:00:05; any precision
        /// finer than a millisecond stays in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static LocalDateTime TruncateMilliseconds(this LocalDateTime @this)
        {
            return @this.PlusMilliseconds(-@this.Millisecond);
        }

        // Theirs implementation doesn't respect Sunday as first day of week
        // https://en.wikipedia.org/wiki/ISO_week_date

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static int GetWeekNumber(this LocalDateTime @this)
        {
            // Weeks start on Monday and week 1 holds the year's first Thursday, so the number runs
            // from 1 to 52 or 53 and must be read together with the ISO week-year, not the
            // calendar year.
            return WeekYearRules.Iso.GetWeekOfWeekYear(@this.Date);
        }

        /// <remarks>
        /// See at <see cref="https://en.wikipedia.org/wiki/Quarter_%28calendar%29 "/>
        /// </remarks>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static int GetQuarterNumber(this LocalDateTime @this)
        {
            // Integer division maps months 1-3 to 1, 4-6 to 2, 7-9 to 3 and 10-12 to 4; e.g. month
            // 5 gives (5+2)/3 = 2.
            return (@this.Month + 2) / 3;
        }

        #endregion

        #region LocalDateTimeInterval

        /// <summary>
        /// Keeps only the date of each bound, so times of day are dropped, and an open bound stays
        /// open.
        /// </summary>
        public static LocalDateInterval ToLocalDateInterval(this LocalDateTimeInterval @this)
        {
            return new LocalDateInterval(@this.Start?.Date, @this.End?.Date);
        }

        /// <summary>
        /// Each bound is converted through the strict system-zone path, so a bound in a skipped or
        /// repeated local hour throws.
        /// </summary>
        public static DateTimeOffsetInterval ToDateTimeOffsetInterval(this LocalDateTimeInterval @this)
        {
            return new DateTimeOffsetInterval(@this.Start?.ToDateTimeOffset(), @this.End?.ToDateTimeOffset());
        }

        #endregion

        #region SystemClock

        /// <summary>
        /// Reads the clock in the TZDB system default zone; the offset and local date-time helpers
        /// below each derive from one such read.
        /// </summary>
        public static ZonedDateTime GetCurrentZonedDateTime(this SystemClock @this)
        {
            return NodaTime.Extensions.ClockExtensions.InTzdbSystemDefaultZone(@this).GetCurrentZonedDateTime();
        }

        public static Offset GetCurrentZoneOffset(this SystemClock @this)
        {
            return @this.GetCurrentZonedDateTime().Offset;
        }

        public static LocalDateTime GetCurrentLocalDateTime(this SystemClock @this)
        {
            return @this.GetCurrentZonedDateTime().LocalDateTime;
        }

        #endregion
    }
}
