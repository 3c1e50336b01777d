/*
 * Converts timezone intervals between the domain model, which holds begin and end as DateTime, and
 * the descriptor, which uses Google TimeOfDay. Only hours, minutes and seconds cross over, so the
 * date part and fractional seconds are lost. The day mask moves as a plain integer.
 */
using System;
using Ixraren.Am;
using Google.Type;
using AutoMapper;
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;

namespace dralaria.ixraren.driver.module.adapters.access_manager.mapper.converters;

public class IntervalConverter : ITypeConverter<TimezoneInterval, IntervalDescriptor>, 
    ITypeConverter<IntervalDescriptor, TimezoneInterval>
{
    public IntervalDescriptor Convert(TimezoneInterval source, IntervalDescriptor destination, ResolutionContext context)
    {
        IntervalDescriptor descriptor = new IntervalDescriptor
        {
            Id = source.Uid,
            Name = source.Name,
            StartedAt = toTimeOfDay(source.Begin),
            EndedAt = toTimeOfDay(source.End),
            DailyMask = (int)source.Days
        };

        return descriptor;
    }

        
    public TimezoneInterval Convert(IntervalDescriptor source, TimezoneInterval destination, ResolutionContext context)
    {
        // DailyMask is narrowed to a byte before the ActiveDay cast, so in an unchecked context
        // only the low eight bits remain; for example, 300 becomes 44.
        TimezoneInterval descriptor = new TimezoneInterval(
            source.Id,
            source.Name,
            (ActiveDay)(byte)source.DailyMask,
            fromTimeOfDay(source.StartedAt),
            fromTimeOfDay(source.EndedAt));

        return descriptor;
    }
    
    private static TimeOfDay toTimeOfDay(DateTime dt)
    {
        var tod = new TimeOfDay
        {
            Hours = dt.Hour,
            Minutes = dt.Minute,
            Seconds = dt.Second
        };

        return tod;
    }
    
    private static DateTime fromTimeOfDay(TimeOfDay tod)
    {
        // The date is fixed to 1 January of year 1. Hour, minute or second values outside
        // DateTime's ranges throw ArgumentOutOfRangeException.
        return new DateTime(1, 1, 1, tod.Hours, tod.Minutes, tod.Seconds);
    }
}
