/*
 * Keeps the state lists of the root and its child units in step and publishes them on the data
 * bus. SetInitialStates resets the whole tree to UNKNOWN and writes it in a single call. SetState
 * later switches one unit and writes both its state list and a matching event. IsDisconnected
 * reads the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.heart.module.api.interfaces;
using dralaria.driver.heart.module.models;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.heart.module.extensions;

internal static class StateExtensions
{
    internal static async Task SetInitialStates(this RootNode<IHeartApi> root, IStringLocalizer localizer, CancellationToken token)
    {
        var states = new IState[] { };

        var initial = new List<IState>();

        // getInitialState walks the tree itself, so only the root is passed here.
        initial.AddRange(root.getInitialState(localizer));

        IStates tuning = states.Concat(initial.ToArray());

        await root.DataBus.Write(tuning, token);
    }

    #region Private methods

    private static IEnumerable<IState> getInitialState(this IUnit unit, IStringLocalizer localizer)
    {
        var unknown = unit.CreateState("UNKNOWN", localizer["UNKNOWN".ToLower()], true);

        // Active states are collected and switched off before UNKNOWN is added, which leaves
        // UNKNOWN as the only active state of this unit.
        var state = unit.ListCurrentStates.StatesCollection.Where(x => x.IsActive).Select(x => x.State);

        unit.ListCurrentStates.DisableStates(state);
        unit.ListCurrentStates.Update(unknown);

        IEnumerable<IState> states = unit.ListCurrentStates.StatesCollection;

        // Each child's states are placed ahead of those gathered so far, so the single write
        // covers the whole subtree.
        foreach (var child in unit.GetChildren()) states = child.getInitialState(localizer).Concat(states);

        return states;
    }

    internal static async Task SetState(this IUnit unit, IStringLocalizer localizer, IDataBus<IIxrarenModel> bus, string state, CancellationToken token)
    {
        var currentState = unit.CreateState(state, localizer[state.ToLower()], true, getAlarmLevel(state));

        var otherState = unit.ListCurrentStates.StatesCollection.Where(x => x.IsActive).Select(x => x.State);

        // When Update returns false, neither the state list nor an event is written.
        if (unit.ListCurrentStates.Update(currentState))
        {
            unit.ListCurrentStates.DisableStates(otherState);

            await bus.Write(unit.ListCurrentStates, token);

            var evt = unit.CreateEvent(state.ToUpper(), localizer[state.ToLower()], string.Empty, DateTime.Now);

            await bus.Write(evt, token);
        }
    }

    internal static bool IsDisconnected(this IUnit unit)
    {
        // UNKNOWN counts as disconnected, so a unit with no connection report yet since the reset
        // reads as disconnected.
        return unit.ListCurrentStates.StatesCollection.Any(x => (x.State == "DISCONNECTED" || x.State == "UNKNOWN")
                                                            && x.IsActive);
    }

    private static AlarmLevel getAlarmLevel(string state)
    {
        return state switch
               {
                   "DISCONNECTED" => AlarmLevel.Critical,
                   _              => AlarmLevel.Normal
               };
    }

    #endregion
}
