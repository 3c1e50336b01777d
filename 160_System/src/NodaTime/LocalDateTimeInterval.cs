using System;
using System.Linq;
using Newtonsoft.Json;
using NodaTime.Text;

namespace NodaTime
{
    /// <summary>
    /// Represents an interval between LocalDateTime defined by an optional start and end. If start is undefined, the interval starts at the minimum date and time
    /// that can be represented. If the end time is undefined, the interval ends at the maximum date and time that can be represented.Intervals include the start
    /// date and time, but not the end; the period therefore represents the range [start, end)
    /// </summary>
    [JsonConverter(typeof(LocalDateTimeIntervalJsonConverter))]
    public readonly struct LocalDateTimeInterval : IEquatable<LocalDateTimeInterval>, IComparable<LocalDateTimeInterval>, IComparable
    {
        /// <summary>
        /// A period representing an infinite time.  
        /// </summary>
        public static readonly LocalDateTimeInterval Infinite = new LocalDateTimeInterval();

        /// <summary>
        /// Converts from a <see cref="String"/> to a <see cref="LocalDateTimeInterval"/>
        /// </summary>
        /// <param name="value">The string representing the interval to convert.</param>
        /// <returns>The converted interval.</returns>
        public static implicit operator LocalDateTimeInterval(string value) => Parse(value);

        /// <summary>
        /// Each DateTime is converted on its own; a null item leaves that end of the interval open.
        /// </summary>
        public static implicit operator LocalDateTimeInterval((DateTime?, DateTime?) value) => new LocalDateTimeInterval(value.Item1?.ToNodaLocalDateTime(), value.Item2?.ToNodaLocalDateTime());

        /// <summary>
        /// The offset parts are converted to local date-times, so two values with different offsets
        /// can give an interval whose order differs from their instants.
        /// </summary>
        public static implicit operator LocalDateTimeInterval((DateTimeOffset?, DateTimeOffset?) value) => new LocalDateTimeInterval(value.Item1?.ToNodaLocalDateTime(), value.Item2?.ToNodaLocalDateTime());

        public static bool operator ==(LocalDateTimeInterval lhs, LocalDateTimeInterval rhs) => lhs.Equals(rhs);

        /// <summary>
        /// Inequality is defined through equality, so both follow CompareTo and treat two intervals
        /// as equal only when starts and ends both match.
        /// </summary>
        public static bool operator !=(LocalDateTimeInterval lhs, LocalDateTimeInterval rhs) => (lhs == rhs).IsFalse();

        /// <summary>
        /// Ordering is by start first and then by end; see CompareTo for how open ends sort.
        /// </summary>
        public static bool operator <(LocalDateTimeInterval lhs, LocalDateTimeInterval rhs) => lhs.CompareTo(rhs) < 0;

        public static bool operator <=(LocalDateTimeInterval lhs, LocalDateTimeInterval rhs) => lhs.CompareTo(rhs) <= 0;

        public static bool operator >(LocalDateTimeInterval lhs, LocalDateTimeInterval rhs) => lhs.CompareTo(rhs) > 0;

        public static bool operator >=(LocalDateTimeInterval lhs, LocalDateTimeInterval rhs) => lhs.CompareTo(rhs) >= 0;

        /// <summary>
        /// The same pattern is used by ToString and Parse, so text written by one is read back by
        /// the other.
        /// </summary>
        public static IPattern<LocalDateTime> Pattern => Patterns.LocalDateTimePattern;

        /// <summary>
        /// Constructs a date time interval from optional start and end values.
        /// </summary>
        /// <param name="start">Indicates the start; when <see cref="null"/> the interval is from the minimum possible value.</param>
        /// <param name="end">Indicates the end; when <see cref="null"/>, the interval is to the maximum possible value.</param>
        public LocalDateTimeInterval(LocalDateTime? start = null, LocalDateTime? end = null)
        {
            // The check runs only when both ends are set; an interval with one or both ends open
            // is always accepted.
            if (start.IsNotNull() && end.IsNotNull())
                start.CheckIsLessThen(end, _ => $"interval end {end} must be greater then interval start {start}");

            // Start and End keep the null for an open end; StartResolved and EndResolved give the
            // concrete bounds when one is needed.
            this.Start = start;
            this.End = end;
        }

        /// <summary>
        /// Gets the start date and time.
        /// </summary>
        public LocalDateTime? Start { get; }

        /// <summary>
        /// Gets a value indicating whether the interval has start defined.
        /// </summary>
        public bool HasStart => this.Start.HasValue;

        /// <summary>
        /// Gets the start value or if not defined, the <see cref="LocalDate.MinIsoValue"></see>
        /// </summary>
        public LocalDateTime StartResolved => this.Start ?? (LocalDate.MinIsoValue + LocalTime.MinValue);

        /// <summary>
        /// Gets the end date and time.
        /// </summary>
        public LocalDateTime? End { get; }

        /// <summary>
        /// Gets a value indicating whether the interval has end defined.
        /// </summary>
        public bool HasEnd => this.End.HasValue;

        /// <summary>
        /// Gets the end value or if not defined, the <see cref="LocalDate.MaxIsoValue"></see>
        /// </summary>
        public LocalDateTime EndResolved => this.End ?? (LocalDate.MaxIsoValue + LocalTime.MaxValue);

        /// <summary>
        /// Gets a value indicating whether the interval is infinite.
        /// </summary>
        public bool IsInfinite => this.HasStart.IsFalse() && this.HasEnd.IsFalse();

        /// <summary>
        /// Compares a period start time.
        /// </summary>
        /// <param name="lhs">The first date and time to compare.</param>
        /// <param name="rhs">The second date and time to compare.</param>
        /// <returns></returns>
        public static int CompareStart(LocalDateTime? lhs, LocalDateTime? rhs) => Nullable.Compare(lhs, rhs);

        /// <summary>
        /// Compares a period end time.
        /// </summary>
        /// <param name="lhs">The first date and time to compare.</param>
        /// <param name="rhs">The second date and time to compare.</param>
        /// <returns></returns>
        public static int CompareEnd(LocalDateTime? lhs, LocalDateTime? rhs)
        {
            // An open end sorts after every defined end, the reverse of Nullable.Compare, which
            // puts null first. For example, CompareEnd(10:00, null) is -1 and CompareEnd(null,
            // 10:00) is 1.
            if (lhs.HasValue)
            {
                // Both ends are set, so the ordinary LocalDateTime order applies.
                if (rhs.HasValue) return lhs.Value.CompareTo(rhs.Value);
                else return -1;
            }
            else if (rhs.HasValue) return 1;
            else return 0;
        }

        /// <summary>
        /// Returns a value indicating whether the value is inside or on the start/end bounds of the current interval.
        /// </summary>
        /// <param name="value">The value to test.</param>
        /// <returns><see langword="True"/> if the value is withing the interval; the bounds are inclusive.</returns>
        public bool Contains(LocalDateTime value) => CompareStart(this.Start, value) <= 0 && !(CompareEnd(this.End, value) < 0);

        /// <summary>
        /// Returns a value indicating whether the value is entirely inside or on the start/end bounds of the current interval.
        /// </summary>
        /// <param name="value">The value to test.</param>
        /// <returns><see langword="True"/> if the value is withing start/end of this interval; the bounds are inclusive.</returns>
        public bool Contains(LocalDateTimeInterval value) => CompareStart(this.Start, value.Start) <= 0 && !(CompareEnd(this.End, value.End) < 0);

        /// <summary>
        /// Returns the interval that represents the time span shared by two intervals or values.
        /// </summary>
        /// <param name="value">The value to intersect with.</param>
        /// <returns>An instance of <see cref="LocalDateTimeInterval"/> that is the intersection of the two, if any; otherwise <see langword="null"/>.</returns>
        public LocalDateTimeInterval? Intersect(LocalDateTimeInterval value)
        {
            // When one interval encloses the other, the inner one is the intersection, open ends
            // included.
            if (this.Contains(value)) return value;
            else if (value.Contains(this)) return this;
            else if (value.Contains(this.StartResolved) && this.StartResolved < value.EndResolved) return new LocalDateTimeInterval(this.Start, value.End);
            else if (value.Contains(this.EndResolved) && value.StartResolved < this.EndResolved) return new LocalDateTimeInterval(value.Start, this.End);
            else return null;
        }

        /// <summary>
        /// Returns the interval that represents the union of two intervals.
        /// </summary>
        /// <param name="value">The interval to union with.</param>
        /// <returns>An instance of <see cref="LocalDateTimeInterval"/> that is spans both periods and any other contiguous interval.</returns>
        public LocalDateTimeInterval Union(LocalDateTimeInterval value)
            => new LocalDateTimeInterval(CompareStart(this.Start, value.Start) <= 0 ? this.Start : value.Start, CompareEnd(this.End, value.End) >= 0 ? this.End : value.End);

        /// <summary>
        /// Gets the period, or difference between the <see cref="Start"/> and <see cref="End"/> date or times.
        /// </summary>
        public Period Period => this.HasStart && this.HasEnd ? this.End.Value - this.Start.Value : null;

        /// <summary>
        /// Gets the <see cref="Duration"/> between start and end or <see langword="null"/> when there was no start or end.
        /// </summary>
        /// <returns>The <see cref="Duration"/> or <see langword="null"/> when duration cannot be calculated.</returns>
        public Duration? Duration => this.HasStart && this.HasEnd ? NodaTime.Period.Between(this.Start.Value, this.End.Value, PeriodUnits.AllTimeUnits).ToDuration() : (NodaTime.Duration?)null;

        /// <summary>
        /// Deconstructs the tuple.
        /// </summary>
        /// <param name="start">The period start.</param>
        /// <param name="end">The period end.</param>
        public void Deconstruct(out LocalDateTime? start, out LocalDateTime? end)
        {
            // Open ends come out as null, not as the resolved minimum or maximum.
            start = this.Start;
            end = this.End;
        }

        /// <summary>
        /// Compares this period to another period.
        /// </summary>
        /// <param name="other">Another period to compare with.</param>
        /// <returns>The normal compare results.</returns>
        public int CompareTo(LocalDateTimeInterval other)
        {
            // CompareStart puts an open start before every defined one. For example, an interval
            // starting at 09:00 sorts after one with no start.
            var i = CompareStart(this.Start, other.Start);
            // The result is normalised to -1, 0 or 1 rather than passing the raw comparison
            // through.
            if (i < 0) return -1;
            // With equal starts, CompareEnd decides, so an open end sorts after any defined end.
            if (i == 0) return CompareEnd(this.End, other.End);
            return 1;
        }

        /// <summary>
        /// Compares this intervals to an object of the same type, <see cref="LocalDateTimeInterval"/>.
        /// </summary>
        /// <param name="obj">The <see cref="LocalDateTimeInterval"/> to compare to.</param>
        /// <returns>The results of the comparison.</returns>
        /// <exception cref="ArgumentException">If the <paramref name="obj"/> is not the expected type.</exception>
        public int CompareTo(object obj)
        {
            // Any other type, including null, raises ArgumentException instead of returning a
            // sign.
            if (obj is LocalDateTimeInterval period) return this.CompareTo(period);
            throw new ArgumentException($"cannot compare with object {obj?.GetType()}", nameof(obj));
        }

        /// <summary>
        /// Indicates whether this interval equals another object of the same type.
        /// </summary>
        /// <param name="obj">The other object to compare to.</param>
        /// <returns><see langword="true"/> when the objects are equal; otherwise false.</returns>
        public override bool Equals(object obj) => obj is LocalDateTimeInterval period ? this.Equals(period) : false;

        /// <summary>
        /// Indicates whether this interval equals another interval.
        /// </summary>
        /// <param name="other">The other interval to compare to.</param>
        /// <returns><see langword="true"/> when the objects are equal.</returns>
        public bool Equals(LocalDateTimeInterval other) => this.CompareTo(other) == 0;

        /// <summary>
        /// Returns an hashcode for this instance.
        /// </summary>
        /// <returns>A value that represents an hashcode.</returns>
        public override int GetHashCode() => (this.Start, this.End).GetHashCodeStable();

        /// <summary>
        /// An open end is written as an empty string, so the infinite interval prints as "/" and an
        /// interval with only a start ends in "/".
        /// </summary>
        public override string ToString() => (this.Start.HasValue ? Pattern.Format(this.Start.Value) : string.Empty) + "/" + (this.End.HasValue ? Pattern.Format(this.End.Value) : string.Empty);

        /// <summary>
        /// This form uses a caller-supplied pattern, so Parse, which always uses Pattern, may not
        /// read its output back.
        /// </summary>
        public string ToString(string pattern, IFormatProvider formatProvider) => (this.Start.HasValue ? this.Start.Value.ToString(pattern, formatProvider) : string.Empty) + "/" + (this.End.HasValue ? this.End.Value.ToString(pattern, formatProvider) : string.Empty);

        /// <summary>
        /// Parses the "start/end" form that ToString writes; an empty or whitespace side means that
        /// end is open.
        /// </summary>
        public static LocalDateTimeInterval Parse(string value)
        {
            // The text is split at the first '/', so neither side may contain a slash.
            var i = value.IndexOf('/');
            // Text with no '/' at all is rejected, even a single date-time.
            if (i < 0) throw new InvalidOperationException("unsupported value");
            var startValue = value.Substring(0, i);
            var endValue = value.Substring(i + 1, value.Length - i - 1);
            LocalDateTime? start = default, end = default;
            // Value on the parse result throws when the text does not match Pattern.
            if (startValue.IsNotNullOrWhitespace()) start = Pattern.Parse(startValue).Value;
            if (endValue.IsNotNullOrWhitespace()) end = Pattern.Parse(endValue).Value;
            // The constructor still requires start before end, so "b/a" with b later than a
            // throws.
            return new LocalDateTimeInterval(start, end);
        }
    }
}
