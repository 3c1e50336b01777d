/*
 * Describes a date-time range either as a fixed LocalDateTimeInterval or as a rolling window of
 * whole time units counted back from the present. In the relative form only the unit, count and
 * offset are stored, and the Value getter turns them into concrete bounds from DateTime.Now on
 * every read, so the same value can yield different ranges at different times. Equality, hashing
 * and ordering use the stored fields, not the resolved range. ToString and Parse share a text
 * form, either a period string with an optional "/O" offset or the absolute interval's own text,
 * and the JSON converter at the end relies on it.
 */
using System;
using System.Globalization;
using Newtonsoft.Json;
using NodaTime.Calendars;
using NodaTime.Extensions;
using NodaTime.Text;

namespace NodaTime
{
    [JsonConverter(typeof(LocalDateTimeComplexIntervalJsonConverter))]
    public readonly struct LocalDateTimeComplexInterval : IComparable<LocalDateTimeComplexInterval>,
        IEquatable<LocalDateTimeComplexInterval>
    {
        /// <summary>
        /// Undefined marks the absolute form, in which only _absolute is meaningful; any other unit
        /// selects the relative form and _absolute stays default.
        /// </summary>
        private readonly TimeUnitType _unit;
        /// <summary>
        /// Number of units the window spans.
        /// </summary>
        private readonly int _count;
        /// <summary>
        /// How many units the window's end is moved back from the end of the current unit; 0 means
        /// the window ends where the current unit ends.
        /// </summary>
        private readonly int _offsetInUnits;
        private readonly LocalDateTimeInterval _absolute;

        #region Operators

        public static bool operator ==(LocalDateTimeComplexInterval lhs, LocalDateTimeComplexInterval rhs)
        {
            return lhs.Equals(rhs);
        }

        public static bool operator !=(LocalDateTimeComplexInterval lhs, LocalDateTimeComplexInterval rhs)
        {
            return lhs.Equals(rhs).IsFalse();
        }

        /// <summary>
        /// Orders by the stored fields (see CompareTo), not by where the ranges fall in time.
        /// </summary>
        public static bool operator <(LocalDateTimeComplexInterval lhs, LocalDateTimeComplexInterval rhs)
        {
            return lhs.CompareTo(rhs) < 0;
        }

        public static bool operator <=(LocalDateTimeComplexInterval lhs, LocalDateTimeComplexInterval rhs)
        {
            return lhs.CompareTo(rhs) <= 0;
        }

        public static bool operator >(LocalDateTimeComplexInterval lhs, LocalDateTimeComplexInterval rhs)
        {
            return lhs.CompareTo(rhs) > 0;
        }

        public static bool operator >=(LocalDateTimeComplexInterval lhs, LocalDateTimeComplexInterval rhs)
        {
            return lhs.CompareTo(rhs) >= 0;
        }

        public static implicit operator LocalDateTimeComplexInterval(string value)
        {
            return Parse(value);
        }

        /// <summary>
        /// Gives the same text that Parse accepts.
        /// </summary>
        public static implicit operator string(LocalDateTimeComplexInterval value)
        {
            return value.ToString();
        }

        public static implicit operator LocalDateTimeComplexInterval(LocalDateTimeInterval value)
        {
            return new LocalDateTimeComplexInterval(value);
        }

        /// <summary>
        /// Reads Value, so a relative interval is resolved against the clock at the moment of the
        /// conversion.
        /// </summary>
        public static implicit operator LocalDateTimeInterval(LocalDateTimeComplexInterval value)
        {
            return value.Value;
        }

        #endregion

        #region Instance Behaviours

        #region Construction

        /// <summary>
        /// Produces the absolute form holding a default interval.
        /// </summary>
        public LocalDateTimeComplexInterval()
        {
            _unit = TimeUnitType.Undefined;
            _count = default;
            _offsetInUnits = default;
            _absolute = default;
        }

        /// <summary>
        /// Count and offset are stored as given, without range checks; count 1 with offset 0 means
        /// the current unit.
        /// </summary>
        public LocalDateTimeComplexInterval(TimeUnitType unit, int count = 1, int offsetInUnits = 0)
        {
            _unit = unit;
            _count = count;
            _offsetInUnits = offsetInUnits;
            _absolute = default;
        }

        public LocalDateTimeComplexInterval(LocalDateTimeInterval absolute)
        {
            _unit = TimeUnitType.Undefined;
            _count = default;
            _offsetInUnits = default;
            _absolute = absolute;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Each relative case truncates the present to the start of the current unit, puts the end
        /// one unit later minus the offset, and puts the begin count units before the end. For Day,
        /// count 1, offset 0 at 14:30 on day D, begin is D 00:00 and end is D+1 00:00, which is the
        /// current day. Offset 1 gives the previous day, and count 7 gives D plus the six days
        /// before it. Any unit not listed yields a default interval.
        /// </summary>
        public LocalDateTimeInterval Value
        {
            get
            {
                switch (_unit)
                {
                    case TimeUnitType.Undefined:
                        return _absolute;
                    case TimeUnitType.Second:
                    {
                        var current = DateTime.Now.ToLocalDateTime();
                        // Removes only the millisecond-of-second, as TruncateMilliseconds does,
                        // before stepping in whole seconds.
                        var trancated = current.TruncateMilliseconds();
                        var end = trancated.PlusSeconds(1 - _offsetInUnits);
                        var begin = end.PlusSeconds(-_count);
                        return new LocalDateTimeInterval(begin, end);
                    }
                    case TimeUnitType.Minute:
                    {
                        var current = DateTime.Now.ToLocalDateTime();
                        // Rebuilds the time from hour and minute alone, dropping seconds and
                        // anything finer.
                        var trancated = current.Date + new LocalTime(current.Hour, current.Minute, 0);
                        var end = trancated.PlusMinutes(1 - _offsetInUnits);
                        var begin = end.PlusMinutes(-_count);
                        return new LocalDateTimeInterval(begin, end);
                    }
                    case TimeUnitType.Hour:
                    {
                        var current = DateTime.Now.ToLocalDateTime();
                        var trancated = current.Date + new LocalTime(current.Hour, 0, 0);
                        var end = trancated.PlusHours(1 - _offsetInUnits);
                        var begin = end.PlusHours(-_count);
                        return new LocalDateTimeInterval(begin, end);
                    }
                    case TimeUnitType.Day:
                    {
                        var current = DateTime.Now.ToLocalDateTime();
                        var trancated = current.Date + LocalTime.MinValue;
                        var end = trancated.PlusDays(1 - _offsetInUnits);
                        var begin = end.PlusDays(-_count);
                        return new LocalDateTimeInterval(begin, end);
                    }
                    case TimeUnitType.Week:
                    {
                        var current = DateTime.Now.ToLocalDateTime();
                        // The ISO week number and ISO week-year are taken together because near
                        // the turn of the year a date's week can belong to the neighbouring year;
                        // pairing the week with the calendar year could pick the wrong Monday.
                        var week = current.GetWeekNumber();
                        var weekYear = WeekYearRules.Iso.GetWeekYear(current.Date);
                        // Monday of the current ISO week at midnight is the start of the current
                        // week unit.
                        var trancated = LocalDate.FromWeekYearWeekAndDay(weekYear, week, IsoDayOfWeek.Monday)
                                        + LocalTime.MinValue;
                        var end = trancated.PlusWeeks(1 - _offsetInUnits);
                        var begin = end.PlusWeeks(-_count);
                        return new LocalDateTimeInterval(begin, end);
                    }
                    case TimeUnitType.Month:
                    {
                        var current = DateTime.Now.ToLocalDateTime();
                        // First day of the current month at midnight, so the month steps below
                        // stay on the first of a month.
                        var trancated = new LocalDate(current.Year, current.Month, 1) + LocalTime.MinValue;
                        var end = trancated.PlusMonths(1 - _offsetInUnits);
                        var begin = end.PlusMonths(-_count);
                        return new LocalDateTimeInterval(begin, end);
                    }
                    case TimeUnitType.Year:
                    {
                        var current = DateTime.Now.ToLocalDateTime();
                        var trancated = new LocalDate(current.Year, 1, 1) + LocalTime.MinValue;
                        var end = trancated.PlusYears(1 - _offsetInUnits);
                        var begin = end.PlusYears(-_count);
                        return new LocalDateTimeInterval(begin, end);
                    }
                    default:
                        return default;
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The relative form is written as an ISO period in the stored unit, e.g. Day with count 3
        /// gives "P3D". A nonzero offset is appended as "/O" plus the signed number, e.g.
        /// "P3D/O-1", and an offset of 0 adds nothing.
        /// </summary>
        public override string ToString()
        {
            if (_unit == TimeUnitType.Undefined) return _absolute.ToString();

            var builder = new PeriodBuilder();
            switch (_unit)
            {
                case TimeUnitType.Second:
                    builder.Seconds = _count;
                    break;
                case TimeUnitType.Minute:
                    builder.Minutes = _count;
                    break;
                case TimeUnitType.Hour:
                    builder.Hours = _count;
                    break;
                case TimeUnitType.Day:
                    builder.Days = _count;
                    break;
                case TimeUnitType.Week:
                    builder.Weeks = _count;
                    break;
                case TimeUnitType.Month:
                    builder.Months = _count;
                    break;
                case TimeUnitType.Year:
                    builder.Years = _count;
                    break;
            }

            var interval = builder.Build().ToString();
            if (_offsetInUnits != 0) interval += $"/O{_offsetInUnits}";
            return interval;
        }

        /// <summary>
        /// Text starting with a digit or '/' is handed to LocalDateTimeInterval.Parse as the
        /// absolute form. Otherwise each '/'-separated segment is read: a "P" segment sets unit and
        /// count, an "O" segment sets the offset, and any other segment is ignored. A later segment
        /// of the same kind overwrites an earlier one.
        /// </summary>
        public static LocalDateTimeComplexInterval Parse(string value)
        {
            if ((value[0].IsDigit()) || value[0] == '/')
                return new LocalDateTimeComplexInterval(LocalDateTimeInterval.Parse(value));

            var unit = default(TimeUnitType);
            var count = default(int);
            var offsetInUnits = default(int);

            var segments = value.Split("/", StringSplitOptions.None);
            foreach (var segment in segments)
                if (segment.StartsWith("P"))
                {
                    var period = PeriodPattern.Roundtrip.Parse(segment).Value;

                    // The smallest nonzero component decides the unit and any larger components
                    // are dropped, e.g. "P1DT2H" becomes Hour with count 2. A period whose
                    // components are all zero leaves unit and count at their defaults.
                    if (period.Seconds != 0)
                    {
                        unit = TimeUnitType.Second;
                        count = period.Seconds.ToInt();
                    }
                    else if (period.Minutes != 0)
                    {
                        unit = TimeUnitType.Minute;
                        count = period.Minutes.ToInt();
                    }
                    else if (period.Hours != 0)
                    {
                        unit = TimeUnitType.Hour;
                        count = period.Hours.ToInt();
                    }
                    else if (period.Days != 0)
                    {
                        unit = TimeUnitType.Day;
                        count = period.Days;
                    }
                    else if (period.Weeks != 0)
                    {
                        unit = TimeUnitType.Week;
                        count = period.Weeks;
                    }
                    else if (period.Months != 0)
                    {
                        unit = TimeUnitType.Month;
                        count = period.Months;
                    }
                    else if (period.Years != 0)
                    {
                        unit = TimeUnitType.Year;
                        count = period.Years;
                    }
                }
                else if (segment.StartsWith("O"))
                {
                    // A leading sign is accepted, so offsets written by ToString, including
                    // negative ones, are read back.
                    offsetInUnits = int.Parse(segment.Substring(1), NumberStyles.AllowLeadingSign);
                }

            return new LocalDateTimeComplexInterval(unit, count, offsetInUnits);
        }

        /// <summary>
        /// Compares stored fields, so a relative interval and an absolute one are unequal even when
        /// they currently resolve to the same range.
        /// </summary>
        public bool Equals(LocalDateTimeComplexInterval other)
        {
            return
                (_unit, _count, _offsetInUnits, _absolute) ==
                (other._unit, other._count, other._offsetInUnits, other._absolute);
        }

        #endregion

        #region Object Methods

        public override bool Equals(object obj)
        {
            return obj is LocalDateTimeComplexInterval other && Equals(other);
        }

        public override int GetHashCode()
        {
            return (_unit, _count, _offsetInUnits, _absolute).GetHashCodeStable();
        }

        /// <summary>
        /// Tuple ordering goes first by unit in enum order, then by count, then offset, and finally
        /// the absolute interval.
        /// </summary>
        public int CompareTo(LocalDateTimeComplexInterval other)
        {
            return
                (_unit, _count, _offsetInUnits, _absolute).CompareTo(
                    (other._unit, other._count, other._offsetInUnits, other._absolute));
        }

        #endregion

        #region Other

        /// <summary>
        /// The absolute form converts both bounds through the system default time zone; the
        /// relative form copies unit, count and offset unchanged.
        /// </summary>
        public DateTimeOffsetComplexInterval ToDateTimeOffsetComplexInterval()
        {
            return _unit == TimeUnitType.Undefined
                ? new DateTimeOffsetComplexInterval(_absolute.ToDateTimeOffsetInterval())
                : new DateTimeOffsetComplexInterval(_unit, _count, _offsetInUnits);
        }

        #endregion

        #endregion
    }

    /// <summary>
    /// Stores the interval as one JSON string via ToString and reads it back via Parse, so a
    /// relative interval keeps its unit, count and offset rather than a resolved range.
    /// </summary>
    public class
        LocalDateTimeComplexIntervalJsonConverter : JsonConverter<LocalDateTimeComplexInterval>
    {
        public override LocalDateTimeComplexInterval ReadJson(JsonReader reader,
            Type objectType, LocalDateTimeComplexInterval existingValue,
            bool hasExistingValue, JsonSerializer serializer)
        {
            return LocalDateTimeComplexInterval.Parse(reader.Value.As<string>());
        }

        public override void WriteJson(JsonWriter writer, LocalDateTimeComplexInterval value,
            JsonSerializer serializer)
        {
            writer.WriteValue(value.ToString());
        }
    }
}
