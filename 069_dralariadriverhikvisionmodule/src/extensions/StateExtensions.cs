/*
 * Pushes device states onto the data bus. SetStates reconciles each InternalState with its
 * matching node, writing an event for newly active states, and then marks the unit CONNECTED.
 * SetInitialStates resets the whole node tree to UNKNOWN and writes every state in one batch, and
 * SetState swaps the root's state. State names serve as lowercase localizer keys and, through
 * getAlarmLevel, decide the alarm level.
 */
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;

namespace dralaria.driver.hikvision.module.extensions;

using dralaria.driver.hikvision.module.api.interfaces;
using dralaria.driver.hikvision.module.models;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.extension;

using Microsoft.Extensions.Localization;

using CustomEventExtension = dralaria.primitives.extension.EventExtension;
using CustomStateExtension = dralaria.primitives.extension.StateExtension;

internal static class StateExtensions
{
    internal static async Task SetStates(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer loc, IEnumerable<InternalState> states, CancellationToken token)
    {
        foreach (var state in states)
        {
            // Nodes are matched on both address and internal type, and a record with no matching
            // node is skipped.
            var node = unit.GetNode((x) => x.GetAddress() == state.Address && x.InternalType == state.Type);

            if (node is not null)
            {
                var activeStates = node.ListCurrentStates.StatesCollection.Where(x => x.IsActive).Select(x => x.State);

                // The two Except checks are set differences in both directions, so order and
                // duplicates are ignored. Active {ONLINE} against desired {ONLINE, ALARM} fails
                // the first check and passes the second, so the node is rewritten.
                var getMissingStates = activeStates.Except(state.States).Any();

                var getActiveStates = state.States.Except(activeStates).Any();

                var diffExist = getMissingStates || getActiveStates;

                if (diffExist)
                {
                    // Active states are disabled before the desired ones are written back.
                    node.ListCurrentStates.DisableStates(activeStates);

                    foreach (var stateName in state.States)
                    {
                        var newState = node.CreateState(stateName, loc[stateName.ToLower()], true, getAlarmLevel(stateName));

                        if (node.ListCurrentStates.Update(newState))
                        {
                            if (!activeStates.Contains(stateName))
                            {
                                // An event is written only when Update reports a change and the
                                // name is not found in activeStates.
                                var evt = CustomEventExtension.CreateEvent(node, stateName.ToUpper(), loc[stateName.ToLower()], string.Empty, DateTime.Now);

                                await bus.Write(evt, token);
                            }
                        }
                    }

                    await bus.Write(node.ListCurrentStates, token);
                }
            }
        }

        // Runs after the loop even when no node matched, and the list is written only if Update
        // reports a change.
        var connectedState = unit.CreateState("CONNECTED", loc["CONNECTED".ToLower()], true);

        if (unit.ListCurrentStates.Update(connectedState))
        {
            await bus.Write(unit.ListCurrentStates, token);
        }
    }

    /// <summary>
    /// Fault-type states map to Alarm, and every other name maps to NORMAL.
    /// </summary>
    private static AlarmLevel getAlarmLevel(string state)
    {
        return state switch
        {
            "DISCONNECTED" or "ALARM" or "OFFLINE" or "TRIGGER" or "BREAK_DOWN" or "ABNORMAL_HEARTBEAT" or "LOW_POWER" or "TAMPER_EVIDENT" => AlarmLevel.Alarm,
            _ => AlarmLevel.NORMAL,
        };
    }

    internal static async Task SetInitialStates(this RootNode<IHikvisionApi> root, IStringLocalizer localizer, CancellationToken token)
    {
        var stateCollection = CustomStateExtension.Concat([], getInitialState(root, localizer).ToArray());

        await root.DataBus.Write(stateCollection, token);
    }

    /// <summary>
    /// If Update reports no change, neither the list nor an event is written.
    /// </summary>
    internal static async Task SetState(this RootNode<IHikvisionApi> root, IStringLocalizer localizer, string state, CancellationToken token)
    {
        var newState = root.CreateState(state, localizer[state.ToLower()], true);

        var activeStates = root.ListCurrentStates.StatesCollection.Where(x => x.IsActive).Select(x => x.State);

        if (root.ListCurrentStates.Update(newState))
        {
            root.ListCurrentStates.DisableStates(activeStates);

            await root.DataBus.Write(root.ListCurrentStates, token);

            var evt = CustomEventExtension.CreateEvent(root, state.ToUpper(), localizer[state.ToLower()], string.Empty, DateTime.Now);

            await root.DataBus.Write(evt, token);
        }
    }

    /// <summary>
    /// Recursively disables each node's active states, activates UNKNOWN, and gathers the node's
    /// states. Each child's result goes before what has been collected so far, so the last child's
    /// subtree comes first and the unit's own states come last.
    /// </summary>
    private static IEnumerable<IState> getInitialState(IUnit unit, IStringLocalizer localizer)
    {
        var unknownState = unit.CreateState("UNKNOWN", localizer["UNKNOWN".ToLower()], true);

        var activeStates = unit.ListCurrentStates.StatesCollection.Where(x => x.IsActive).Select(x => x.State);

        unit.ListCurrentStates.DisableStates(activeStates);

        unit.ListCurrentStates.Update(unknownState);

        var allstates = unit.ListCurrentStates.StatesCollection;

        foreach (var child in unit.GetChildren())
        {
            allstates = [.. getInitialState(child, localizer), .. allstates];
        }

        return allstates;
    }
}
