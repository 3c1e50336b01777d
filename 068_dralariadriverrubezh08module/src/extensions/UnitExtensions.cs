/*
 * Builds localized states and events for units and pushes state changes onto a data bus. State
 * names are turned into IState objects with localized text, and with an alarm level from States
 * when none is given. These are merged into the unit's current state list and written to the bus
 * only when that list reports a change. SetInitStates walks a unit's nodes and gives each an
 * initial state chosen by its internal type.
 */
namespace dralaria.driver.rubezh_08.module.extensions;

#region

using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using dralaria.primitives.@extension;
using consts;
using Microsoft.Extensions.Localization;
using services.api.models;
using Types = consts.Types;

#endregion

internal static class UnitExtensions
{
    internal static IState CreateLocalizedState(this IUnit unit,
                                                string     state,
                                                IStringLocalizer localizer,
                                                AlarmLevel?      level       = null,
                                                string           description = "",
                                                DateTime?        wasOccurred = null,
                                                Boolean          isActive    = true)
    {
        // The time defaults to DateTime.Now, which is local time. Without an explicit level, the
        // alarm level is looked up by state name.
        return unit.CreateState(state,
                                localizer.GetStateLocalization(unit.InternalType, state),
                                isActive,
                                description,
                                wasOccurred ?? DateTime.Now,
                                level ?? States.GetAlarmLevel(state));
    }

    internal static IEvent CreateLocalizedEvent(this IUnit unit,
                                                string     @event,
                                                IStringLocalizer localizer,
                                                string           description = "",
                                                DateTime?        wasOccured  = null,
                                                ISettings?       settings    = null)
    {
        // Without settings, the event gets a new IxrarenSettings<Object>, and the time defaults to
        // local DateTime.Now.
        return unit.CreateEvent(@event,
                                localizer.GetEventLocalization(unit.InternalType, @event),
                                description,
                                settings ?? new IxrarenSettings<Object>(),
                                wasOccured ?? DateTime.Now);
    }

    internal static async Task SetInitStates(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
    {
        // Root units skip the first node that GetNodes yields, while other units process all of
        // them.
        IEnumerable<IUnit> units = unit.Type != UnitType.Root ? unit.GetNodes() : unit.GetNodes().Skip(1);
        foreach (IUnit nodeUnit in units)
        {
            // Group, right, word, script, instruction, BCP_AP and SU types start as OBTAINED.
            // Every other type starts as UNKNOWN.
            String state = nodeUnit.InternalType switch
                           {
                               "AX_RUBEZH_08_GROUP" or "AX_RUBEZH_08_RIGHT" or "AX_RUBEZH_08_WORD" or "AX_RUBEZH_08_SCRIPT"
                                   or "AX_RUBEZH_08_INSTRUCTION" or "AX_RUBEZH_08_BCP_AP" => "OBTAINED",
                               _ when Types.IsSu(nodeUnit.InternalType) => "OBTAINED",
                               _ => "UNKNOWN"
                           };
            StateUpdate update = nodeUnit.UpdateState(state, localizer);
            // Nodes whose state list did not change are not written, so repeating the call sends
            // nothing new to the bus.
            if (!update.Changed) continue;
            await bus.Write(update.States, token);
        }
    }

    internal static async ValueTask SetState(this  IUnit                         unit,
                                             IDataBus<IIxrarenModel>                bus,
                                             IState     state,
                                             IStringLocalizer localizer,
                                             CancellationToken           token)
    {
        var update = unit.UpdateState(state, localizer);
        if (!update.Changed) return;
        // States is non-null here because UpdateState passes nulls only when it reports no change.
        await bus.Write(update.States!, token);
    }
    
    internal static async ValueTask SetState(this  IUnit                         unit,
                                             IDataBus<IIxrarenModel>                bus,
                                             String     state,
                                             IStringLocalizer localizer,
                                             CancellationToken           token)
    {
        var update = unit.UpdateState(state, localizer);
        if (!update.Changed) return;
        await bus.Write(update.States!, token);
    }

    internal static StateUpdate UpdateState(this IUnit unit, IState state, IStringLocalizer localizer)
    {
        // For a root or a TCO-type unit, every state currently in the collection is passed to
        // DisableStates before the new state is applied.
        if (unit.Type == UnitType.Root || Types.IsTco(unit.InternalType))
        {
            unit.ListCurrentStates.DisableStates(unit.ListCurrentStates.StatesCollection.Select(x => x.State));
        }

        var update = unit.ListCurrentStates.Update(state);
        // The bool from Update decides Changed. On a change, the result carries the applied state
        // and the unit's whole current-state list.
        return !update
                   ? new StateUpdate(false, null, null)
                   : new StateUpdate(update, state, unit.ListCurrentStates);
    }

    internal static StateUpdate UpdateState(this IUnit unit, String state, IStringLocalizer localizer)
    {
        // If an active state with the same name already exists, no new state is built or merged,
        // and no change is reported.
        if (unit.ListCurrentStates.StatesCollection.Any(x => x is { IsActive: true } && x.State == state))
        {
            return new StateUpdate(false, null, null);
        }

        // Otherwise a localized state with the default level, time and description is built and
        // routed through the IState overload above.
        IState currentState = unit.CreateLocalizedState(state, localizer);
        return unit.UpdateState(currentState, localizer);
    }
}
