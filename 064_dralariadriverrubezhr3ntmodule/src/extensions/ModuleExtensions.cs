/*
 * Turns the unit tree and the device's state and event responses into batches of states and
 * events, updating each node's current-state list along the way. GetInitialStates resets every
 * node to UNKNOWN recursively, GetConnectionState writes the root's connection states, GetStates
 * applies only the differences between a response and each node's active states, and GetEvents
 * attaches each event to the node whose guid it names.
 */
using dralaria.driver.rubezh_r3_nt.module.api.models;
using dralaria.primitives.extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.rubezh_r3_nt.module.extensions;

internal static class ModuleExtensions
{
    internal static IStates GetInitialStates(this IUnit unit, IStringLocalizer localizer) =>
        getInitialState(unit, localizer).Concat();

    /// <summary>
    /// Recurses depth-first, and each child's sequence goes before the running result, so a parent
    /// with children A then B yields B's states, then A's, then the parent's.
    /// </summary>
    private static IEnumerable<IState> getInitialState(IUnit unit, IStringLocalizer localizer)
    {
        var unknown = unit.CreateState(DriverConstants.UNKNOWN, localizer[DriverConstants.UNKNOWN.ToLower()]!, true);
        var statesToDisable = unit.ListCurrentStates.StatesCollection
            .Where(x => x.IsActive)
            .Select(x => x.State);
        // Active states are turned off first, so UNKNOWN is written afterward as the node's
        // starting state.
        unit.ListCurrentStates.DisableStates(statesToDisable);
        unit.ListCurrentStates.Update(unknown);

        IEnumerable<IState> result = unit.ListCurrentStates.StatesCollection;
        foreach (var child in unit.GetChildren())
            result = getInitialState(child, localizer).Concat(result);

        return result;
    }

    internal static bool GetConnectionState(this IUnit root, IStringLocalizer localizer, bool isConnected)
    {
        var unknown = root.CreateState(DriverConstants.UNKNOWN, localizer[DriverConstants.UNKNOWN.ToLower()]!, false);
        var disconnected = root.CreateState(DriverConstants.DISCONNECTED, localizer[DriverConstants.DISCONNECTED.ToLower()]!, !isConnected);
        var connected = root.CreateState(DriverConstants.CONNECTED, localizer[DriverConstants.CONNECTED.ToLower()]!, isConnected);
        // The non-short-circuit | makes all three Update calls run, where || would skip the rest
        // once one returned true.
        return root.ListCurrentStates.Update(connected) |
               root.ListCurrentStates.Update(disconnected) |
               root.ListCurrentStates.Update(unknown);
    }

    internal static IStates GetStates(this IUnit unit, GetStateResponses statesResponses, IStringLocalizer localizer)
    {
        var result = new List<IState>();
        foreach (var statesResponse in statesResponses.states)
            if (unit.GetNode(x => x.GetGuid() == statesResponse.Id) is { } node)
            {
                var currentActiveStates = node.ListCurrentStates.StatesCollection.Where(x => x.IsActive)
                    .Select(x => x.State);

                var updatedStateNames = new List<string>();
                // Ids are upper-cased because Except compares them exactly against the node's
                // state names.
                if (statesResponse.generalStateView != null) updatedStateNames.Add(statesResponse.generalStateView.Id.ToUpper());
                if (statesResponse.activeStateViews != null)
                    foreach (var activeState in statesResponse.activeStateViews)
                        updatedStateNames.Add(activeState.Id.ToUpper());

                // Example: active FIRE and NORM with response NORM and FAULT turns FIRE off and
                // FAULT on, and NORM is left out of the result.
                var toDisableIState = currentActiveStates.Except(updatedStateNames)
                    .Select(x => node.CreateState(x, localizer[x.ToLower()]!, false));
                var toEnableIState = updatedStateNames.Except(currentActiveStates)
                    .Select(x => node.CreateState(x, localizer[x.ToLower()]!, true));

                result.AddRange(toDisableIState);
                result.AddRange(toEnableIState);

                // ToList fixes both sets before any Update, so the lazy queries are not re-read
                // while the node's states change.
                toDisableIState.Concat(toEnableIState)
                    .ToList()
                    .ForEach(update => node.ListCurrentStates.Update(update));
            }
        
        return result.Concat();
    }

    internal static IEvents GetEvents(this IUnit unit, GetEventResponse eventsResponse, IStringLocalizer localizer)
    {
        var result = new List<IEvent>();
        foreach (var ev in eventsResponse.Content)
        {
            // An id longer than 32 characters keeps only its first 32.
            var publisher = ev.EventTypeId.Length > 32 ? ev.EventTypeId[..32] : ev.EventTypeId;

            var deviceGuid = getGuidFromEvent(ev);
            // An empty guid, or one matching no node, falls back to the unit this was called on.
            IUnit eventUnit = !string.IsNullOrEmpty(deviceGuid)
                ? unit.GetNode(x => x.GetGuid() == deviceGuid) ?? unit
                : unit;
            
            var evnt = eventUnit.CreateEvent(publisher.ToUpper(), localizer[publisher]!, ev.Description, ev.Received);
            result.Add(evnt);
        }

        return result.Concat();
    }

    /// <summary>
    /// Takes the first non-null IdRef from control device, then device, then region, or an empty
    /// string if all are null.
    /// </summary>
    private static string? getGuidFromEvent(Event ev)
    {
        string? guid = ev.ControlDeviceEventInfo?.IdRef;
        guid ??= ev.DeviceEventInfo?.IdRef ?? ev.RegionEventInfo?.IdRef ?? string.Empty;
        return guid;
    }
}
