/*
 * Builds a TimezoneDescriptor from a domain Timezone, copying its id and name and mapping its
 * intervals through the mapper in the resolution context. At most one schedule is filled: weekly
 * intervals take precedence over shift-work intervals.
 */
using Ixraren.Am;
using AutoMapper;
using Timezone = dralaria.boilerplate.data.model.Timezone;

namespace dralaria.ixraren.driver.module.adapters.access_manager.mapper.converters;

public partial class TimezoneConverter
    : ITypeConverter<Timezone, TimezoneDescriptor>
    , ITypeConverter<TimezoneDescriptor, Timezone>
{
    private const string _alwaysUid = "ffffffff-ffff-ffff-ffff-ffffffffffff";

    public TimezoneDescriptor Convert(Timezone source, TimezoneDescriptor destination, ResolutionContext context)
    {
        var descriptor = new TimezoneDescriptor
        {
            Id = source.Uid,
            Name = source.Name,
        };

        // If both lists hold entries, the shift-work intervals are not carried over. If both are
        // empty, neither schedule is set and the descriptor has only its id and name.
        if (source.Intervals.Count > 0)
        {
            descriptor.WeeklySchedule = new WeeklyScheduleDescriptor();
            descriptor.WeeklySchedule.Intervals.AddRange(
                source.Intervals.Select(i => context.Mapper.Map<IntervalDescriptor>(i))
                );
        }
        else if (source.ShiftworkIntervals.Count > 0)
        {
            descriptor.ShiftSchedule = new ShiftScheduleDescriptor();
            descriptor.ShiftSchedule.Intervals.AddRange(
                source.ShiftworkIntervals.Select(s => context.Mapper.Map<ShiftIntervalDescriptor>(s))
                );
        }

        return descriptor;
    }
}
