/*
 * Extension methods that keep a unit's state list in step with a set of active state names. Each
 * state is built with unit.CreateState, given a label from the localizer keyed on the unit's
 * internal type and state name in lower case. Its alarm level comes from the States lookup for
 * that type when the state is active, and is Normal when it is not. An internal type outside the
 * five Aurora types makes both lookups throw.
 */
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace dralaria.driver.aurora.module;

internal static class Utils
{
    #region STATES

    /// <summary>
    /// Sets one state and leaves the rest unchanged. An inactive state always gets
    /// AlarmLevel.Normal, so only active states carry an alarm level. Returns what the state
    /// list update returns.
    /// </summary>
    internal static bool UpdateState(this IUnit unit, IStringLocalizer localizer, string state, bool isActive)
    {
        // For a unit of type AURORA_DOOR and a state named OPEN, the label key is
        // "state_aurora_door_open".
        return unit.ListCurrentStates.Update(unit.CreateState(state, localizer[$"STATE_{unit.InternalType}_{state}".ToLower()], isActive, isActive ? unit.GetAlarmLevelByUnitState(state) : AlarmLevel.Normal));
    }

    /// <summary>
    /// Writes every possible state for the unit's type, marking names in activeStates active and
    /// the rest inactive, and returns true if any single write reported a change; with no active
    /// states, every possible state is written inactive.
    /// </summary>
    internal static bool UpdateAllStates(this IUnit unit, IStringLocalizer localizer, params string[] activeStates)
    {
        var possibleStates = unit.GetPossibleStates();
        bool hasChanged = false;

        // Except also drops duplicate names, while the second loop writes each entry of
        // activeStates as given, including a name outside the possible list.
        foreach (var state in possibleStates.Except(activeStates))
        {
            // |= rather than || so that every Update still runs after the first one reports a
            // change.
            hasChanged |= unit.ListCurrentStates.Update(unit.CreateState(state, localizer[$"STATE_{unit.InternalType}_{state}".ToLower()], false, AlarmLevel.Normal));
        }
        foreach (var state in activeStates)
        {
            hasChanged |= unit.ListCurrentStates.Update(unit.CreateState(state, localizer[$"STATE_{unit.InternalType}_{state}".ToLower()], true, unit.GetAlarmLevelByUnitState(state)));
        }

        return hasChanged;
    }

    internal static IEnumerable<string> GetPossibleStates(this IUnit unit) =>
        unit.InternalType switch
        {
            "AURORA_SERVER" => States.SERVER,
            "AURORA_SITE" => States.SITE,
            "AURORA_DOOR_CONTROL_UNIT" => States.CONTROL_UNIT,
            "AURORA_DOOR" => States.DOOR,
            "AURORA_READER" => States.READER,
            _ => throw new Exception($"CreateStates extension does not support type {unit.InternalType}"),
        };

    internal static AlarmLevel GetAlarmLevelByUnitState(this IUnit unit, string state) =>
        unit.InternalType switch
        {
            "AURORA_SERVER" => States.GetServerAlarmLevel(state),
            "AURORA_SITE" => States.GetSiteAlarmLevel(state),
            "AURORA_DOOR_CONTROL_UNIT" => States.GetControlUnitAlarmLevel(state),
            "AURORA_DOOR" => States.GetDoorAlarmLevel(state),
            "AURORA_READER" => States.GetReaderAlarmLevel(state),
            _ => throw new Exception($"CreateStates extension does not support type {unit.InternalType}"),
        };

    #endregion STATES
}
