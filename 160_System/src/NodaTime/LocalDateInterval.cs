/*
 * Models a range of calendar dates with both bounds inclusive, where a missing start means no
 * lower bound and a missing end means no upper bound. CompareStart and CompareEnd treat those open
 * bounds as minus and plus infinity, and containment, intersection, union, ordering and equality
 * are all built on them. ToString writes the same "start/end" text that Parse reads, and the JSON
 * converter uses that pair.
 */
using System;
using Newtonsoft.Json;
using NodaTime.Text;

namespace NodaTime
{
    [JsonConverter(typeof(LocalDateIntervalJsonConverter))]
    public readonly struct LocalDateInterval : IEquatable<LocalDateInterval>, IComparable<LocalDateInterval>,
        IComparable
    {
        #region Construction

        public static implicit operator LocalDateInterval(string value)
        {
            return Parse(value);
        }

        /// <summary>
        /// A null component becomes an open bound on that side.
        /// </summary>
        public static implicit operator LocalDateInterval((DateTime? start, DateTime? end) value)
        {
            return new LocalDateInterval(
                value.start?.ToNodaLocalDate(),
                value.end?.ToNodaLocalDate());
        }

        public static implicit operator LocalDateInterval((DateTimeOffset? start, DateTimeOffset? end) value)
        {
            return new LocalDateInterval(
                value.start?.ToNodaLocalDate(),
                value.end?.ToNodaLocalDate());
        }

        public static bool operator ==(LocalDateInterval lhs, LocalDateInterval rhs)
        {
            return lhs.Equals(rhs);
        }

        public static bool operator !=(LocalDateInterval lhs, LocalDateInterval rhs)
        {
            return (lhs == rhs) == false;
        }

        public static bool operator <(LocalDateInterval lhs, LocalDateInterval rhs)
        {
            return lhs.CompareTo(rhs) < 0;
        }

        public static bool operator <=(LocalDateInterval lhs, LocalDateInterval rhs)
        {
            return lhs.CompareTo(rhs) <= 0;
        }

        public static bool operator >(LocalDateInterval lhs, LocalDateInterval rhs)
        {
            return lhs.CompareTo(rhs) > 0;
        }

        public static bool operator >=(LocalDateInterval lhs, LocalDateInterval rhs)
        {
            return lhs.CompareTo(rhs) >= 0;
        }

        /// <summary>
        /// Both bounds are null, so it contains every date and prints as "/".
        /// </summary>
        public static readonly LocalDateInterval Infinite = default;

        public static IPattern<LocalDate> Pattern => Patterns.LocalDatePattern;

        /// <summary>
        /// The ordering check runs only when both bounds are given; an interval open on either side
        /// is accepted as is.
        /// </summary>
        public LocalDateInterval(LocalDate? start = null, LocalDate? end = null)
        {
            if (start.IsNotNull() && end.IsNotNull())
                start
                    .CheckIsLessThen(end, _ => $"interval end {end} must be greater then interval start {start}");
            Start = start;
            End = end;
        }

        #endregion

        public LocalDate? Start { get; }
        public bool HasStart => Start.HasValue;
        public LocalDate StartResolved => Start ?? LocalDate.MinIsoValue;

        public LocalDate? End { get; }
        public bool HasEnd => End.HasValue;
        public LocalDate EndResolved => End ?? LocalDate.MaxIsoValue;

        /// <summary>
        /// Nullable.Compare ranks null below any value, so a missing start sorts as the earliest
        /// possible start.
        /// </summary>
        public static int CompareStart(LocalDate? lhs, LocalDate? rhs)
        {
            return Nullable.Compare(lhs, rhs);
        }

        /// <summary>
        /// Mirror of CompareStart: a null end ranks above any value, e.g. CompareEnd(day 10, null)
        /// is -1 and CompareEnd(null, null) is 0.
        /// </summary>
        public static int CompareEnd(LocalDate? lhs, LocalDate? rhs)
        {
            if (lhs != null)
            {
                return rhs != null ? lhs.Value.CompareTo(rhs.Value) : -1;
            }

            return rhs != null ? 1 : 0;
        }

        /// <summary>
        /// Both ends are inclusive: with start day 5 and end day 10, days 5 and 10 are both
        /// contained, and an open side passes its test for any date.
        /// </summary>
        public bool Contains(LocalDate value)
        {
            return CompareStart(Start, value) <= 0 && CompareEnd(End, value) >= 0;
        }

        public bool Contains(DateTime value)
        {
            return Contains(value.ToNodaLocalDate());
        }

        /// <summary>
        /// True when the other interval lies within this one; an open side of the other interval
        /// fits only where this side is open too.
        /// </summary>
        public bool Contains(LocalDateInterval value)
        {
            return CompareStart(Start, value.Start) <= 0 && CompareEnd(End, value.End) >= 0;
        }

        /// <summary>
        /// Tries the overlap shapes in turn: one interval containing the other, this start inside
        /// value, then this end inside value, with open bounds replaced by the extreme ISO dates
        /// for the point tests. For this = days 5..15 and value = days 10..20, neither contains the
        /// other and day 5 is outside value, but day 15 is inside, giving days 10..15. Null means
        /// the intervals share no date.
        /// </summary>
        public LocalDateInterval? Intersect(LocalDateInterval value)
        {
            if (Contains(value))
                return value;
            if (value.Contains(this))
                return this;
            if (value.Contains(Start ?? LocalDate.MinIsoValue))
                return new LocalDateInterval(Start, value.End);
            if (value.Contains(End ?? LocalDate.MaxIsoValue))
                return new LocalDateInterval(value.Start, End);
            return null;
        }

        /// <summary>
        /// Takes the earlier start and the later end, so disjoint inputs give one interval spanning
        /// the gap between them.
        /// </summary>
        public LocalDateInterval Union(LocalDateInterval value)
        {
            return new LocalDateInterval(
                CompareStart(Start, value.Start) <= 0 ? Start : value.Start,
                CompareEnd(End, value.End) >= 0 ? End : value.End
            );
        }

        /// <summary>
        /// Calendar period from start to end; Period is a class, so the default here is null when
        /// either bound is open.
        /// </summary>
        public Period Period =>
            (HasStart && HasEnd)
                ? End.Value - Start.Value
                : default;

        /// <summary>
        /// Counts whole days only, so the result is a multiple of 24 hours, e.g. starts five days
        /// apart give 120 hours; null when either bound is open.
        /// </summary>
        public Duration? Duration =>
            (HasStart && HasEnd)
                ? Period.Between(Start.Value, End.Value, PeriodUnits.Days).ToDuration()
                : default(Duration?);

        public void Deconstruct(out LocalDate? start, out LocalDate? end)
        {
            start = Start;
            end = End;
        }

        /// <summary>
        /// Orders by start first and uses the end only to break ties, so an open start sorts before
        /// any bounded one.
        /// </summary>
        public int CompareTo(LocalDateInterval other)
        {
            var compareStartResult = CompareStart(Start, other.Start);
            return compareStartResult < 0
                ? -1
                : compareStartResult == 0
                    ? CompareEnd(End, other.End)
                    : 1;
        }

        public int CompareTo(object obj)
        {
            return obj is LocalDateInterval other
                ? CompareTo(other)
                : throw new ArgumentException($"cannot compare with object {obj?.GetType()}", nameof(obj));
        }

        public override bool Equals(object obj)
        {
            return obj is LocalDateInterval other && Equals(other);
        }

        public bool Equals(LocalDateInterval other)
        {
            // Zero only when both starts and both ends match, which keeps equality consistent with
            // the Start/End hash.
            return CompareTo(other) == 0;
        }

        public override int GetHashCode()
        {
            return (Start, End).GetHashCodeStable();
        }

        /// <summary>
        /// An open bound is written as an empty side, e.g. an interval with only a start prints as
        /// the date followed by "/".
        /// </summary>
        public override string ToString()
            => (Start.HasValue ? Pattern.Format(Start.Value) : string.Empty) +
            "/" +
            (End.HasValue ? Pattern.Format(End.Value) : string.Empty);

        /// <summary>
        /// Splits at the first '/' and throws InvalidOperationException when there is none. An
        /// empty or whitespace side becomes an open bound, and a side the pattern rejects throws
        /// from ParseResult.Value.
        /// </summary>
        public static LocalDateInterval Parse(string value)
        {
            var index = value.IndexOf('/');
            if (index < 0)
                throw new InvalidOperationException("unsupported value");

            var startStr = value.Substring(0, index);
            var endStr = value.Substring(index + 1, value.Length - index - 1);

            LocalDate? start = default;
            if (startStr.IsNotNullOrWhitespace())
                start = Pattern.Parse(startStr).Value;

            LocalDate? end = default;
            if (endStr.IsNotNullOrWhitespace())
                end = Pattern.Parse(endStr).Value;

            return new LocalDateInterval(start, end);
        }
    }
}
