/*
 * Extension methods that keep a unit's current state list up to date and publish it on the root's
 * data bus. SetInitialStates resets a unit tree: it clears active states, marks controllers
 * disconnected and other units DEFAULT_STATE, then recurses into the children. The connect,
 * disconnect, set and unset helpers build states through CreateState, with localized text looked
 * up by the lower-cased state name, and pass them to ListCurrentStates.Update.
 */
using dralaria.driver.honeywell.module.api;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.honeywell.module.extensions;

public static class HoneywellExtensions
{
    /// <summary>
    /// Builds one event per active state, with the localized text as the description. Localizer can
    /// be null only when no state is active, because it is dereferenced for each active state.
    /// </summary>
    internal static IEvents? CreateEvents(this IUnit child, IStates sts, IStringLocalizer? Localizer)
    {
        IEnumerable<IEvent> events = [];
        foreach (IState state in sts.StatesCollection.Where(x => x.IsActive))
        {
            IEvent stateEvent = child.CreateEvent(state.State, Localizer![state.State.ToLower()]);
            events = events.Append(stateEvent);
        }

        // Returns null instead of an empty sequence, so callers can tell "nothing active" apart
        // from a result.
        return !events.Any() ? null : events.Concat([]);
    }

    public static async Task SetInitialStates(this IUnit unit, IStringLocalizer localizer, RootNode<IHoneywellApi> root,
        CancellationToken token)
    {
        // Deactivates every active state first, so that each unit starts from a clean list before
        // its initial state is applied.
        unit.ListCurrentStates.DisableStates(unit.ListCurrentStates.StatesCollection.Where(x => x.IsActive)
            .Select(x => x.State));
        switch (unit.InternalType)
        {
            case "HONEYWELL_IPM_VISTA":
            case "HONEYWELL_CONTROLLER":
            {
                // The DISCONNECTED event and state list are written only when SetDisconnected
                // reports a change. The list is then written again at the end of the method. These
                // two writes do not receive the token.
                if (SetDisconnected(unit, localizer))
                {
                    IEvent disconnectedEvent = unit.CreateEvent("DISCONNECTED", localizer["DISCONNECTED".ToLower()],
                        localizer["DISCONNECTED".ToLower()]);
                    await root.DataBus.Write(disconnectedEvent);
                    await root.DataBus.Write(unit.ListCurrentStates);
                }

                break;
            }

            default:
                SetState(unit, localizer, "DEFAULT_STATE", AlarmLevel.GOOD);
                break;
        }

        await root.DataBus.Write(unit.ListCurrentStates, token);
        // Recursion is depth-first, so a parent's states are published before its children's.
        foreach (IUnit child in unit.GetChildren()) await SetInitialStates(child, localizer, root, token);
    }

    internal static bool SetState(this IUnit unit, IStringLocalizer localizer, string state, AlarmLevel alarmLevel)
    {
        // A zone whose first active state is at TAMPER level refuses any non-TAMPER level. For
        // example, SetState with "DEFAULT_STATE" and GOOD returns false and changes nothing.
        if (unit.InternalType == "HONEYWELL_ZONE")
        {
            var currState = unit.ListCurrentStates.StatesCollection.FirstOrDefault(x => x.IsActive);
            if (currState != null && currState.Level == AlarmLevel.TAMPER && alarmLevel != AlarmLevel.TAMPER)
                return false;
        }

        return unit.ListCurrentStates.Update(unit.CreateState(state, localizer[state.ToLower()], true, alarmLevel));
    }

    internal static void UnsetState(this IUnit unit, IStringLocalizer localizer, string state)
    {
        unit.ListCurrentStates.Update(unit.CreateState(state, localizer[state.ToLower()], false));
    }

    /// <summary>
    /// DEFAULT_STATE is always deactivated, but its Update result is ignored. The return value ORs
    /// only the DISCONNECTED and CONNECTED updates.
    /// </summary>
    internal static bool SetConnected(this IUnit unit, IStringLocalizer localizer)
    {
        unit.ListCurrentStates.Update(unit.CreateState("DEFAULT_STATE", localizer["DEFAULT_STATE".ToLower()], false));
        var result = unit.ListCurrentStates.Update(unit.CreateState("DISCONNECTED", localizer["DISCONNECTED".ToLower()], false));
        result |= unit.ListCurrentStates.Update(unit.CreateState("CONNECTED", localizer["CONNECTED".ToLower()], true));
        return result;
    }

    /// <summary>
    /// This mirrors SetConnected with the flags inverted. The result is true if either the
    /// DISCONNECTED or the CONNECTED update returned true.
    /// </summary>
    internal static bool SetDisconnected(this IUnit unit, IStringLocalizer localizer)
    {
        unit.ListCurrentStates.Update(unit.CreateState("DEFAULT_STATE", localizer["DEFAULT_STATE".ToLower()], false));

        var result = unit.ListCurrentStates.Update(unit.CreateState("DISCONNECTED",
            localizer["DISCONNECTED".ToLower()], true));
        result |= unit.ListCurrentStates.Update(unit.CreateState("CONNECTED", localizer["CONNECTED".ToLower()], false));
        return result;
    }
}
