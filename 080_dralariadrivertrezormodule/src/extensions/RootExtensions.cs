/*
 * Extension methods that move a unit into one root connection state and publish the change on the
 * data bus. Each public setter calls SetState, which deactivates conflicting states and then
 * activates the requested one. Only when that final Update returns true does the setter write the
 * unit's current state list, and after it an event carrying the localized text. Service units
 * clear only the states grouped with the target in RootStateContainer, while other units clear
 * every other active state. Localizer keys are the state name in lower case.
 */
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.trezor.module.extensions;

using static dralaria.primitives.consts.UnitType;
using static DriverConstants;

using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;
using dralaria.primitives.@extension;

internal static class RootExtensions
{
    internal static async Task SetComOpen(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
    {
        if (unit.SetState("COM_OPEN", localizer))
        {
            await bus.Write(unit.ListCurrentStates, token);
            await bus.Write(unit.CreateEvent("COM_OPEN", localizer["COM_OPEN".ToLower()]), token);
        }
    }
    internal static async Task SetComClosed(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
    {
        if (unit.SetState("COM_CLOSED", localizer))
        {
            await bus.Write(unit.ListCurrentStates, token);
            await bus.Write(unit.CreateEvent("COM_CLOSED", localizer["COM_CLOSED".ToLower()]), token);
        }
    }
    internal static async Task SetDisconnected(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
    {
        if (unit.SetState("DISCONNECTED", localizer))
        {
            await bus.Write(unit.ListCurrentStates, token);
            await bus.Write(unit.CreateEvent("DISCONNECTED", localizer["DISCONNECTED".ToLower()]), token);
        }
    }
    internal static async Task SetConnected(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
    {
        if (unit.SetState("CONNECTED", localizer))
        {
            await bus.Write(unit.ListCurrentStates, token);
            await bus.Write(unit.CreateEvent("CONNECTED", localizer["CONNECTED".ToLower()]), token);
        }
    }
    /// <summary>
    /// Unlike the other setters, this one sends the event only when needSendEvent is true, but it
    /// still writes the state list whenever SetState returns true.
    /// </summary>
    internal static async Task SetUnknown(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token, bool needSendEvent = false)
    {
        if (unit.SetState("UNKNOWN", localizer))
        {
            await bus.Write(unit.ListCurrentStates, token);
            if (needSendEvent)
            {
                await bus.Write(unit.CreateEvent("UNKNOWN", localizer["UNKNOWN".ToLower()]), token);
            }
        }
    }

    /// <summary>
    /// Deactivates each active state except stateToKeep by updating it with an inactive copy whose
    /// text is localized under its lower-cased name.
    /// </summary>
    private static void UnsetStates(this IUnit unit, string stateToKeep,IStringLocalizer localizer)
    {
        foreach (IState state in unit.ListCurrentStates.StatesCollection)
        {
            if (state.IsActive && state.State != stateToKeep)
            {
                unit.ListCurrentStates.Update(unit.CreateState(state.State, localizer[state.State.ToLower()], false));
            }
        }
    }
    private static bool SetState(this IUnit unit, string state, IStringLocalizer localizer)
    {
        if (unit.Type == Service)
        {
            // Collects the states that share a RootStateContainer group with the requested state,
            // leaving that state out; if a group held A and B, requesting A yields B.
            var statesToDisable = RootStateContainer.Where(x => x.Any(x => x == state)).SelectMany(x => x.Where(x => x != state));

            foreach (var s in unit.ListCurrentStates.StatesCollection.Where(x => x.IsActive && statesToDisable.Contains(x.State)))
            {
                unit.ListCurrentStates.Update(unit.CreateState(s.State, localizer[s.State.ToLower()], false));
            }
        }
        else
        {
            unit.UnsetStates(state, localizer);
        }

        // The result of activating the requested state decides whether the callers publish
        // anything.
        return unit.ListCurrentStates.Update(unit.CreateState(state, localizer[state.ToLower()], true));
    }
}
