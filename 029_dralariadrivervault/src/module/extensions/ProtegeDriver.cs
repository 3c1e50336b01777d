/*
 * Extension methods that keep a unit tree's current state lists in step with a vault connection
 * and its device log events. The root carries DISCONNECT or CONNECT, while descendants fall back
 * to DEFAULT_STATE. GetInitialStates and SetDisconnected walk the tree recursively to set these,
 * and SetDisconnected publishes each change on the root's DataBus. Log events are routed to the
 * node whose id_device setting equals the event's EntityId and mapped to a state code by
 * VaultStateEvents. They are then applied by turning off the node's other active states before
 * turning on the mapped one. Localizer keys are the lowercased state code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Localization;
using dralaria.driver.vault.module.api;
using dralaria.driver.vault.module.consts;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.poco.interfaces.nodes;

namespace dralaria.driver.vault.module.extensions
{
    public static class ProtegeDriver
    {
        /// <summary>
        /// Seeds the root with DISCONNECT and every descendant with DEFAULT_STATE, returning only
        /// the states created along the way.
        /// </summary>
        internal static IStates GetInitialStates(this IUnit unit, IStringLocalizer localizer)
        {
            return Array.Empty<IState>().Concat(
                GetInitialState(unit, localizer, "DISCONNECT").ToArray()
            );
        }

        private static IEnumerable<IState> GetInitialState(IUnit unit, IStringLocalizer localizer, string state)
        {
            var states = new List<IState>();
            // Only the first active state is inspected, so a unit that already has any active
            // state is never given the requested state as active.
            var activeState = unit.ListCurrentStates.StatesCollection.FirstOrDefault(s => s.IsActive);

            if (activeState == null)
            {
                var cs = unit.CreateState(state, localizer[state.ToLower()], true);
                unit.ListCurrentStates.Update(cs);
                states.Add(cs);
            }
            else
            {
                // If another state is first active but the requested state is also active, the
                // requested one is switched off rather than on.
                if (activeState.State != state)
                {
                    var requested = unit.ListCurrentStates.StatesCollection.FirstOrDefault(s => s.State == state);
                    if (requested != null && requested.IsActive)
                    {
                        var cs = unit.CreateState(state, localizer[state.ToLower()], false);
                        unit.ListCurrentStates.Update(cs);
                        states.Add(cs);
                    }
                }
            }

            // Children are always seeded with DEFAULT_STATE, whatever state the caller asked for.
            foreach (var unitChild in unit.GetChildren())
            {
                states.AddRange(GetInitialState(unitChild, localizer, "DEFAULT_STATE"));
            }

            return states;
        }

        internal static bool SetConnected(this IUnit unit, IStringLocalizer localizer)
        {
            // Uses |= rather than || so both updates always run; the result is true if either one
            // changed the list.
            bool hasChanges = false;
            hasChanges |= unit.ListCurrentStates.Update(unit.CreateState("DISCONNECT", localizer["DISCONNECT".ToLower()], false));
            hasChanges |= unit.ListCurrentStates.Update(unit.CreateState("CONNECT", localizer["CONNECT".ToLower()], true));
            return hasChanges;
        }

        internal static async Task SetDisconnected(this IUnit unit, RootNode<IVaultApi> root, IStringLocalizer localizer)
        {
            var isRoot = unit is RootNode<IVaultApi>;

            var deactivateState = isRoot
                ? unit.CreateState("DISCONNECT", localizer["DISCONNECT".ToLower()], true)
                : unit.CreateState("DEFAULT_STATE", localizer["DEFAULT_STATE".ToLower()], true);

            var activeStates = unit.ListCurrentStates.StatesCollection
                .Where(x => x.IsActive)
                .Select(x => x.State);

            // The event and the state list are published only when Update reports a change, so a
            // unit that is already disconnected writes nothing, though its children are still
            // visited.
            if (unit.ListCurrentStates.Update(deactivateState))
            {
                unit.ListCurrentStates.DisableStates(activeStates);

                var state = isRoot ? "DISCONNECT" : "DEFAULT_STATE";
                var ev =
                    unit.CreateEvent(state, localizer[state.ToLower()], localizer[state.ToLower()]);
                await root.DataBus.Write(ev);

                await root.DataBus.Write(unit.ListCurrentStates);
            }

            foreach (var child in unit.GetChildren())
            {
                await child.SetDisconnected(root, localizer);
            }
        }

        internal static async IAsyncEnumerable<IIxrarenModel> SetInitialState(this IUnit unit,
            IVaultApi api, IStringLocalizer localizer, [EnumeratorCancellation] CancellationToken token)
        {
            await foreach (var dto in api.FetchInitialStateEvents(unit, token))
            {
                if (dto is not null)
                {
                    // Uses -1 as the default when a unit has no id_device setting.
                    var node = unit.GetNode<IUnit>(s => s.Settings.Get("id_device", -1) == dto.EntityId);

                    if (node is null) continue;


                    // ProcessEvent searches the whole tree and also requires the node name to
                    // contain EntityName, so it may return no states even though a node was found
                    // here; an event is raised on this node for each state turned on.
                    var states = ProcessEvent(unit, dto, localizer);
                    foreach (var state in states.StatesCollection.Where(s => s.IsActive))
                    {
                        yield return node.CreateEvent(state.State, localizer[state.State.ToLower()]);
                    }

                    yield return states;
                }
            }
        }

        internal static IUnit GetParent(this IUnit unit, RootNode<IVaultApi> root)
        {
            // Searches the whole tree from root for a unit that lists this one among its children,
            // so the cost grows with tree size.
            return root.GetNode<IUnit>(x => x.GetChildren().Any(y => y == unit));
        }

        internal static IStates ProcessEvent(this IUnit root, DeviceLogEvent logEvent, IStringLocalizer localizer)
        {
            var states = new List<IState>();
            // Matches on both id_device and the name containing EntityName; an unknown device or
            // an unmapped EventId yields an empty result.
            var node = root.GetNode<IUnit>(x =>
                x.Settings.Get("id_device", -1) == logEvent.EntityId &&
                x.Name.Contains(logEvent.EntityName));

            if (node is null)
            {
                return Array.Empty<IState>().Concat(states.ToArray());
            }

            if (!VaultStateEvents.TryMapToType(logEvent.EventId, out var mapped))
            {
                return Array.Empty<IState>().Concat(states.ToArray());
            }
            
            // Example: with state A active and the event mapped to B, A is turned off and B on,
            // and both appear in the result; only states whose Update returned true are included.
            var states2Deactivate = node.ListCurrentStates.StatesCollection
                .Where(s => s.IsActive && !string.Equals(s.State, mapped, StringComparison.Ordinal));

            foreach (var state in states2Deactivate)
            {
                var dState = node.CreateState(state.State, localizer[state.State.ToLower()], false);
                if (node.ListCurrentStates.Update(dState))
                    states.Add(dState);
            }

            var aState = node.CreateState(mapped, localizer[mapped.ToLower()], true);

            if (node.ListCurrentStates.Update(aState))
                states.Add(aState);
            return Array.Empty<IState>().Concat(states.ToArray());
        }

        internal static IStates GetStates(this IUnit unit, List<DeviceLogEvent> events, IStringLocalizer localizer)
        {
            var states = new List<IState>();
            // Events are applied in order after FilterStates, so a later event for the same node
            // overrides an earlier one, and both sets of changes are returned.
            var vaultEvents = VaultStateEvents.FilterStates(events);
            foreach (var vaultEvent in vaultEvents)
            {
                states.AddRange(unit.ProcessEvent(vaultEvent, localizer).StatesCollection);
            }

            return Array.Empty<IState>().Concat(states.ToArray());
        }

        internal static IEvents GetEvents(this IUnit unit, List<DeviceLogEvent> events, IStringLocalizer localizer)
        {
            var messages = new List<IEvent>();

            // Each event whose EntityId matches a node becomes a SYS_INFO event carrying its
            // message, with null mapped to empty; no name match is needed, and unmatched events
            // are dropped.
            foreach (var ev in events)
            {
                var node = unit.GetNode<IUnit>(x =>
                    x.Settings.Get("id_device", -1) == ev.EntityId);
                var message = "";
                if (node is not null)
                {
                    message = ev.Message ?? "";
                    messages.Add(node.CreateEvent("SYS_INFO", localizer["sys_info"], message));
                }
            }

            return Array.Empty<IEvent>().Concat(messages.ToArray());
        }
    }
}
