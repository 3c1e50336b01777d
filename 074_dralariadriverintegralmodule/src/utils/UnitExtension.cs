using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.integral.module.utils;

/// <summary>
/// Contains a number of extensions to write localized unit events and states into the databus.
/// </summary>
internal static class UnitExtension
{
    /// <summary>
    /// Writes a new event into the databus.
    /// </summary>
    /// <param name="unit">Unit object.</param>
    /// <param name="bus">Databus object to write the new event into.</param>
    /// <param name="localizer">String resource localizer.</param>
    /// <param name="event">Event topic to use.</param>
    /// <param name="token">Cancellation token to end pending asynchronous operations.</param>
    public static async Task SendEvent(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string @event, CancellationToken token) =>
        await SendEvent(unit, bus, localizer, @event, $"event_integral_controller_{@event.ToLower()}", token);

    /// <summary>
    /// Writes a new event into the databus.
    /// </summary>
    /// <param name="unit">Unit object.</param>
    /// <param name="bus">Databus object to write the new event into.</param>
    /// <param name="localizer">String resource localizer.</param>
    /// <param name="event">Event topic to use.</param>
    /// <param name="friendlyNameId">Localized friendly name resource id.</param>
    /// <param name="token">Cancellation token to end pending asynchronous operations.</param>
    public static async Task SendEvent(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string @event, string friendlyNameId, CancellationToken token) =>
        await SendEvent(unit, bus, localizer, @event, friendlyNameId, localizer[friendlyNameId], token);

    /// <summary>
    /// Writes a new event into the databus.
    /// </summary>
    /// <param name="unit">Unit object.</param>
    /// <param name="bus">Databus object to write the new event into.</param>
    /// <param name="localizer">String resource localizer.</param>
    /// <param name="event">Event topic to use.</param>
    /// <param name="friendlyNameId">Localized friendly name resource id.</param>
    /// <param name="description">Additional event description.</param>
    /// <param name="token">Cancellation token to end pending asynchronous operations.</param>
    public static async Task SendEvent(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string @event, string friendlyNameId, string description, CancellationToken token) =>
        await bus.Write(unit.CreateEvent(@event, localizer[friendlyNameId], description), token);

    /// <summary>
    /// Writes a new event into the databus.
    /// </summary>
    /// <param name="unit">Unit object.</param>
    /// <param name="bus">Databus object to write the new event into.</param>
    /// <param name="localizer">String resource localizer.</param>
    /// <param name="event">Event topic to use.</param>
    /// <param name="settings">Additional event settings.</param>
    /// <param name="token">Cancellation token to end pending asynchronous operations.</param>
    public static async Task SendEvent(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string @event, ISettings settings, CancellationToken token) =>
        await SendEvent(unit, bus, localizer, @event, $"event_integral_controller_{@event.ToLower()}", settings, token);

    /// <summary>
    /// Writes a new event into the databus.
    /// </summary>
    /// <param name="unit">Unit object.</param>
    /// <param name="bus">Databus object to write the new event into.</param>
    /// <param name="localizer">String resource localizer.</param>
    /// <param name="event">Event topic to use.</param>
    /// <param name="friendlyNameId">Localized friendly name resource id.</param>
    /// <param name="settings">Additional event settings.</param>
    /// <param name="token">Cancellation token to end pending asynchronous operations.</param>
    public static async Task SendEvent(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string @event, string friendlyNameId, ISettings settings, CancellationToken token) =>
        await SendEvent(unit, bus, localizer, @event, friendlyNameId, localizer[friendlyNameId], settings, token);

    /// <summary>
    /// Writes a new event into the databus.
    /// </summary>
    /// <param name="unit">Unit object.</param>
    /// <param name="bus">Databus object to write the new event into.</param>
    /// <param name="localizer">String resource localizer.</param>
    /// <param name="event">Event topic to use.</param>
    /// <param name="friendlyNameId">Localized friendly name resource id.</param>
    /// <param name="description">Additional event description.</param>
    /// <param name="settings">Additional event settings.</param>
    /// <param name="token">Cancellation token to end pending asynchronous operations.</param>
    public static async Task SendEvent(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string @event, string friendlyNameId, string description, ISettings settings, CancellationToken token) =>
        await bus.Write(unit.CreateEvent(@event, localizer[friendlyNameId], description, settings), token);

    /// <summary>
    /// Writes a new event into the databus.
    /// </summary>
    /// <param name="unit">Unit object.</param>
    /// <param name="bus">Databus object to write the new event into.</param>
    /// <param name="event">Event topic to use.</param>
    /// <param name="friendlyName">Friendly name of the event.</param>
    /// <param name="description">Additional event description.</param>
    /// <param name="settings">Additional event settings.</param>
    /// <param name="token">Cancellation token to end pending asynchronous operations.</param>
    public static async Task SendCustomEvent(this IUnit unit, IDataBus<IIxrarenModel> bus, string @event, string friendlyName, string description, ISettings settings, CancellationToken token) =>
        await bus.Write(unit.CreateEvent(@event, friendlyName, description, settings), token);

    /// <summary>
    /// Sets the state of a unit to a given state in the unit's current states list.
    /// </summary>
    /// <param name="unit">Unit object.</param>
    /// <param name="state">New state name.</param>
    /// <param name="isActive">True if the state is active.</param>
    /// <param name="localizer">String resource localizer.</param>
    /// <param name="token">Cancellation token to end pending asynchronous operations.</param>
    /// <returns>True if the state has changed.</returns>
    public static bool SetState(this IUnit unit, string state, bool isActive, IStringLocalizer localizer, CancellationToken token)
    {
        // Only an active state gets its mapped alarm level; an inactive state is always stored as
        // Normal, so an inactive DISCONNECTED never carries Failure. The resource key is built from
        // the lower-cased name, for example "OFFLINE" becomes "state_integral_controller_offline".
        var newState = unit.CreateState(state, localizer[$"state_integral_controller_{state.ToLower()}"], isActive, isActive ? GetAlarmLevel(state) : AlarmLevel.Normal);
        // The result of Update is returned as the change flag, and the callers use that flag to
        // decide whether to publish the list.
        return unit.ListCurrentStates.Update(newState);
    }

    /// <summary>
    /// Sets the unit connection state to connected or disconnected.
    /// </summary>
    /// <param name="unit">Unit object.</param>
    /// <param name="isConnected">True for CONNECTED or false for DISCONNECTED.</param>
    /// <param name="bus">Databus object to write changes into.</param>
    /// <param name="localizer">String resource localizer.</param>
    /// <param name="token">Cancellation token to end pending asynchronous operations.</param>
    /// <returns>True if the state has changed.</returns>
    public static async Task<bool> SetConnection(this IUnit unit, bool isConnected, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
    {
        var stateResult = false;
        var eventResult = false;

        // if connected, disable disconnected state and set connected state
        if (isConnected)
        {
            // The opposite state is disabled before the new one is set, so CONNECTED and
            // DISCONNECTED are not both active after this call. The two results are kept apart so
            // that a change from either one triggers the publish below.
            stateResult = unit.ListCurrentStates.DisableStates("DISCONNECTED");
            eventResult = unit.SetState("CONNECTED", true, localizer, token);
        }
        // otherwise, disable connected state and set disconnected state
        else
        {
            // Mirrors the connected branch: CONNECTED is disabled first so only DISCONNECTED stays
            // active.
            stateResult = unit.ListCurrentStates.DisableStates("CONNECTED");
            eventResult = unit.SetState("DISCONNECTED", true, localizer, token);
        }

        // handle changed state
        if (stateResult || eventResult)
        {
            // Publishes the whole current state list, not just the changed entry, and only when
            // the disable step or SetState reported a change. A repeated call with the same
            // isConnected therefore writes no list.
            await bus.Write(unit.ListCurrentStates, token);
        }

        // The event is always sent, even when nothing changed, so repeated calls emit repeated
        // CONNECTED or DISCONNECTED events. Its topic is the upper-case name, and its friendly
        // name comes from the key built by SendEvent, for example
        // "event_integral_controller_disconnected".
        await unit.SendEvent(bus, localizer, isConnected ? "CONNECTED" : "DISCONNECTED", token);
        // Reports whether the state list changed, not whether the event was written; the event
        // goes out either way.
        return stateResult || eventResult;
    }

    /// <summary>
    /// Sets the unit online state to online or offline.
    /// </summary>
    /// <param name="unit">Unit object.</param>
    /// <param name="isOnline">True for ONLINE or false for OFFLINE.</param>
    /// <param name="bus">Databus object to write changes into.</param>
    /// <param name="localizer">String resource localizer.</param>
    /// <param name="token">Cancellation token to end pending asynchronous operations.</param>
    /// <returns>True if the state has changed.</returns>
    public static async Task<bool> SetOnline(this IUnit unit, bool isOnline, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
    {
        // Like SetConnection, the opposite state and UNKNOWN are disabled first, so only one of
        // them stays active. No event is sent, only the state list when it changed.
        var stateResult = unit.ListCurrentStates.DisableStates(isOnline ? "OFFLINE" : "ONLINE", "UNKNOWN");
        stateResult |= unit.SetState(isOnline ? "ONLINE" : "OFFLINE", true, localizer, token);

        // handle changed state
        if (stateResult)
        {
            await bus.Write(unit.ListCurrentStates, token);
        }

        return stateResult;
    }

    /// <summary>
    /// Sets the unit state to unknown.
    /// </summary>
    /// <param name="unit">Unit object.</param>
    /// <param name="bus">Databus object to write changes into.</param>
    /// <param name="localizer">String resource localizer.</param>
    /// <param name="token">Cancellation token to end pending asynchronous operations.</param>
    /// <returns>True if the state has changed.</returns>
    public static async Task<bool> SetUnknown(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
    {
        // UNKNOWN replaces ONLINE and OFFLINE. It maps to Normal, so it raises no error level.
        var stateResult = unit.ListCurrentStates.DisableStates("ONLINE", "OFFLINE");
        stateResult |= unit.SetState("UNKNOWN", true, localizer, token);

        // handle changed state
        if (stateResult)
        {
            await bus.Write(unit.ListCurrentStates, token);
        }

        return stateResult;
    }

    /// <summary>
    /// Only DISCONNECTED and OFFLINE map to Failure. The match is exact and case-sensitive, so any
    /// other name, including a lower-case one, falls through to Normal.
    /// </summary>
    private static AlarmLevel GetAlarmLevel(string state) =>
        state switch
        {
            "DISCONNECTED" or "OFFLINE" => AlarmLevel.Failure,
            _ => AlarmLevel.Normal
        };
}
