/*
 * Schedule and AccessProfile models, plus a factory that builds two built-in schedules in memory.
 * A Schedule pairs working-day and holiday access intervals with yearly calendars that mark each
 * date; an AccessProfile assigns a schedule uuid to each listed access point.
 */
using System;
using Microsoft.Extensions.Localization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace dralaria.driver.rubezh_strazh_driver.module.models;

public class Schedule : IIdentifiable
{
    /// <summary>
    /// Accepts the empty uuid and one fixed uuid only; any other value throws ArgumentException
    /// before any calendar is built. Without a localizer, the fallback names are used.
    /// </summary>
    internal static Schedule CreatePredefined(string uuid, IStringLocalizer? localizer = null) {
        var ret = new Schedule();
        ret.Uuid = uuid;
        switch (uuid)
        {
            case "":
                ret.Name = localizer?["NameScheduleAlways"] ?? "24/7";
                // The always schedule spans 00:00 to 24:00 on both working days and holidays.
                ret.AccessIntervals.WorkingDay.Add(new AccessInterval
                {
                    From = "00:00",
                    To = "24:00",
                });
                ret.AccessIntervals.Holiday.Add(new AccessInterval
                {
                    From = "00:00",
                    To = "24:00",
                });
                break;
            case "32464fb7-5429-41c0-97b9-dcbd19ab097b":
                ret.Name = localizer?["NameScheduleNever"] ?? "Never";
                // The never schedule gets one zero-length working-day interval and no holiday
                // interval.
                ret.AccessIntervals.WorkingDay.Add(new AccessInterval
                {
                    From = "00:00",
                    To = "00:00",
                });
                break;
            default:
                throw new ArgumentException("wrong predefined value " + uuid, nameof(uuid));
        }
        var now = DateTime.UtcNow;
        // Three calendars: the current UTC year and the two that follow it.
        for (int i = now.Year; i < now.Year + 3; i++)
        {
            
            var calendar = new RubezhCalendar()
            {
                Year = i
            };
            DateTime start = new DateTime(i, 1, 1); // Начало указанного года
            DateTime end = new DateTime(i + 1, 1, 1); // Начало следующего года
            // This is 365 for an ordinary year or 366 for a leap year, so the loop below reaches
            // 31 December.
            double daysBetween = (end - start).TotalDays; // Разница в днях

            for (int j = 0; j < daysBetween; j++)
            {
                var date = start.AddDays(j);
                bool isWeekDay = date.DayOfWeek >= DayOfWeek.Monday && date.DayOfWeek <= DayOfWeek.Friday;
                // Keys are day.month without zero padding, such as "5.3" for 5 March. The value is
                // "1" for Monday to Friday and "0" otherwise, since DayOfWeek runs from Sunday=0
                // to Saturday=6.
                calendar.Days.Add($"{date.Day}.{date.Month}", isWeekDay ? "1" : "0");
            }
            ret.Calendars.Add(calendar);
        }
        return ret;
    }

    [JsonProperty("uuid", Required = Required.Always)]
    public string Uuid { get; set; } = string.Empty;
    [JsonProperty("name", Required = Required.Always)]
    public string Name { get; set; } = string.Empty;
    [JsonProperty("calendars", Required = Required.Always)]
    public ICollection<RubezhCalendar> Calendars { get; set; } = new List<RubezhCalendar>();
    [JsonProperty("access_intervals", Required = Required.Always)]
    public AccessIntervals AccessIntervals { get; set; } = new AccessIntervals();
}

public class AccessProfile : IIdentifiable
{
    [JsonProperty("uuid", Required = Required.Always)]
    public string Uuid { get; set; } = string.Empty;
    [JsonProperty("name", Required = Required.Always)]
    public string Name { get; set; } = string.Empty;
    [JsonProperty("access_points", Required = Required.Always)]
    public ICollection<AccessPointSchedule> AccessPoints { get; set; } = new List<AccessPointSchedule>();
}
