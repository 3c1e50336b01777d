using dralaria.driver.beltano.grpc.common;
using dralaria.driver.beltano.models;
using dralaria.driver.beltano.module.api;
using dralaria.driver.beltano.module.consts;
using dralaria.driver.beltano.module.extensions;
using dralaria.driver.beltano.module.service;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.beltano.handlers;

/// <summary>
/// What a handled action gives back: the message for the caller and, when the action read the unit's
/// state, the unit's new states.
/// </summary>
public record ActionHandleResult(IMessage Message, IStates? States);

/// <summary>
/// An action sends its command to the object on the server and answers that the command was sent;
/// ACT_UPDATE_STATE reads the object's state from the server and sets it on the unit.
/// </summary>
public abstract class BeltanoActionHandler(IStringLocalizer<BeltanoDriver> localizer) : IRusgardActionHandler
{
    public async Task<ActionHandleResult> Handle(RootNode<IBeltanoApi> root, IUnit unit, BeltanoObjectBase beltanoObject, IAction action, CancellationToken token)
    {
        var api = root.DeviceLogic ?? throw new CoreException("Services aren't initialized", CoreError.PluginApiObjectReferenceNotSet);
        if (action.Id == BeltanoActions.ACT_UPDATE_STATE)
        {
            var state = await api.UpdateState(beltanoObject.Id.ToUuid(), token);
            return new(unit.CreateCommandSendedEvent(localizer, action.Id), unit.SetState(state, localizer));
        }

        await Send(api, beltanoObject.Id.ToUuid(), action.Id, token);
        return new(unit.CreateCommandSendedEvent(localizer, action.Id), null);
    }

    protected abstract Task Send(IBeltanoApi api, Uuid id, string actionId, CancellationToken token);

    protected static NotSupportedException NotSupported(string actionId) => new($"ActionId = {actionId} is not supported");
}

/// <summary>
/// Actions of the CAN, LAN and virtual controllers.
/// </summary>
public class BeltanoControllerActionHandler(IStringLocalizer<BeltanoDriver> localizer) : BeltanoActionHandler(localizer)
{
    protected override Task Send(IBeltanoApi api, Uuid id, string actionId, CancellationToken token) =>
        api.CallControllerCommand(id, actionId switch
        {
            BeltanoActions.ACT_SYNCHRONIZE_TIME => BeltanoControllerCommands.SynchronizeTime,
            BeltanoActions.ACT_REBOOT_CONTROLLER => BeltanoControllerCommands.RestartController,
            _ => throw NotSupported(actionId)
        }, token);
}

/// <summary>
/// Actions of the doors.
/// </summary>
public class BeltanoDoorActionHandler(IStringLocalizer<BeltanoDriver> localizer) : BeltanoActionHandler(localizer)
{
    protected override Task Send(IBeltanoApi api, Uuid id, string actionId, CancellationToken token) =>
        api.CallDoorCommand(id, actionId switch
        {
            BeltanoActions.ACT_BLOCK => BeltanoDoorCommands.Block,
            BeltanoActions.ACT_UNBLOCK => BeltanoDoorCommands.Unblock,
            BeltanoActions.ACT_ARMGUARD => BeltanoDoorCommands.ArmGuard,
            BeltanoActions.ACT_DISARMGUARD => BeltanoDoorCommands.DisarmGuard,
            BeltanoActions.ACT_TURN_ON_SIREN => BeltanoDoorCommands.TurnOnSiren,
            BeltanoActions.ACT_TURN_OFF_SIREN => BeltanoDoorCommands.TurnOffSiren,
            BeltanoActions.ACT_LONG_OPEN => BeltanoDoorCommands.LongOpen,
            BeltanoActions.ACT_OPEN => BeltanoDoorCommands.Open,
            BeltanoActions.ACT_CLOSE => BeltanoDoorCommands.Close,
            BeltanoActions.ACT_RESET_ANTI_PASSBACK => BeltanoDoorCommands.ResetAntiPassback,
            _ => throw NotSupported(actionId)
        }, token);
}

/// <summary>
/// Actions of the face recognition terminals.
/// </summary>
public class BeltanoFaceTerminalActionHandler(IStringLocalizer<BeltanoDriver> localizer) : BeltanoActionHandler(localizer)
{
    protected override Task Send(IBeltanoApi api, Uuid id, string actionId, CancellationToken token) =>
        actionId == BeltanoActions.ACT_RESTART_BIOMETRIC_DEVICE
            ? api.CallFaceTerminalCommand(id, BeltanoFaceTerminalCommands.RestartBiometricDevice1, token)
            : throw NotSupported(actionId);
}
