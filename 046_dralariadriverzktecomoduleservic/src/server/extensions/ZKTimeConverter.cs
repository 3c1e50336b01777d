namespace dralaria.driver.zkteco.module.services.server.extensions;

/// <summary>
/// Times as the push protocol writes them.
/// </summary>
public static class ZKTimeConverter
{
    /// <summary>
    /// Seconds counted from 2000-01-01 with 31-day months and 372-day years.
    /// </summary>
    public static long OldEncodeTime(this DateTime time)
        => (((time.Year - 2000) * 12L + time.Month - 1) * 31 + time.Day - 1) * 86400
           + time.Hour * 3600 + time.Minute * 60 + time.Second;

    /// <summary>
    /// The server's offset from UTC, such as +0300.
    /// </summary>
    public static string GetServerTZ()
    {
        TimeSpan offset = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);
        return (offset < TimeSpan.Zero ? "-" : "+") + offset.ToString("hhmm");
    }
}
