/*
 * Represents a month and day without a year, ordered by month and then by day, and written as
 * zero-padded "MM-DD" text. Implicit conversions to and from strings and DateTime go through
 * Parse, ToString and the constructors, so a malformed string throws wherever it is converted.
 */
using Newtonsoft.Json;
using System.Json.Serialization;
using System.Linq;

namespace System
{
    [JsonConverter(typeof(MonthDayJsonConverter))]
    public struct MonthDay : IEquatable<MonthDay>, IComparable<MonthDay>
    {
        public const char Separator = '-';
        //string is to be "MM-DD"

        public static implicit operator MonthDay(string value) => Parse(value);
        public static implicit operator string(MonthDay value) => value.ToString();

        //Convert from DateTime to MonthDay rounds down to midnight on day and drops year 
        public static implicit operator MonthDay(DateTime value) => new MonthDay(value);
        /// <summary>
        /// The year comes from the current local date at the moment of conversion.
        /// </summary>
        public static implicit operator DateTime(MonthDay value) => new DateTime(DateTime.Now.Year, value.Month, value.Day);

        public static bool operator >(MonthDay lhs, MonthDay rhs) => lhs.CompareTo(rhs) > 0;
        public static bool operator <(MonthDay lhs, MonthDay rhs) => lhs.CompareTo(rhs) < 0;
        public static bool operator >=(MonthDay lhs, MonthDay rhs) => lhs.CompareTo(rhs) >= 0;
        public static bool operator <=(MonthDay lhs, MonthDay rhs) => lhs.CompareTo(rhs) <= 0;

        public MonthDay(int month, int day)
        {
            // Month and day are each checked only against their own range, with day bounded by 31
            // whatever the month.
            if (month > 12 || month < 1) throw new ArgumentOutOfRangeException(nameof(month));
            if (day > 31 || day < 1) throw new ArgumentOutOfRangeException(nameof(day));
            Month = month;
            Day = day;
        }
        public MonthDay(DateTime date)
        {
            Month = date.Month;
            Day = date.Day;
        }

        public int Month { get; }
        public int Day { get; }

        public static MonthDay Parse(string value)
        {
            if (value.IsNullOrWhitespace()) throw new ArgumentNullException(nameof(value));

            // Splits on '-' and maps each part to an int or null, so "03-15" gives 3 and 15, while
            // "03-xx" leaves day null and throws below.
            var (month, day, _) = value.Split(new[] { Separator }).Select(x => int.TryParse(x, out int result) ? result : (int?)null);
            if (month.IsNull() || day.IsNull()) throw new InvalidOperationException();

            return new MonthDay(month.Value, day.Value);
        }

        public void Deconstruct(out int month, out int day)
        {
            month = Month;
            day = Day;
        }

        /// <summary>
        /// Pads both parts to two digits, so new MonthDay(3, 5) prints "03-05".
        /// </summary>
        public override string ToString() => $"{Month:00}{Separator}{Day:00}";

        public override bool Equals(object other) => other is MonthDay md && Equals(md);
        public bool Equals(MonthDay other) => Month == other.Month && Day == other.Day;
        public static bool operator ==(MonthDay lhs, MonthDay rhs) => lhs.Equals(rhs);
        public static bool operator !=(MonthDay lhs, MonthDay rhs) => lhs.Equals(rhs).IsFalse();
        public override int GetHashCode() => (Month, Day).GetHashCodeStable();
        /// <summary>
        /// Month decides first, so 02-28 sorts before 03-01.
        /// </summary>
        public int CompareTo(MonthDay other)
        {
            if (Month > other.Month) return 1;
            if (Month < other.Month) return -1;
            if (Day > other.Day) return 1;
            if (Day < other.Day) return -1;
            return 0;
        }
    }
}
