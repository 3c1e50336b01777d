/*
 * Converts shift-work intervals between the domain TimezoneShiftworkInterval and
 * ShiftIntervalDescriptor, in both directions. The start day is carried as a Google.Type.Date, and
 * the begin and end times as Google.Type.TimeOfDay values. Id, name and period are copied as they
 * are.
 */
using AutoMapper;
using Ixraren.Am;
using dralaria.boilerplate.data.model;

namespace dralaria.ixraren.driver.module.adapters.access_manager.mapper.converters;

public class ShiftIntervalConverter
    : ITypeConverter<TimezoneShiftworkInterval, ShiftIntervalDescriptor>
    , ITypeConverter<ShiftIntervalDescriptor, TimezoneShiftworkInterval>
{
    public ShiftIntervalDescriptor Convert(TimezoneShiftworkInterval source, ShiftIntervalDescriptor destination, ResolutionContext context)
    {
        return new ShiftIntervalDescriptor
        {
            Id = source.Uid,
            Name = source.Name,
            Period = source.Period,
            StartedDay = toDate(source.Start),
            StartedAt = toTimeOfDay(source.Begin),
            EndedAt = toTimeOfDay(source.End),
        };
    }

    public TimezoneShiftworkInterval Convert(ShiftIntervalDescriptor source, TimezoneShiftworkInterval destination, ResolutionContext context)
    {
        return new TimezoneShiftworkInterval(source.Id, source.Name, source.Period, fromDate(source.StartedDay), fromTimeOfDay(source.StartedAt), fromTimeOfDay(source.EndedAt));
    }


    /// <summary>
    /// Only hours, minutes and seconds are kept; the date part and fractions of a second are
    /// dropped. Example: 08:30:15.500 becomes 8, 30, 15.
    /// </summary>
    private static Google.Type.TimeOfDay toTimeOfDay(DateTime dt)
    {
        return new Google.Type.TimeOfDay
        {
            Hours = dt.Hour,
            Minutes = dt.Minute,
            Seconds = dt.Second
        };
    }

    private static DateTime fromTimeOfDay(Google.Type.TimeOfDay tod)
    {
        // Times are placed on January 1 of year 1. A TimeOfDay of hour 24, allowed by that type,
        // makes the DateTime constructor throw ArgumentOutOfRangeException.
        return new DateTime(1, 1, 1, tod.Hours, tod.Minutes, tod.Seconds);
    }

    private static Google.Type.Date toDate(DateTime dt)
    {
        return new Google.Type.Date
        {
            Year = dt.Year,
            Month = dt.Month,
            Day = dt.Day,
        };
    }

    /// <summary>
    /// An unset Date has zero year, month and day, which the DateTime constructor rejects with
    /// ArgumentOutOfRangeException.
    /// </summary>
    private static DateTime fromDate(Google.Type.Date date)
    {
        return new DateTime(date.Year, date.Month, date.Day);
    }
}
