/*
 * A cycle counts as weekly when it has seven days and its interval starts on a Monday; an open
 * start never does.
 */
using System;
using NodaTime;

namespace Brivimex.Schedule
{
    public static class Xtensions
    {
        public static bool IsWeekly(this AccessScheduleCycle @this) =>
            @this.Days.Count == 7 && @this.Interval.Start?.DayOfWeek == IsoDayOfWeek.Monday;
    }
}
