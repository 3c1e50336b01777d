/*
 * Extension methods that turn driver events and states into data bus writes for a unit. The
 * SendEvent overloads fill in defaults and fall through to the final overloads, which build the
 * event with CreateEvent and write it. The SetState variants build one state, apply it to the
 * unit's ListCurrentStates and write the whole list only when Update reports a change.
 * SetStateWithoutSend leaves the write to callers such as SetStates and OffAllStates, which batch
 * many changes into one write. Alarm levels and friendly name keys come from the states collection
 * of the unit's concrete access point or controller class.
 */
using dralaria.driver.brivimex.mqtt.module.api.tree;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.brivimex.mqtt.module.api.states;
using dralaria.primitives.@extension;
using dralaria.driver.brivimex.mqtt.module.consts;

namespace dralaria.driver.brivimex.mqtt.module.utils
{

    internal static class UnitExtension
    {
        public static async Task SendEvent(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string @event, CancellationToken token)
        {
            // The default friendly name key is built from the lower-cased event, so "CONNECTED"
            // gives "event_integral_controller_connected".
            await SendEvent(unit, bus, localizer, @event, $"event_integral_controller_{@event.ToLower()}", token);
        }

        public static async Task SendEvent(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string @event, string friendlyNameId, CancellationToken token)
        {
            // The localized friendly name is also used as the description, so the event carries
            // the same text in both fields.
            await SendEvent(unit, bus, localizer, @event, friendlyNameId, localizer[friendlyNameId], token);
        }
        
        public static async Task SendEvent(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string @event, string friendlyNameId, string description, CancellationToken token)
        {
            // Final overload without settings: friendlyNameId is localized again here, while the
            // description is used exactly as passed.
            await bus.Write(unit.CreateEvent(@event, localizer[friendlyNameId], description), token);
        }
        
        public static async Task SendEvent(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string @event, ISettings settings, CancellationToken token)
        {
            // Same key rule as the overload without settings; the difference is only that
            // CreateEvent also receives the settings.
            await SendEvent(unit, bus, localizer, @event, $"event_integral_controller_{@event.ToLower()}", settings, token);
        }

        public static async Task SendEvent(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string @event, string friendlyNameId, ISettings settings, CancellationToken token)
        {
            await SendEvent(unit, bus, localizer, @event, friendlyNameId, localizer[friendlyNameId], settings, token);
        }
        
        /// <summary>
        /// Final overload with settings: the friendly name key is localized here, while the
        /// description is passed through as given.
        /// </summary>
        public static async Task SendEvent(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string @event, string friendlyNameId, string description, ISettings settings, CancellationToken token)
        {
            await bus.Write(unit.CreateEvent(@event, localizer[friendlyNameId], description, settings), token);
        }

        #region sendcustomevent
        public static async Task SendCustomEvent(this IUnit unit, IDataBus<IIxrarenModel> bus, string @event, string friendlyName, string description, ISettings settings, CancellationToken token)
        {
            // Unlike the other overloads, the friendly name is written as given, with no localizer
            // lookup.
            await bus.Write(unit.CreateEvent(@event, friendlyName, description, settings), token);
        }
		#endregion
		
        /// <summary>
        /// The friendly name key is "state_brivimex_mqtt_" plus the lower-cased state, e.g.
        /// "CONNECTED" gives "state_brivimex_mqtt_connected". An inactive state is always
        /// InfoMessage, so the unit's alarm level is consulted only when the state turns on.
        /// </summary>
        public static async Task<bool> SetState(this IUnit unit, string state, bool isActive, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
        {
            // GetAlarmLevel throws for units outside the six access point and controller classes,
            // but it runs only when isActive is true, so such units can still have states switched
            // off.
            var newState = unit.CreateState(state, localizer[$"state_brivimex_mqtt_{state.ToLower()}"], isActive, isActive ? unit.GetAlarmLevel(state) : AlarmLevel.Normal);

            var res = unit.ListCurrentStates.Update(newState);

            if (res)
            {
                // The whole state list is written, not only the changed state, and nothing is
                // written when Update returns false.
                await bus.Write(unit.ListCurrentStates, token);
            }
            
            return res;
        }

        public static async Task<bool> SetState(this IUnit unit, string state, string friendlyNameId, bool isActive, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
        {
            // The key is lower-cased before lookup, so "STATE_X" and "state_x" read the same
            // resource.
            var newState = unit.CreateState(state, localizer[friendlyNameId.ToLower()], isActive, isActive ? unit.GetAlarmLevel(state) : AlarmLevel.Normal);

            var res = unit.ListCurrentStates.Update(newState);
            if (res)
            {
                await bus.Write(unit.ListCurrentStates, token);
            }
            
            return res;
        }

        /// <summary>
        /// Builds the state the same way as SetState but makes no bus write; callers write the list
        /// themselves once, after several updates.
        /// </summary>
        public static bool SetStateWithoutSend(this IUnit unit, string state, string friendlyNameId, bool isActive, IStringLocalizer localizer, CancellationToken token)
        {
            var newState = unit.CreateState(state, localizer[friendlyNameId.ToLower()], isActive, isActive ? unit.GetAlarmLevel(state) : AlarmLevel.Normal);

            return unit.ListCurrentStates.Update(newState);
        }
        
        public static async Task<bool> SetConnection(this IUnit unit, bool isConnected, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
        {
            var connectedChanged = await unit.SetState("CONNECTED", isConnected, bus, localizer, token);
            // Each SetState call can write the list on its own, so one connection change may cause
            // two list writes.
            var disconnectedChanged = await unit.SetState("DISCONNECTED", !isConnected, bus, localizer, token);
            var res = connectedChanged || disconnectedChanged;
            // The event is sent on every call, even when neither state changed.
            await unit.SendEvent(bus, localizer, isConnected ? "CONNECTED" : "DISCONNECTED",token);
            return res;
        }

        public static async Task<bool> SetOnline(this IUnit unit, bool isOnline, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
        {
            var onlineChanged = await unit.SetState("ONLINE", isOnline, bus, localizer, token);
            var offlineChanged = await unit.SetState("OFFLINE", !isOnline, bus, localizer, token);
            // Unlike SetConnection, no event is sent; the result is true when either state
            // changed.
            return onlineChanged || offlineChanged;
        }

        public static AlarmLevel GetAlarmLevel(this IUnit unit, string state)
        {
            // Dispatches on the runtime type to the private overload for that class; any other
            // unit type reaches the throw.
            return unit switch
            {
                BrivimexMQTTAccessPointDoorUnit u => u.GetAlarmLevel(state),
                BrivimexMQTTAccessPointTurnstileUnit u => u.GetAlarmLevel(state),
                BrivimexMQTTAccessPointGatewayUnit u => u.GetAlarmLevel(state),
                BrivimexMQTTControllerNC8KUnit u => u.GetAlarmLevel(state),
                BrivimexMQTTControllerNC60KMUnit u => u.GetAlarmLevel(state),
                BrivimexMQTTControllerNC100KUnit u => u.GetAlarmLevel(state),
                _ => throw new Exception("Get AlarmLevel Error, unknown unit type")
            };
        }
        
        public static string GetFriendlyNameID(this IUnit unit, string state)
        {
            // Same dispatch as GetAlarmLevel, returning the friendly name key that the unit's
            // states collection maps the state to.
            return unit switch
            {
                BrivimexMQTTAccessPointDoorUnit u => u.GetFriendlyNameID(state),
                BrivimexMQTTAccessPointTurnstileUnit u => u.GetFriendlyNameID(state),
                BrivimexMQTTAccessPointGatewayUnit u => u.GetFriendlyNameID(state),
                BrivimexMQTTControllerNC8KUnit u => u.GetFriendlyNameID(state),
                BrivimexMQTTControllerNC60KMUnit u => u.GetFriendlyNameID(state),
                BrivimexMQTTControllerNC100KUnit u => u.GetFriendlyNameID(state),
                _ => throw new Exception("Get AlarmLevel Error, unknown unit type")
            };
        }

        public static async Task SetStates(this IUnit unit, List<string> states, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
        {
            // All known states are switched off first without a write, so any state missing from
            // the list ends up off.
            await OffAllStates(unit, false, bus, localizer, token);
            
            foreach (var state in states)
            {
                // The state is upper-cased for both its name and the key lookup, so "open" becomes
                // "OPEN"; SetStateWithoutSend then lower-cases the returned key. Change results
                // are ignored.
                SetStateWithoutSend(unit, state.ToUpper(), unit.GetFriendlyNameID(state.ToUpper()), true, localizer, token);
            }

            // Written unconditionally, so an empty list still sends the list with every known
            // state off.
            await bus.Write(unit.ListCurrentStates, token);
        }
        
        public static async Task OffAllStates(this IUnit unit, bool needSendState, IDataBus<IIxrarenModel> bus,
            IStringLocalizer localizer, CancellationToken token)
        {
            // The |= operator evaluates both sides, so every state is still switched off after the
            // first change is seen.
            var resultNeedState = false;
            
            // Switches on the internal type string; territory types and any unlisted type match no
            // case, so nothing is changed or written.
            switch (unit.InternalType)
            {
                case Objects.BRIVIMEX_MQTT_ACCESS_POINT_DOOR:

                    // Each key of the door states collection is turned off with its own friendly
                    // name key.
                    foreach (var state in DoorStatesCollection.States().Keys)
                    {
                        resultNeedState |= unit.SetStateWithoutSend(state, unit.GetFriendlyNameID(state), false, localizer, token);
                    }
                    break;
                
                case Objects.BRIVIMEX_MQTT_ACCESS_POINT_GATEWAY:

                    foreach (var state in GatewayStatesCollection.States().Keys)
                    {
                        resultNeedState |= unit.SetStateWithoutSend(state, unit.GetFriendlyNameID(state), false, localizer, token);
                    }
                    break;
                
                case Objects.BRIVIMEX_MQTT_ACCESS_POINT_TURNSTILE:
                    
                    foreach (var state in  TurnstileStatesCollection.States().Keys)
                    {
                        resultNeedState |= unit.SetStateWithoutSend(state, unit.GetFriendlyNameID(state), false, localizer, token);
                    }
                    break;
                
                case Objects.BRIVIMEX_MQTT_CONTROLLER_NC8K:

                    foreach (var state in NC8KStatesCollection.States().Keys)
                    {
                        resultNeedState |= unit.SetStateWithoutSend(state, unit.GetFriendlyNameID(state), false, localizer, token);
                    }
                    break;
                
                case Objects.BRIVIMEX_MQTT_CONTROLLER_NC60KM:

                    foreach (var state in NC60KMStatesCollection.States().Keys)
                    {
                        resultNeedState |= unit.SetStateWithoutSend(state, unit.GetFriendlyNameID(state), false, localizer, token);
                    }
                    break;
                
                case Objects.BRIVIMEX_MQTT_CONTROLLER_NC100K:

                    foreach (var state in NC100KStatesCollection.States().Keys)
                    {
                        resultNeedState |= unit.SetStateWithoutSend(state, unit.GetFriendlyNameID(state), false, localizer, token);
                    }
                    break;
            }

            // The list goes out only if some state actually changed and the caller asked for it;
            // SetStates passes false and writes the list itself.
            if (resultNeedState && needSendState)
            {
                await bus.Write(unit.ListCurrentStates, token);
            }
        }
        
        /// <summary>
        /// The unit argument only selects this overload after the pattern match; the lookup uses
        /// the static collection alone.
        /// </summary>
        private static string GetFriendlyNameID(this BrivimexMQTTAccessPointDoorUnit unit, string state)
        {
            return DoorStatesCollection.States()[state];
        }

        private static string GetFriendlyNameID(this BrivimexMQTTAccessPointTurnstileUnit unit, string state)
        {
            return TurnstileStatesCollection.States()[state];
        }

        private static string GetFriendlyNameID(this BrivimexMQTTAccessPointGatewayUnit unit, string state)
        {
            return GatewayStatesCollection.States()[state];
        }

        private static string GetFriendlyNameID(this BrivimexMQTTControllerNC8KUnit unit, string state)
        {
            return NC8KStatesCollection.States()[state];
        }

        private static string GetFriendlyNameID(this BrivimexMQTTControllerNC60KMUnit unit, string state)
        {
            return NC60KMStatesCollection.States()[state];
        }

        private static string GetFriendlyNameID(this BrivimexMQTTControllerNC100KUnit unit, string state)
        {
            return NC100KStatesCollection.States()[state];
        }
        
        /// <summary>
        /// Alarm levels come from each collection's GetAlarmLevel, picked by the same type-based
        /// overload selection.
        /// </summary>
        private static AlarmLevel GetAlarmLevel(this BrivimexMQTTControllerNC8KUnit unit, string state)
        {
            return NC8KStatesCollection.GetAlarmLevel(state);
        }

        private static AlarmLevel GetAlarmLevel(this BrivimexMQTTControllerNC60KMUnit unit, string state)
        {
            return NC60KMStatesCollection.GetAlarmLevel(state);
        }

        private static AlarmLevel GetAlarmLevel(this BrivimexMQTTControllerNC100KUnit unit, string state)
        {
            return NC100KStatesCollection.GetAlarmLevel(state);
        }

        private static AlarmLevel GetAlarmLevel(this BrivimexMQTTAccessPointDoorUnit unit, string state)
        {
            return DoorStatesCollection.GetAlarmLevel(state);
        }
        
        private static AlarmLevel GetAlarmLevel(this BrivimexMQTTAccessPointGatewayUnit unit, string state)
        {
            return GatewayStatesCollection.GetAlarmLevel(state);
        }

        private static AlarmLevel GetAlarmLevel(this BrivimexMQTTAccessPointTurnstileUnit unit, string state)
        {
            return TurnstileStatesCollection.GetAlarmLevel(state);
        }
    }
}
