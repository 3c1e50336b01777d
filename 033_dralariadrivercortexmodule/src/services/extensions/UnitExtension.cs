/*
 * Publishes unit states and events to the data bus. The public SetState overloads localize the
 * state name, mark it active, take its alarm level from Constants.GetAlarmLevel, and pass it to
 * the private setState chain. That chain writes the state list only when Update reports a change,
 * and writes the event only after that. SetStates applies one state across every node under a root
 * after switching off each node's active states.
 */
using dralaria.driver.cortex.module.consts;
using dralaria.primitives.extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.cortex.module.services.extensions;

internal static class UnitExtension
{
   /// <summary>
   /// Writes the event unconditionally, labelled by the localizer entry for the lower-cased event
   /// name.
   /// </summary>
   public static async Task SendEvent(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string @event, CancellationToken token)
   {
      await bus.Write(unit.CreateEvent(@event, localizer[@event.ToLower()]), token);
   }

   /// <summary>
   /// Returns true only when the unit's state list changed and was written to the bus.
   /// </summary>
   internal static async Task<bool> SetState(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string state, CancellationToken token)
   {
      return await setState(unit, bus, localizer, state, true, token);
   }

   internal static async Task<bool> SetState(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string state, string @event, CancellationToken token)
   {
      return await setState(unit, bus, localizer, state, true, @event, token);
   }

   static async Task<bool> setState(this IUnit unit, IDataBus<IIxrarenModel> bus, IState state, CancellationToken token)
   {
      if (unit.ListCurrentStates.Update(state))
      {
         await bus.Write(unit.ListCurrentStates, token);
         return true;
      }
      return false;
   }

   /// <summary>
   /// The event depends on the state write, so setting the same state again publishes neither the
   /// list nor a repeat event.
   /// </summary>
   static async Task<bool> setState(this IUnit unit, IDataBus<IIxrarenModel> bus, IState state, IEvent @event, CancellationToken token)
   {
      if (await unit.setState(bus, state, token))
      {
         await bus.Write(@event, token);
         return true;
      }
      return false;
   }

   static async Task<bool> setState(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string state, bool isActive, CancellationToken token)
   {
      return await unit.setState(bus, unit.CreateState(state, localizer[state.ToLower()], isActive, Constants.GetAlarmLevel(state)), token);
   }

   static async Task<bool> setState(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string state, bool isActive, string @event, CancellationToken token)
   {
      return await unit.setState(bus, unit.CreateState(state, localizer[state.ToLower()], isActive, Constants.GetAlarmLevel(state)), unit.CreateEvent(@event, localizer[@event.ToLower()]), token);
   }

   internal static async Task SetStates(this IUnit root, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string state, CancellationToken token)
   {
      foreach (var unit in root.GetNodes())
      {
         // clear active states, active:false
         var states = unit.ListCurrentStates.StatesCollection.Where(x => x.IsActive).Select(x => x.State);
         unit.ListCurrentStates.DisableStates(states);

         // SetState then activates the new state and publishes the list if it changed.
         await unit.SetState(bus, localizer, state, token);
      }
   }
}
