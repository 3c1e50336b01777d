/*
 * Schedule model with a factory for two built-in schedules identified by fixed ids.
 * CreatePredefined sets the name and access intervals for the given id, then builds weekday
 * calendars for the current year and the next two.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;


namespace dralaria.driver.rubezh_strazh.api
{
    public class Schedule : IIdentifiable
    {
        [JsonProperty("uuid", Required = Required.Always)]
        public string Uuid { get; set; }

        [JsonProperty("name", Required = Required.Always)]
        public string Name { get; set; }

        internal static Schedule CreatePredefined(string uuid)
        {
            var schedule = new Schedule
            {
                Uuid = uuid
            };
            // Any id other than the two handled here throws ArgumentException, so callers must
            // pass a predefined id.
            switch (uuid)
            {
                case RuntimeIds.ScheduleAlways:
                    schedule.Name = module.run.Properties.Resources.NameScheduleAlways;
                    schedule.AccessIntervals.WorkingDay.Add(new AccessInterval {From = "00:00", To = "24:00"});
                    schedule.AccessIntervals.Holiday.Add(new AccessInterval {From = "00:00", To = "24:00"});
                    break;
                // Only the working-day list gets an interval here, an empty 00:00 to 00:00 span;
                // the holiday list stays as created.
                case "32464fb7-5429-41c0-97b9-dcbd19ab097b":
                    schedule.Name = module.run.Properties.Resources.NameScheduleNever;
                    schedule.AccessIntervals.WorkingDay.Add(new AccessInterval {From = "00:00", To = "00:00"});
                    break;
                default:
                    throw new ArgumentException("wrong predefined value " + uuid, nameof(uuid));
            }
            // The year comes from local DateTime.Now: if it is Y, the loop makes calendars for Y,
            // Y+1 and Y+2.
            var date = DateTime.Now;
            for (int year = date.Year; year < date.Year + 3; year++)
            {
                var calendars = new RubezhCalendar {Year = year};
                var date1 = new DateTime(year,1,1);
                // The length of that year, 365 or 366 days, so a leap day also gets an entry.
                var days = date1.AddYears(1) - date1;
                for(int d = 0;d < days.TotalDays; d++)
                {
                    var t = date1.AddDays(d);
                    var days1 = (int)t.DayOfWeek >= (int)DayOfWeek.Monday && (int)t.DayOfWeek <= (int)DayOfWeek.Friday;
                    // The key is day.month without zero padding, for example 5.3 for 5 March; the
                    // value is 1 for Monday to Friday and 0 for weekends.
                    calendars.Days.Add($"{t.Day}.{t.Month}", days1 ? "1" : "0");
                }
                schedule.Calendars.Add(calendars);
            }

            return schedule;
        }

        [JsonProperty("calendars", Required = Required.Always)]
        public ICollection<RubezhCalendar> Calendars { get; set; } = new List<RubezhCalendar>();

        [JsonProperty("access_intervals", Required = Required.Always)]
        public AccessIntervals AccessIntervals { get; set; } = new AccessIntervals();
    }
}
