/*
 * Extension methods on IUnit that turn driver events and state changes into models written to a
 * data bus. The event overloads chain into one another, filling in a friendly-name key from the
 * event name and a localized description, and end in CreateEvent followed by bus.Write. The state
 * helpers build on SetState, which updates the unit's current state list and reports whether it
 * changed. SetUnknown, SetConnection and SetOnline write the whole state list to the bus only when
 * something changed, and SetUnknown and SetInitialStates also walk down through child units.
 */
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.@extension;
using dralaria.primitives.service.interfaces;

using Microsoft.Extensions.Localization;

using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.forteza.module.utils
{
    internal static class UnitExtension
    {
        public static async Task SendEventWithoutFaceID(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string @event, DateTime wasOccured, CancellationToken token)
        {
            // The key comes from the event name, so "EVENT_DOOR" becomes "event_door" and then
            // "event_forteza_door".
            await unit.SendEvent(bus, localizer, @event, @event.ToLower().Replace("event_", "event_forteza_") ?? "", wasOccured, token);
        }

        public static async Task SendEvent(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string @event, DateTime wasOccured, CancellationToken token)
        {
            // The key is built from the lowercased event name, so "ALARM" gives the key
            // "event_forteza_alarm".
            await unit.SendEvent(bus, localizer, @event, $"event_forteza_{@event.ToLower()}", wasOccured, token);
        }

        public static async Task SendEvent(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string @event, string friendlyNameId, DateTime wasOccured, CancellationToken token)
        {
            // The localized text of the key becomes the description, and the next overload
            // localizes the same key again for the friendly name, so both end up as the same text.
            await unit.SendEvent(bus, localizer, @event, friendlyNameId, localizer[friendlyNameId], wasOccured, token);
        }

        public static async Task SendEvent(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string @event, string friendlyNameId, string description, DateTime wasOccured, CancellationToken token)
        {
            // friendlyNameId must be a localization key rather than display text, because it is
            // looked up here before the event is created.
            await bus.Write(unit.CreateEvent(@event, localizer[friendlyNameId], description, wasOccured), token);
        }

        public static async Task SendEvent(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string @event, ISettings settings, CancellationToken token)
        {
            // Same key rule as the DateTime overloads, but the event carries settings instead of
            // an occurrence time.
            await unit.SendEvent(bus, localizer, @event, $"event_forteza_{@event.ToLower()}", settings, token);
        }

        public static async Task SendEvent(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string @event, string friendlyNameId, ISettings settings, CancellationToken token)
        {
            await unit.SendEvent(bus, localizer, @event, friendlyNameId, localizer[friendlyNameId], settings, token);
        }

        public static async Task SendEvent(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string @event, string friendlyNameId, string description, ISettings settings, CancellationToken token)
        {
            await bus.Write(unit.CreateEvent(@event, localizer[friendlyNameId], description, settings), token);
        }

        public static async Task SendCustomEvent(this IUnit unit, IDataBus<IIxrarenModel> bus, string @event, string friendlyName, string description, ISettings settings, CancellationToken token)
        {
            // Unlike SendEvent, the friendly name and description are used as given, with no
            // localizer lookup.
            await bus.Write(unit.CreateEvent(@event, friendlyName, description, settings), token);
        }

        public static async Task SendSysInfo(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string description, DateTime wasOccured, CancellationToken token)
        {
            await bus.Write(unit.CreateSysInfoEvent(localizer, description, wasOccured), token);
        }

        public static async Task<bool> SetState(this IUnit unit, IDataBus<IIxrarenModel> bus, string state, bool isActive, IStringLocalizer localizer, bool needSendEvent = true, CancellationToken token = default)
        {
            // The yield makes the rest of the method run as a continuation, so the caller gets
            // control back before the state list is touched.
            await Task.Yield();
            // The name key is "state_" plus the lowercased state, so "ALARM_RC" uses
            // "state_alarm_rc" and, when active, Warning. Inactive states always get level 0.
            var newState = unit.CreateState(state, localizer[$"state_{state.ToLower()}"], isActive, isActive ? getAlarmLevel(state) : 0);
            // An event is sent only when the update changed the list, the state is now active and
            // the caller asked for events. It uses the raw state name and an empty description.
            var changed = unit.ListCurrentStates.Update(newState);
            if (changed && isActive && needSendEvent)
                await unit.SendCustomEvent(bus, state, state, string.Empty, new IxrarenSettings<object>(), token);
            return changed;
        }

        public static async Task<bool> SetUnknown(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
        {
            // If UNKNOWN is already active, the method returns true at once and does not touch
            // this unit's children.
            if (unit.ListCurrentStates.StatesCollection.Any(c => c.State == "UNKNOWN" && c.IsActive))
                return true;

            var changed = false;
            foreach (var current in unit.ListCurrentStates.StatesCollection)
            {
                // Every other state is deactivated through an inactive copy, and the changed flag
                // collects any update that took effect.
                if (current.State != "UNKNOWN")
                    changed |= unit.ListCurrentStates.Update(current.CopyState(false));
            }

            // The non-short-circuit | makes SetState run even when changed is already true.
            changed = changed | await unit.SetState(bus, state: "UNKNOWN", true, localizer, true, token);
            if (changed)
                await bus.Write(unit.ListCurrentStates, token);

            // Children are handled whether or not this unit changed, and their results do not
            // affect the returned value.
            foreach (var child in unit.GetChildren())
                await child.SetUnknown(bus, localizer, token);

            return changed;
        }

        public static async Task<bool> SetConnection(this IUnit unit, bool isConnected, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
        {
            // UNKNOWN is cleared with events suppressed and its result ignored. Clearing it on its
            // own therefore neither writes the list nor sends an event.
            await unit.SetState(bus, "UNKNOWN", isActive: false, localizer, false, token);
            var connectedChanged = await unit.SetState(bus, "CONNECTED", isActive: isConnected, localizer, false, token);
            var disconnectedChanged = await unit.SetState(bus, "DISCONNECTED", isActive: !isConnected, localizer, false, token);
            if (connectedChanged || disconnectedChanged)
            {
                await bus.Write(unit.ListCurrentStates, token);
                // A single localized event, "event_forteza_connected" or
                // "event_forteza_disconnected", is sent with the local time.
                await unit.SendEvent(bus, localizer, isConnected ? "CONNECTED" : "DISCONNECTED", DateTime.Now, token);
            }

            return connectedChanged || disconnectedChanged;
        }

        public static async Task<bool> SetOnline(this IUnit unit, bool isOnline, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
        {
            // Only the chosen state is set active. SetState sends its own event, and the list is
            // written only if it changed.
            var changed = await unit.SetState(bus, isOnline ? "CONNECTED" : "DISCONNECTED", true, localizer, true, token);
            if (changed)
                await bus.Write(unit.ListCurrentStates, token);

            return changed;
        }

        internal static async Task SetInitialStates(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
        {
            // The parent is marked UNKNOWN before the loop visits its children.
            await unit.SetUnknown(bus, localizer, token);
            foreach (var child in unit.GetChildren())
                await child.SetInitialStates(bus, localizer, token);
        }

        /// <summary>
        /// States not listed here get Normal. ALARM_RC is the only one mapped to Warning.
        /// </summary>
        private static AlarmLevel getAlarmLevel(string state)
        {
            return state switch
            {
                "DISCONNECTED" => AlarmLevel.Alarm,
                "OFFLINE" => AlarmLevel.Alarm,
                "ALARM" => AlarmLevel.Alarm,
                "ALARM_INIT" => AlarmLevel.Alarm,
                "ALARM_RC" => AlarmLevel.Warning,
                "TAMPER" => AlarmLevel.Alarm,
                "LOW_POWER" => AlarmLevel.Alarm,
                _ => AlarmLevel.Normal,
            };
        }
    }
}
