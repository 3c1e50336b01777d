/*
 * Converts shift-work intervals between the model and the access manager descriptor. Each DateTime
 * is split into a Date for the start day and TimeOfDay values for the begin and end times, and the
 * reverse direction puts them back together.
 */
using dralaria.boilerplate.data.model;
using AutoMapper;
using Ixraren.Am;
using Google.Type;
using System;

namespace dralaria.lib.am.client.module.access_manager.mapper.converters;

public class ShiftIntervalConverter : ITypeConverter<TimezoneShiftworkInterval, ShiftIntervalDescriptor>, ITypeConverter<ShiftIntervalDescriptor, TimezoneShiftworkInterval>
{
    public ShiftIntervalDescriptor Convert(TimezoneShiftworkInterval source, ShiftIntervalDescriptor destination, ResolutionContext context)
    {
        return new ShiftIntervalDescriptor()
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
        return new TimezoneShiftworkInterval(
            source.Id,
            source.Name,
            source.Period,
            fromDate(source.StartedDay), 
            fromTimeOfDay(source.StartedAt),
            fromTimeOfDay(source.EndedAt));
    }

    /// <summary>
    /// Keeps only hours, minutes and seconds: 14:30:15.750 on any day becomes 14, 30 and 15, so the
    /// date and the milliseconds are dropped.
    /// </summary>
    private static TimeOfDay toTimeOfDay(System.DateTime dt) => new TimeOfDay()
    {
        Hours = dt.Hour,
        Minutes = dt.Minute,
        Seconds = dt.Second
    };

    /// <summary>
    /// The result always falls on day 1 of month 1 of year 1 with unspecified Kind, so only its
    /// time part means anything; any nanos in the TimeOfDay are ignored.
    /// </summary>
    private static System.DateTime fromTimeOfDay(TimeOfDay tod) => new System.DateTime(year: 1, month: 1, day: 1, tod.Hours, tod.Minutes, tod.Seconds);
    private static Date toDate(System.DateTime dt) => new Date()
    {
        Year = dt.Year,
        Month = dt.Month,
        Day = dt.Day
    };

    /// <summary>
    /// The DateTime constructor throws ArgumentOutOfRangeException for a Date with a zero year,
    /// month or day, which google.type.Date allows for partial dates.
    /// </summary>
    private static System.DateTime fromDate(Date date) => new System.DateTime(year: date.Year, month: date.Month, day: date.Day);
}
