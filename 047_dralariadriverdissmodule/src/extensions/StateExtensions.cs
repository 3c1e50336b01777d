/*
 * Keeps unit states in step and publishes them on a data bus. SetInitialStates walks the whole
 * unit tree, resets every unit to ADDED for site, building and floor types or UNKNOWN otherwise,
 * and writes all resulting states in one batch. SetState swaps the root's active states for one
 * new state and raises an event when Update reports a change. SetStates groups incoming states by
 * unit id and rewrites only the nodes whose active set differs.
 */
using dralaria.driver.diss.module.api.interfaces;
using dralaria.driver.diss.module.consts;
using dralaria.driver.diss.module.models;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.diss.module.extensions;

internal static class StateExtensions
{
    internal static async Task SetInitialStates(this RootNode<IDissApi> root, IStringLocalizer localizer, CancellationToken token)
    {
        IState[] states = [];
        List<IState> initialStates = [];

        initialStates.AddRange(getInitialState(root, localizer));

        var allStates = StateExtension.Concat(states, initialStates.ToArray());

        await root.DataBus.Write(allStates, token);

        return;
    }

    private static IEnumerable<IState> getInitialState(IUnit unit, IStringLocalizer localizer)
    {
        // Structural types start as ADDED; every other unit type starts as UNKNOWN until live
        // states arrive.
        var state = new[] { DriverTypes.SITE, DriverTypes.BUILDING, DriverTypes.FLOOR }.Contains(unit.InternalType)
            ? DriverStates.ADDED
            : DriverStates.UNKNOWN;


        var currentState = unit.CreateState(state, localizer[state.ToLower()], true);
        var activeStates = unit.ListCurrentStates.StatesCollection.Where(x => x.IsActive).Select(x => x.State);

        unit.ListCurrentStates.DisableStates(activeStates);
        unit.ListCurrentStates.Update(currentState);

        IEnumerable<IState> states = unit.ListCurrentStates.StatesCollection;

        foreach (var child in unit.GetChildren())
        {
            // Each child's states are put ahead of what has been gathered so far, so a root with
            // one floor child yields the floor's states first, then the root's.
            states = getInitialState(child, localizer).Concat(states);
        }

        return states;
    }

    internal static async Task SetState(this RootNode<IDissApi> root, IStringLocalizer localizer, string state, CancellationToken token)
    {
        var newState = root.CreateState(state, localizer[state.ToLower()], true);
        var activeStates = root.ListCurrentStates.StatesCollection.Where(x => x.IsActive).Select(x => x.State);

        if (root.ListCurrentStates.Update(newState))
        {
            root.ListCurrentStates.DisableStates(activeStates);
            await root.DataBus.Write(root.ListCurrentStates, token);
            var ev = root.CreateEvent(state.ToUpper(), localizer[state.ToLower()], string.Empty, DateTime.Now);
            await root.DataBus.Write(ev, token);
        }

        return;
    }

    internal static async Task SetStates(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer loc, IEnumerable<InternalState> internalStates, CancellationToken token)
    {
        // For example, (u1, ALARM), (u1, FAULT), (u2, OK) become u1 with [ALARM, FAULT] and u2
        // with [OK].
        var states = internalStates.GroupBy(s => s.Unit).Select(g => new { Unit = g.Key, States = g.Select(s => s.Name).ToList() });

        foreach (var state in states)
        {
            // Unit ids with no matching node are skipped without error.
            var node = unit.GetNode(x => x.GetUnitId() == state.Unit);

            if (node is not null)
            {
                // ToList takes a snapshot before DisableStates runs, so the names compared and
                // checked below stay the ones that were active beforehand.
                var activeStates = node.ListCurrentStates.StatesCollection.Where(x => x.IsActive).Select(x => x.State).ToList();
                // Compares the names as sets in both directions: active [ALARM] against incoming
                // [ALARM] changes nothing, while incoming [ALARM, FAULT] differs and triggers a
                // rewrite.
                if (activeStates.Except(state.States).Any() || state.States.Except(activeStates).Any())
                {
                    node.ListCurrentStates.DisableStates(activeStates);

                    foreach (var internalState in state.States)
                    {
                        var newState = node.CreateState(internalState, loc[internalState.ToLower()], true);

                        if (node.ListCurrentStates.Update(newState))
                        {
                            // Events go out only for newly active names, so in the example above
                            // only FAULT raises one.
                            if (!activeStates.Contains(internalState))
                            {
                                var ev = node.CreateEvent(internalState.ToUpper(), loc[internalState.ToLower()], string.Empty, DateTime.Now);
                                await bus.Write(ev, token);
                            }
                        }
                    }

                    // The node's full state list is written once, after all incoming states have
                    // been applied.
                    await bus.Write(node.ListCurrentStates, token);
                }
            }
        }
    }
}
