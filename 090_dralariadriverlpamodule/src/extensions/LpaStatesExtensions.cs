using Microsoft.Extensions.Localization;
using dralaria.driver.lpa.module.exceptions;
using dralaria.driver.lpa.module.models;
using dralaria.primitives.@extension;
using dralaria.lib.driver.abstraction;
using dralaria.driver.lpa.module.api;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.lpa.module.extensions;

/// <summary>
/// Extension for units states
/// </summary>
public static class LpaStatesExtensions
{
    #region Public methods

    /// <summary>
    /// Set state on unit using base LPA object
    /// </summary>
    /// <param name="root">Root node</param>
    /// <param name="lpaObject">Base LPA object with states</param>
    /// <param name="localizer">String localizer</param>
    /// <returns>Collection of states</returns>
    /// <exception cref="UnitNotFoundException">Thrown when unit not found</exception>
    public static IStates SetStates(
        this RootNode<ILpaApi> root,
        BaseLpaObject lpaObject, 
        IStringLocalizer localizer)
    {
        // Empty object ids throw inside the lookup, so both an empty id and an id with no matching
        // unit end in UnitNotFoundException.
        var unit = root.GetUnitByLpaObjectId(lpaObject.ObjectId);

        if (unit is null)
            throw new UnitNotFoundException(lpaObject.ObjectId);

        var statesArr = lpaObject.GetStates();
        
        // The result of this comparison is discarded, so states are rewritten even when nothing
        // changed.
        statesWasChanged(unit, statesArr);
        
        // All active states are switched off before the new ones are added, so a state missing
        // from the new set ends up inactive rather than removed.
        resetStates(unit);

        foreach (var stateStr in statesArr)
        {
            // The localization key is the state name lowercased, for example "state_idle".
            var state = unit.CreateState(stateStr, (string)localizer[stateStr.ToLower()], true);
            unit.ListCurrentStates.Update(state);
        }

        return unit.ListCurrentStates;
    }


    /// <summary>
    /// Set states on unit. Old states automatically reset.
    /// </summary>
    /// <param name="unit">Unit</param>
    /// <param name="states">Array of states</param>
    /// <param name="localizer">String localizer</param>
    /// <returns>Collection of states</returns>
    public static IStates SetStates(
        this IUnit unit,
        string[] states,
        IStringLocalizer localizer)
    {
        // Here the reset runs before the comparison, unlike the root overload, so the comparison
        // always sees no active states.
        resetStates(unit);

        statesWasChanged(unit, states);

        foreach (var stateStr in states)
        {
            var state = unit.CreateState(stateStr, (string)localizer[stateStr.ToLower()], true);
            unit.ListCurrentStates.Update(state);
        }

        return unit.ListCurrentStates;
    }


    /// <summary>
    /// Set state on unit. Old states automatically reset.
    /// </summary>
    /// <param name="unit">Unit</param>
    /// <param name="state">State string</param>
    /// <param name="localizer">String localizer</param>
    /// <returns>Collection of states</returns>
    public static IStates SetState(this IUnit unit, string state, IStringLocalizer localizer)
    {
        // Exactly one state stays active afterwards: every previous active state is switched off
        // first.
        resetStates(unit);

        var unitState = unit.CreateState(state, (string)localizer[state.ToLower()], true);

        unit.ListCurrentStates.Update(unitState);

        return unit.ListCurrentStates;
    }
    
    
    /// <summary>
    /// Reset states for unit
    /// </summary>
    /// <param name="unit">Unit to reset states</param>
    private static void resetStates(this IUnit unit)
    {
        // A lazy query over the collection that is updated inside the loop; whether that is
        // allowed depends on Update.
        var activeStates = unit.ListCurrentStates.StatesCollection.Where(s => s.IsActive);
        
        foreach (var act in activeStates)
        {
            // Recreates the state with the same name and friendly name but inactive, so its
            // display text is kept.
            var state = unit.CreateState(act.State, act.FriendlyName, false);

            unit.ListCurrentStates.Update(state);
        }
    }

    
    /// <summary>
    /// Check new states for unit
    /// </summary>
    /// <param name="unit">Unit</param>
    /// <param name="newStates">New states</param>
    /// <returns>True if states was changed</returns>
    private static bool statesWasChanged(this IUnit unit, string[] newStates)
    {
        var oldStates = new HashSet<string>(unit
            .ListCurrentStates
            .StatesCollection
            .Where(s => s.IsActive)
            .Select(s => s.State)
            .ToArray());
        
        // Duplicates in the new array collapse here, so ["A","A"] equals an old set holding only
        // "A".
        var newStatesFiltered = new HashSet<string>(newStates);
        
        return !oldStates.SetEquals(newStatesFiltered);
    }
    
    #endregion
}
