/*
 * Converts the driver's parsed records (users, cards, messages, timezones) into the values sent to
 * Rubezh. These include parameter dictionaries, millisecond timestamps, card codes packed with
 * facility codes, and schedules with per-day calendars. ToSchedule splits a timezone's intervals
 * into regular, holiday and shift sets. It merges their times through MergeIntervals, formats them
 * with GetTime, and builds yearly calendars that read holidays from the shared SprParser instance.
 * GetResultAsync lets a waiter on a TaskCompletionSource end by result, caller cancellation or
 * timeout.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using DRAREREX.Logic;
using DRAREREX.Misc;
using DRAREREX.Misc.Uuid;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using dralaria.brivirio.module.services;
using dralaria.driver.rubezh_strazh.api;
using System.Threading.Tasks;
using System.Threading;

namespace dralaria.driver.rubezh_strazh.module.run.Utils
{
    internal static class RubezhStrazhExt
    {
        /// <summary>
        /// The top bit of an interval's Day marks a holiday interval; the lower seven bits are
        /// weekday flags, Monday in bit 0 through Sunday in bit 6, matching the mapping in
        /// BuildCalendars.
        /// </summary>
        private const int HOLIDAY_MASK = 0b10000000;

        /// <summary>
        /// The name entry is added only when includeName is set, so callers can send these
        /// parameters without renaming the device.
        /// </summary>
        internal static Dictionary<string, object> GetParams(this RubezhDevice res, bool includeName)
        {
            var @params = new Dictionary<string, object>();
            @params["uuid"] = res.Uuid;
            @params["serial"] = res.Serial;
            @params["address"] = res.Address;
            @params["model"] = res.Model;
            if (includeName)
            {
                @params["name"] = res.Name;
            }

            return @params;
        }

        internal static Dictionary<string, object> GetParams(this RubezhAccessPoint res, bool includeName)
        {
            var @params = new Dictionary<string, object>();
            @params["uuid"] = res.Uuid;
            @params["ap_type"] = res.Type;
            @params["terra"] = res.Terra;
            @params["side_a_terra"] = res.SideATerra;
            @params["side_b_terra"] = res.SideBTerra;
            @params["privilege_level"] = res.Privilege;
            if (includeName)
            {
                @params["name"] = res.Name;
            }

            return @params;
        }

        /// <summary>
        /// This has an unspecified Kind, which ToLocalTime treats as UTC, so timestamps read by
        /// ToDateTime count milliseconds from the UTC epoch.
        /// </summary>
        internal static readonly DateTime BASE_DATE = new DateTime(1970, 1, 1, 0, 0, 0);

        internal static DateTime ToDateTime(this long timestamp)
        {
            var d = Convert.ToDouble(timestamp);
            return BASE_DATE.AddMilliseconds(d).ToLocalTime();
        }

        /// <summary>
        /// No time zone conversion happens here; the DateTime's clock value is measured from the
        /// epoch as it stands, rounded to whole milliseconds.
        /// </summary>
        internal static long ToTimestamp(this DateTime dateTime)
        {
            return Convert.ToInt64(dateTime.Subtract(BASE_DATE).TotalMilliseconds);
        }

        internal static long GetExpirationTimestamp(this User user)
        {
            // A user with no expiry gets one ten years from now.
            return (user.Expired ?? DateTime.Now.AddYears(10)).ToTimestamp();
        }

        internal static ICollection<string> GetExtPrivileges(this User user)
        {
            // Only parameters whose value is exactly "1" count. Remove cuts the first
            // prefix-length characters without checking them, so "rubezh_strazh_ext_foo" gives
            // "FOO". Results missing from StrazhSets.ExtPrivileges are dropped.
            return Const.EXT_PRIVILEGES_PRMS.Where(p => user.ExtendedParams.TryGetValue(p, out var v) && v == "1")
                .Select(p => p.Remove(0, "rubezh_strazh_ext_".Length).ToUpper())
                .Where(priv => StrazhSets.ExtPrivileges.Contains(priv))
                .ToList();
        }

        internal static string GetUuid(this IReadOnlyDictionary<string, string> map)
        {
            // Throws if the map has no "guid" key; "{ABC-1}" becomes "abc-1".
            return map["guid"].Trim('{', '}').ToLower();
        }

        internal static User? FindUserByUuid(this SprParser spr, string uuid)
        {
            // An empty or null uuid returns null before any user is examined.
            if (string.IsNullOrEmpty(uuid)) return null;
            // The comparison is case-sensitive, so uuid must already be lowercase without braces,
            // as GetUuid produces. Each user examined must have a "guid" entry or GetUuid throws.
            return spr.IntellectUsers.Values.FirstOrDefault(u => u.ExtendedParams.GetUuid() == uuid);
        }

        internal static string GetFullName(this User? user)
        {
            if (user == null)
            {
                throw new ArgumentNullException(nameof(user));
            }
            // Missing "surname" or "patronymic" keys throw; blank parts are skipped, so "Ivan",
            // "", "Petrov" gives "Ivan Petrov".
            return string.Join(" ", new[] { user.Name, user.ExtendedParams["surname"], user.ExtendedParams["patronymic"] }.Where(part => !string.IsNullOrWhiteSpace(part)));
        }

        internal static void Raise<T>(this EventHandler<T>? handler, object? sender, T args)
        {
            handler?.Invoke(sender, args);
        }

        internal static string? ToRubezhCode(this Card card)
        {
            // A code that is not an unsigned whole number yields null rather than an error.
            if (!ulong.TryParse(card.Code, out var code))
            {
                return null;
            }

            // A code that fits in 16 bits takes the facility in the bits above it: facility 12,
            // code 345 gives 12*65536+345 = 786777. Larger codes, or an unparsable facility, keep
            // the code alone.
            if (code <= ushort.MaxValue && ulong.TryParse(card.Facility, out var facility))
            {
                return ((facility << 16) | code).ToString();
            }

            return code.ToString();
        }

        internal static string? ToRubezhCode(this Msg msg)
        {
            // Same packing rule as the Card overload, using the message's "card" and
            // "facility_code" parameters.
            if (!ulong.TryParse(msg.GetParam("card"), out var code))
            {
                return null;
            }

            if (code <= ushort.MaxValue && ulong.TryParse(msg.GetParam("facility_code"), out var facility))
            {
                return ((facility << 16) | code).ToString();
            }

            return code.ToString();
        }

        internal static Schedule ToSchedule(this Timezone tz)
        {
            var s = new Schedule { Uuid = tz.ExtendedParams.GetUuid(), Name = tz.ExtendedParams["name"] };
            
            // Regular intervals need at least one weekday bit and no holiday bit; intervals that
            // end at or before they begin are dropped from every set.
            var regular = tz.Intervals.Where(i => (i.Day > 0) && ((i.Day & HOLIDAY_MASK) == 0) && i.BeginTime < i.EndTime);
            var holiday = tz.Intervals.Where(i => (i.Day & HOLIDAY_MASK) != 0 && i.BeginTime < i.EndTime);
            var shift = tz.ShiftworkIntervals.Where(i => i.BeginDateTime.TimeOfDay < i.EndDateTime.TimeOfDay && i.Period > 0);

            // ORs the weekday bits of all regular intervals, so a Monday interval (1) and a
            // Wednesday interval (4) give 5.
            var workingDaysMask = regular.Select(i => i.Day).Aggregate(0, (v, d) => v | d);

            // Shift intervals add their times to the ordinary working-day list, while holiday
            // intervals form the separate short-day list.
            IEnumerable<(TimeSpan start, TimeSpan end)> workingDayIntervals = MergeIntervals(regular.Select(i => (i.BeginTime.TimeOfDay, i.EndTime.TimeOfDay)).Concat(shift.Select(i => (i.BeginDateTime.TimeOfDay, i.EndDateTime.TimeOfDay))));
            IEnumerable<(TimeSpan start, TimeSpan end)> shortDayIntervals = MergeIntervals(holiday.Select(i => (i.BeginTime.TimeOfDay, i.EndTime.TimeOfDay)));
            foreach (var calYear in BuildCalendars())
            {
                s.Calendars.Add(calYear);
            }

            foreach (var (start, end) in workingDayIntervals)
            {
                s.AccessIntervals.WorkingDay.Add(new AccessInterval { From = start.GetTime(), To = end.GetTime() });
            }

            foreach (var (start, end) in shortDayIntervals)
            {
                s.AccessIntervals.ShortDay.Add(new AccessInterval { From = start.GetTime(), To = end.GetTime() });
            }

            return s;
            IEnumerable<RubezhCalendar> BuildCalendars()
            {
                var current = DateTime.Now;
                // Builds the current year and the next two.
                for (var currentYear = current.Year; currentYear < current.Year + 3; currentYear++)
                {
                    var calYear = new RubezhCalendar { Year = currentYear };
                    var jan1 = new DateTime(currentYear, 1, 1);
                    var totalDays = jan1.AddYears(1).Subtract(jan1).TotalDays;
                    for (var day = 0; day < totalDays; ++day)
                    {
                        var date = jan1.AddDays(day);
                        // DayOfWeek counts Sunday as 0, so this shifts to Monday-first bits:
                        // Monday gives 1, Sunday gives 1<<6.
                        var curwd = 1 << ((int)date.DayOfWeek == 0 ? 6 : ((int)date.DayOfWeek - 1));
                        // DayOfYear is 1-based while day is 0-based, hence the -1.
                        var isHoliday = SprParser.Get().IntellectHolidays.Any(h => h.Year == currentYear && h.DayOfYear - 1 == day);
                        // A shift falls on its start date and every Period days after it: Period 3
                        // from 1 January marks the 1st, 4th, 7th and so on.
                        var isShift = shift.Any(i => date >= i.StartDate.Date && (date-i.StartDate.Date).TotalDays % i.Period == 0);
                        // "0" is a day off, "1" a working day and "2" a holiday; a holiday
                        // overrides a working weekday or shift.
                        var dayType = "0";
                        if (isHoliday)
                        {
                            dayType = "2";
                        }
                        else if ((workingDaysMask & curwd) == curwd || isShift)
                        {
                            dayType = "1";
                        }

                        // Keys are day.month without padding, such as "5.3" for 5 March.
                        calYear.Days.Add($"{date.Day}.{date.Month}", dayType);
                    }

                    yield return calYear;
                }
            }
        }

        internal static string GetTime(this TimeSpan timeSpan)
        {
            string time;
            // 1439 minutes is 23:59, so anything from 23:59 up is written as end of day; between
            // the bounds, seconds are truncated.
            if (timeSpan >= TimeSpan.FromMinutes(1439))
            {
                time = "24:00";
            }
            else if (timeSpan <= TimeSpan.FromMinutes(0))
            {
                time = "00:00";
            }
            else
            {
                time = $"{timeSpan.Hours:D2}:{timeSpan.Minutes:D2}";
            }

            return time;
        }

        internal static async ValueTask<T> GetResultAsync<T>(this TaskCompletionSource<T> completion, TimeSpan timeout, CancellationToken token)
        {
            // The linked source fires either when the caller's token cancels or when the timeout
            // elapses. The callback checks the caller's token to tell the two cases apart.
            using var cts = CancellationTokenSource.CreateLinkedTokenSource(token);
            using var reg = cts.Token.Register(() =>
            {
                if (token.IsCancellationRequested)
                {
                    // TrySet calls leave a result that was already set untouched, so a late
                    // timeout cannot override it.
                    completion.TrySetCanceled(token);
                    return;
                }

                completion.TrySetException(new TimeoutException());
            });

            cts.CancelAfter(timeout);
            return await completion.Task;
        }

        internal static IEnumerable<(TimeSpan start, TimeSpan end)> MergeIntervals(IEnumerable<(TimeSpan start, TimeSpan end)> all)
        {
            (TimeSpan start, TimeSpan end) current = default;
            foreach (var interval in all.OrderBy(i => i.start))
            {
                // The default tuple (0,0) serves as the marker for no open interval, so an input
                // of exactly 00:00–00:00 is handled like that marker.
                if (current.start == default && current.end == default)
                {
                    current = interval;
                    continue;
                }

                // Overlapping or touching intervals merge: (8–12), (11–14), (15–16) give (8–14)
                // and (15–16).
                if (current.end >= interval.start)
                {
                    if (interval.end > current.end)
                    {
                        current.end = interval.end;
                    }
                }
                else
                {
                    yield return current;
                    current = interval;
                }
            }

            // Empty input yields nothing.
            if (current.start == default && current.end == default)
            {
                yield break;
            }

            yield return current;
        }
    }
}
