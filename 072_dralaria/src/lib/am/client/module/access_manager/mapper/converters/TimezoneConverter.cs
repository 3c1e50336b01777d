/*
 * Converts schedules between the model's Timezone and the access manager's TimezoneDescriptor.
 * Going out, external_id and dralaria_source move to their own fields, the other parameters become
 * ExtendedParams, and either the weekly or the shift intervals are mapped through context.Mapper.
 * Coming in, the all-f uid returns Timezone.Always at once. Otherwise the parameters are rebuilt
 * and FactoryExtension.CreateTimezone builds the schedule.
 */
using Ixraren.Am;
using dralaria.lib.am.client.module.access_manager.extensions;
using dralaria.boilerplate.data.model;
using AutoMapper;
using System.Linq;

namespace dralaria.lib.am.client.module.access_manager.mapper.converters;

public partial class TimezoneConverter : ITypeConverter<Timezone, TimezoneDescriptor>, ITypeConverter<TimezoneDescriptor, Timezone>
{
    /// <summary>
    /// Schedule uid made up of all f digits; it marks the access manager's all-time schedule.
    /// </summary>
    private const string _alwaysUid = "ffffffff-ffff-ffff-ffff-ffffffffffff";

    public TimezoneDescriptor Convert(Timezone source, TimezoneDescriptor destination, ResolutionContext context)
    {
        const string _dralaria_source = "dralaria_source";
        // These two keys have their own descriptor fields and are kept out of ExtendedParams.
        var knownProps = new HashSet<string>
        {
            "external_id",
            _dralaria_source
        };
        var timezoneDescriptor = new TimezoneDescriptor()
        {
            Id = source.Uid,
            Name = source.Name,
            ExternalId = !source.AdditionalParams.TryGetValue("external_id", out var pExternalId) ? string.Empty : pExternalId?.ToString() ?? string.Empty,
            ExtendedParams =
            {
                source.AdditionalParams
                    .ExceptBy(knownProps, kvp => kvp.Key)
                    .Select(kvp => PropertyDescriptorHelper.GetAdditionalParamFromValueDescriptor(kvp.Key, kvp.Value))
            }
        };
        if (source.AdditionalParams.TryGetValue(_dralaria_source, out var source_value)) timezoneDescriptor.Source = source_value?.ToString() ?? string.Empty;
        // Weekly intervals win: a timezone holding both kinds sends only the weekly ones, and one
        // holding neither leaves both schedules unset.
        if (source.Intervals.Count > 0)
        {
            timezoneDescriptor.WeeklySchedule = new WeeklyScheduleDescriptor();
            timezoneDescriptor.WeeklySchedule.Intervals
                .AddRange(source.Intervals
                    .Select(i => context.Mapper.Map<IntervalDescriptor>(i)));
        }
        else if (source.ShiftworkIntervals.Count > 0)
        {
            timezoneDescriptor.ShiftSchedule = new ShiftScheduleDescriptor();
            timezoneDescriptor.ShiftSchedule.Intervals
                .AddRange(source.ShiftworkIntervals
                    .Select(s => context.Mapper.Map<ShiftIntervalDescriptor>(s)));
        }
        return timezoneDescriptor;
    }

    public Timezone Convert(TimezoneDescriptor source, Timezone destination, ResolutionContext context)
    {
        // The access manager's all-time schedule is the drivers' Always timezone.
        if (source.Id == _alwaysUid)
            return Timezone.Always;

        // ToDictionary throws if two extended parameters share a PropertySchemaId.
        var additionalParams = source.ExtendedParams.ToDictionary(p => p.PropertySchemaId, PropertyDescriptorHelper.GetExtentedParamValue);
        // external_id is always written, as an empty string when the descriptor has none, while
        // dralaria_source is added only when non-empty.
        additionalParams["external_id"] = source.ExternalId;
        if (!string.IsNullOrEmpty(source.Source))
            additionalParams["dralaria_source"] = source.Source;

        // A missing schedule passes null rather than an empty array, so CreateTimezone receives
        // null for whichever of the weekly and shift lists was not sent.
        return FactoryExtension.CreateTimezone(source.Id, 0, source.Name,
            source.WeeklySchedule?.Intervals.Select(i => context.Mapper.Map<TimezoneInterval>(i)).ToArray(),
            source.ShiftSchedule?.Intervals.Select(s => context.Mapper.Map<TimezoneShiftworkInterval>(s)).ToArray(),
            additionalParams);
    }
}
