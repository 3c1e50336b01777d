using Brivimex.Calendar;
using Brivimex.Schedule;
using NodaTime;
using Xunit;

namespace Brivimex.Tests;

public class ScheduleTests
{
    private static readonly LocalDate Monday = new(2024, 1, 1);

    [Fact]
    public void AccessIsGrantedOnlyByTheDayThatFallsOnTheDate()
    {
        var open = new AccessScheduleCycleDay(new[] { new LocalTimeInterval(new LocalTime(8, 0), new LocalTime(18, 0)) });
        var cycle = new AccessScheduleCycle(new LocalDateInterval(Monday, null), new[] { open, new AccessScheduleCycleDay() });
        var closedDayAtNoon = Monday.PlusDays(1).At(new LocalTime(12, 0));

        Assert.True(cycle.Contains(Monday.At(new LocalTime(12, 0))));
        Assert.False(cycle.Contains(closedDayAtNoon));
        Assert.False(AccessSchedule.Never.Contains(Monday));
        Assert.True(AccessSchedule.Always.Contains(Monday));

        // Past the end of a one-day daily cycle only the two-day cycle is left, still counted from its own start.
        var daily = new AccessScheduleCycle(new LocalDateInterval(Monday, Monday.PlusDays(3)), new[] { open });
        var merged = new AccessSchedule { Cycles = { daily } }.Merge(new AccessSchedule { Cycles = { cycle } });
        Assert.False(merged.Contains(closedDayAtNoon.PlusDays(2)));
        Assert.True(merged.Contains(closedDayAtNoon.PlusDays(3)));

        // Dated exceptions of either schedule still stand after a merge: a blocked date stays shut, a special one keeps its hours.
        var blocked = new AccessSchedule { Cycles = { daily }, Days = { new AccessScheduleDay(Monday.PlusDays(1), []) } };
        var special = new AccessSchedule { Cycles = { cycle }, Days = { new AccessScheduleDay(Monday.PlusDays(5), [new LocalTimeInterval(new LocalTime(20, 0), new LocalTime(22, 0))]) } };
        merged = blocked.Merge(special);
        Assert.False(merged.Contains(closedDayAtNoon));
        Assert.True(merged.Contains(Monday.PlusDays(5).At(new LocalTime(21, 0))));
    }

    private static WorktimeScheduleShift Shift(int day, int hour, int hours, ShiftIntervalType type = ShiftIntervalType.Worktime)
        => new() { ScheduleIntervals = [new WorktimeScheduleInterval { TimeShift = new TimeSpan(day, hour, 0, 0), Duration = TimeSpan.FromHours(hours), IntervalType = type }] };

    private static WorktimeScheduleCycle Week(LocalDate start)
        => new() { Interval = new LocalDateInterval(start, null), Shifts = [Shift(0, 9, 9), Shift(1, 9, 9), Shift(2, 9, 9), Shift(3, 9, 9), Shift(4, 9, 9), Shift(5, 0, 48, ShiftIntervalType.Free)] };

    [Fact]
    public void ShiftsComeFromTheCycleCoveringTheIntervalOnTheirOwnDays()
    {
        var interval = new LocalDateInterval(Monday.PlusDays(14), Monday.PlusDays(16));
        var schedule = new WorktimeSchedule { Cycles = [Week(Monday), Week(Monday.PlusDays(7))] };

        Assert.Equal(TimeSpan.FromHours(9), schedule.EnumerateShifts(interval).First().StartShift);

        // A transferred work day on Wednesday adds that day's shift on Wednesday.
        schedule.CalendarApply = ProductionCalendarApplyType.Replace;
        var calendar = new ProductionCalendar { Year = 2024, Days = [new ProductionCalendarDay { Day = new MonthDay(1, 17), Type = ProductionCalendarDay.DayType.WorkDay, From = new MonthDay(1, 20) }] };
        Assert.Equal([0, 1, 2, 2, 3, 4, 5], schedule.EnumerateShifts(interval, calendar).Select(x => x.StartShift.Days));

        // A cycle without shifts has no length, so the walk through it has to stop.
        var empty = new WorktimeSchedule { Cycles = [new WorktimeScheduleCycle { Interval = interval, Shifts = [] }] };
        Assert.True(Task.Run(() => empty.EnumerateShifts(interval).ToList()).Wait(TimeSpan.FromSeconds(10)));
    }
}
