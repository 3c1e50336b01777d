/*
 * Manages the state lists of driver units so that states change as a group and only differences
 * are published. SetExclusiveState, used for initial states and for UNKNOWN, turns off every
 * active state and turns one on, while SetConnected and SetDisconnected switch three named states
 * and leave others as they are. Callers take SnapshotActive before a change and pass it to
 * WriteChangedStatesAsync, which writes to the data bus only the states whose activity differs.
 * SetTreeOfflineAsync applies this sequence to the root and then, only if the root changed, to
 * every other node.
 */
using dralaria.primitives.@extension;

namespace dralaria.driver.rubezh_strazh_driver.module.extensions;

internal static class StatesExtensions
{
    /// <summary>
    /// Not an iterator, so every state change happens during the call itself, not when the result
    /// is enumerated. Children are handled first, recursively, so a unit's states come after those
    /// of all its descendants. A unit adds its states only when SetExclusiveState reports a change.
    /// </summary>
    internal static IEnumerable<dralaria.primitives.poco.interfaces.messages.IStates> GetInitialStates(
        this dralaria.primitives.poco.interfaces.IUnit unit,
        Microsoft.Extensions.Localization.IStringLocalizer localizer)
    {
        var result = Enumerable.Empty<dralaria.primitives.poco.interfaces.messages.IStates>();

        foreach (var child in unit.GetChildren())
            result = result.Concat(child.GetInitialStates(localizer));

        // The root object kind starts DISCONNECTED and any other kind starts UNKNOWN.
        if (unit.SetExclusiveState(getInitialStateId(unit.InternalType), localizer))
            result = result.Append(unit.ListCurrentStates);

        return result;
    }

    /// <summary>
    /// These literals must match the ST_ constants in Constants. A state name missing from this
    /// list is reported at Normal level even when it is active.
    /// </summary>
    internal static dralaria.primitives.poco.interfaces.messages.AlarmLevel GetAlarmLevel(string stateId) => stateId switch
    {
        "ALERT" or "WARN" or "TAMPER" or "TROUBLE" or "DISCONNECTED" => dralaria.primitives.poco.interfaces.messages.AlarmLevel.Alarm,
        _ => dralaria.primitives.poco.interfaces.messages.AlarmLevel.Normal,
    };

    /// <summary>
    /// An inactive state is always given Normal level, so clearing an alert never raises Alarm.
    /// </summary>
    internal static dralaria.primitives.poco.interfaces.messages.IState CreateUnitState(
        this dralaria.primitives.poco.interfaces.IUnit unit,
        string stateId,
        string friendlyName,
        bool isActive,
        string? description = null)
    {
        // Example: an active TAMPER gets Alarm level, while an active CONNECTED gets Normal.
        var level = isActive ? GetAlarmLevel(stateId) : dralaria.primitives.poco.interfaces.messages.AlarmLevel.Normal;

        // Picks the CreateState overload by whether a description was given.
        return description is null
            ? unit.CreateState(stateId, friendlyName, isActive, level)
            : unit.CreateState(stateId, friendlyName, isActive, description, level);
    }

    /// <summary>
    /// The non-short-circuit | makes all three Update calls run even after one reports a change;
    /// with || the later states would be skipped. Other active states such as TAMPER are left
    /// untouched.
    /// </summary>
    internal static bool SetConnected(
        this dralaria.primitives.poco.interfaces.IUnit unit,
        Microsoft.Extensions.Localization.IStringLocalizer localizer) =>
        unit.ListCurrentStates.Update(unit.CreateUnitState("DISCONNECTED", localizer[consts.Constants.StateKey("DISCONNECTED")], isActive: false)) |
        unit.ListCurrentStates.Update(unit.CreateUnitState("UNKNOWN",      localizer[consts.Constants.StateKey("UNKNOWN")],      isActive: false)) |
        unit.ListCurrentStates.Update(unit.CreateUnitState("CONNECTED",    localizer[consts.Constants.StateKey("CONNECTED")],    isActive: true));

    /// <summary>
    /// The reverse of SetConnected; because DISCONNECTED becomes active, it is given Alarm level.
    /// </summary>
    internal static bool SetDisconnected(
        this dralaria.primitives.poco.interfaces.IUnit unit,
        Microsoft.Extensions.Localization.IStringLocalizer localizer) =>
        unit.ListCurrentStates.Update(unit.CreateUnitState("CONNECTED",    localizer[consts.Constants.StateKey("CONNECTED")],    isActive: false)) |
        unit.ListCurrentStates.Update(unit.CreateUnitState("UNKNOWN",      localizer[consts.Constants.StateKey("UNKNOWN")],      isActive: false)) |
        unit.ListCurrentStates.Update(unit.CreateUnitState("DISCONNECTED", localizer[consts.Constants.StateKey("DISCONNECTED")], isActive: true));

    /// <summary>
    /// Goes through SetExclusiveState, so every active state, alarms included, is turned off.
    /// </summary>
    internal static bool SetUnknown(
        this dralaria.primitives.poco.interfaces.IUnit unit,
        Microsoft.Extensions.Localization.IStringLocalizer localizer) =>
        unit.SetExclusiveState("UNKNOWN", localizer);

    /// <summary>
    /// Maps state name to IsActive for a later WriteChangedStatesAsync. Two states with the same
    /// name make ToDictionary throw.
    /// </summary>
    internal static Dictionary<string, bool> SnapshotActive(this dralaria.primitives.poco.interfaces.IUnit unit)
    {
        return unit.ListCurrentStates.StatesCollection
            .ToDictionary(s => s.State, s => s.IsActive);
    }

    /// <summary>
    /// Writes only states that are new since the snapshot or whose IsActive value flipped. A state
    /// that has vanished since the snapshot is never written. Lower Level values are written first.
    /// Each state must also implement IIxrarenModel, or the cast throws.
    /// </summary>
    internal static async Task WriteChangedStatesAsync(
        this dralaria.primitives.poco.interfaces.IUnit unit,
        IReadOnlyDictionary<string, bool> before,
        dralaria.primitives.service.interfaces.IDataBus<dralaria.primitives.poco.interfaces.IIxrarenModel> bus,
        CancellationToken token)
    {
        foreach (var s in unit.ListCurrentStates.StatesCollection.OrderBy(s => (int)s.Level))
        {
            // Example: before is {CONNECTED: true} and the list now has CONNECTED false plus a new
            // DISCONNECTED true, so both are written.
            if (!before.TryGetValue(s.State, out var prev) || prev != s.IsActive)
                await bus.Write((dralaria.primitives.poco.interfaces.IIxrarenModel)s, token);
        }
    }

    internal static async Task SetTreeOfflineAsync(
        this dralaria.lib.driver.abstraction.RootNode<api.interfaces.IRubezhStrazhApi> root,
        Microsoft.Extensions.Localization.IStringLocalizer localizer,
        CancellationToken token)
    {
        // The snapshot must come before SetDisconnected, or no state would appear changed.
        var rootBefore = root.SnapshotActive();
        
        var rootWentOffline = root.SetDisconnected(localizer);
        if (rootWentOffline)
            await root.WriteChangedStatesAsync(rootBefore, root.DataBus, token);
        
        // A root that was already disconnected leaves its children untouched, so repeated calls
        // write nothing.
        if (!rootWentOffline)
            return;

        // Skips any node with the root's Uid, so the root is not switched to UNKNOWN right after
        // being marked DISCONNECTED.
        foreach (var child in root.GetNodes().Where(n => n.Uid != root.Uid))
        {
            var before = child.SnapshotActive();
            // Every child is written through the root's DataBus.
            if (child.SetUnknown(localizer))
                await child.WriteChangedStatesAsync(before, root.DataBus, token);
        }
    }

    private static bool SetExclusiveState(
        this dralaria.primitives.poco.interfaces.IUnit unit,
        string stateId,
        Microsoft.Extensions.Localization.IStringLocalizer localizer)
    {
        // ToArray captures the names before DisableStates changes the collection.
        var currentlyActive = unit.ListCurrentStates.StatesCollection
            .Where(x => x.IsActive)
            .Select(x => x.State)
            .ToArray();

        // Already in the requested state
        if (currentlyActive.Length == 1 && currentlyActive[0] == stateId)
            return false;

        // Example: active {UNKNOWN, TAMPER} with stateId UNKNOWN turns both off and then turns
        // UNKNOWN back on, returning true.
        var changed = false;

        // Disable ALL currently active states — enforces exclusivity
        if (currentlyActive.Length > 0)
            changed |= unit.ListCurrentStates.DisableStates(currentlyActive);

        // Enable the requested state
        changed |= unit.ListCurrentStates.Update(
            unit.CreateUnitState(
                stateId,
                localizer[consts.Constants.StateKey(stateId)],
                isActive: true));

        return changed;
    }

    /// <summary>
    /// Compares against the literal text of Constants.OBJ_STRAZH.
    /// </summary>
    private static string getInitialStateId(string internalType) => internalType switch
    {
        "AX_RUBEZH_STRAZH" => "DISCONNECTED",
        _                  => "UNKNOWN",
    };
}
