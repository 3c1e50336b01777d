/*
 * Renders access timezones as iCalendar text with CRLF line ends. ConvertTimeZoneToSchedule wraps
 * one VEVENT per interval, each built by ToVevent, in a VCALENDAR. Each VEVENT repeats weekly on
 * the days flagged in its interval.
 */
using System.Text;
using dralaria.boilerplate.data.model;


namespace dralaria.driver.axis.module.utils;

public static class TimeIntervalExtension 
{
    public static string ToVevent(this TimezoneInterval interval)
    {
        StringBuilder builder = new StringBuilder();

        builder.Append($"BEGIN:VEVENT\r\nSUMMARY:");
        builder.Append($"{interval.Name}\r\n");

        // Times are written without a zone suffix (eight date digits, a literal T, six time
        // digits), so they are floating local times.
        var begin = interval.Begin.ToString("yyyyMMddTHHmmss");
        builder.Append($"DTSTART:{begin}\r\n");

        var end = interval.End.ToString("yyyyMMddTHHmmss");
        builder.Append($"DTEND:{end}\r\n");

        // Days is a bitmask running from bit 0 for Monday to bit 6 for Sunday. For example, 0x15
        // gives BYDAY=MO,WE,FR once the last comma is removed.
        var monday = ((int)interval.Days & 0x1) > 0 ? "MO," : string.Empty;
        var tuesday = ((int)interval.Days & 0x2) > 0 ? "TU," : string.Empty;
        var wednesday = ((int)interval.Days & 0x4) > 0 ? "WE," : string.Empty;
        var tursday = ((int)interval.Days & 0x8) > 0 ? "TH," : string.Empty;
        var friday = ((int)interval.Days & 0x10) > 0 ? "FR," : string.Empty;
        var saturday = ((int)interval.Days & 0x20) > 0 ? "SA," : string.Empty;
        var sunday = ((int)interval.Days & 0x40) > 0 ? "SU," : string.Empty;

        var rrule = $"RRULE:FREQ=WEEKLY;BYDAY={monday}{tuesday}{wednesday}{tursday}{friday}{saturday}{sunday}";
        // Removes the trailing comma. With no day bits set there is no comma and nothing is
        // removed.
        var lastComma = rrule.LastIndexOf(",");
        if (lastComma >= 0)
            rrule = rrule.Remove(lastComma);
        rrule += $"\r\nDTSTAMP:";
        // DTSTAMP uses the current local time, so the output differs between calls.
        rrule += $"{DateTime.Now:yyyyMMddTHHmmss}";
        rrule += $"\r\nEND:VEVENT\r\n";

        builder.Append(rrule);

        return builder.ToString();
    }

    public static string ConvertTimeZoneToSchedule(this Timezone timezone)
    {
        StringBuilder builder = new StringBuilder();

        builder.Append($"BEGIN:VCALENDAR\r\nPRODID:\r\nVERSION: 2.0\r\n");
        // A timezone with no intervals yields a VCALENDAR with no events.
        foreach (var interval in timezone.Intervals)
            builder.Append(interval.ToVevent());
        builder.Append($"END:VCALENDAR\r\n");

        return builder.ToString();
    }
}
