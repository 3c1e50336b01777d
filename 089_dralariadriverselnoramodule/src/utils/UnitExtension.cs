/*
 * Extension methods on IUnit that build localized events and state entries and publish them to a
 * data bus. The SendEvent overloads form a chain: the shorter ones derive a friendly-name resource
 * id from the event code and resolve it through the localizer, then hand off to the overloads that
 * call unit.CreateEvent and bus.Write. SetState builds a state whose label comes from a "state_"
 * resource key and whose alarm level comes from getAlarmLevel, then updates the unit's
 * current-state list without publishing it. SetUnknown, SetConnection and SetOnline combine
 * several SetState calls and write the whole state list to the bus only when an update returned
 * true.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.selnora.module.utils
{
    internal static class UnitExtension
    {
        public static async Task SendEventWithoutFaceID(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string @event, DateTime wasOccured, CancellationToken token)
        {
            // The resource id is the lowercased code with its "event_" prefix widened, so
            // "EVENT_DOOR" gives "event_odyssey_door".
            await unit.SendEvent(bus,localizer,@event,@event.ToLower().Replace("event_","event_odyssey_")??"",wasOccured, token);
        }
        
        public static async Task SendEvent(this IUnit unit, IDataBus<IIxrarenModel> bus,IStringLocalizer localizer,string @event, DateTime wasOccured,CancellationToken token)
        {
            // The code is lowercased and prefixed, so "CONNECTED" gives the resource id
            // "event_odyssey_connected".
            await unit.SendEvent(bus,localizer,@event,@"event_odyssey_" + @event.ToLower(),wasOccured,token);
        }
        
        public static async Task SendEvent(this IUnit unit, IDataBus<IIxrarenModel> bus,IStringLocalizer localizer,string @event,string friendlyNameId, DateTime wasOccured,CancellationToken token)
        {
            // The localized friendly-name text also serves as the description, so both fields
            // carry the same string.
            await unit.SendEvent(bus,localizer,@event,friendlyNameId,localizer[friendlyNameId]!,wasOccured,token);
        }
        
        public static async Task SendEvent(this IUnit unit, IDataBus<IIxrarenModel> bus,IStringLocalizer localizer,string @event,string friendlyNameId,string description,DateTime wasOccured,CancellationToken token)
        {
            await bus.Write(unit.CreateEvent(@event, localizer[friendlyNameId]!, description, wasOccured), token);
        }
        
        public static async Task SendEvent(this IUnit unit, IDataBus<IIxrarenModel> bus,IStringLocalizer localizer,string @event, ISettings settings, CancellationToken token)
        {
            await unit.SendEvent(bus,localizer,@event,"event_odyssey_" + @event.ToLower(),settings,token);
        }
        
        public static async Task SendEvent(this IUnit unit, IDataBus<IIxrarenModel> bus,IStringLocalizer localizer,string @event,string  friendlyNameId, ISettings settings, CancellationToken token)
        {
            await unit.SendEvent(bus,localizer,@event,friendlyNameId,localizer[friendlyNameId]!,settings,token);
        }
        
        public static async Task SendEvent(this IUnit unit, IDataBus<IIxrarenModel> bus,IStringLocalizer localizer,string @event,string friendlyNameId,string  description, ISettings settings, CancellationToken token)
        {
            await bus.Write(unit.CreateEvent(@event, localizer[friendlyNameId]!, description, settings), token);
        }
        
        public static async Task SendCustomEvent(this IUnit unit, IDataBus<IIxrarenModel> bus,string  @event, string  friendlyName,string description, ISettings settings, CancellationToken token)
        {
            await bus.Write(unit.CreateEvent(@event, friendlyName, description, settings), token);
        }
        
        /// <summary>
        /// Only updates the in-memory state list. Callers must write ListCurrentStates to the bus
        /// themselves.
        /// </summary>
        public static async Task<bool> SetState(this IUnit unit, string  state, bool  isActive,IStringLocalizer localizer)
        {
            await Task.Yield();
            
            
            var labelState = state;
            // Strips the prefix for the label key only, so "POSITION_HELD_OPEN" looks up
            // "state_held_open". The untouched state code is still used for CreateState and for
            // the alarm level.
            if (labelState.ToLower().Contains("position"))
            {
                labelState = labelState.Replace("POSITION_","");
            }
            
            if (labelState.ToLower().Contains("lock"))
            {
                labelState = labelState.Replace("LOCK_","");
            }
            
            // Inactive states always get AlarmLevel.NONE, whatever their code.
            var newState = unit.CreateState(state, localizer["state_"+labelState.ToLower()]!, isActive, isActive ? getAlarmLevel(state) : AlarmLevel.NONE);
            var result = unit.ListCurrentStates.Update(newState);
            
            return result;

        }
        
        public static async Task<bool> SetUnknown(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
        {
            var result = false;
            // Every current state goes through Update as its CopyState(false) copy before UNKNOWN
            // is activated. The results are OR-ed so that one change is enough to trigger the
            // write.
            foreach (var currentState in unit.ListCurrentStates.StatesCollection)
            {
                result |= unit.ListCurrentStates.Update(currentState.CopyState(false));
            }

            result |= await unit.SetState("UNKNOWN",true,localizer);

            if (result)
            {
                await bus.Write(unit.ListCurrentStates,token);
            }
            
            return result;
        }
        public static async Task<bool> SetConnection(this IUnit unit, bool isConnected,IDataBus<IIxrarenModel> bus, IStringLocalizer localizer,CancellationToken token)
        {
            // Clearing UNKNOWN does not count toward the result, so this step on its own never
            // causes a bus write or an event.
            await unit.SetState("UNKNOWN", false,localizer);
            
            var connectedChanged = await unit.SetState("CONNECTED", isConnected,localizer);
            var disconnectedChanged = await unit.SetState("DISCONNECTED", !isConnected,localizer);

            // The non-short-circuit | keeps both results, which were already computed above. The
            // state list is published before the event.
            if (connectedChanged | disconnectedChanged)
            {
                await bus.Write(unit.ListCurrentStates, token);
                
                // Uses local time, and derives the resource id "event_odyssey_connected" or
                // "event_odyssey_disconnected".
                await unit.SendEvent(bus,localizer,isConnected?"CONNECTED":"DISCONNECTED",DateTime.Now,token);
            }

            
            return connectedChanged|disconnectedChanged;

        }

        public static async Task<bool> SetOnline(this IUnit unit, bool  isOnline, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
        {
 
            
            // The matching state is activated and the opposite one is cleared.
            var activatedChanged = await unit.SetState(isOnline ? "ONLINE" : "OFFLINE", true,localizer);
            var clearedChanged = await unit.SetState(isOnline ? "OFFLINE" : "ONLINE", false,localizer);
 
            // Nothing is published when both updates returned false.
            if (activatedChanged | clearedChanged)
            {
                await bus.Write(unit.ListCurrentStates, token);
            }

            
            return activatedChanged | clearedChanged;
        }
        
   
        /// <summary>
        /// Matching is exact and case-sensitive. Only these four codes raise Alarm, and any other
        /// code gives NONE.
        /// </summary>
        private static AlarmLevel getAlarmLevel(string state)
        {
            return state switch
            {
                "DISCONNECTED" => AlarmLevel.Alarm,
                "OFFLINE" => AlarmLevel.Alarm,
                "POSITION_HELD_OPEN" => AlarmLevel.Alarm,
                "POSITION_FORCED_OPEN" => AlarmLevel.Alarm,
                _ => AlarmLevel.NONE
            };
        }
    }
}
