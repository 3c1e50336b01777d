/*
 * Applies a Beltano state snapshot to a unit: every currently active state is first replaced by an
 * inactive copy, then each state id in the snapshot is written as an active state. The unit's
 * state list is both changed and returned.
 */
using System;
using System.Linq;

using dralaria.driver.beltano.models;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;

using Microsoft.Extensions.Localization;

namespace dralaria.driver.beltano.module.extensions
{
    public static class BeltanoStatesExtensions
    {
        public static IStates SetState(this IUnit unit, BeltanoState beltanoState, IStringLocalizer localizer)
        {
            // All active states are cleared first so that only the ids in beltanoState stay
            // active afterwards.
            resetStates(unit);
            foreach (string id in beltanoState.StateIds)
            {
                // The friendly name is looked up by the lowercased id, e.g. id "DOOR_OPEN" uses
                // the localizer key "door_open".
                IState state = unit.CreateState(id, localizer[id.ToLower()], true);
                unit.ListCurrentStates.Update(state);
            }
            return unit.ListCurrentStates;
        }

        /// <summary>
        /// Сбрасывает все активные состояния в NOT_ACTIVE.
        /// </summary>
        private static void resetStates(this IUnit unit)
        {
            foreach (IState state in unit.ListCurrentStates.StatesCollection.Where(s => s.IsActive))
            {
                // The replacement keeps the state id and friendly name and differs only in being
                // inactive.
                IState newState = unit.CreateState(state.State, state.FriendlyName, false);
                unit.ListCurrentStates.Update(newState);
            }
        }
    }

}
