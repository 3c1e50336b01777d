/*
 * Turns device states and event records into state and event collections for a tree of units.
 * Nodes are matched by their "guiddevice" setting. GetInitialStates resets every unit to
 * DEFAULT_STATE and returns the current states. GetStates compares reported states with each
 * node's active ones and returns on/off changes plus events. GetConnectionState updates the root's
 * connection states. GetEvents maps records to system info events.
 */
using dralaria.driver.rubezh_r3.module.models;
using dralaria.primitives.extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.rubezh_r3.module.models.converters;

internal static class States
{
    internal static IStates GetInitialStates(this IUnit unit, IStringLocalizer localizer) => Array
        .Empty<IState>()
        .Concat(getInitialState(unit, localizer).ToArray());

    /// <summary>
    /// Changes each unit's ListCurrentStates: every active state is turned off, then DEFAULT_STATE
    /// is turned on. It returns the full state collections. Each child's states are put in front of
    /// the collection built so far, so descendants come before their parent.
    /// </summary>
    private static IEnumerable<IState> getInitialState(IUnit unit, IStringLocalizer localizer)
    {
        var activeState = unit.CreateState(ActiveStates.DEFAULT_STATE, localizer[ActiveStates.DEFAULT_STATE.ToLower()], true);
        var stateForDisable = unit.ListCurrentStates.StatesCollection
            .Where(x => x.IsActive)
            .Select(x => x.State)!;

        // Disabling comes before Update, so DEFAULT_STATE ends up active even if it was one of the
        // active states just disabled.
        unit.ListCurrentStates.DisableStates(stateForDisable);
        unit.ListCurrentStates.Update(activeState);

        IEnumerable<IState> states = unit.ListCurrentStates.StatesCollection;
        foreach (var childUnit in unit.GetChildren())
        {
            states = getInitialState(childUnit, localizer)
                .Concat(states);
        }

        return states;
    }

    internal static IStates GetStates(this IUnit unit, InternalStates states, IStringLocalizer localizer, out IEvents events)
    {
        var initialEvents = new List<IEvent>();
        var initialStates = new List<IState>();

        // This set holds the reported device guids. The loop further down uses it to skip devices
        // that were handled here.
        var groups = states.States.GroupBy(x => x.Guid)
            .Select(x => x.Key)
            .ToHashSet();

        foreach (var group in states.States.GroupBy(x => x.Guid))
        {
            var niiState = unit.GetNode(x => x.Settings.Get<string>("guiddevice", string.Empty) == group.Key);

            if (niiState == null)
                continue;

            var currentNiiStates = niiState.ListCurrentStates.StatesCollection
                .Where(x => x.IsActive)
                .Select(x => x.State)!;
            // Reported states are upper-cased, and Except then compares them with the node's
            // current state strings exactly as written.
            var eventsNiiStates = group.Select(x => x.State.ToUpper());

            //initialStates - выключить
            var disabledStates = currentNiiStates.Except(eventsNiiStates)
                .Select(x => niiState.CreateState(x!, localizer[x.ToLower()], false));

            //initialStates - включить
            //initialEvents
            var enabledStates = eventsNiiStates.Except(currentNiiStates)
                .Select(x => niiState.CreateState(x, localizer[x.ToLower()], true));

            // Example: current {FIRE, DEFAULT_STATE} and reported {FIRE, FAULT} give DEFAULT_STATE
            // off and FAULT on. FAULT also gets an event. These changes are only returned;
            // ListCurrentStates is not updated.
            initialStates.AddRange(disabledStates);
            initialStates.AddRange(enabledStates);

            // enabledStates is a deferred query, so enumerating it here calls CreateState again
            // for each newly active state. Only newly active states produce events.
            foreach (var enabledState in enabledStates)
            {
                initialEvents.Add(niiState.CreateEvent(enabledState.State!, localizer[enabledState.State!.ToLower()]));
            }
        }

        // Covers every node except the unit itself. Devices that were not reported go back to
        // DEFAULT_STATE.
        var devicesToUpdate = unit
            .GetNodes()
            .Where(x => x.Uid != unit.Uid);

        foreach (var device in devicesToUpdate)
        {
            var guiddevice = device.Settings.Get<string>("guiddevice", string.Empty);

            if (groups.Contains(guiddevice))
                continue;

            var currentStates = device.ListCurrentStates.StatesCollection.Where(x => x.IsActive).Select(x => x.State)!;
            // Skips a device whose only active state is DEFAULT_STATE. Take(2) stops the count
            // once a second state is seen.
            if (currentStates.Take(2).Count() == 1 && currentStates.Contains(ActiveStates.DEFAULT_STATE))
                continue;

            // Every other active state is switched off and DEFAULT_STATE is switched on. A device
            // with no active states gets only the DEFAULT_STATE entry.
            var disableStates = currentStates.Select(x => device.CreateState(x, localizer[x.ToLower()], false));
            var activeState = device.CreateState(ActiveStates.DEFAULT_STATE, localizer[ActiveStates.DEFAULT_STATE.ToLower()], true);

            initialStates.AddRange(disableStates);
            initialStates.Add(activeState);
        }

        events = Array
            .Empty<IEvent>()
            .Concat(initialEvents.ToArray());

        return Array
            .Empty<IState>()
            .Concat(initialStates.ToArray());
    }

    internal static bool GetConnectionState(this IUnit root, IStringLocalizer localizer, bool isConnected)
    {
        var activeStateActive = root.CreateState(ActiveStates.DEFAULT_STATE, localizer[ActiveStates.DEFAULT_STATE.ToLower()], false);

        var disconnectedState = root.CreateState(ConnectionStates.DISCONNECTED, localizer[ConnectionStates.DISCONNECTED.ToLower()], !isConnected);
        var connectedState = root.CreateState(ConnectionStates.CONNECTED, localizer[ConnectionStates.CONNECTED.ToLower()], isConnected);

        // The non-short-circuit | makes all three Updates run: CONNECTED set to isConnected,
        // DISCONNECTED to its opposite, and DEFAULT_STATE off. The result is true if any Update
        // returned true.
        return root.ListCurrentStates.Update(connectedState)
            | root.ListCurrentStates.Update(disconnectedState)
            | root.ListCurrentStates.Update(activeStateActive);
    }

    internal static IEvents GetEvents(this IUnit unit, InternalEvents events, IStringLocalizer localizer)
    {
        var initialEvents = new List<IEvent>();

        foreach (var e in events.Events)
        {
            if (string.IsNullOrEmpty(e.EventDesc))
            {
                continue;
            }

            // A record with no source device and zone "0" becomes a system event on the unit
            // itself.
            if (e.IDDevicesSource == "" && e.IDZones == "0")
            {
                var systemInfoEvent = unit.CreateSysInfoEvent(localizer, e.EventDesc!);

                initialEvents.Add(systemInfoEvent);
            }
            else
            {
                // A nonzero zone id is used before the source device id. If no node matches, the
                // event goes on the unit.
                string? uid = e.IDZones != "0" ? e.IDZones : e.IDDevicesSource;

                var node = unit.GetNode(x => x.Settings.Get<string>("guiddevice", "") == uid);

                var systemInfoEvent = node != null
                    ? node.CreateSysInfoEvent(localizer, e.EventDesc!)
                    : unit.CreateSysInfoEvent(localizer, e.EventDesc!);

                initialEvents.Add(systemInfoEvent);
            }
        }

        return Array
             .Empty<IEvent>()
             .Concat(initialEvents.ToArray());
    }
}

/// <summary>
/// Each constant's value is its own name, and the name is lower-cased to form the localizer key.
/// </summary>
public static class ActiveStates
{
    public const string DEFAULT_STATE = nameof(DEFAULT_STATE);
}

public static class ConnectionStates
{
    public const string CONNECTED = nameof(CONNECTED);
    public const string DISCONNECTED = nameof(DISCONNECTED);
}
