/*
 * Converts an alarm's OriginTime text to a DateTime, or to the current local time when the text is
 * null or not in the exact format.
 */
using System.Globalization;

namespace dralaria.driver.activemq.module.models.extensions;

public static class DateTimeExtensions
{
    private const string _dateTimeFormat = "yyyy-MM-dd HH:mm:ss";

    public static DateTime GetDateTime(this AlarmMessage alarmMessage)
    {
        if (DateTime.TryParseExact(alarmMessage.OriginTime,
                               _dateTimeFormat,
                               CultureInfo.InvariantCulture, 
                               DateTimeStyles.None,
                               out var resultDateTime))
            return new DateTime(resultDateTime.Ticks, DateTimeKind.Local);

        return DateTime.Now;
    }
}
