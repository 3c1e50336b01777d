/*
 * Draws random years, time-of-day parts and NodaTime dates, times and date-times, optionally
 * inside bounding intervals. A date-time is built by drawing a date first and then a time whose
 * range is narrowed only on the boundary days. The interval methods draw a start and then draw the
 * end within the range beginning at that start. The ISO minimum and maximum fill in any missing or
 * open bound.
 */
using System;

namespace NodaTime
{
  public static class NodaTimeRandomizer
  {
    public static LocalDate LocalDateMinValue { get; } = LocalDate.MinIsoValue;
    public static LocalDate LocalDateMaxValue { get; } = LocalDate.MaxIsoValue;
    public static LocalTime LocalTimeMinValue { get; } = LocalTime.MinValue;
    public static LocalTime LocalTimeMaxValue { get; } = LocalTime.MaxValue;
    public static LocalDateTime LocalDateTimeMinValue { get; } = LocalDateMinValue + LocalTimeMinValue;
    public static LocalDateTime LocalDateTimeMaxValue { get; } = LocalDateMaxValue + LocalTimeMaxValue;

    /// <summary>
    /// Set once at type initialization from the clock's year; it does not move if the year changes
    /// while the process runs.
    /// </summary>
    public static LocalDateTimeInterval CurrentYear { get; } = new LocalDateTimeInterval(new LocalDateTime(DateTime.Now.Year, 1, 1, 0, 0), new LocalDateTime(DateTime.Now.Year, 12, 31, 23, 59, 59, 999));

    public static int NextYear()
    {
      return Randomizer.NextInt(LocalDateMinValue.Year, LocalDateMaxValue.Year + 1);
    }

    public static int NextYear(int minValue)
    {
      return Randomizer.NextInt(minValue.CheckIsBetween(LocalDateMinValue.Year, LocalDateMaxValue.Year + 1), LocalDateMaxValue.Year + 1);
    }

    public static int NextYear(int minValue, int maxValue)
    {
      // Both bounds are checked against the ISO year range, and maxValue must be at least
      // minValue, before the draw.
      return Randomizer.NextInt(minValue.CheckIsBetween(LocalDateMinValue.Year, LocalDateMaxValue.Year + 1), maxValue.CheckIsBetween(LocalDateMinValue.Year, LocalDateMaxValue.Year + 1).CheckIsGreaterThenOrEqualTo(minValue));
    }

    public static int NextMonth()
    {
      return Randomizer.NextInt(1, 13);
    }

    public static int NextDay()
    {
      return Randomizer.NextInt(1, 32);
    }

    public static int NextHour()
    {
      return Randomizer.NextInt(0, 24);
    }

    public static int NextMinute()
    {
      return Randomizer.NextInt(0, 60);
    }

    public static int NextSecond()
    {
      return Randomizer.NextInt(0, 60);
    }

    public static int NextMillisecond()
    {
      return Randomizer.NextInt(1, 1000);
    }


    public static LocalDate NextLocalDate(LocalDateInterval? bounds = null)
    {
      var start = bounds?.Start ?? LocalDateMinValue;
      var end = bounds?.End ?? LocalDateMaxValue;
      // Counts whole days from start to end, for example 2 when end is two days after start; the
      // draw is added to start, and a null bound falls back to the ISO minimum or maximum.
      var daysBetween = Period.Between(start, end, PeriodUnits.Days);
      return start.PlusDays(Randomizer.NextInt(daysBetween.Days + 1));
    }

    public static LocalTime NextLocalTime(LocalTimeInterval? bounds = null)
    {
      var start = bounds?.Start ?? LocalTimeMinValue;
      var end = bounds?.End ?? LocalTimeMaxValue;
      // Using only the Milliseconds unit gives the total milliseconds between the times, for
      // example 3,600,000 from 10:00 to 11:00.
      var msBetween = Period.Between(start, end, PeriodUnits.Milliseconds);
      return start.PlusMilliseconds(Randomizer.NextLong(0, msBetween.Milliseconds + 1));
    }

    public static LocalDateTime NextLocalDateTime(LocalDateTimeInterval? bounds = null)
    {
      var date = NextLocalDate(bounds?.ToLocalDateInterval());
      // Time-of-day limits apply only when the drawn date is the bound's own date. Example: bounds
      // from 10:00 on day A to 08:00 on day B give times from 10:00 on A and up to 08:00 on B, and
      // any time on the days between. With no bounds, both sides compare against null and stay
      // open.
      var start = (date == bounds?.Start?.Date ? bounds?.Start?.TimeOfDay : null);
      var end = (date == bounds?.End?.Date ? bounds?.End?.TimeOfDay : null);
      var timeOfDayBounds = new LocalTimeInterval(start, end);
      var time = NextLocalTime(timeOfDayBounds);
      return date + time;
    }


    public static LocalDateInterval NextLocalDateInterval(LocalDateInterval? bounds = null, int openStartProbabilityPercentage = 10, int openEndProbabilityPercentage = 10)
    {
      // The start is drawn first and the end is drawn between that start and the outer end, so a
      // non-null end never falls before a non-null start; a null start lets the end range from the
      // outer start.
      var start = RandomizerNullable.StructMaybeNull(() => NextLocalDate(bounds), openStartProbabilityPercentage);
      var endBounds = new LocalDateInterval(start ?? bounds?.Start, bounds?.End);
      var end = RandomizerNullable.StructMaybeNull(() => NextLocalDate(endBounds), openEndProbabilityPercentage);
      return new LocalDateInterval(start, end);
    }

    public static LocalTimeInterval NextLocalTimeInterval(LocalTimeInterval? bounds = null, int openStartProbabilityPercentage = 10, int openEndProbabilityPercentage = 10)
    {
      var start = RandomizerNullable.StructMaybeNull(() => NextLocalTime(bounds), openStartProbabilityPercentage);
      // An open start falls back to the outer bound for the end.
      var endBounds = new LocalTimeInterval(start ?? bounds?.Start, bounds?.End);
      var end = RandomizerNullable.StructMaybeNull(() => NextLocalTime(endBounds), openEndProbabilityPercentage);
      return new LocalTimeInterval(start, end);
    }

    public static LocalDateTimeInterval NextLocalDateTimeInterval(LocalDateTimeInterval? bounds = null, int openStartProbabilityPercentage = 10, int openEndProbabilityPercentage = 10)
    {
      var start = RandomizerNullable.StructMaybeNull(() => NextLocalDateTime(bounds), openStartProbabilityPercentage);
      var endBounds = new LocalDateTimeInterval(start ?? bounds?.Start, bounds?.End);
      var end = RandomizerNullable.StructMaybeNull(() => NextLocalDateTime(endBounds), openEndProbabilityPercentage);
      return new LocalDateTimeInterval(start, end);
    }
  }
}
