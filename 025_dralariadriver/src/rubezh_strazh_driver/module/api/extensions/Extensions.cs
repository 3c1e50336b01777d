/*
 * Helpers shared by the API layer. They map a model type to its relative request path, convert
 * between Unix millisecond timestamps and DateTime, and format a TimeSpan as an HH:MM string.
 */
using dralaria.driver.rubezh_strazh_driver.module.models;

namespace dralaria.driver.rubezh_strazh_driver.module.api.extensions;

public static class Extensions
{
    /// <summary>
    /// Only the listed model types resolve; any other T throws NotImplementedException, so a new
    /// model needs its own case here.
    /// </summary>
    public static string GetRequestPath<T>() => typeof(T) switch
    {
        var t when t == typeof(AccessEvent) => "access_events",
        var t when t == typeof(AccessProfile) => "access_profiles",
        var t when t == typeof(Confirmation) => "access_confirmation",
        var t when t == typeof(NotificationEvent) => "notification_events",
        var t when t == typeof(RequestAccess) => "request_access",
        var t when t == typeof(RubezhAccessPoint) => "access_points",
        var t when t == typeof(RubezhCard) => "cards",
        var t when t == typeof(RubezhDateTime) => "date_time",
        var t when t == typeof(RubezhTimezone) => "date_time/timezones",
        var t when t == typeof(Schedule) => "schedules",
        var t when t == typeof(Staff) => "staff",
        var t when t == typeof(UserDefinedNotification) => "notification_events/user_defined_notifications",

        _ => throw new NotImplementedException()
    };

    /// <summary>
    /// Reads the value as milliseconds since the Unix epoch and returns it in the machine's local
    /// time zone.
    /// </summary>
    public static DateTime ToDateTime(this long timestamp) => DateTimeOffset.FromUnixTimeMilliseconds(timestamp).LocalDateTime;
    /// <summary>
    /// DateTimeOffset takes its offset from the DateTime's Kind: UTC values keep a zero offset, and
    /// local or unspecified values use the local offset.
    /// </summary>
    public static long ToTimestamp(this DateTime dateTime) => new DateTimeOffset(dateTime).ToUnixTimeMilliseconds();

    /// <summary>
    /// Converts timeSpan to RubezhStrazhTime. 24:00 is valid value.
    /// </summary>
    public static string GetTime(this TimeSpan timeSpan)
    {
        // 1439 minutes is 23:59, so 23:59 and anything later, including whole days, clamp to
        // "24:00".
        if (timeSpan >= TimeSpan.FromMinutes(1439))
            return "24:00";

        if (timeSpan <= TimeSpan.FromMinutes(0))
            return "00:00";

        // Seconds are dropped, so 08:30:45 gives "08:30".
        return $"{timeSpan.Hours:D2}:{timeSpan.Minutes:D2}";
    }
}
