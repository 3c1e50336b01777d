/*
 * Activates one state on a unit. Each currently active state is first stored again as inactive,
 * then the requested state is created active with a localized friendly name and stored in the
 * unit's state list.
 */
using System;
using System.Linq;
using Microsoft.Extensions.Localization;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.@extension;
using dralaria.driver.biosmart2.module.api.models;
using dralaria.driver.biosmart2.module.dsdk;

namespace dralaria.driver.biosmart2.module.extensions;

internal static class StatesExtensions
{
    /// <summary>
    /// Returns the unit's own ListCurrentStates after the update, not a copy built here.
    /// </summary>
    internal static IStates SetState(this IUnit unit, IStringLocalizer localizer, string state)
    {
        resetStates(unit);

        // The friendly name comes from the lowercased state id, so "STATE_OPENED" is looked up as
        // "state_opened".
        var stateObj = unit.CreateState(state, (string)localizer[state.ToLower()]!, true);
        unit.ListCurrentStates.Update(stateObj);
        return unit.ListCurrentStates;
    }

    private static void resetStates(this IUnit unit)
    {
        foreach (var st in unit.ListCurrentStates.StatesCollection.Where(s => s.IsActive))
        {
            var statePassiveObj = unit.CreateState(st.State, st.FriendlyName, false);
            unit.ListCurrentStates.Update(statePassiveObj);
        }
    }
}
