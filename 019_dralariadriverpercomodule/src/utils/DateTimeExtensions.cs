/*
 * Produces a GMT offset label with its sign reversed, either from a timezone record or from a
 * `DateTimeOffset`.
 */
using dralaria.driver.perco.module.services.transports.models.v3.access;
using System;

namespace dralaria.driver.perco.module.utils
{
    public static class DateTimeExtensions
    {
        public static string RevertedGmt(this GmtTimezone timeZone)
            => revertGmt(timeZone.Gmt);

        public static string RevertedGmt(this DateTimeOffset dateTimeOffset)
            => revertGmt($"GMT{dateTimeOffset.ToString("%z")}");

        /// <summary>
        /// "GMT+3" becomes "GMT-3" and the reverse; a label with no sign gets "+0" appended. The
        /// '-' test runs first.
        /// </summary>
        private static string revertGmt(string gmt)
            => gmt switch
            {
                _ when gmt.Contains('-') => gmt.Replace('-', '+'),
                _ when gmt.Contains('+') => gmt.Replace('+', '-'),
                _ => gmt + "+0"
            };

    }
}
