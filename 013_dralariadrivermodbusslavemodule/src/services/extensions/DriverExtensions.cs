/*
 * Extension methods that move Modbus slave values between the node tree, the transport api and the
 * repository. ProcessMessageAsync takes a master's single-register write, finds the device node
 * and then the register node under it by their address settings, and updates that register's VALUE
 * state and the api. SetValueAsync and GetValueAsync serve node actions, writing to or reading
 * from the repository, while SetInitialValue and SetInitialStates seed states at start. State
 * changes go into a unit's current-state list, which is published by writing it to the root's data
 * bus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.modbus_slave.module.api;
using dralaria.driver.modbus_slave.module.consts;
using dralaria.driver.modbus_slave.module.services.repository;
using dralaria.driver.modbus_slave.module.transport;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.modbus_slave.module.services.extensions;

public static class DriverExtensions
{
    /// <summary>
    /// An unsupported function code or an unknown device throws, but an unknown register returns an
    /// error event instead. For DeviceAddress 3 and Address 10, the device node whose address
    /// setting is 3 is found first, then its holding register whose address setting is 10.
    /// </summary>
    public static async Task<IEvent> ProcessMessageAsync(this ModbusWriteSingleRequest ev, RootNode<IModbusSlaveApi> root,
        IStringLocalizer localizer, IModbusSlaveApi api, CancellationToken token)
    {
        // Only single register writes are supported; they target holding registers
        string unitType;
        if (ev.Function.Code == ModbusFunctionCode.WriteSingleRegister)
        {
            unitType = Constants.MODBUS_SLAVE_HOLDING_REGISTER;
        }
        else
        {
            throw new CoreException("Unsupported Modbus Function Code", CoreError.DEFAULT);
        }

        // Settings.Get falls back to 0, so a node with no address setting matches address 0.
        var devUnit = root.GetNode(x => x.InternalType == Constants.MODBUS_SLAVE_DEVICE &&
                                        x.Settings.Get(Constants.ADDRESS, 0) == ev.DeviceAddress);

        if (devUnit == null)
        {
            throw new CoreException("Device not found", CoreError.DEFAULT);
        }

        var child = devUnit.GetNode(x => x.InternalType == unitType &&
                                         x.Settings.Get(Constants.ADDRESS, 0) == ev.Address);

        if (child == null)
        {
            return root.CreateErrorEvent(localizer, "Unknown Register");
        }

        if (unitType == Constants.MODBUS_SLAVE_HOLDING_REGISTER)
        {
            // Registers hold signed 16-bit values, as SET_VALUE takes them, so a written 40000 is
            // published and stored alike as -25536.
            var value = ((short)ev.Value).ToString();
            // The states keep a state's first name while it stays active, so the old value is
            // unset before the new one is set.
            child.UnsetState(localizer, Constants.VALUE);
            child.ListCurrentStates.Update(child.CreateState(Constants.VALUE, value, true));
            // The state list is changed here but not written to the data bus; the caller gets the
            // returned event.
            await api.UpdateHoldingRegisterAsync(devUnit.Uid, ev.Address, (short)ev.Value, token);
            return child.CreateEvent(Constants.VALUE,value, value);
        }
        
        return child.CreateErrorEvent(localizer, "Unknown Error");
    }

    /// <summary>
    /// Declared async void, so callers cannot await it; it returns to them at its first await.
    /// Stored devices and registers with no matching node are skipped.
    /// </summary>
    public static async void SetInitialValue(this List<ModbusSlaveDbDevice> devices, RootNode<IModbusSlaveApi> root,
        IStringLocalizer localizer)
    {
        foreach (var device in devices)
        {
            var dev = root.GetNode(x =>
                x.InternalType == Constants.MODBUS_SLAVE_DEVICE && x.Settings.Get(Constants.ADDRESS, 0) == device.Address);

            if (dev != null)
            {
                foreach (var reg in device.HoldingRegisters)
                {
                    var hreg = dev.GetNode(x =>
                        x.InternalType == Constants.MODBUS_SLAVE_HOLDING_REGISTER &&
                        x.Settings.Get(Constants.ADDRESS, 0) == reg.Address);

                    if (hreg != null)
                    {
                        // Every current state is unset and the list written, then after 100 ms
                        // VALUE is set to the stored value and the list written again, so two
                        // updates reach the bus.
                        foreach (var state in hreg.ListCurrentStates.StatesCollection)
                        {
                            hreg.UnsetState(localizer, state.State);
                        }

                        await root.DataBus.Write(hreg.ListCurrentStates);
                        await Task.Delay(100);

                        var value = reg.Value.ToString();

                        var evState =
                            hreg.CreateState(Constants.VALUE, value, true);

                        hreg.ListCurrentStates.Update(evState);

                        await root.DataBus.Write(hreg.ListCurrentStates);
                    }
                }
            }
        }
    }

    public static async Task<IMessage> SetValueAsync(this IUnit unit, RootNode<IModbusSlaveApi> node,
        IAction action, IModbusSlaveRepository modbusRepository, IStringLocalizer localizer,
        ILogger logger, CancellationToken token)
    {
        // The action's "value" setting must parse as a 16-bit integer: "-5" passes, while "40000"
        // or a missing setting, read as an empty string, returns an error event before any state
        // changes.
        if (!short.TryParse(action.Settings.Get(Constants.VALUE.ToLower(), ""), out var parsedValue))
        {
            return unit.CreateErrorEvent(localizer, "The provided value is not a valid integer");
        }

        // The same clear, write, 100 ms wait, set and write sequence as SetInitialValue, but with
        // the cancellation token passed to both writes.
        foreach (var state in unit.ListCurrentStates.StatesCollection)
        {
            unit.UnsetState(localizer, state.State);
        }

        await node.DataBus.Write(unit.ListCurrentStates, token);
        await Task.Delay(100);

        var value = parsedValue.ToString();

        var evState =
            unit.CreateState(Constants.VALUE, value, true);

        unit.ListCurrentStates.Update(evState);

        await node.DataBus.Write(unit.ListCurrentStates, token);

        // The repository row is keyed by the parent device's Uid and the register's address
        // setting.
        await modbusRepository.UpdateHoldingRegister(
            new ModbusSlaveDbHoldingRegister()
            {
                DeviceId = unit.GetParent(node).Uid,
                Address = unit.Settings.Get(Constants.ADDRESS, 0),
                Value = parsedValue
            }, token);

        var devUnit = unit.GetParent(node);
        // A VALUE_CHANGED event goes out only when the parent device has follow_event set to true;
        // a missing parent counts as false.
        if (devUnit?.Settings.Get(Constants.FOLLOW_EVENT, false) ?? false)
        {
            await node.DataBus.Write(unit.CreateEvent(Constants.VALUE_CHANGED,
                localizer[Constants.VALUE_CHANGED.ToLower()], value), token);
        }

        return unit.CreateSysInfoEvent(localizer, localizer["action_done"]);
    }

    public static async Task<IMessage> GetValueAsync(this IUnit unit, RootNode<IModbusSlaveApi> node,
        IAction action, IModbusSlaveRepository modbusRepository, IStringLocalizer localizer, CancellationToken token)
    {
        // The device's address setting, not its Uid, is the key passed to the repository here.
        var slaveId = unit.GetParent(node).Settings.Get(Constants.ADDRESS, 0);
        var address = unit.Settings.Get(Constants.ADDRESS, 0);


        var value = await modbusRepository.GetHoldingRegisterValue(slaveId, address, token);

        return unit.CreateEvent(Constants.GET_VALUE, localizer[Constants.GET_VALUE.ToLower()], value.ToString());
    }


    /// <summary>
    /// Walks the unit and all its descendants depth first. The cleared states are not written on
    /// their own; the list is written once, after OBTAINED is set, and only if Update reports a
    /// change.
    /// </summary>
    public static async Task SetInitialStates(this IUnit unit, IStringLocalizer localizer,
        RootNode<IModbusSlaveApi> root)
    {
        foreach (var state in unit.ListCurrentStates.StatesCollection)
        {
            unit.UnsetState(localizer, state.State);
        }

        if (unit.SetState(localizer, Constants.OBTAINED))
        {
            await root.DataBus.Write(unit.ListCurrentStates);
        }

        foreach (var child in unit.GetChildren())
        {
            await child.SetInitialStates(localizer, root);
        }
    }

    internal static bool SetState(this IUnit unit, IStringLocalizer localizer, string state,
        AlarmLevel alarmLevel = AlarmLevel.NONE)
    {
        // The state text comes from the localizer keyed by the lowercased name, so OBTAINED looks
        // up "obtained"; the return value is whatever Update reports.
        return unit.ListCurrentStates.Update(unit.CreateState(state, localizer[state.ToLower()], true, alarmLevel));
    }

    internal static void UnsetState(this IUnit unit, IStringLocalizer localizer, string state)
    {
        // Same lookup as SetState, but the state is stored as inactive and Update's result is
        // dropped.
        unit.ListCurrentStates.Update(unit.CreateState(state, localizer[state.ToLower()], false));
    }

    internal static IUnit GetParent(this IUnit unit, RootNode<IModbusSlaveApi> root)
    {
        // Searches the whole tree for the node that lists this unit's Uid among its direct
        // children; a unit with no such node, such as the root, gets null.
        return root.GetNode(x => x.GetChildren().FirstOrDefault(c => c.Uid == unit.Uid) != null);
    }
}
