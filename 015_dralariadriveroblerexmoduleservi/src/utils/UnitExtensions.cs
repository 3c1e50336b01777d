/*
 * Reads addresses and connection data from a unit's settings and keeps its current states.
 * IsSourceOf picks the unit an incoming event belongs to. SetState turns one state on, turns off
 * the other states of its groups, and reports whether anything changed.
 */
using dralaria.driver.oblerex.module.consts;
using dralaria.driver.oblerex.module.interfaces;
using dralaria.driver.oblerex.module.services.api.models;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.oblerex.module.utils;

internal static class UnitExtensions
{
    /// <summary>
    /// A missing address reads as 0. IsSourceOf instead reads missing unit settings as -1, so an
    /// absent address never matches an event's value.
    /// </summary>
    internal static int GetNetworkAddress(this IUnit unit) => unit.Settings.Get(Params.NETWORK_ADDRESS, 0);

    internal static int GetAddress(this IUnit unit) => unit.Settings.Get(Params.ADDRESS, 0);

    internal static int GetId(this IDevice device) => device.Settings.Get(Params.IDENTIFIER, 0);

    internal static ConnectionSettings GetConnectionSettings(this IUnit root) => new(
        root.Settings.Get(Params.USERNAME, ""),
        root.Settings.Get(Params.PASSWORD, ""),
        root.Settings.Get(Params.IP_ADDRESS, ""),
        root.Settings.Get(Params.PORT, 0),
        root.Settings.Get(Params.SECURE_CONNECTION, false));

    /// <summary>
    /// True when the unit has the event's type and every address the event names.
    /// </summary>
    internal static bool IsSourceOf(this IUnit unit, Event e) =>
        unit.InternalType == e.InternalType
        && e.Settings.Names.All(name => unit.Settings.Get(name, -1) == e.Settings.Get(name, 0));

    /// <summary>
    /// Activates the state and clears the others of its group; Changed is false when it was
    /// already active.
    /// </summary>
    internal static StateUpdate SetState(this IUnit unit, string state, IStringLocalizer localizer, DateTime? wasOccurred = null)
    {
        // Only ALARM, DISCONNECTED and DAMPER_FAULT carry the alarm level; every other state is
        // normal.
        var level = state is "ALARM" or "DISCONNECTED" or "DAMPER_FAULT" ? AlarmLevel.Alarm : AlarmLevel.Normal;
        // Update reports whether the collection changed. Without a timestamp, the state is dated
        // now.
        var changed = unit.ListCurrentStates.Update(
            unit.CreateState(state, localizer[state.ToLower()], true, "", wasOccurred ?? DateTime.Now, level));
        // For example, if a group held CONNECTED and DISCONNECTED, setting DISCONNECTED would
        // clear an active CONNECTED. A state that belongs to no group touches nothing else.
        foreach (var other in DriverConsts.StateGroups.Where(g => g.Contains(state)).SelectMany(g => g).Where(s => s != state))
        {
            // Only active states are cleared, so an already inactive state does not count as a
            // change.
            if (unit.ListCurrentStates.StatesCollection.Any(s => s.State == other && s.IsActive))
                changed |= unit.ListCurrentStates.Update(unit.CreateState(other, localizer[other.ToLower()], false));
        }

        // The event is built even when nothing changed; write drops it in that case.
        return new StateUpdate(changed, unit.ListCurrentStates, unit.CreateEvent(state, localizer[state.ToLower()]));
    }
}
