/*
 * Extension helpers that turn a unit and a localizer into events and states. CreateEvent builds
 * the localized event name from the event id and uses the current UTC time when no time is given.
 * UpdateAllStates walks the unit's whole state list from Const, marking each state active or not
 * and giving an alarm level only to active ones. Both it and its private helpers require the
 * unit's InternalType to be one of the four Const type strings.
 */
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace dralaria.driver.risco.module;

public static class Utils
{
    /// <summary>
    /// The localizer key is "evnt_" plus the lowercased id, so "CONNECTED" gives "evnt_connected";
    /// a null dateTime becomes DateTime.UtcNow at call time.
    /// </summary>
    public static IEvent CreateEvent(this IUnit unit, IStringLocalizer localizer, string eventId, string description = "", DateTime? dateTime = null)
    {
        return unit.CreateEvent(eventId, localizer["evnt_" + eventId.ToLower()], description, dateTime ?? DateTime.UtcNow);
    }

    public static IEvent CreateEvent(this IUnit unit, IStringLocalizer localizer, string eventId, IDictionary<string, object> parms, string description = "", DateTime? dateTime = null)
    {
        return unit.CreateEvent(eventId, localizer["evnt_" + eventId.ToLower()], description, parms, dateTime ?? DateTime.UtcNow);
    }
    /// <summary>
    /// Check all state lists and update their state depending the current states of the unit.
    /// </summary>
    /// <param name="activeStates">State that are now in enum customs.</param>
    /// <returns>If there is any state updated</returns>
    public static bool UpdateAllStates(this IUnit unit, IStringLocalizer localizer, params string[] activeStates)
    {
        var possibleStates = unit.GetPossibleStates();
        var result = false;

        foreach (var state in possibleStates)
        {
            // Every possible state is written, active or not, so a state left out of activeStates
            // goes back to inactive at Normal. A zone passed ["OPEN"] gets OPEN at Failure and its
            // other 14 states inactive at Normal. The non-short-circuit |= still calls Update for
            // every state and returns true if any call did.
            result |= unit.ListCurrentStates.Update(unit.CreateState(state, localizer["st_" + state.ToLower()],
                                                         activeStates.Contains(state), activeStates.Contains(state) ? unit.GetAlarmLevelByUnit(state) : AlarmLevel.Normal));
        }
        return result;
    }

    /// <summary>
    /// Same loop as the params overload, for callers that already hold a collection; membership is
    /// tested with that collection's own Contains.
    /// </summary>
    public static bool UpdateAllStates(this IUnit unit, IStringLocalizer localizer, ICollection<string> activeStates)
    {
        var possibleStates = unit.GetPossibleStates();
        var result = false;

        foreach (var state in possibleStates)
        {
            result |= unit.ListCurrentStates.Update(unit.CreateState(state, localizer["st_" + state.ToLower()],
                                                         activeStates.Contains(state), activeStates.Contains(state) ? unit.GetAlarmLevelByUnit(state) : AlarmLevel.Normal));
        }
        return result;
    }

    /// <summary>
    /// Throws for any InternalType outside the four Const types, so UpdateAllStates fails before
    /// writing any state.
    /// </summary>
    private static string[] GetPossibleStates(this IUnit unit)
    {
        return unit.InternalType switch
        {
            Const.TYPE_DEVICE => Const.ST_ALL_DEVICE,
            Const.TYPE_ZONE => Const.ST_ALL_ZONE,
            Const.TYPE_PART => Const.ST_ALL_PART,
            Const.TYPE_OUTPUT => Const.ST_ALL_OUTPUT,
            _ => throw new Exception("CreateStates extension does not support type " + unit.InternalType),
        };
    }

    /// <summary>
    /// Chooses the Const mapping by type; it is reached only for active states.
    /// </summary>
    private static AlarmLevel GetAlarmLevelByUnit(this IUnit unit, string state)
    {
        return unit.InternalType switch
        {
            Const.TYPE_DEVICE => Const.GetDeviceAlarmLevel(state),
            Const.TYPE_ZONE => Const.GetZoneAlarmLevel(state),
            Const.TYPE_PART => Const.GetPartAlarmLevel(state),
            Const.TYPE_OUTPUT => Const.GetOutputAlarmLevel(state),
            _ => throw new Exception("CreateStates extension does not support type " + unit.InternalType),
        };
    }
}
