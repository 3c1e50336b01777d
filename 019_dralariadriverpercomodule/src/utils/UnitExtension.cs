/*
 * Helpers that build localized states and events for units and keep each unit's current-state list
 * in step with the data bus. Every change goes through `ListCurrentStates.Update`. Only when it
 * reports a change is the whole state list written to the bus, optionally followed by an event.
 * `SetInitStates` resets a device tree: it writes the root's connection state and event, then
 * gives each later node one default state and deactivates its other active states.
 */
using dralaria.driver.perco.module.services.extensions;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.perco.module.utils
{
    static class UnitExtension
    {
        /// <summary>
        /// The time defaults to UTC now; the alarm level comes from the state name alone through
        /// `StatesConsts`.
        /// </summary>
        internal static IState CreateLocalizedState(
            this IUnit unit,
            string state,
            IStringLocalizer localizer,
            string description = "",
            DateTime? wasOccurred = default,
            bool isActive = true)
            => unit.CreateState(state, localizer.GetStateLocalization(unit, state), isActive, description, wasOccurred ?? DateTime.UtcNow, consts.StatesConsts.GetAlarmLevel(state));

        /// <summary>
        /// Unlike states, event time defaults to local time, and a missing settings object becomes
        /// an empty IxrarenSettings.
        /// </summary>
        internal static IEvent CreateLocalizedEvent(
            this IUnit unit,
            string @event,
            IStringLocalizer localizer,
            string description = "",
            DateTime? wasOccured = default,
            ISettings? settings = default)
            => unit.CreateEvent(
                @event,
                localizer.GetEventLocalization(unit, @event),
                description,
                (settings ?? new IxrarenSettings<object>()),
                wasOccured ?? DateTime.Now);

        internal static async Task<bool> SetState(
            this IUnit unit,
            IDataBus<IIxrarenModel> bus,
            IState state,
            CancellationToken token)
        {
            var result = await setState(unit, bus, state, token);
            return result;
        }

        /// <summary>
        /// The event is written only after the changed state list has been published; if nothing
        /// changed, neither is written.
        /// </summary>
        internal static async Task<bool> SetState(
            this IUnit unit,
            IDataBus<IIxrarenModel> bus,
            IState state,
            IEvent @event,
            CancellationToken token)
        {
            var result = await setState(unit, bus, state, @event, token);
            return result;
        }

        /// <summary>
        /// Does not touch the bus. It skips a state that is already active and otherwise returns
        /// the new state for the caller to publish, or null when the state is unchanged or was
        /// already active.
        /// </summary>
        internal static IState? SetState(
            this IUnit unit,
            IStringLocalizer localizer,
            string state)
        {
            if (!unit.IsActiveStates(state))
            {
                var newState = unit.CreateLocalizedState(state, localizer);

                if (setState(unit, newState))
                    return newState;
            }

            return default;
        }

        /// <summary>
        /// Clears a state by writing an inactive copy through the same update-and-publish path.
        /// </summary>
        internal static async Task<bool> UnsetState(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string state, CancellationToken token)
        {
            var result = await setState(unit, bus, unit.CreateLocalizedState(state, localizer, isActive: false), token);
            return result;
        }

        /// <summary>
        /// The unsets run together under Task.WhenAll. The result is true whenever at least one
        /// active matching state was found, whatever each unset returned.
        /// </summary>
        internal static async Task<bool> UnsetStates(this IUnit unit, Predicate<IState> predicate, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
        {
            var list = await Task.WhenAll(
                unit.ListCurrentStates.StatesCollection
                    .Where(x => x.IsActive && predicate(x))
                    .Select(x => unit.UnsetState(bus, localizer, x.State, token)));
            return list.Any();
        }

        /// <summary>
        /// True only if every named state is present and active; with no names given, it is true.
        /// </summary>
        internal static bool IsActiveStates(this IUnit unit, params string[] states)
            => states.All(s => unit.ListCurrentStates.StatesCollection.Any(x => x.State == s && x.IsActive));

        internal static async Task SetInitStates(this IUnit root, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
        {
            // The root's connection state and event are written only when both come back non-null,
            // state first.
            var (states, ev) = root.UpdateConnection(localizer, false);

            if (states is not null && ev is not null)
            {
                await bus.Write(states, token);
                await bus.Write(ev, token);
            }

            // Every node after the first yielded by GetNodes gets a default by internal type; for
            // example, READER_OBJ gets LINK_OFF, and unlisted types get UNKNOWN.
            foreach (var child in root.GetNodes().Skip(1))
            {
                var state = child.InternalType switch
                {
                    "DRALARIA_PERCO_PADS_SYS" or "DRALARIA_PERCO_PADS_INPUTS" or "DRALARIA_PERCO_PADS_OUTPUTS" => "OBTAINED",
                    "DRALARIA_PERCO_READER_OBJ" => "LINK_OFF",
                    "DRALARIA_PERCO_PAD" => "NORM",
                    "DRALARIA_PERCO_READER" => "NORMAL",
                    _ => "UNKNOWN"
                };

                // Other active states are cleared before the default is set, so each node ends
                // with that one state active.
                await child.UnsetStates(x => x.State != state, bus, localizer, token);
                await child.SetState(bus, child.CreateLocalizedState(state, localizer), token);
            }
        }

        /// <summary>
        /// The whole state list, not just the changed state, is written to the bus.
        /// </summary>
        private static async Task<bool> setState(this IUnit unit, IDataBus<IIxrarenModel> bus, IState state, CancellationToken token)
        {
            if (setState(unit, state))
            {
                await bus.Write(unit.ListCurrentStates, token);
                return true;
            }

            return false;
        }

        private static async Task<bool> setState(this IUnit unit, IDataBus<IIxrarenModel> bus, IState state, IEvent @event, CancellationToken token)
        {
            var result = await setState(unit, bus, state, token);
            if (result)
            {
                await bus.Write(@event, token);
                return true;
            }
            return false;
        }

        /// <summary>
        /// `Update`'s boolean result decides whether any bus write follows.
        /// </summary>
        private static bool setState(this IUnit unit, IState state)
            => unit.ListCurrentStates.Update(state);
    }
}
