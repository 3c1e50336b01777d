/*
 * Sets and clears alarm states on units and publishes the results on the data bus. A state change
 * goes through the unit's ListCurrentStates.Update. Only when that reports a change is the whole
 * state list written to the bus, and for SetState a localized event is written as well. Root units
 * drop their other active states before a new one is set. SetInitStates walks a unit's child nodes
 * and moves each one to its default state.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.snmp.module.interfaces;
using dralaria.primitives;
using dralaria.primitives.consts;
using dralaria.primitives.dto.meta;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;


namespace dralaria.driver.snmp.module.utils;

internal static class StateExtension
{
    /// <summary>
    /// When not given, the state time is DateTime.UtcNow and the alarm level comes from the state
    /// name through GetAlarmLevel. Events created below default to DateTime.Now instead.
    /// </summary>
    internal static IState CreateLocalizedState(this IUnit unit, string state, IStringLocalizer localizer, AlarmLevel? level = null, string description = "", DateTime? wasOccurred = null, bool isActive = true)
        => unit.CreateState(state, localizer.GetStateLocalization(unit, state), isActive, description, wasOccurred ?? DateTime.UtcNow, level ?? GetAlarmLevel(state));

    internal static IEvent CreateLocalizedEvent(this IUnit unit, string @event, IStringLocalizer localizer, string description = "", DateTime? wasOccured = null, ISettings settings = null)
        => unit.CreateEvent(@event, localizer.GetEventLocalization(unit, @event), description, settings ?? new IxrarenSettings<object>(), wasOccured ?? DateTime.Now);

    internal static IEvent CreateEvent(this IUnit unit, string @event, IStringLocalizer localizer, string description = "", DateTime? wasOccured = null, ISettings settings = null)
        => unit.CreateEvent(@event, localizer[@event], description, settings ?? new IxrarenSettings<object>(), wasOccured ?? DateTime.Now);

    internal static async Task<bool> SetState(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string state, CancellationToken token)
        => await unit.SetState(bus, localizer, state, state, token);

    internal static async Task<bool> SetState(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string state, string @event, CancellationToken token)
    {
        // A state that is already active returns true at once, with no bus write and no event.
        if(unit.IsActiveStates(state))
            return true;

        // On a root unit, every other active state is cleared first, so the new state replaces
        // them instead of joining them.
        if(unit.Type is UnitType.Root)
            await unit.UnsetStates(x => x.State != state, bus, localizer, token);

        return await unit.setState(bus, unit.CreateLocalizedState(state, localizer), unit.CreateLocalizedEvent(@event, localizer), token);
    }

    internal static async Task<bool> UnsetState(this IUnit unit, IDataBus<IIxrarenModel> bus, string state, IStringLocalizer localizer, CancellationToken token)
        => await unit.setState(bus, unit.CreateLocalizedState(state, localizer, isActive: false), token);

    internal static async Task<bool> UnsetStates(this IUnit unit, Predicate<IState> predicate, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
        => (await Task.WhenAll(unit.ListCurrentStates.StatesCollection.Where(x => x.IsActive && predicate(x)).Select(x => unit.UnsetState(bus, x.State, localizer, token)))).Any();

    internal static bool IsActiveStates(this IUnit unit, params string[] states)
        => states.All(s => unit.ListCurrentStates.StatesCollection.Any(x => x.State == s && x.IsActive));

    internal static async Task SetInitStates(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
    {
        foreach(var child in unit.GetNodes())
        {
            // If cancellation is requested, the walk stops between children without throwing, and
            // later children keep their states.
            if(token.IsCancellationRequested)
                return;

            if(child.Type is UnitType.Root)
                continue;

            IState defaultState;

            // A child that is not an ISnmpUnit throws and stops the loop, so the children after it
            // are not set up.
            if(child is not ISnmpUnit snmpUnit)
                throw new CoreException($"Unit has no default state. Uid: {child.Uid}. Name: {child.Name}. InternalType: {child.InternalType}", CoreError.InitializeUnitFailed);
            else
                defaultState = child.CreateLocalizedState(snmpUnit.DefaultState, localizer);

            // For example, a child with default "CONNECTED" that has "DISCONNECTED" active gets
            // that state cleared, and then "CONNECTED" is set.
            await child.UnsetStates(x => x.State != defaultState.State, bus, localizer, token);
            await child.SetState(bus, localizer, snmpUnit.DefaultState, token);
        }
    }

    /// <summary>
    /// Only the exact name "DISCONNECTED" maps to Failure. Every other name, including other letter
    /// cases, is Normal.
    /// </summary>
    internal static AlarmLevel GetAlarmLevel(string state)
        => state is "DISCONNECTED" ? AlarmLevel.Failure : AlarmLevel.Normal;
    private static async Task<bool> setState(this IUnit unit, IDataBus<IIxrarenModel> bus, IState state, CancellationToken token)
    {
        // Update's result decides whether anything is published. When it is true, the whole
        // current state collection is written, not only the changed state.
        if (unit.setState(state))
        {
            await bus.Write(unit.ListCurrentStates,token);
            return true;
        }

        return false;
    }

    private static async Task<bool> setState(this IUnit unit, IDataBus<IIxrarenModel> bus, IState state, IEvent @event, CancellationToken token)
    {
        if(await unit.setState(bus, state, token))
        {
            // An event with an empty friendly name is not written, but the method still returns
            // true because the state itself changed.
            if(!string.IsNullOrEmpty(@event.FriendlyName))
                await bus.Write(@event, token);
            return true;
        }
        return false;
    }

    private static bool setState(this IUnit unit, IState state)
        => unit.ListCurrentStates.Update(state);
}
