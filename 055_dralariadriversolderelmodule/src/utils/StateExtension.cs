/*
 * Builds localized states and events for a unit, applies them to the unit's current-state list and
 * publishes changes on the data bus. Every public setter goes through the private setState
 * overloads. These update the list first and write the whole list to the bus only when Update
 * returns true; SetState then also writes a system-info event. Alarm levels come from
 * GetAlarmLevel unless a caller passes one. SetInitChildStates combines the unset and set helpers
 * to reset children to their default states.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using dralaria.primitives;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;

using Microsoft.Extensions.Localization;

namespace dralaria.driver.solderel.module.utils;

internal static class StateExtension
{
    private static bool setState(this IUnit unit, IState state) =>
        unit.ListCurrentStates.Update(state);

    /// <summary>
    /// When wasOccurred is null it uses the current UTC time, and when level is null it uses
    /// GetAlarmLevel(state). The friendly name is the state_&lt;type&gt;_&lt;state&gt; resource.
    /// </summary>
    internal static IState CreateLocalizedState(
        this IUnit unit,
        string state,
        IStringLocalizer localizer,
        AlarmLevel? level = null,
        string description = "",
        DateTime? wasOccurred = null,
        bool isActive = true) => unit.CreateState(
        state, 
        localizer.GetStateLocalization(unit, state), 
        isActive, 
        description, 
        wasOccurred ?? DateTime.UtcNow, 
        level ?? GetAlarmLevel(state)
       );

    internal static IEvent CreateLocalizedEvent(this IUnit unit, string @event, string desc, IStringLocalizer localizer) =>
        unit.CreateEvent(@event, localizer.GetEventLocalization(unit, @event), desc);

    /// <summary>
    /// The event text reads "&lt;state_changed text&gt;: &lt;localized state&gt;". It is written
    /// only after the state update succeeds.
    /// </summary>
    internal static async Task<bool> SetState(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string state, CancellationToken token) =>
        (await setState(
            unit,
            bus,
            unit.CreateLocalizedState(state, localizer),
            unit.CreateSysInfoEvent(localizer, $"{localizer.GetStateChangedMsg()}: {localizer.GetStateLocalization(unit, state)}"),
            token
        ));

    /// <summary>
    /// Writes the inactive state without any event.
    /// </summary>
    internal static async Task<bool> UnsetState(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string state, CancellationToken token) => 
        (await setState(
            unit, 
            bus,
            unit.CreateLocalizedState(state, localizer, isActive: false), 
            token
        ));

    /// <summary>
    /// Any() is true whenever the unit had at least one state, even if every unset returned false,
    /// and false for an empty list.
    /// </summary>
    internal static async Task<bool> UnsetStates(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token) => 
        (await Task.WhenAll(unit.ListCurrentStates.StatesCollection.Select(x => 
            unit.UnsetState(bus, localizer, x.State, token))))
            .Any();
            
    /// <summary>
    /// States named in ignoredStates are left alone. The same Any() rule holds, so true means only
    /// that some state was present.
    /// </summary>
    internal static async Task<bool> UnsetStates(this IUnit unit, string[] ignoredStates, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token) => 
        (await Task.WhenAll(unit.ListCurrentStates.StatesCollection.Select(x =>
            ignoredStates.Contains(x.State)
                ? Task.FromResult(false)
                : unit.UnsetState(bus, localizer, x.State, token)
        ))).Any();

    /// <summary>
    /// True only when every given name is present and active. With no names, All returns true.
    /// </summary>
    internal static bool IsActiveStates(this IUnit unit, params string[] states) => states.All(s =>
        unit.ListCurrentStates.StatesCollection.Any(x => x.State == s && x.IsActive));

    internal static async Task SetInitChildStates(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
    {
        if (token.IsCancellationRequested)
        {
            return;
        }

        // Every node after the first must implement IBaseUnit. Otherwise a CoreException with
        // INVALID_STATE stops the loop part-way, and children already reset stay reset.
        foreach (var child in unit.GetNodes().Skip(1))
        {
            if (child is not interfaces.IBaseUnit childunit) 
            {
                throw new CoreException("Unit has no default state", CoreError.INVALID_STATE, null);
            }

            var defaultState = childunit.GetDefaultState();
            // Clearing every state except the default comes first. For a door holding OPEN and
            // LOCKED, both are cleared, and then only UNKNOWN is set active.
            await child.UnsetStates(new[] { defaultState }, bus, localizer, token);
            await child.SetState(bus, localizer, defaultState, token);
        }
    }
    
    /// <summary>
    /// Only these states raise Alarm; any other name, including ones this driver doesn't know, is
    /// Normal.
    /// </summary>
    internal static AlarmLevel GetAlarmLevel(string state) => state switch {
        "FORCED"  => AlarmLevel.Alarm,
        "HELD" => AlarmLevel.Alarm,
        "DISCONNECTED" => AlarmLevel.Alarm,
        "UNKNOWN" => AlarmLevel.Alarm,
        _ => AlarmLevel.Normal
    };

    private static async Task<bool> setState(this IUnit unit, IDataBus<IIxrarenModel> bus, IState state, CancellationToken token)
    {
        // Returns false without writing when Update returns false, so a rejected update causes no
        // bus traffic.
        if (unit.setState(state) is false) 
        {
            return false;
        }
        await bus.Write(unit.ListCurrentStates, token);
        return true;
    }
    
    private static async Task<bool> setState(this IUnit unit, IDataBus<IIxrarenModel> bus, IState state, IEvent @event, CancellationToken token)
    {
        if (await setState(unit, bus, state, token) is false)
        {
            return false;
        }
        // An event with an empty friendly name is not published, although the state change already
        // was.
        if (string.IsNullOrEmpty(@event.FriendlyName) == false)
        {
            await bus.Write(@event, token);
        }
        return true;
    }    
}
