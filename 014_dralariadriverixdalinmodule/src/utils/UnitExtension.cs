/*
 * Publishes a unit's events and state changes on the data bus. The SendEvent overloads chain from
 * a bare event name to a localization key, then to localized text, then to a built event written
 * to the bus; one chain stamps events with an occurrence time and the other with settings.
 * SetState updates the unit's state list without publishing. SetConnection and SetOnline set two
 * opposite states and write the state list, then an event, only when either state changed. Active
 * DISCONNECTED or OFFLINE states carry an alarm level.
 */
using dralaria.primitives.service.interfaces;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.@extension;
using System.Threading;

namespace dralaria.driver.ixdalin.module.utils
{
    internal static class UnitExtension
    {

        /// <summary>
        /// Derives the localization key from the event name by lowering its case and replacing
        /// every "event_" with "event_ixdalin_". For example, "EVENT_DOOR" becomes
        /// "event_ixdalin_door".
        /// </summary>
        public static async Task SendEventWithoutFaceID(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string @event, DateTime wasOccured, CancellationToken token)
        {
            // A name without "event_" is only lowercased, so "DOOR_OPEN" gives the key
            // "door_open".
            await unit.SendEvent(bus, localizer, @event, @event.ToLower().Replace("event_", "event_ixdalin_"), wasOccured, token);
        }

        /// <summary>
        /// The key is "event_ixdalin_faceid_" plus the lowercased name. For example, "CONNECTED"
        /// becomes "event_ixdalin_faceid_connected".
        /// </summary>
        public static async Task SendEvent(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string @event, DateTime wasOccured, CancellationToken token)
        {
            await unit.SendEvent(bus, localizer, @event, $"event_ixdalin_faceid_{@event.ToLower()}", wasOccured, token);
        }

        public static async Task SendEvent(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string @event, string friendlyNameId, DateTime wasOccured, CancellationToken token)
        {
            // The localized text of the key is passed as the description, and the next overload
            // localizes the same key again for the friendly name, so both fields carry the same
            // text.
            await unit.SendEvent(bus, localizer, @event, friendlyNameId, localizer[friendlyNameId], wasOccured, token);
        }

        public static async Task SendEvent(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string @event, string friendlyNameId, string description, DateTime wasOccured, CancellationToken token)
        {
            // friendlyNameId is always looked up in the localizer here, so callers of this
            // overload pass a key, not display text.
            await bus.Write(unit.CreateEvent(@event, localizer[friendlyNameId], description, wasOccured), token);
        }


        public static async Task SendEvent(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string @event, ISettings settings, CancellationToken token)
        {
            // Uses the same key as the time-stamped overload, but the event is built from settings
            // instead of an occurrence time.
            await unit.SendEvent(bus, localizer, @event, $"event_ixdalin_faceid_{@event.ToLower()}", settings, token);
        }

        public static async Task SendEvent(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string @event, string friendlyNameId, ISettings settings, CancellationToken token)
        {
            await unit.SendEvent(bus, localizer, @event, friendlyNameId, localizer[friendlyNameId], settings, token);
        }

        public static async Task SendEvent(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string @event, string friendlyNameId, string description, ISettings settings, CancellationToken token)
        {
            await bus.Write(unit.CreateEvent(@event, localizer[friendlyNameId], description, settings), token);
        }

        /// <summary>
        /// No localizer is involved: the friendly name and description go into the event exactly as
        /// given.
        /// </summary>
        public static async Task SendCustomEvent(this IUnit unit, IDataBus<IIxrarenModel> bus, string @event, string friendlyName, string description, ISettings settings, CancellationToken token)
        {
            await bus.Write(unit.CreateEvent(@event, friendlyName, description, settings), token);
        }

        public static async Task SendSysInfoEvent(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string description, DateTime wasOccured, CancellationToken token)
        {
            await bus.Write(unit.CreateSysInfoEvent(localizer, description), token);
        }

        public static async Task SendErrorEvent(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string description, DateTime wasOccured, CancellationToken token)
        {
            await bus.Write(unit.CreateErrorEvent(localizer, description), token);
        }

        /// <summary>
        /// The state's display name comes from the key "state_ixdalin_faceid_" plus the lowercased
        /// state. The return value is whatever the state list's Update reports, and callers use it
        /// to decide whether to publish.
        /// </summary>
        public static async Task<bool> SetState(this IUnit unit, string state, bool isActive, IStringLocalizer localizer)
        {
            // Task.Yield hands control back to the caller first, so the state update runs as a
            // continuation instead of synchronously inside the call.
            await Task.Yield();
            // An inactive state always gets Normal. Only an active state takes its level from
            // getAlarmLevel.
            var newState = unit.CreateState(state, localizer[$"state_ixdalin_faceid_{state.ToLower()}"], isActive, isActive ? getAlarmLevel(state) : AlarmLevel.Normal);

            // Nothing is written to the bus here; publishing the updated list is left to callers
            // such as SetConnection.
            var result = unit.ListCurrentStates.Update(newState);
            return result;
        }

        public static async Task<bool> SetConnection(this IUnit unit, bool isConnected, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
        {

            // UNKNOWN is cleared, but its result is ignored, so clearing it alone never triggers a
            // publish.
            await unit.SetState("UNKNOWN", false, localizer);
            var connectedChanged = await unit.SetState("CONNECTED", isConnected, localizer);
            var disconnectedChanged = await unit.SetState("DISCONNECTED", !isConnected, localizer);
            // Example: isConnected true makes CONNECTED active with Normal and DISCONNECTED
            // inactive; if either changed, the list is written, then the CONNECTED event with key
            // "event_ixdalin_faceid_connected" is sent.
            var result = connectedChanged || disconnectedChanged;

            if (result)
            {
                // The state list is written before the event, so the bus receives the new states
                // first.
                await bus.Write(unit.ListCurrentStates, token);
                await unit.SendEvent(bus, localizer, $"{(isConnected ? "CONNECTED" : "DISCONNECTED")}", DateTime.Now, token);
            }

            return result;
        }

        public static async Task<bool> SetOnline(this IUnit unit, bool isOnline, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
        {
            await unit.SetState("UNKNOWN", false, localizer);
            var onlineChanged = await unit.SetState("ONLINE", isOnline, localizer);
            var offlineChanged = await unit.SetState("OFFLINE", !isOnline, localizer);
            // Example: isOnline false makes OFFLINE active with Alarm and ONLINE inactive with
            // Normal.
            var result = onlineChanged || offlineChanged;
            if (result)
            {
                await bus.Write(unit.ListCurrentStates, token);
                // The event name sent is CONNECTED or DISCONNECTED, not ONLINE or OFFLINE, so it
                // uses the same localization keys as SetConnection.
                await unit.SendEvent(bus, localizer, $"{(isOnline ? "CONNECTED" : "DISCONNECTED")}", DateTime.Now, token);
            }

            return result;
        }

        /// <summary>
        /// Only DISCONNECTED and OFFLINE raise Alarm. Every other state name, matched
        /// case-sensitively, gets Normal.
        /// </summary>
        private static AlarmLevel getAlarmLevel(string state)
        {
            return state == "DISCONNECTED" || state == "OFFLINE" ? AlarmLevel.Alarm : AlarmLevel.Normal;
        }
    }
}
