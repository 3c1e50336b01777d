/*
 * Builds sequences of ITiter records for a unit. Each sequence starts with a prolog titer and ends
 * with an epilog titer, with the alarm or event titers in between. Every titer carries the unit's
 * device id and name. The localizer supplies the titer names and translates the alarm type.
 * Timestamps come from DateTime.Now at creation, except for the event titer, which uses the
 * event's own time.
 */
using dralaria.lib.data_titrator.model;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.driver.telnemex.module.models;
using System;
using System.Collections.Generic;
using System.Linq;
using dralaria.driver.telnemex.module.consts;
using dralaria.driver.telnemex.module.models.api_models;
using dralaria.lib.data_titrator;
using dralaria.primitives.extension;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.telnemex.module.extensions;

internal static class TiterExtensions
{

    /// <summary>
    /// Returns eight titers in fixed order: prolog, average gamma, max gamma, epilog, then prolog,
    /// average neutron, max neutron, epilog. Both halves are built before Concat runs, so all
    /// timestamps are taken during this call.
    /// </summary>
    internal static IEnumerable<ITiter> CreateTiters(this IUnit unit, IStringLocalizer localizer, AlarmInfo alarmInfo)
    {
        return unit.CreateGammaTiters(localizer, alarmInfo).Concat(unit.CreateNeutronTiters(localizer, alarmInfo));
    }
    
    /// <summary>
    /// Four titers; the two middle ones read AvGamma and MaxGamma from the same AlarmInfo.
    /// </summary>
    internal static IEnumerable<ITiter> CreateGammaTiters(this IUnit unit, IStringLocalizer localizer, AlarmInfo alarmInfo)
    {
        return [ 
            createPrologTiter(unit, localizer),
            createAverageGammaTiter(unit, localizer, alarmInfo),
            createMaxGammaTiter(unit, localizer, alarmInfo),
            createEpilogTiter(unit, localizer)];
    }
    /// <summary>
    /// Same shape as the gamma sequence, but the middle titers report AvNeutron and MaxNeutron.
    /// </summary>
    internal static IEnumerable<ITiter> CreateNeutronTiters(this IUnit unit, IStringLocalizer localizer,AlarmInfo alarmInfo)
    {
        return [
            createPrologTiter(unit, localizer),
            createAverageNeutronTiter(unit, localizer, alarmInfo),
            createMaxNeutronTiter(unit, localizer, alarmInfo),
            createEpilogTiter(unit, localizer)];
    }

    /// <summary>
    /// Three titers: prolog, the event itself, and epilog.
    /// </summary>
    internal static IEnumerable<ITiter> CreateEventTiters(this IUnit unit, IStringLocalizer localizer, IEvent ev)
    {
        return [createPrologTiter(unit, localizer), 
            createEventTiter(unit, localizer, ev), 
            createEpilogTiter(unit, localizer)];
    }
        
    /// <summary>
    /// The alarm type is stored as the LocalizedString returned by the indexer, not as a plain
    /// string, while Level and the measurement are stored as they come from AlarmInfo.
    /// </summary>
    private static  ITiter createAverageGammaTiter(this IUnit unit, IStringLocalizer localizer, AlarmInfo alarmInfo)
    {
        return new Titer
        (
            UnitUid: unit.GetDeviceId(),
            TiterNumber: TiterConstants.AVERAGE_GAMMA_EVENT_NUMBER,
            TiterName: localizer[TiterConstants.AVERAGE_GAMMA_EVENT],
            TimeStamp: DateTime.Now,
            Data: new Dictionary<string, object>
            {
                { TiterConstants.ALARM_TYPE, localizer[alarmInfo.Type]},
                { TiterConstants.ALARM_LEVEL, alarmInfo.Level},
                { TiterConstants.MEASURMENT, alarmInfo.AvGamma},
                { TiterConstants.UNIT_NAME, unit.Name },
            }
        );
    }
    /// <summary>
    /// Differs from the average gamma titer only in the titer number, the name key and the
    /// measurement field.
    /// </summary>
    private static  ITiter createAverageNeutronTiter(this IUnit unit, IStringLocalizer localizer,AlarmInfo alarmInfo)
    {
        return new Titer
        (
            UnitUid: unit.GetDeviceId(),
            TiterNumber: TiterConstants.AVERAGE_NEUTRON_EVENT_NUMBER,
            TiterName: localizer[TiterConstants.AVERAGE_NEUTRON_EVENT],
            TimeStamp: DateTime.Now,
            Data: new Dictionary<string, object>
            {
                { TiterConstants.ALARM_TYPE, localizer[alarmInfo.Type]},
                { TiterConstants.ALARM_LEVEL, alarmInfo.Level},
                { TiterConstants.MEASURMENT, alarmInfo.AvNeutron},
                { TiterConstants.UNIT_NAME, unit.Name },
            }
        );
    }
    
    /// <summary>
    /// Same Data layout as the average titers, so consumers can read every alarm titer with the
    /// same keys.
    /// </summary>
    private static  ITiter createMaxGammaTiter(this IUnit unit, IStringLocalizer localizer,AlarmInfo alarmInfo)
    {

        return new Titer
        (
            UnitUid: unit.GetDeviceId(),
            TiterNumber: TiterConstants.MAX_GAMMA_EVENT_NUMBER,
            TiterName: localizer[TiterConstants.MAX_GAMMA_EVENT],
           TimeStamp: DateTime.Now,
            Data: new Dictionary<string, object>
            {
                { TiterConstants.ALARM_TYPE, localizer[alarmInfo.Type]},
                { TiterConstants.ALARM_LEVEL, alarmInfo.Level},
                { TiterConstants.MEASURMENT, alarmInfo.MaxGamma},
                { TiterConstants.UNIT_NAME, unit.Name },

            }
        );
    }
    
    /// <summary>
    /// Max neutron counterpart; only the number, name and AlarmInfo.MaxNeutron differ.
    /// </summary>
    private static  ITiter createMaxNeutronTiter(this IUnit unit, IStringLocalizer localizer,AlarmInfo alarmInfo)
    {
        return new Titer
        (
            UnitUid: unit.GetDeviceId(),
            TiterNumber: TiterConstants.MAX_NEUTRON_EVENT_NUMBER,
            TiterName: localizer[TiterConstants.MAX_NEUTRON_EVENT],
            TimeStamp: DateTime.Now,
            Data: new Dictionary<string, object>
            {
                { TiterConstants.ALARM_TYPE, localizer[alarmInfo.Type]},
                { TiterConstants.ALARM_LEVEL, alarmInfo.Level},
                { TiterConstants.MEASURMENT, alarmInfo.MaxNeutron},
                { TiterConstants.UNIT_NAME, unit.Name },

            }
        );
    }
    
    /// <summary>
    /// The timestamp is the event's occurrence time converted to local time, so it can differ from
    /// the prolog and epilog, which are stamped when the titers are built.
    /// </summary>
    private static  ITiter createEventTiter(this IUnit unit, IStringLocalizer localizer, IEvent ev)
    {
        return new Titer
        (
            UnitUid: unit.GetDeviceId(),
            TiterNumber: TiterConstants.EVENT_RECEIVED_NUMBER,
            TiterName: localizer[TiterConstants.EVENT_RECEIVED],
            TimeStamp: ev.WasOccurred.ToLocalTime(),
            Data: new Dictionary<string, object>
            {
                { TiterConstants.EVENT, ev.FriendlyName },
                { TiterConstants.UNIT_NAME, unit.Name },
            }
        );
    }
    
    /// <summary>
    /// The prolog and epilog carry only the unit name and differ only in number and name key.
    /// </summary>
    private static ITiter createPrologTiter(this IUnit unit, IStringLocalizer localizer)
    {
        return new Titer
        (
            UnitUid: unit.GetDeviceId(),
            TiterNumber: TiterConstants.PROLOG_NUMBER,
            TiterName: localizer[TiterConstants.PROLOG_EVENT],
            TimeStamp: DateTime.Now,
            Data: new Dictionary<string, object>
            {
                { TiterConstants.UNIT_NAME, unit.Name },
            }
        );
    }
    private static ITiter createEpilogTiter(this IUnit unit, IStringLocalizer localizer)
    {
        return new Titer
        (
            UnitUid: unit.GetDeviceId(),
            TiterNumber: TiterConstants.EPILOG_NUMBER,
            TiterName: localizer[TiterConstants.EPILOG_EVENT],
            TimeStamp: DateTime.Now,
            Data: new Dictionary<string, object>
            {
                { TiterConstants.UNIT_NAME, unit.Name },
            }
        );
    }
}
