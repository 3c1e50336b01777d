/*
 * Converts timezone intervals between the model, which holds begin and end as DateTime plus a day
 * mask, and the descriptor, which uses Google.Type.TimeOfDay and an int mask.
 */
using Ixraren.Am;
using AutoMapper;
using dralaria.boilerplate.data.model;
using Google.Protobuf.WellKnownTypes;
using System;

namespace dralaria.lib.am.client.module.access_manager.mapper.converters
{
    public class IntervalConverter : ITypeConverter<TimezoneInterval, IntervalDescriptor>,
        ITypeConverter<IntervalDescriptor, TimezoneInterval>
    {
        public IntervalDescriptor Convert(TimezoneInterval source, IntervalDescriptor destination, ResolutionContext context)
        {
            return new IntervalDescriptor()
            {
                Id = source.Uid,
                Name = source.Name,
                StartedAt = toTimeOfDay(source.Begin),
                EndedAt = toTimeOfDay(source.End),
                DailyMask = (int)source.Days
            };
        }

        public TimezoneInterval Convert(IntervalDescriptor source, TimezoneInterval destination, ResolutionContext context)
        {
            // DailyMask is narrowed to a byte before the enum cast, so only its low eight bits
            // survive: 0x1FF becomes 0xFF.
            return new TimezoneInterval(source.Id, source.Name, (dralaria.boilerplate.data.enumeration.ActiveDay)(byte)source.DailyMask, fromTimeOfDay(source.StartedAt), fromTimeOfDay(source.EndedAt));
        }

        /// <summary>
        /// Only hours, minutes and seconds are copied; the date and any fraction of a second are
        /// dropped, and Nanos stays at its default.
        /// </summary>
        static Google.Type.TimeOfDay toTimeOfDay(DateTime dt)
        {
            return new Google.Type.TimeOfDay()
            {
                Hours = dt.Hour,
                Minutes = dt.Minute,
                Seconds = dt.Second
            };
        }

        static DateTime fromTimeOfDay(Google.Type.TimeOfDay tod)
        {
            // The date is fixed at 1 January of year 1, so only the time of day carries meaning.
            // The DateTime constructor throws when a field is out of range, for example Hours 24.
            return new DateTime(1, 1, 1, tod.Hours, tod.Minutes, tod.Seconds);
        }
    }
}
