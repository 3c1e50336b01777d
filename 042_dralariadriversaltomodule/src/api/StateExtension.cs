using dralaria.driver.salto.module.api.salto_models;
using dralaria.driver.salto.module.consts;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.salto.module.api;

/// <summary>
/// The root's link to the server and the doors' online states.
/// </summary>
internal static class StateExtension
{
    internal static Task SetOnline<T>(this RootNode<T> root, IStringLocalizer localizer, CancellationToken token) where T : IDisposable =>
        root.setLink(localizer, SaltoStates.LINK_ON, SaltoEvents.LINK_ON, token);

    internal static Task SetOffline<T>(this RootNode<T> root, IStringLocalizer localizer, CancellationToken token) where T : IDisposable =>
        root.setLink(localizer, SaltoStates.LINK_NOT, SaltoEvents.LINK_OFF, token);

    private static async Task setLink<T>(this RootNode<T> root, IStringLocalizer localizer, string state, string ev, CancellationToken token) where T : IDisposable
    {
        if (root.setStates(localizer, [state]) is { } states)
        {
            await root.DataBus.Write(states, token);
            await root.DataBus.Write(root.CreateEvent(ev, localizer[ev.ToLower()]), token);
        }
    }

    internal static async Task SendSysInfo<T>(this RootNode<T> root, IStringLocalizer localizer, string text, CancellationToken token) where T : IDisposable =>
        await root.DataBus.Write(root.CreateSysInfoEvent(localizer, text), token);

    /// <summary>
    /// The states of the door the status names (null when no unit holds it or nothing changed): LINK_NOT while
    /// the door does not communicate, else its door status (1 opened, 2 closed, 3 left opened, 4 intrusion,
    /// 5 emergency open, 6 emergency close, 7 initializing, 0 unknown, others default), with TAMPER beside it.
    /// </summary>
    internal static IStates? GetDoorState<T>(this RootNode<T> root, IStringLocalizer localizer, OnlineDoorStatus status) where T : IDisposable
    {
        var door = root.GetNode(u => u.InternalType == SaltoTypes.DOOR && u.Settings.Get<string>(SaltoParams.DOOR_ID) == status.DoorId);
        if (door is null) return null;
        string[] states = status.CommStatus == 0 ? [SaltoStates.LINK_NOT] :
        [
            status.DoorStatus switch
            {
                0 => SaltoStates.UNKNOWN,
                1 => SaltoStates.OPENED,
                2 => SaltoStates.CLOSED,
                3 => SaltoStates.LEFT_OPENED,
                4 => SaltoStates.INTRUSION,
                5 => SaltoStates.EMERGENCY_OPEN,
                6 => SaltoStates.EMERGENCY_CLOSE,
                7 => SaltoStates.INITIALIZING,
                _ => SaltoStates.DEFAULT
            },
            .. status.TamperStatus != 0 ? [SaltoStates.TAMPER] : Array.Empty<string>()
        ];
        return door.setStates(localizer, states);
    }

    /// <summary>Activates the states given and ends the other active ones; the unit's list when it changed.</summary>
    private static IStates? setStates(this IUnit unit, IStringLocalizer localizer, string[] states)
    {
        var changed = false;
        foreach (var state in states)
            changed |= unit.ListCurrentStates.Update(unit.CreateState(state, localizer[state.StateName()], true));
        foreach (var old in unit.ListCurrentStates.StatesCollection.Where(s => s.IsActive && !states.Contains(s.State)).ToArray())
            changed |= unit.ListCurrentStates.Update(unit.CreateState(old.State, old.FriendlyName, false));
        return changed ? unit.ListCurrentStates : null;
    }
}
