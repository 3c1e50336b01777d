/*
 * Sets unit states and publishes them on the data bus. SetInitialStates walks the unit tree from
 * the root, gives each unit a starting state chosen by its type, and writes all gathered states in
 * one call. SetState moves a single unit to a new state. It writes the state collection and then
 * an event only when the collection reports a change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Localization;
using dralaria.driver.bacnet_server.module.api.interfaces;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;

namespace dralaria.driver.bacnet_server.module.extensions
{
    internal static class StateExtensions
    {
        internal static async Task SetInitialStates(
            this RootNode<IBacnetServerApi> root,
            IStringLocalizer localizer,
            CancellationToken token)
        {
            var states = new List<IState>();
            states.AddRange(getInitialState(root, localizer));
            var stateCollection = StateExtension.Concat(Array.Empty<IState>(), states.ToArray());
            await root.DataBus.Write(stateCollection, token);
        }

        private static IEnumerable<IState> getInitialState(IUnit unit, IStringLocalizer localizer)
        {
            // System and device units start DISCONNECTED; binary inputs and every other type start
            // UNKNOWN.
            string state = unit.InternalType switch
            {
                "AX_BACNET_SERVER_SYSTEM" or
                "AX_BACNET_SRV_DEVICE" => "DISCONNECTED",
                "AX_BACNET_BINARY_INPUT" => "UNKNOWN",
                _ => "UNKNOWN"
            };

            // The localizer key is the lowercased state, for example DISCONNECTED looks up
            // "disconnected".
            var initState = unit.CreateState(state, localizer[state.ToLower()], true);

            var activeState = unit.ListCurrentStates.StatesCollection
                .Where(x => x.IsActive)
                .Select(x => x.State);
            // Every currently active state is disabled before the starting state is applied.
            unit.ListCurrentStates.DisableStates(activeState);
            unit.ListCurrentStates.Update(initState);

            IEnumerable<IState> stateCollection = unit.ListCurrentStates.StatesCollection;
            foreach (var child in unit.GetChildren())
            {
                // Recursion covers the whole subtree, and each child's states are placed before
                // the states gathered so far, so descendants come ahead of their parent.
                stateCollection = getInitialState(child, localizer).Concat(stateCollection);
            }

            return stateCollection;
        }

        internal static async Task SetState(
            this IUnit unit,
            IDataBus<IIxrarenModel> dataBus,
            IStringLocalizer localizer,
            string state,
            CancellationToken token)
        {
            var activeState = unit.ListCurrentStates.StatesCollection
                .Where(x => x.IsActive)
                .Select(x => x.State);
            // As in the initial pass, all active states are disabled first, and the new one is
            // then applied through Update.
            unit.ListCurrentStates.DisableStates(activeState);
            var currentState = unit.CreateState(state, localizer[state.ToLower()], true);

            // When Update returns false, nothing is written to the bus and no event is raised.
            if (unit.ListCurrentStates.Update(currentState))
            {
                await dataBus.Write(unit.ListCurrentStates, token);
                // The event code is the uppercased state and its text is the localized lowercase
                // key, stamped with local time rather than UTC.
                var @event = unit.CreateEvent(
                    state.ToUpper(),
                    localizer[state.ToLower()],
                    string.Empty,
                    DateTime.Now);
                await dataBus.Write(@event, token);
            }
        }
    }
}
