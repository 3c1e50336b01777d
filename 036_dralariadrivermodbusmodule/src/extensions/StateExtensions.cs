/*
 * Manages a unit's state list and publishes changes. SetState returns a StateUpdate telling
 * whether the list changed, and the async overload writes the states and then the event to the
 * data bus only when it did. SetInitialStates seeds nodes with a default state, and the state name
 * also decides the alarm level.
 */
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.consts;
using dralaria.driver.modbus.module.consts;
using dralaria.driver.modbus.module.api.models;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.extension;
using Microsoft.Extensions.Localization;
using dralaria.primitives.service.interfaces;
using dralaria.lib.driver.abstraction;

namespace dralaria.driver.modbus.module.extensions;

internal static class StateExtensions
{
    /// <summary>
    /// Unchanged result: Changed false, the current states and an event with empty name and text.
    /// </summary>
    internal static StateUpdate GetDefaultStateUpdate(this IUnit unit) =>
        new StateUpdate(
            false,
            unit.ListCurrentStates,
            unit.CreateEvent(string.Empty, string.Empty)
        );

    /// <summary>
    /// Defaults: active, stamped with local DateTime.Now, and an alarm level derived from the state
    /// name.
    /// </summary>
    internal static IState CreateLocalizedState(this IUnit unit, string state, IStringLocalizer localizer,
        AlarmLevel? level = null, string description = "", DateTime? wasOccurred = null, bool isActive = true) =>
        unit.CreateState(
            state,
            localizer.GetStateLocalization(unit.InternalType, state),
            isActive,
            description,
            wasOccurred ?? DateTime.Now,
            level ?? GetAlarmLevel(state)
        );

    internal static IEvent CreateLocalizedEvent(this IUnit unit, string @event, IStringLocalizer localizer,
        string description = "", DateTime? wasOccured = null, ISettings settings = null) =>
        unit.CreateEvent(
            @event,
            localizer.GetEventLocalization(unit.InternalType, @event),
            description,
            settings ?? new IxrarenSettings<object>(),
            wasOccured ?? DateTime.Now
        );

    /// <summary>
    /// True only if every given state is active; with no states passed it returns true.
    /// </summary>
    internal static bool IsActiveStates(this IUnit unit, params string[] states) =>
        states.All(state =>
            unit.ListCurrentStates.StatesCollection.Any(x => x.IsActive && x.State == state));

    internal static async Task SetState(this IUnit unit, IDataBus<IIxrarenModel> bus, string state,
        IStringLocalizer localizer, CancellationToken token)
    {
        StateUpdate update = unit.SetState(state, localizer);
        if (update.Changed)
        {
            await bus.Write(update.States, token);
            await bus.Write(update.Event, token);
        }
    }

    internal static StateUpdate SetState(this IUnit unit, string state, IStringLocalizer localizer)
    {
        // An already active state needs no update and produces no event.
        if (unit.ListCurrentStates.StatesCollection.Any(x => x.IsActive && x.State == state))
            return unit.GetDefaultStateUpdate();

        // A device holds one active state: each other active state is replaced by an inactive copy
        // before the new one is added, while other unit types keep theirs.
        if (unit.Type == UnitType.DEVICE)
        {
            foreach (IState oldState in unit.ListCurrentStates.StatesCollection.Where(x => x.IsActive && x.State != state))
            {
                unit.ListCurrentStates.Update(unit.CreateLocalizedState(oldState.State, localizer, isActive: false));
            }
        }

        IState newState = unit.CreateLocalizedState(state, localizer);
        bool stateChanged = unit.ListCurrentStates.Update(newState);

        // If Update reports no change, the default update is returned and no event is produced.
        if (!stateChanged)
            return unit.GetDefaultStateUpdate();

        return new StateUpdate(
            stateChanged,
            unit.ListCurrentStates,
            unit.CreateLocalizedEvent(state, localizer)
        );
    }

    internal static async Task SetInitialStates(this IUnit parent, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
    {
        // The first node returned by GetNodes is skipped; a cancelled token stops the loop between
        // nodes, and only nodes whose list changed are written.
        foreach (IUnit node in parent.GetNodes().Skip(1))
        {
            if (token.IsCancellationRequested)
                return;

            string initialState = GetDefaultState(node.InternalType);
            IState initialStateModel = node.CreateLocalizedState(initialState, localizer);

            if (node.ListCurrentStates.Update(initialStateModel))
                await bus.Write(node.ListCurrentStates, default);
        }
    }

    /// <summary>
    /// Example: AX_MODBUS_DEVICE starts DISCONNECTED, which GetAlarmLevel maps to Warning; every
    /// other type starts UNKNOWN at Normal.
    /// </summary>
    internal static string GetDefaultState(string internalType) =>
        internalType == "AX_MODBUS_DEVICE" ? "DISCONNECTED" : "UNKNOWN";

    internal static AlarmLevel GetAlarmLevel(string state) =>
        state == "DISCONNECTED" ? AlarmLevel.Warning : AlarmLevel.Normal;
}
