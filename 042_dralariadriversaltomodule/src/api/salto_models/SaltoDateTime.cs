/*
 * Wraps a DateTime and converts it to and from invariant-culture text shaped like
 * yyyy-MM-ddTHH:mm:ss, with separate date-only and time-only forms. Parsing splits on the first
 * "T". The date part must match year-month-day exactly, while the time part is read leniently
 * field by field and added as hours, minutes and seconds. The string constructor goes through
 * ParseDateTime, so a malformed date part throws FormatException from ParseExact.
 */
using System;
using System.Globalization;

namespace dralaria.driver.salto.module.api.salto_models
{
    public class SaltoDateTime
    {
        const string TIME_FORMAT = "HH:mm:ss";      // 00:00:00 ~ 23:59:59
        const string DATE_FORMAT = "yyyy-MM-dd";    // 0000-00-00 ~ 9999-12-31

        public DateTime DateTime
        {
            get { return _dt; }
            set { _dt = value; }
        }

        DateTime _dt;

        public SaltoDateTime(DateTime dateTime)
        {
            _dt = dateTime;
        }

        /// <summary>
        /// The default value is DateTime.MinValue, printed as 0001-01-01T00:00:00.
        /// </summary>
        public SaltoDateTime()
            : this(new DateTime())
        {
        }
        public SaltoDateTime(string dateTime)
            : this(ParseDateTime(dateTime).DateTime)
        {
        }

        public override string ToString()
        {
            string strFormat = string.Format("{0}T{1}", DATE_FORMAT, TIME_FORMAT);
            return _dt.ToString(strFormat, CultureInfo.InvariantCulture);
        }

        public string ToStrDate()
        {
            return _dt.ToString(DATE_FORMAT, CultureInfo.InvariantCulture);
        }

        public string ToStrTime()
        {
            return _dt.ToString(TIME_FORMAT, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Empty pieces from doubled colons are dropped, unparsable pieces count as 0, and only the
        /// first three pieces are used, so "7:5" gives 07:05:00. Values add up rather than being
        /// range-checked: "25:00" rolls over to 0001-01-02 01:00. A negative value that moves
        /// before DateTime.MinValue throws ArgumentOutOfRangeException.
        /// </summary>
        static DateTime getTimeFromString(string strTime)
        {
            int i = 0;
            string[] arr = strTime.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            DateTime dt = new DateTime();

            if (arr.Length >= 1)
            {
                int.TryParse(arr[0], out i);
                dt = dt.AddHours(i);
            }

            if (arr.Length >= 2)
            {
                i = 0;
                int.TryParse(arr[1], out i);
                dt = dt.AddMinutes(i);
            }

            if (arr.Length >= 3)
            {
                i = 0;
                int.TryParse(arr[2], out i);
                dt = dt.AddSeconds(i);
            }

            return dt;
        }

        public static SaltoDateTime ParseTime(string strTime)
        {
            return new SaltoDateTime(getTimeFromString(strTime));
        }

        public static SaltoDateTime ParseDateTime(string strDateTime)
        {
            DateTime dt, tm;
            tm = new DateTime();
            // Only the first "T" splits the text: "2024-03-05T08:30" yields the date "2024-03-05"
            // and the time "08:30".
            int idx = strDateTime.IndexOf("T");  // check if has timestamp
            if (idx >= 0)
            {
                tm = getTimeFromString(strDateTime.Substring(idx + 1));
                // The single-letter month and day patterns take one or two digits, so "2024-3-5"
                // parses. The invariant culture keeps the Gregorian calendar.
                dt = DateTime.ParseExact(strDateTime.Substring(0, idx), "yyyy-%M-%d", CultureInfo.InvariantCulture);
                // Only tm's time of day is copied, so a rolled-over time loses its extra day.
                // "25:00" makes tm 0001-01-02 01:00, and just 1 hour is added to the date.
                dt = dt.AddHours(tm.Hour);
                dt = dt.AddMinutes(tm.Minute);
                dt = dt.AddSeconds(tm.Second);
            }
            else
            {
                // Without a "T" the result is midnight, and text with a space before the time
                // fails ParseExact.
                dt = DateTime.ParseExact(strDateTime, "yyyy-%M-%d", CultureInfo.InvariantCulture);
            }

            return new SaltoDateTime(dt);
        }
    }
}
