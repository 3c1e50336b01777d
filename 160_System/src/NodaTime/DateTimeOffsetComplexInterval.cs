/*
 * Describes a time range either as a fixed DateTimeOffsetInterval or as a relative rule of unit,
 * count, offset in units and zone offset, which Value turns into concrete times against the
 * current clock on each read. A relative range ends at the close of the current unit, moved back
 * by the offset, and reaches count units before that end. Parse and ToString convert between both
 * forms and a text syntax, and the JSON converter and the implicit string conversions both go
 * through them. When _unit is Undefined the relative fields are ignored and _absolute is the whole
 * value.
 */
using System;
using System.Globalization;
using NodaTime.Text;
using Newtonsoft.Json;

namespace NodaTime
{
  [JsonConverter(typeof(DateTimeOffsetComplexIntervalJsonConverter))]
  public readonly struct DateTimeOffsetComplexInterval : IComparable<DateTimeOffsetComplexInterval>, IEquatable<DateTimeOffsetComplexInterval>
  {
    /// <summary>
    /// Undefined selects the absolute form; every relative constructor leaves _absolute at its
    /// default.
    /// </summary>
    private readonly TimeUnitType _unit;
    private readonly int _count;
    /// <summary>
    /// Number of units the end is moved back from the close of the current unit; 0 ends the range
    /// where the current unit ends.
    /// </summary>
    private readonly int _offsetInUnits;
    /// <summary>
    /// Stamped onto the computed local times in Value; the clock reading is never converted by it.
    /// </summary>
    private readonly Offset _zoneOffset;
    private readonly DateTimeOffsetInterval _absolute;

    public static bool operator ==(DateTimeOffsetComplexInterval lhs, DateTimeOffsetComplexInterval rhs) => lhs.Equals(rhs);
    public static bool operator !=(DateTimeOffsetComplexInterval lhs, DateTimeOffsetComplexInterval rhs) => lhs.Equals(rhs).IsFalse();
    public static bool operator <(DateTimeOffsetComplexInterval lhs, DateTimeOffsetComplexInterval rhs) => lhs.CompareTo(rhs) < 0;
    public static bool operator <=(DateTimeOffsetComplexInterval lhs, DateTimeOffsetComplexInterval rhs) => lhs.CompareTo(rhs) <= 0;
    public static bool operator >(DateTimeOffsetComplexInterval lhs, DateTimeOffsetComplexInterval rhs) => lhs.CompareTo(rhs) > 0;
    public static bool operator >=(DateTimeOffsetComplexInterval lhs, DateTimeOffsetComplexInterval rhs) => lhs.CompareTo(rhs) >= 0;
    /// <summary>
    /// The string conversions run Parse and ToString, so they share their text rules and their
    /// failures.
    /// </summary>
    public static implicit operator DateTimeOffsetComplexInterval(string value) => Parse(value);
    public static implicit operator String(DateTimeOffsetComplexInterval value) => value.ToString();
    public static implicit operator DateTimeOffsetComplexInterval(DateTimeOffsetInterval value) => new DateTimeOffsetComplexInterval(value);
    public static implicit operator DateTimeOffsetInterval(DateTimeOffsetComplexInterval value) => value.Value;

    public DateTimeOffsetComplexInterval()
    {
      _unit = TimeUnitType.Undefined;
      _count = 0;
      _offsetInUnits = 0;
      _zoneOffset = default;
      _absolute = default;
    }

    public DateTimeOffsetComplexInterval(TimeUnitType unit, Offset zoneOffset, int count = 1, int offsetInUnits = 0)
    {
      _unit = unit;
      _count = count;
      _offsetInUnits = offsetInUnits;
      _zoneOffset = zoneOffset;
      _absolute = default;
    }

    /// <summary>
    /// Reads the zone offset from SystemClock.Instance.GetCurrentZoneOffset once, here; Value never
    /// refreshes it.
    /// </summary>
    public DateTimeOffsetComplexInterval(TimeUnitType unit, int count = 1, int offsetInUnits = 0)
    {
      _unit = unit;
      _count = count;
      _offsetInUnits = offsetInUnits;
      _zoneOffset = SystemClock.Instance.GetCurrentZoneOffset();
      _absolute = default;
    }

    public DateTimeOffsetComplexInterval(DateTimeOffsetInterval absolute)
    {
      _unit = TimeUnitType.Undefined;
      _count = 0;
      _offsetInUnits = 0;
      _zoneOffset = default;
      _absolute = absolute;
    }

    /// <summary>
    /// Recomputed from DateTime.Now on every read, so two reads can give different ranges. Example:
    /// Hour, count 2, offset 0, read at 14:25:07 gives iDate 15:00 and oDate 13:00, covering the
    /// current hour and the one before it.
    /// </summary>
    public DateTimeOffsetInterval Value
    {
      get
      {
        if (_unit == TimeUnitType.Undefined)
          return _absolute;

        // Takes wall-clock fields from the machine's local time, truncated to whole seconds; the
        // stored zone offset is attached afterwards without any conversion.
        var now = DateTime.Now;
        var nowDate = new LocalDateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);

        switch (_unit)
        {
          case TimeUnitType.Second:
            {
              // With offset 0 the end lies one second after the truncated now.
              var iDate = nowDate.PlusSeconds(1 - _offsetInUnits);
              var oDate = iDate.PlusSeconds(-_count);
              return new DateTimeOffsetInterval(oDate.ToDateTimeOffset(_zoneOffset), iDate.ToDateTimeOffset(_zoneOffset));
            }
          case TimeUnitType.Minute:
            {
              var iDate = (nowDate.Date + new LocalTime(nowDate.Hour, nowDate.Minute)).PlusMinutes(1 - _offsetInUnits);
              var oDate = iDate.PlusMinutes(-_count);
              return new DateTimeOffsetInterval(oDate.ToDateTimeOffset(_zoneOffset), iDate.ToDateTimeOffset(_zoneOffset));
            }
          case TimeUnitType.Hour:
            {
              var iDate = (nowDate.Date + new LocalTime(nowDate.Hour, 0)).PlusHours(1 - _offsetInUnits);
              var oDate = iDate.PlusHours(-_count);
              return new DateTimeOffsetInterval(oDate.ToDateTimeOffset(_zoneOffset), iDate.ToDateTimeOffset(_zoneOffset));
            }
          case TimeUnitType.Day:
            {
              // Offset 1 with count 3 makes iDate today's midnight, since 1 - 1 = 0 days are
              // added, and oDate three midnights earlier, giving the three full days before today.
              var iDate = (nowDate.Date + LocalTime.MinValue).PlusDays(1 - _offsetInUnits);
              var oDate = iDate.PlusDays(-_count);
              return new DateTimeOffsetInterval(oDate.ToDateTimeOffset(_zoneOffset), iDate.ToDateTimeOffset(_zoneOffset));
            }
          case TimeUnitType.Week:
            {
              // The ISO week-year and week are taken together, so the Monday found starts the
              // current ISO week even near a year boundary, where that week can belong to the
              // neighbouring year.
              var weekOfYear = NodaTime.Calendars.WeekYearRules.Iso.GetWeekOfWeekYear(nowDate.Date);
              var weekYear = NodaTime.Calendars.WeekYearRules.Iso.GetWeekYear(nowDate.Date);
              var iDate = LocalDate.FromWeekYearWeekAndDay(weekYear, weekOfYear, IsoDayOfWeek.Monday) + LocalTime.MinValue;
              iDate = iDate.PlusWeeks(1 - _offsetInUnits);
              var oDate = iDate.PlusWeeks(-_count);
              return new DateTimeOffsetInterval(oDate.ToDateTimeOffset(_zoneOffset), iDate.ToDateTimeOffset(_zoneOffset));
            }
          case TimeUnitType.Month:
            {
              // Starts from day 1 of the current month, so adding months never meets a shorter
              // month's end.
              var iDate = (new LocalDate(nowDate.Year, nowDate.Month, 1) + LocalTime.MinValue).PlusMonths(1 - _offsetInUnits);
              var oDate = iDate.PlusMonths(-_count);
              return new DateTimeOffsetInterval(oDate.ToDateTimeOffset(_zoneOffset), iDate.ToDateTimeOffset(_zoneOffset));
            }
          case TimeUnitType.Year:
            {
              var iDate = (new LocalDate(nowDate.Year, 1, 1) + LocalTime.MinValue).PlusYears(1 - _offsetInUnits);
              var oDate = iDate.PlusYears(-_count);
              return new DateTimeOffsetInterval(oDate.ToDateTimeOffset(_zoneOffset), iDate.ToDateTimeOffset(_zoneOffset));
            }
          default:
            return default;
        }
      }
    }

    /// <summary>
    /// Relative text is an ISO period plus optional "/O&lt;offset&gt;" and "/Z&lt;zone&gt;" parts,
    /// e.g. "P3D/O1/Z+02". A zero offset is omitted; a zero zone is written as an empty "/Z" part.
    /// </summary>
    public override string ToString()
    {
      if (_unit == TimeUnitType.Undefined)
        return _absolute.ToString();

      // Only one period field is set, so the text is a single-unit ISO period such as PT2H or P3D.
      var builder = new PeriodBuilder();
      switch (_unit)
      {
        case TimeUnitType.Second: builder.Seconds = _count; break;
        case TimeUnitType.Minute: builder.Minutes = _count; break;
        case TimeUnitType.Hour: builder.Hours = _count; break;
        case TimeUnitType.Day: builder.Days = _count; break;
        case TimeUnitType.Week: builder.Weeks = _count; break;
        case TimeUnitType.Month: builder.Months = _count; break;
        case TimeUnitType.Year: builder.Years = _count; break;
      }

      var result = builder.Build().ToString();
      if (_offsetInUnits != 0)
        result += $"/O{_offsetInUnits}";
      result += _zoneOffset != Offset.Zero ? $"/Z{_zoneOffset}" : "/Z";
      return result;
    }

    public static DateTimeOffsetComplexInterval Parse(string value)
    {
      // A leading digit or slash sends the whole text to DateTimeOffsetInterval.Parse as an
      // absolute interval; any other text is read as the relative syntax.
      if(value[0].IsDigit() || value[0] == '/')
        return new DateTimeOffsetComplexInterval(DateTimeOffsetInterval.Parse(value));

      // If no P part sets a unit, it stays Undefined, and Value and ToString then treat the result
      // as the default absolute interval, whatever the O and Z parts said.
      var unit = TimeUnitType.Undefined;
      var count = 0;
      var offset = 0;
      // Without a "/Z" part the current local offset is used.
      var zone = SystemClock.Instance.GetCurrentZoneOffset();

      // Parts are matched by their first letter; parts with any other start are ignored, and a
      // later part of the same kind overwrites an earlier one.
      var attributes = value.Split("/", StringSplitOptions.None);
      foreach(var attr in attributes)
      {
        if(attr.StartsWith("P"))
        {
          // When the period has several non-zero fields only the finest one is kept, so "P1DT2H"
          // becomes unit Hour with count 2.
          var timeSpan = NodaTime.Text.PeriodPattern.Roundtrip.Parse(attr).Value;
          if(timeSpan.Seconds != 0)
          {
            unit = TimeUnitType.Second;
            count = timeSpan.Seconds.ToInt();
          }
          else if(timeSpan.Minutes != 0)
          {
            unit = TimeUnitType.Minute;
            count = timeSpan.Minutes.ToInt();
          }
          else if(timeSpan.Hours != 0)
          {
            unit = TimeUnitType.Hour;
            count = timeSpan.Hours.ToInt();
          }
          else if(timeSpan.Days != 0)
          {
            unit = TimeUnitType.Day;
            count = timeSpan.Days;
          }
          else if(timeSpan.Weeks != 0)
          {
            unit = TimeUnitType.Week;
            count = timeSpan.Weeks;
          }
          else if(timeSpan.Months != 0)
          {
            unit = TimeUnitType.Month;
            count = timeSpan.Months;
          }
          else if(timeSpan.Years != 0)
          {
            unit = TimeUnitType.Year;
            count = timeSpan.Years;
          }
        }
        else if(attr.StartsWith("O"))
        {
          // A leading sign is accepted, so a negative offset written by ToString parses back.
          offset = int.Parse(attr.Substring(1), NumberStyles.AllowLeadingSign);
        }
        else if(attr.StartsWith("Z"))
        {
          var str = attr.Substring(1);
          // An empty "/Z" part means a zero offset, which is what ToString writes for Offset.Zero.
          var o = str.IsNotNullOrWhitespace() ? NodaTime.Text.OffsetPattern.GeneralInvariantWithZ.Parse(str).Value : Offset.Zero;
          zone = o;
        }
      }

      return new DateTimeOffsetComplexInterval(unit, zone, count, offset);
    }

    /// <summary>
    /// All five fields are compared, so relative values that differ only in zone offset are
    /// unequal; the resolved Value plays no part.
    /// </summary>
    public bool Equals(DateTimeOffsetComplexInterval other) 
    {
      var unit = _unit;
      var count = _count;
      var offset = _offsetInUnits;
      var zone = _zoneOffset;
      var abs = _absolute;
      var unit1 = other._unit;
      var count1 = other._count;
      var offset1 = other._offsetInUnits;
      var zone1 = other._zoneOffset;
      var abs1 = other._absolute;
      return unit == unit1 && count == count1 && offset == offset1 && zone == zone1 && abs == abs1;
    }
    public override bool Equals(object obj) => obj is DateTimeOffsetComplexInterval instance && Equals(instance);
    public override int GetHashCode() => (_unit, _count, _offsetInUnits, _zoneOffset, _absolute).GetHashCodeStable();

    /// <summary>
    /// Orders by unit first, then count, offset, zone offset and lastly the absolute interval,
    /// never by resolved time; the relational operators use this order.
    /// </summary>
    public int CompareTo(DateTimeOffsetComplexInterval other) => (_unit, _count, _offsetInUnits, _zoneOffset, _absolute).CompareTo((other._unit, other._count, other._offsetInUnits, other._zoneOffset, other._absolute));

    /// <summary>
    /// In the relative case the zone offset is dropped; the absolute case converts through
    /// ToLocalDateTimeInterval.
    /// </summary>
    public LocalDateTimeComplexInterval ToLocalDateTimeComplexInterval()
    {
      return _unit == TimeUnitType.Undefined
        ? new LocalDateTimeComplexInterval(_absolute.ToLocalDateTimeInterval())
        : new LocalDateTimeComplexInterval(_unit, _count, _offsetInUnits);
    }
  } 

  /// <summary>
  /// Writes the ToString text as a JSON string, and reads by passing the token's value to Parse.
  /// </summary>
  public class DateTimeOffsetComplexIntervalJsonConverter : JsonConverter<DateTimeOffsetComplexInterval>
  {
    public override DateTimeOffsetComplexInterval ReadJson(JsonReader reader, Type objectType, DateTimeOffsetComplexInterval existingValue, bool hasExistingValue, JsonSerializer serializer) => DateTimeOffsetComplexInterval.Parse(reader.Value.As<string>());
    public override void WriteJson(JsonWriter writer, DateTimeOffsetComplexInterval value, JsonSerializer serializer) => writer.WriteValue(value.ToString());
  }
}
