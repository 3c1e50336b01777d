/*
 * Builds the starting state set for a unit and its whole subtree. The unit itself gets
 * DISCONNECTED as active. CONNECTED is added as inactive when exactly one active CONNECTED entry
 * exists, and each descendant gets DEFAULT_STATE as active through recursion.
 */
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.honeywell.module.converts;
internal static class States
{
    internal static IStates GetInitialStates(this IUnit unit, IStringLocalizer localizer) =>
        StateExtension.Concat(Array.Empty<IState>(),
            getInitialState(unit, localizer, "DISCONNECTED").ToArray());

    /// <summary>
    /// Subtree states are placed before the states built so far, so for a unit U with children A
    /// and B the order is B's subtree, then A's subtree, then U's own states.
    /// </summary>
    private static IEnumerable<IState> getInitialState(IUnit unit,
        IStringLocalizer localizer,
        string state)
    {
        IEnumerable<IState> res = Array.Empty<IState>();

        if (state == "DISCONNECTED")
        {
            var initialState = unit.CreateState(state, localizer[state.ToLower()], true);
            res = res.Append(initialState);

            if (unit.ListCurrentStates.StatesCollection.Where(x => x.IsActive && x.State == "CONNECTED").Count() == 1)
            {
                var connected = unit.CreateState("CONNECTED", localizer["CONNECTED".ToLower()], false);
                res = res.Append(connected);
            }
        }
        else
        {
            // Branch used for descendants; the localized text is passed twice, once as the name
            // and once as the fourth argument.
            var initialState = unit.CreateState(state.ToUpper(), localizer[state.ToLower()], true, localizer[state.ToLower()]);
            res = res.Append(initialState);
        }

        foreach (var child in unit.GetChildren())
            res = getInitialState(child, localizer, "DEFAULT_STATE").Concat(res);

        return res;
    }
}
