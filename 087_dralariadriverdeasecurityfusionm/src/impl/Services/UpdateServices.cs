/*
 * Update services copy a configured unit's uid, name and settings onto the root, controller, input
 * and line entities. Each setting is read with the entity's current value as its fallback. Action
 * services turn input and line commands into map library calls, addressing the parent controller
 * by device number, the same id under which ControllerService registers it. Commands report the
 * outcome as the description of CmdDone or CmdFail instead of throwing.
 */
using dralaria.driver.dea_security_fusion.module.consts;
using dralaria.driver.dea_security_fusion.module.impl.DeaMap;
using dralaria.driver.dea_security_fusion.module.impl.Entities;
using dralaria.driver.dea_security_fusion.module.impl.Enums;
using dralaria.driver.dea_security_fusion.module.impl.ExtensionMethods;
using dralaria.driver.dea_security_fusion.module.impl.Services.Interfaces;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.dea_security_fusion.module.impl.Services;

public class FusionRootService : IUpdateService<FusionRoot>
{
    public void UpdateObject(FusionRoot obj, IUnit unit)
    {
        obj.Id = unit.Uid;
        obj.AxxonOneName = unit.Name;
        obj.DeviceNumber = unit.Settings.Get(RootProperties.DeviceNumber, obj.DeviceNumber);
        obj.DeaMapNetClientName = unit.Settings.Get(RootProperties.DeaMapNetClientName, obj.DeaMapNetClientName);
        obj.DeaMapNetClientPassword = unit.Settings.Get(RootProperties.DeaMapNetClientPassword, obj.DeaMapNetClientPassword);
        // The port is stored as int and cast to ushort, so a value above 65535 wraps; 65536
        // becomes 0.
        obj.DeaMapNetClientPort = (ushort)unit.Settings.Get(RootProperties.DeaMapNetClientPort, (int)obj.DeaMapNetClientPort);
        obj.ControllersToCreate = unit.Settings.Get(RootProperties.ControllersToCreate, obj.ControllersToCreate);
        obj.StatePollingTimeInMiliseconds = unit.Settings.Get(RootProperties.StatePollingTimeInMiliseconds, obj.StatePollingTimeInMiliseconds);
    }
}

/// <summary>
/// A controller is a server of the map library, its id the controller's device number.
/// </summary>
public class ControllerService(ILogger logger, IDeaMapHandler deaMap) : IUpdateService<Controller>, IControllerDeaMap
{
    public void UpdateObject(Controller obj, IUnit unit)
    {
        obj.Id = unit.Uid;
        obj.AxxonOneName = unit.Name;
        obj.DeviceNumber = unit.Settings.Get(ControllerProperties.DeviceNumber, obj.DeviceNumber);
        obj.Name = unit.Settings.Get(ControllerProperties.Name, obj.Name);
        obj.IpAddress = unit.Settings.Get(ControllerProperties.IpAddress, obj.IpAddress);
        obj.Port = unit.Settings.Get(ControllerProperties.Port, obj.Port);
        obj.Password = unit.Settings.Get(ControllerProperties.Password, obj.Password);
        obj.InputToCreate = unit.Settings.Get(ControllerProperties.InputToCreate, obj.InputToCreate);
    }

    public int AddControllerToDeaMap(Controller obj)
    {
        // Deleting first makes repeated calls re-register the server with the current address,
        // port, name and password. The delete result is ignored, so a number that was never
        // registered doesn't stop the add.
        deaMap.DeleteServer((ushort)obj.DeviceNumber);
        var result = deaMap.AddTcpServer((ushort)obj.DeviceNumber, obj.IpAddress, (ushort)obj.Port, obj.Name, obj.Password);
        if (result != DeaMapConsts.DEA_MAP_OPOK)
        {
            logger.LogError($"AddControllerToDeaMap error: controller {obj.DeviceNumber} at {obj.IpAddress}:{obj.Port} gives {result}");
        }
        // The raw library code is returned for the caller to compare with DEA_MAP_OPOK.
        return (int)result;
    }
}

/// <summary>
/// An input is a digital output of its controller: TURN_ON sets it, TURN_OFF resets it.
/// </summary>
public class InputService(IDeaMapHandler deaMap) : IUpdateService<Input>, IActionService<Input>
{
    public void UpdateObject(Input obj, IUnit unit)
    {
        obj.Id = unit.Uid;
        obj.AxxonOneName = unit.Name;
        obj.DeviceNumber = unit.Settings.Get(InputProperties.DeviceNumber, obj.DeviceNumber);
        obj.ReverseStates = unit.Settings.Get(InputProperties.ReverseStates, obj.ReverseStates);
        obj.EmulateExtraEvents = unit.Settings.Get(InputProperties.EmulateExtraEvents, obj.EmulateExtraEvents);
        obj.OffStateDescription = unit.Settings.Get(InputProperties.OffStateDescription, obj.OffStateDescription);
        obj.OnStateDescription = unit.Settings.Get(InputProperties.OnStateDescription, obj.OnStateDescription);
        obj.NotificationType = (NotificationTypeEnum)unit.Settings.Get(InputProperties.NotificationType, (int)obj.NotificationType);
        obj.ResetAlarm = unit.Settings.Get(InputProperties.ResetAlarm, obj.ResetAlarm);
        // ReloadState runs after every setting is copied, so it works on the updated values.
        obj.ReloadState();
    }

    public Task<string> ExecuteCommandAsync(Input obj, string actionId)
    {
        // The action id is matched against the descriptions of InputActions.
        var action = default(InputActions).ParseFromDescription<InputActions>(actionId);
        if (action == InputActions.ClearAlarm)
        {
            // ClearAlarm calls ReloadState with ResetAlarm forced to false, then restores the
            // configured flag. It sends nothing to the library and always reports CmdDone.
            var resetAlarm = obj.ResetAlarm;
            obj.ResetAlarm = false;
            obj.ReloadState();
            obj.ResetAlarm = resetAlarm;
            return Task.FromResult(InputEventsEnum.CmdDone.GetDescription());
        }
        // TurnOff resets the output, and any other action that reaches this point sets it.
        var op = action == InputActions.TurnOff ? TDeaMapOperations.dmoResOutput : TDeaMapOperations.dmoSetOutput;
        // The output is addressed by the parent controller's device number and the input's own
        // number.
        var result = deaMap.Operation((ushort)obj.Parent.DeviceNumber, obj.DeviceNumber, op, 0, 0);
        return Task.FromResult((result == consts.DeaMapConsts.DEA_MAP_OPOK ? InputEventsEnum.CmdDone : InputEventsEnum.CmdFail).GetDescription());
    }
}

/// <summary>
/// A line is a zone of its controller: ACTIVATE, DEACTIVATE and BYPASS set the zone's mode.
/// </summary>
public class LineService(IDeaMapHandler deaMap) : IUpdateService<Line>, IActionService<Line>
{
    public void UpdateObject(Line obj, IUnit unit)
    {
        obj.Id = unit.Uid;
        obj.AxxonOneName = unit.Name;
        obj.DeviceNumber = unit.Settings.Get(LineProperties.DeviceNumber, obj.DeviceNumber);
        obj.ResetAlarm = unit.Settings.Get(LineProperties.ResetAlarm, obj.ResetAlarm);
        obj.ReloadState();
    }

    public Task<string> ExecuteCommandAsync(Line obj, string actionId)
    {
        var action = default(LineActions).ParseFromDescription<LineActions>(actionId);
        if (action == LineActions.ClearAlarm)
        {
            // Same as for inputs: ReloadState runs with ResetAlarm off, the flag is restored, and
            // the library isn't called.
            var resetAlarm = obj.ResetAlarm;
            obj.ResetAlarm = false;
            obj.ReloadState();
            obj.ResetAlarm = resetAlarm;
            return Task.FromResult(LineEventsEnum.CmdDone.GetDescription());
        }
        // Activate maps to insert, Deactivate to disable, and every other action, Bypass included,
        // to standby.
        var mode = action switch
        {
            LineActions.Activate => TDeaMapZoneMode.dzmInsert,
            LineActions.Deactivate => TDeaMapZoneMode.dzmDisable,
            _ => TDeaMapZoneMode.dzmStandby,
        };
        // The zone is addressed by the parent controller's device number and the line's number.
        var result = deaMap.SetZoneModality((ushort)obj.Parent.DeviceNumber, (ushort)obj.DeviceNumber, mode);
        return Task.FromResult((result == consts.DeaMapConsts.DEA_MAP_OPOK ? LineEventsEnum.CmdDone : LineEventsEnum.CmdFail).GetDescription());
    }
}
