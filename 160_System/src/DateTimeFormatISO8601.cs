/*
 * Constant .NET custom format strings for ISO 8601 text: date, time, date-time, date-time with
 * offset, and month-day. They serve both ToString and ParseExact.
 */
namespace System
{
    public static class DateTimeFormatISO8601
    {
        public static class Date
        {
            public const string Pattern = "yyyy-MM-dd";
        }

        public static class DateTime
        {
            /// <summary>
            /// In .NET custom formats ':' is the culture's time separator, so the output has
            /// literal colons only under a culture such as the invariant one; HH is the 24-hour
            /// clock.
            /// </summary>
            public const string Pattern = "yyyy-MM-ddTHH:mm:ss";
            /// <summary>
            /// F specifiers drop trailing zeros, so 250 ms formats as .25 rather than .250.
            /// </summary>
            public const string PatternWithMilliseconds = "yyyy-MM-ddTHH:mm:ss.FFF";
            public const string PatternWithSecondsSevenSignificantDigits = "yyyy-MM-ddTHH:mm:ss.FFFFFFF";
        }

        public static class DateTimeOffset
        {
            /// <summary>
            /// zzz writes the UTC offset as a sign, hours and minutes, for example +02:00.
            /// </summary>
            public const string Pattern = "yyyy-MM-ddTHH:mm:sszzz";
            public const string PatternWithMilliseconds = "yyyy-MM-ddTHH:mm:ss.FFFzzz";
            public const string PatternWithSecondsSevenSignificantDigits = "yyyy-MM-ddTHH:mm:ss.FFFFFFFzzz";
            /// <summary>
            /// The names below spell out each precision and repeat some constants above;
            /// DateHHmmssFFFFFFFzzz equals PatternWithSecondsSevenSignificantDigits. The entries
            /// without zzz write no offset.
            /// </summary>
            public const string DateHHmmssFFFFFFFzzz = "yyyy-MM-ddTHH:mm:ss.FFFFFFFzzz";
            public const string DateHHmmssFFFzzz = "yyyy-MM-ddTHH:mm:ss.FFFzzz";
            public const string DateHHmmsszzz = "yyyy-MM-ddTHH:mm:sszzz";
            public const string DateHHmmzzz = "yyyy-MM-ddTHH:mmzzz";
            public const string DateHHzzz = "yyyy-MM-ddTHHzzz";
            public const string Datezzz = "yyyy-MM-ddzzz";
            public const string DateHHmmssFFFFFFF = "yyyy-MM-ddTHH:mm:ss.FFFFFFF";
            public const string DateHHmmssFFF = "yyyy-MM-ddTHH:mm:ss.FFF";
            public const string DateHHmmss = "yyyy-MM-ddTHH:mm:ss";
            public const string DateHHmm = "yyyy-MM-ddTHH:mm";
            public const string DateHH = "yyyy-MM-ddTHH";
            public const string Date = "yyyy-MM-dd";
        }

        public static class MonthDay
        {
            /// <summary>
            /// Two leading hyphens stand in for the omitted year, so 15 March formats as --03-15.
            /// </summary>
            public const string Pattern = "--MM-dd";
        }

        public static class Time
        {
            public const string Pattern = "HH:mm:ss";
            public const string PatternWithMilliseconds = "HH:mm:ss.FFF";
        }
    }
}
