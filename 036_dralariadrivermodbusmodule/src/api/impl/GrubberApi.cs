/*
 * Streams configuration entries for Modbus devices and their registers in two phases per kind.
 * First come the units the repository already holds, re-created with their stored GUIDs. Then come
 * as many new entries with fresh GUIDs as the configured count asks for. Devices are sized by the
 * settings' DeviceCount, and registers by the per-type counts on the given device. Registers are
 * emitted in a fixed order: coils, discrete inputs, input registers, then holding registers. All
 * sequences are lazy and pass the enumerator's token down to every stage.
 */
using dralaria.driver.modbus.module.api.interfaces;
using dralaria.driver.modbus.module.api.models;
using dralaria.driver.modbus.module.interfaces;
using dralaria.driver.modbus.module.interfaces.units;
using Microsoft.Extensions.Logging;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Driver = dralaria.driver.modbus.module.consts.Driver;

namespace dralaria.driver.modbus.module.api.impl;

internal sealed partial class GrubberApi : IGrubberApi, IDisposable
{
    private readonly ConfigurationSettings Configuration;
    private readonly IModbusRepository Repository;
    private readonly ILogger Logger;
    #region Lifetime

    public GrubberApi(ConfigurationSettings configurationSettings,
        IModbusApi modbusApi,
        IModbusRepository modbusRepository,
        ILogger logger)
    {
        Configuration = configurationSettings;
        Repository = modbusRepository;
        Logger = logger;
    }

    #endregion

    #region IGrubberApi

    /// <summary>
    /// Stored devices come first and are not counted against DeviceCount. For example, 2 stored
    /// devices and a DeviceCount of 3 yield 5 entries, and the last 3 have new GUIDs.
    /// </summary>
    public async IAsyncEnumerable<ModbusConfig> GetDevices([EnumeratorCancellation] CancellationToken token)
    {
        await foreach (var modbusUnitItem in Repository.GetUnits(
            x => x.InternalType == "AX_MODBUS_DEVICE",
            token))
        {
            // This uses the register factory with the device type string, which gives the same
            // shape as createDevice while reusing the stored GUID.
            yield return createRegister("AX_MODBUS_DEVICE", modbusUnitItem.Guid);

            // Code after a yield return runs only when the caller asks for the next item. If
            // iteration stops early, the log line for the last entry returned is never written.
            Logger.LogDebug(Driver.LogId, "Cached device was created. Guid: {0}",
            modbusUnitItem.Guid);
        }

        foreach (var device in createDevices(Configuration.DeviceCount, token))
        {
            yield return device;

            // Entries from createDevices carry a "guid" setting; the empty-string fallback only
            // covers an entry without one.
            object guid = device.Settings.TryGetValue("guid", out var v) ? v : string.Empty;

            Logger.LogDebug(Driver.LogId, "Device was created. Guid: {0}", guid);
        }
    }

    /// <summary>
    /// Each register type is drained completely before the next one begins, so the caller sees all
    /// coils, then discrete inputs, then input registers, then holding registers.
    /// </summary>
    public async IAsyncEnumerable<ModbusConfig> GetRegisters(IDeviceUnit device, [EnumeratorCancellation] CancellationToken token)
    {
        await foreach (var coil in createCoils(device, token))
        {
            yield return coil;
        }

        await foreach (var discreteInput in createDiscreteInputs(device, token))
        {
            yield return discreteInput;
        }

        await foreach (var input in createInputs(device, token))
        {
            yield return input;
        }

        await foreach (var holding in createHoldings(device, token))
        {
            yield return holding;
        }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Stored coils whose parent is this device are yielded first, followed by CoilCount new ones.
    /// For example, 1 stored coil and a CoilCount of 4 give 5 coil entries. The other three
    /// register methods follow this same pattern with their own type string and count.
    /// </summary>
    private async IAsyncEnumerable<ModbusConfig> createCoils(IDeviceUnit device, [EnumeratorCancellation] CancellationToken token)
    {
        // Comparing ParentGuid with device.Guid limits the re-emitted registers to those already
        // linked to this device.
        await foreach (var modbusUnitItem in Repository.GetUnits(
            x => x.ParentGuid == device.Guid &&
                 x.InternalType == "AX_MODBUS_COIL_REGISTER",
            token))
        {
            yield return createRegister("AX_MODBUS_COIL_REGISTER", modbusUnitItem.Guid);

            Logger.LogDebug(Driver.LogId, "Cached coil register was created. Guid: {0}",
                modbusUnitItem.Guid);
        }

        foreach (var coil in createRegisters(device.CoilCount, "AX_MODBUS_COIL_REGISTER", token))
        {
            yield return coil;

            object guid = coil.Settings.TryGetValue("guid", out var v) ? v : string.Empty;

            Logger.LogDebug(Driver.LogId, "Coil register was created. Guid: {0}", guid);
        }
    }

    /// <summary>
    /// Same two-phase pattern as createCoils, keyed on the discrete input type and sized by
    /// DiscreteInputCount.
    /// </summary>
    private async IAsyncEnumerable<ModbusConfig> createDiscreteInputs(IDeviceUnit device, [EnumeratorCancellation] CancellationToken token)
    {
        await foreach (var modbusUnitItem in Repository.GetUnits(
            x => x.ParentGuid == device.Guid &&
                 x.InternalType == "AX_MODBUS_DISCRETE_INPUT_REGISTER",
            token))
        {
            yield return createRegister("AX_MODBUS_DISCRETE_INPUT_REGISTER", modbusUnitItem.Guid);

            Logger.LogDebug(Driver.LogId, "Cached discrete input register was created. Guid: {0}",
                modbusUnitItem.Guid);
        }

        foreach (var discreteInput in createRegisters(device.DiscreteInputCount, "AX_MODBUS_DISCRETE_INPUT_REGISTER", token))
        {
            yield return discreteInput;

            object guid = discreteInput.Settings.TryGetValue("guid", out var v) ? v : string.Empty;

            Logger.LogDebug(Driver.LogId, "Discrete input register was created. Guid: {0}", guid);
        }
    }

    /// <summary>
    /// Same pattern for input registers, sized by InputCount.
    /// </summary>
    private async IAsyncEnumerable<ModbusConfig> createInputs(IDeviceUnit device, [EnumeratorCancellation] CancellationToken token)
    {
        await foreach (var modbusUnitItem in Repository.GetUnits(
            x => x.ParentGuid == device.Guid &&
                 x.InternalType == "AX_MODBUS_INPUT_REGISTER",
            token))
        {
            yield return createRegister("AX_MODBUS_INPUT_REGISTER", modbusUnitItem.Guid);

            Logger.LogDebug(Driver.LogId, "Cached input register was created. Guid: {0}",
                modbusUnitItem.Guid);
        }

        foreach (var input in createRegisters(device.InputCount, "AX_MODBUS_INPUT_REGISTER", token))
        {
            yield return input;

            object guid = input.Settings.TryGetValue("guid", out var v) ? v : string.Empty;

            Logger.LogDebug(Driver.LogId, "Input register was created. Guid: {0}", guid);
        }
    }

    /// <summary>
    /// Same pattern for holding registers, sized by HoldingCount.
    /// </summary>
    private async IAsyncEnumerable<ModbusConfig> createHoldings(IDeviceUnit device, [EnumeratorCancellation] CancellationToken token)
    {
        await foreach (var modbusUnitItem in Repository.GetUnits(
            x => x.ParentGuid == device.Guid &&
                 x.InternalType == "AX_MODBUS_HOLDING_REGISTER",
            token))
        {
            yield return createRegister("AX_MODBUS_HOLDING_REGISTER", modbusUnitItem.Guid);

            Logger.LogDebug(Driver.LogId, "Cached holding register was created. Guid: {0}",
               modbusUnitItem.Guid);
        }

        foreach (var holding in createRegisters(device.HoldingCount, "AX_MODBUS_HOLDING_REGISTER", token))
        {
            yield return holding;

            object guid = holding.Settings.TryGetValue("guid", out var v) ? v : string.Empty;

            Logger.LogDebug(Driver.LogId, "Holding register was created. Guid: {0}", guid);
        }
    }

    #endregion
}
