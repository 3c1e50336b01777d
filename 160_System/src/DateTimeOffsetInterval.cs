/*
 * Models a time span whose start and end are optional DateTimeOffset values, where a missing start
 * means open toward the past and a missing end means open toward the future. The helpers
 * CompareStart and CompareEnd carry that meaning into Contains, Intersect, Union, ordering and
 * equality, so every one of them treats null bounds the same way. Values come in through the
 * constructor, the tuple and string conversions, and Parse, and ToString writes the
 * slash-separated text that Parse reads back.
 */
using NodaTime;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;

namespace System
{
    /// <summary>Represents an offset-qualified interval.</summary>
    public struct DateTimeOffsetInterval
        : IEquatable<DateTimeOffsetInterval>, IComparable<DateTimeOffsetInterval>, IComparable
    {
        #region Convert

        /// <summary>
        /// Runs Parse, so assigning a string without a slash or with an unreadable date throws
        /// InvalidOperationException.
        /// </summary>
        public static implicit operator DateTimeOffsetInterval(string value) => Parse(value);

        /// <summary>
        /// Each DateTime goes through the standard implicit conversion to DateTimeOffset, which
        /// gives a UTC-kind value a zero offset and any other kind the local time zone's offset.
        /// </summary>
        public static implicit operator DateTimeOffsetInterval((DateTime? start, DateTime? end) value)
        {
            var (s, e) = value;
            var start = (DateTimeOffset?)s;
            var end = (DateTimeOffset?)e;

            return new DateTimeOffsetInterval(start, end);
        }
        public static implicit operator DateTimeOffsetInterval((DateTimeOffset? start, DateTimeOffset? end) value) => new DateTimeOffsetInterval(value.start, value.end);

        public static implicit operator DateTimeOffsetInterval(LocalDateTimeInterval value) 
        { 
            var start = value.Start?.ToDateTimeOffset();
            var end = value.End?.ToDateTimeOffset();

            return new DateTimeOffsetInterval(start, end);
        }
        #endregion

        #region (static) Operators

        public static bool operator ==(DateTimeOffsetInterval left, DateTimeOffsetInterval right) => left.Equals(right);

        public static bool operator !=(DateTimeOffsetInterval left, DateTimeOffsetInterval right) => (left == right).IsFalse();

        public static bool operator <(DateTimeOffsetInterval lhs, DateTimeOffsetInterval rhs) => lhs.CompareTo(rhs) < 0;
        public static bool operator <=(DateTimeOffsetInterval lhs, DateTimeOffsetInterval rhs) => lhs.CompareTo(rhs) <= 0;

        public static bool operator >(DateTimeOffsetInterval lhs, DateTimeOffsetInterval rhs) => lhs.CompareTo(rhs) > 0;
        public static bool operator >=(DateTimeOffsetInterval lhs, DateTimeOffsetInterval rhs) => lhs.CompareTo(rhs) >= 0;

        #endregion

        #region Ctors

        /// <summary>
        /// The order check only runs when both bounds are given; an open side is never checked.
        /// </summary>
        public DateTimeOffsetInterval(DateTimeOffset? start = null, DateTimeOffset? end = null)
        {
            if (start.IsNotNull() && end.IsNotNull())
                global::System.Diagnostics.Xtensions.CheckIsLessThen<DateTimeOffset>(start, end, _ => $"interval end {end} must be greater then interval start {start}");

            Start = start;
            End = end;
        }

        #endregion

        #region Props

        public DateTimeOffset? Start { get; set; }
        public DateTimeOffset StartResolved => Start ?? DateTimeOffset.MinValue;

        public DateTimeOffset? End { get; }
        public DateTimeOffset EndResolved => End ?? DateTimeOffset.MaxValue;

        public bool HasStart => Start.HasValue;
        public bool HasEnd => End.HasValue;
        public bool IsInfinite => HasStart.IsFalse() && HasEnd.IsFalse();

        #endregion

        #region (static functions)

        /// <summary>
        /// Nullable.Compare ranks null below every value, so a missing start sorts as the earliest
        /// possible start.
        /// </summary>
        public static int CompareStart(DateTimeOffset? lhs, DateTimeOffset? rhs) => Nullable.Compare(lhs, rhs);
        /// <summary>
        /// Reverses the null rule for ends: null ranks above every value, so a missing end sorts as
        /// the latest possible end.
        /// </summary>
        public static int CompareEnd(DateTimeOffset? lhs, DateTimeOffset? rhs)
        {
            if        (lhs == null) return (rhs == null) ? 0 : +1;
            else if   (rhs == null) return -1;
            else    return lhs.Value.CompareTo(rhs.Value);
        }

        #endregion

        #region Functions

        /// <summary>
        /// Both bounds are inclusive: a value equal to Start or End is contained.
        /// </summary>
        public bool Contains(DateTimeOffset value) => (CompareStart(Start, value) <= 0
                                                    && CompareEnd(End, value) >= 0);

        public bool Contains(DateTimeOffsetInterval value) => (CompareStart(Start, value.Start) <= 0
                                                                 && CompareEnd(End, value.End) >= 0);

        /// <summary>
        /// Tries full containment in either direction first, then partial overlap. Example with
        /// this = 10..20 and value = 5..15: neither contains the other, value contains 10, so the
        /// result runs from 10 to 15. Intervals that do not overlap give null.
        /// </summary>
        public DateTimeOffsetInterval? Intersect(DateTimeOffsetInterval value)
        {
            DateTimeOffsetInterval result;

            if (Contains(value)) result = value;
            else if (value.Contains(this)) result = this;
            else if (value.Contains(Start ?? DateTimeOffset.MinValue)) result = new DateTimeOffsetInterval(Start, value.End);
            else if (value.Contains(End ?? DateTimeOffset.MaxValue)) result = new DateTimeOffsetInterval(value.Start, End);
            else return null;

            return result;
        }

        /// <summary>
        /// Takes the earlier start and the later end without checking for overlap, so 1..2 united
        /// with 5..6 gives 1..6, gap included.
        /// </summary>
        public DateTimeOffsetInterval Union(DateTimeOffsetInterval value) => new DateTimeOffsetInterval(
                                                                                CompareStart(Start, value.Start) <= 0 ? Start : value.Start,
                                                                                CompareEnd(End, value.End) >= 0 ? End : value.End);

        /// <summary>
        /// An open side gives a zero TimeSpan rather than an unbounded length.
        /// </summary>
        public TimeSpan Period => (HasStart && HasEnd) ? (End.Value - Start.Value) : default(TimeSpan);

        #endregion

        public void Deconstruct(out DateTimeOffset? start, out DateTimeOffset? end) { start = Start; end = End; }

        #region (static object members)

        /// <summary>
        /// Orders by start first, and by end only when starts are equal; this same ordering decides
        /// Equals and the comparison operators.
        /// </summary>
        public int CompareTo(DateTimeOffsetInterval other)
        {
            var compare = CompareStart(Start, other.Start);
            if (compare < 0) return -1;
            else if (compare == 0) return CompareEnd(End, other.End);
            else return +1;
        }
        public int CompareTo(object obj)
        {
            // Any object that is not this struct, null included, throws ArgumentException instead
            // of being ranked.
            if (obj is DateTimeOffsetInterval value) return CompareTo(value);
            else throw new ArgumentException($"cannot compare with object {obj?.GetType()}", "obj");
        }
        public override bool Equals(object obj) => obj is DateTimeOffsetInterval value ? Equals(value) : false;
        public bool Equals(DateTimeOffsetInterval other) => CompareTo(other) == 0;

        public override int GetHashCode() => (Start, End).GetHashCodeStable();

        #endregion

        #region ToString()

        /// <summary>
        /// An open bound writes nothing on its side of the slash, so an interval with no bounds
        /// prints as a lone slash.
        /// </summary>
        public override string ToString() => $"{Start?.ToISO8601String() ?? string.Empty}/{End?.ToISO8601String() ?? string.Empty}";

        public static DateTimeOffsetInterval Parse(string value)
        {
            var (first, second, _) = value.Split(new [] { '/' });
            var start = first;
            var end = second;

            // Input with no slash leaves the second part null and is rejected here.
            if (start == null || end == null) throw new InvalidOperationException($"unsupported DateTimeOffsetInterval value \"{value}\"");

            var start2 = default(DateTimeOffset?);
            // An empty or whitespace part stands for an open bound and stays null.
            if (start.IsNotNullOrWhitespace())
                start2 = ParseDateTimeOffset(start, "yyyy-MM-ddTHH:mm:ss.FFFzzz");

            var end2 = default(DateTimeOffset?);
            if (end.IsNotNullOrWhitespace())
                end2 = ParseDateTimeOffset(end, "yyyy-MM-ddTHH:mm:ss.FFFzzz");

            return new DateTimeOffsetInterval(start2, end2);
        }

        public static DateTimeOffset ParseDateTimeOffset(string value, string formatPattern)
        {
            // The culture-sensitive general parse is tried first; the exact invariant pattern is
            // only the fallback, and failing both throws InvalidOperationException.
            if (!DateTimeOffset.TryParse(value, out var result)
                && !DateTimeOffset.TryParseExact(value, formatPattern, CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
                throw new InvalidOperationException($"Cannot convert \"{value}\" to DateTimeOffset with \"{formatPattern}\"");

            return result;
        }
        #endregion
    }
}
