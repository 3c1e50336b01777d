using System;
using System.Linq;
using Newtonsoft.Json;
using NodaTime.Text;

namespace NodaTime
{
    /// <summary>
    /// Represents an interval between LocalTime defined by an optional start and end. If start is undefined, the interval starts at the minimum time
    /// that can be represented. If the end time is undefined, the interval ends at the maximum time that can be represented.Intervals include the start
    /// time, but not the end; the period therefore represents the range [start, end)
    /// </summary>
    [JsonConverter(typeof(LocalTimeIntervalJsonConverter))]
    public readonly struct LocalTimeInterval : IEquatable<LocalTimeInterval>, IComparable<LocalTimeInterval>, IComparable
    {
        /// <summary>
        /// A period representing an infinite time.  
        /// </summary>
        public static readonly LocalTimeInterval Infinite = new LocalTimeInterval();

        /// <summary>
        /// Converts from a <see cref="String"/> to a <see cref="LocalTimeInterval"/>
        /// </summary>
        /// <param name="value">The string representing the interval to convert.</param>
        /// <returns>The converted interval.</returns>
        public static implicit operator LocalTimeInterval(string value) => Parse(value);

        /// <summary>
        /// Only the time of day is kept from each DateTime and the date is dropped.
        /// </summary>
        public static implicit operator LocalTimeInterval((DateTime?, DateTime?) value) => new LocalTimeInterval(value.Item1?.ToNodaLocalTime(), value.Item2?.ToNodaLocalTime());

        /// <summary>
        /// Only the local time of day is kept from each offset value.
        /// </summary>
        public static implicit operator LocalTimeInterval((DateTimeOffset?, DateTimeOffset?) value) => new LocalTimeInterval(value.Item1?.ToNodaLocalTime(), value.Item2?.ToNodaLocalTime());

        /// <summary>
        /// Each TimeSpan is taken as a time of day.
        /// </summary>
        public static implicit operator LocalTimeInterval((TimeSpan?, TimeSpan?) value) => new LocalTimeInterval(value.Item1?.ToNodaLocalTime(), value.Item2?.ToNodaLocalTime());

        public static bool operator ==(LocalTimeInterval lhs, LocalTimeInterval rhs) => lhs.Equals(rhs);

        /// <summary>
        /// Inequality is the negation of equality, so both rest on CompareTo.
        /// </summary>
        public static bool operator !=(LocalTimeInterval lhs, LocalTimeInterval rhs) => (lhs == rhs).IsFalse();

        public static bool operator <(LocalTimeInterval lhs, LocalTimeInterval rhs) => lhs.CompareTo(rhs) < 0;

        public static bool operator <=(LocalTimeInterval lhs, LocalTimeInterval rhs) => lhs.CompareTo(rhs) <= 0;

        public static bool operator >(LocalTimeInterval lhs, LocalTimeInterval rhs) => lhs.CompareTo(rhs) > 0;

        public static bool operator >=(LocalTimeInterval lhs, LocalTimeInterval rhs) => lhs.CompareTo(rhs) >= 0;

        /// <summary>
        /// ToString and Parse share this pattern, so text written by one is read back by the other.
        /// </summary>
        public static IPattern<LocalTime> Pattern => Patterns.LocalTimePattern;

        /// <summary>
        /// Constructs a date time interval from optional start and end values.
        /// </summary>
        /// <param name="start">Indicates the start; when <see cref="null"/> the interval is from the minimum possible value.</param>
        /// <param name="end">Indicates the end; when <see cref="null"/>, the interval is to the maximum possible value.</param>
        public LocalTimeInterval(LocalTime? start = default, LocalTime? end = default)
        {
            // The check runs only when both ends are set; an interval with an open end is always
            // accepted.
            if (start.IsNotNull() && end.IsNotNull())
                start.CheckIsLessThen(end, _ => $"interval end {end} must be greater then interval start {start}");

            // Start and End keep null for an open end; StartResolved and EndResolved give the
            // bounds of the day.
            this.Start = start;
            this.End = end;
        }

        /// <summary>
        /// Gets the start time.
        /// </summary>
        public LocalTime? Start { get; }

        /// <summary>
        /// Gets a value indicating whether the interval has start defined.
        /// </summary>
        public bool HasStart => this.Start.HasValue;

        /// <summary>
        /// Gets the start value or if not defined, the <see cref="LocalTime.MinValue"></see>
        /// </summary>
        public LocalTime StartResolved => this.Start ?? LocalTime.MinValue;

        /// <summary>
        /// Gets the end time.
        /// </summary>
        public LocalTime? End { get; }

        /// <summary>
        /// Gets a value indicating whether the interval has end defined.
        /// </summary>
        public bool HasEnd => this.End.HasValue;

        /// <summary>
        /// Gets the end value or if not defined, the <see cref="LocalTime.MaxValue"></see>
        /// </summary>
        public LocalTime EndResolved => this.End ?? LocalTime.MaxValue;

        /// <summary>
        /// Compares a period start time.
        /// </summary>
        /// <param name="lhs">The first time to compare.</param>
        /// <param name="rhs">The second time to compare.</param>
        /// <returns></returns>
        public static int CompareStart(LocalTime? lhs, LocalTime? rhs) => Nullable.Compare(lhs, rhs);

        /// <summary>
        /// Compares a period end time.
        /// </summary>
        /// <param name="lhs">The first time to compare.</param>
        /// <param name="rhs">The second time to compare.</param>
        /// <returns></returns>
        public static int CompareEnd(LocalTime? lhs, LocalTime? rhs)
        {
            // An open end sorts after every defined end, the reverse of Nullable.Compare, which
            // puts null first.
            if (lhs.HasValue)
            {
                // Both ends are set, so the ordinary LocalTime order applies.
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
        public bool Contains(LocalTime value) => CompareStart(this.Start, value) <= 0 && !(CompareEnd(this.End, value) < 0);

        /// <summary>
        /// Returns a value indicating whether the value is entirely inside or on the start/end bounds of the current interval.
        /// </summary>
        /// <param name="value">The value to test.</param>
        /// <returns><see langword="True"/> if the value is withing start/end of this interval; the bounds are inclusive.</returns>
        public bool Contains(LocalTimeInterval value) => CompareStart(this.Start, value.Start) <= 0 && !(CompareEnd(this.End, value.End) < 0);

        /// <summary>
        /// Returns the interval that represents the time span shared by two intervals or values.
        /// </summary>
        /// <param name="value">The value to intersect with.</param>
        /// <returns>An instance of <see cref="LocalTimeInterval"/> that is the intersection of the two, if any; otherwise <see langword="null"/>.</returns>
        public LocalTimeInterval? Intersect(LocalTimeInterval value)
        {
            // When one interval encloses the other, the inner one is the intersection.
            if (this.Contains(value)) return value;
            else if (value.Contains(this)) return this;
            else if (value.Contains(this.Start ?? LocalTime.MinValue) && CompareEnd(value.End, this.Start ?? LocalTime.MinValue) > 0) return new LocalTimeInterval(this.Start, value.End);
            else if (value.Contains(this.End ?? LocalTime.MaxValue) && Nullable.Compare(value.Start, this.End ?? LocalTime.MaxValue) < 0) return new LocalTimeInterval(value.Start, this.End);
            else return null;
        }

        /// <summary>
        /// Returns the interval that represents the union of two intervals.
        /// </summary>
        /// <param name="value">The interval to union with.</param>
        /// <returns>An instance of <see cref="LocalTimeInterval"/> that is spans both periods and any other contiguous interval.</returns>
        public LocalTimeInterval Union(LocalTimeInterval value)
            => new LocalTimeInterval(Nullable.Compare(this.Start, value.Start) <= 0 ? this.Start : value.Start, CompareEnd(this.End, value.End) >= 0 ? this.End : value.End);

        /// <summary>
        /// Gets the period, or difference between the <see cref="Start"/> and <see cref="End"/> date or times.
        /// </summary>
        public Period Period => (this.End ?? LocalTime.MaxValue) - (this.Start ?? LocalTime.MinValue);

        /// <summary>
        /// Converts the <see cref="Period"/> to a <see cref="Duration"/> or <see langword="null"/> when there was no start or end.
        /// </summary>
        /// <returns>The <see cref="Duration"/> or <see langword="null"/> when duration cannot be calculated.</returns>
        public Duration? Duration => this.Period?.ToDuration();

        /// <summary>
        /// Deconstructs the tuple.
        /// </summary>
        /// <param name="start">The period start.</param>
        /// <param name="end">The period end.</param>
        public void Deconstruct(out LocalTime? start, out LocalTime? end)
        {
            // Open ends come out as null, not as the resolved bounds of the day.
            start = this.Start;
            end = this.End;
        }

        /// <summary>
        /// Compares this period to another period.
        /// </summary>
        /// <param name="other">Another period to compare with.</param>
        /// <returns>The normal compare results.</returns>
        public int CompareTo(LocalTimeInterval other)
        {
            // An open start sorts before any defined start.
            var i = Nullable.Compare(this.Start, other.Start);
            if (i < 0) return -1;
            // This compares ends with Nullable.Compare, not CompareEnd, so an open end sorts
            // before a defined one here, the opposite of the date-time interval.
            if (i == 0) return Nullable.Compare(this.End, other.End);
            return 1;
        }

        /// <summary>
        /// Compares this intervals to an object of the same type, <see cref="LocalTimeInterval"/>.
        /// </summary>
        /// <param name="obj">The <see cref="LocalTimeInterval"/> to compare to.</param>
        /// <returns>The results of the comparison.</returns>
        /// <exception cref="ArgumentException">If the <paramref name="obj"/> is not the expected type.</exception>
        public int CompareTo(object obj)
        {
            // Any other type, including null, raises ArgumentException.
            if (obj is LocalTimeInterval period) return this.CompareTo(period);
            throw new ArgumentException($"cannot compare with object of type {obj?.GetType()}", nameof(obj));
        }

        /// <summary>
        /// Indicates whether this interval equals another object of the same type.
        /// </summary>
        /// <param name="obj">The other object to compare to.</param>
        /// <returns><see langword="true"/> when the objects are equal; otherwise false.</returns>
        public override bool Equals(object obj) => obj is LocalTimeInterval period ? this.Equals(period) : false;

        /// <summary>
        /// Indicates whether this interval equals another interval.
        /// </summary>
        /// <param name="other">The other interval to compare to.</param>
        /// <returns><see langword="true"/> when the objects are equal.</returns>
        public bool Equals(LocalTimeInterval other) => this.CompareTo(other) == 0;

        /// <summary>
        /// Returns an hashcode for this instance.
        /// </summary>
        /// <returns>A value that represents an hashcode.</returns>
        public override int GetHashCode() => (this.Start, this.End).GetHashCodeStable();

        /// <summary>
        /// An open end is written as an empty string, so the infinite interval prints as "/".
        /// </summary>
        public override string ToString() => (this.Start.HasValue ? Pattern.Format(this.Start.Value) : string.Empty) + "/" + (this.End.HasValue ? Pattern.Format(this.End.Value) : string.Empty);

        /// <summary>
        /// Parses the "start/end" form that ToString writes; an empty or whitespace side means that
        /// end is open.
        /// </summary>
        public static LocalTimeInterval Parse(string value)
        {
            // The text is split at the first '/'.
            var i = value.IndexOf('/');
            // Text with no '/' is rejected, even a single time.
            if (i < 0) throw new InvalidOperationException("unsupported value");
            var startValue = value.Substring(0, i);
            var endValue = value.Substring(i + 1, value.Length - i - 1);
            LocalTime? start = default, end = default;
            // Value on the parse result throws when the text does not match Pattern.
            if (startValue.IsNotNullOrWhitespace()) start = Pattern.Parse(startValue).Value;
            if (endValue.IsNotNullOrWhitespace()) end = Pattern.Parse(endValue).Value;
            // The constructor still requires start before end, so a reversed pair throws.
            return new LocalTimeInterval(start, end);
        }
    }
}
