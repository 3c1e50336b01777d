/*
 * Checks whether a moment falls inside a schedule and converts shift schedules into weekly ones. A
 * weekly Interval holds a day mask, with Monday in bit 0 through Sunday in bit 6, plus a daily
 * time window. A shift schedule repeats every Period days from StartDate, or falls on StartDate
 * alone when Period is 0. Both Includes overloads test the day first and then use the shared
 * time-window check.
 */
namespace dralaria.brivirio.module.services.extensions;

public static class DataExtensions
{
  public static bool Includes(this ShiftworkInterval shiftworkInterval, DateTime dateTime)
  {
    // Example: with Period 3 and a start on Monday 08:00, Thursday 09:00 gives Days 3, and 3 % 3
    // is 0, so the day matches.
    if (dateTime < shiftworkInterval.StartDate) return false;
    return
      (shiftworkInterval.Period == 0
        ? dateTime.Date == shiftworkInterval.StartDate.Date
        : (dateTime - shiftworkInterval.StartDate).Days % shiftworkInterval.Period == 0)
      && IsDayIncludesDateTime(dateTime, shiftworkInterval.BeginDateTime, shiftworkInterval.EndDateTime);
  }

  /// <summary>
  /// Bounds are inclusive. When end is earlier than begin, the window wraps past midnight: with
  /// begin 22:00 and end 06:00, both 23:30 and 05:00 match.
  /// </summary>
  public static bool IsDayIncludesDateTime(DateTime wantedDateTime, DateTime beginDateTime, DateTime endDateTime)
  {
    var wantedTime = wantedDateTime.TimeOfDay;
    var end = endDateTime.TimeOfDay;
    var begin = beginDateTime.TimeOfDay;
    return end >= begin
      ? begin <= wantedTime && wantedTime <= end
      : wantedTime >= begin || wantedTime <= end;
  }

  public static bool Includes(this Interval interval, DateTime dateTime)
  {
    var dayOfWeek = (byte)dateTime.DayOfWeek;
    // Remaps DayOfWeek so that Monday lands on bit 0 and Sunday on bit 6; Wednesday (3) gives mask
    // 4.
    var mask = 1 << (dayOfWeek == 0 ? 6 : dayOfWeek - 1);

    return (interval.Day & mask) != 0 && IsDayIncludesDateTime(dateTime, interval.BeginTime, interval.EndTime);
  }

  public static Interval FromShiftwork(this ShiftworkInterval shiftworkInterval, DateTime sourceTime)
  {
    // Finds the Monday of the week that holds sourceTime; each loop pass i then tests that week's
    // day i.
    var startWeekDayShift = (int)sourceTime.DayOfWeek == 0 ? 6 : (int)sourceTime.DayOfWeek - 1;
    var startWeekDay = sourceTime.AddDays(-startWeekDayShift);
    // Bit 7 sits above the seven day bits and carries SkipHolidays.
    var days = shiftworkInterval.SkipHolidays ? 1 << 7 : 0;
    var shiftTime = startWeekDay;
    for (var i = 0; i < 7; i++, shiftTime = shiftTime.AddDays(1))
    {
      if (shiftTime.Date < shiftworkInterval.StartDate.Date) continue;
      if (shiftworkInterval.Period == 0)
      {
        if (shiftTime.Date != shiftworkInterval.StartDate.Date) continue;
        days |= 1 << i;
        break;
      }

      if ((shiftTime - shiftworkInterval.StartDate).Days % shiftworkInterval.Period == 0)
      {
        days |= 1 << i;
      }
    }

    return new Interval(days, BeginTime: shiftworkInterval.BeginDateTime, EndTime: shiftworkInterval.EndDateTime);
  }

  public static Interval FromShiftwork(this ShiftworkInterval shiftworkInterval) =>
    shiftworkInterval.FromShiftwork(DateTime.Now);

  /// <summary>
  /// Intervals with the same begin and end time become one, with their day masks ORed: masks 1 and
  /// 4 give 5.
  /// </summary>
  public static List<Interval> MergeByTime(List<Interval> source) =>
    source.ToLookup(x => Tuple.Create(x.BeginTime, x.EndTime))
      .Select(x => x.Aggregate(0, (days, i) => days | i.Day, ds =>
        new Interval(ds, BeginTime: x.First().BeginTime, EndTime: x.First().EndTime))).ToList();
}
