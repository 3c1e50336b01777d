/*
 * Checks the interval types built on NodaTime: relative intervals with a negative offset must
 * survive ToString and Parse, intervals that only touch must not intersect, and durations must
 * count the real length of each month.
 */
using NodaTime;
using Xunit;

namespace System.Tests;

public class IntervalTests
{
    [Fact]
    public void RelativeIntervalsWithNegativeOffsetReadBackFromText()
    {
        // The negative last argument is the case the text form must keep through parsing.
        var zoned = new DateTimeOffsetComplexInterval(TimeUnitType.Day, Offset.Zero, 3, -1);
        var local = new LocalDateTimeComplexInterval(TimeUnitType.Hour, 2, -1);

        Assert.Equal(zoned, DateTimeOffsetComplexInterval.Parse(zoned.ToString()));
        Assert.Equal(local, LocalDateTimeComplexInterval.Parse(local.ToString()));
    }

    [Fact]
    public void AdjacentIntervalsDoNotIntersect()
    {
        var day = new LocalDate(2026, 3, 7);
        var morning = new LocalDateTimeInterval(day.At(new LocalTime(8, 0)), day.At(LocalTime.Noon));
        var afternoon = new LocalDateTimeInterval(day.At(LocalTime.Noon), day.At(new LocalTime(18, 0)));

        // Intervals sharing only noon give null in either order, so a shared end point is not an
        // overlap.
        Assert.Null(morning.Intersect(afternoon));
        Assert.Null(afternoon.Intersect(morning));
        Assert.Null(new LocalTimeInterval(new LocalTime(8, 0), LocalTime.Noon).Intersect(new LocalTimeInterval(LocalTime.Noon, new LocalTime(18, 0))));
    }

    [Fact]
    public void DurationSpansMonths()
    {
        Assert.Equal(Duration.FromDays(31), new LocalDateTimeInterval(new LocalDateTime(2026, 1, 1, 0, 0), new LocalDateTime(2026, 2, 1, 0, 0)).Duration);
        // 59 days is January's 31 plus a February of 28.
        Assert.Equal(Duration.FromDays(59), new LocalDateInterval(new LocalDate(2026, 1, 1), new LocalDate(2026, 3, 1)).Duration);
    }
}
