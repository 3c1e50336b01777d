/*
 * Renders a `WeekModel` as a timezone update command with ten slots of three intervals each, 30
 * fields in all.
 */
using System.Linq;

namespace dralaria.driver.zkteco.module.services.server.models.requests
{
    internal record ScheduleModel(int Id, int ZoneId, WeekModel TimeZone) : IPushIndexedMessage
    {
        public string GetCommand()
        {
            var command = $"C:{Id}:DATA UPDATE timezone TimezoneId={ZoneId}\t";

            // Each name's position 0 to 9 is the dictionary key looked up in `WeekSchedule`, so
            // key 0 is Sunday and key 7 is the first holiday slot.
            foreach (var (index, day) in new string[] { "SunTime", "MonTime", "TueTime", "WedTime", "ThuTime", "FriTime", "SatTime", "Hol1Time", "Hol2Time", "Hol3Time" }.Select((x, i) => (i, x)))
            {
                for (var i = 0; i < 3; i++)
                {
                    // A missing key or a shorter array writes `0`. For example, `{1: ["x"]}`
                    // yields `MonTime1=x`, `MonTime2=0` and `MonTime3=0`.
                    if (!TimeZone.WeekSchedule.ContainsKey(index) || TimeZone.WeekSchedule[index].Length <= i)
                    {
                        command += $"{day}{i + 1}=0";
                    }
                    else
                    {
                        command += $"{day}{i + 1}={TimeZone.WeekSchedule[index][i]}";
                    }
                    // A tab follows every field except the last one (`Hol3Time3`), so the command
                    // has no trailing tab.
                    if (!(index == 9 && i == 2))
                    {
                        command += "\t";
                    }
                }
            }

            return command;
        }
    }
}
