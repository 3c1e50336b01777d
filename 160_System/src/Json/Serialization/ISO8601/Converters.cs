/*
 * Fixed-pattern subclasses of ISO8601Converter that only supply a format string. They share the
 * base class's invariant-culture writing and its parsing rules.
 */
namespace System.Json.Serialization.ISO8601
{
    public class DateTimeConverter : ISO8601Converter { public DateTimeConverter() : base("yyyy-MM-ddTHH:mm:ss") { } }
    /// <summary>
    /// FFF writes up to three fraction digits and drops trailing zeros; a whole second drops the
    /// dot too, so .500 writes as .5.
    /// </summary>
    public class DateTimeWithMillisecondsConverter : ISO8601Converter { public DateTimeWithMillisecondsConverter() : base("yyyy-MM-ddTHH:mm:ss.FFF") { } }
    /// <summary>
    /// The ISO month-day form: 25 December writes as --12-25.
    /// </summary>
    public class MonthDayConverter : ISO8601Converter { public MonthDayConverter() : base("--MM-dd") { } }
    public class DateConverter : ISO8601Converter { public DateConverter() : base("yyyy-MM-dd") { } }
    public class TimeConverter : ISO8601Converter { public TimeConverter() : base("HH:mm:ss") { } }
    public class TimeWithMillisecondsConverter : ISO8601Converter { public TimeWithMillisecondsConverter() : base("HH:mm:ss.FFF") { } }
    /// <summary>
    /// zzz writes the offset as +hh:mm, for example +02:00.
    /// </summary>
    public class DateTimeOffsetConverter : ISO8601Converter { public DateTimeOffsetConverter() : base("yyyy-MM-ddTHH:mm:sszzz") { } }
    public class DateTimeOffsetWithMillisecondsConverter : ISO8601Converter { public DateTimeOffsetWithMillisecondsConverter() : base("yyyy-MM-ddTHH:mm:ss.FFFzzz") { } }
    public class DateTimeOffsetWithSecondsSevenSignificantDigitsConverter : ISO8601Converter { public DateTimeOffsetWithSecondsSevenSignificantDigitsConverter() : base("yyyy-MM-ddTHH:mm:ss.FFFFFFFzzz") { } }
}
