/*
 * Builds fresh Modbus configuration entries, each with an empty name, no children and a "guid"
 * setting. The count-driven helpers lazily repeat the single-entry factories, so each time a
 * sequence is enumerated it yields new GUIDs.
 */
using dralaria.driver.modbus.module.api.interfaces;
using dralaria.driver.modbus.module.api.models;
using dralaria.driver.modbus.module.interfaces;
using dralaria.driver.modbus.module.interfaces.units;
using System.Linq.Expressions;

namespace dralaria.driver.modbus.module.api.impl;

internal sealed partial class GrubberApi
{
    /// <summary>
    /// This is a lazy iterator that yields count device entries. A count of 0 yields nothing. A
    /// cancelled token ends the sequence quietly instead of throwing.
    /// </summary>
    private IEnumerable<ModbusConfig> createDevices(ushort count, CancellationToken token)
    {
        foreach (var x in Enumerable.Range(0, count))
        {
            if (token.IsCancellationRequested) break;

            yield return createDevice();
        }
    }

    private IEnumerable<ModbusConfig> createRegisters(ushort count, string internalType, CancellationToken token)
    {
        foreach (var x in Enumerable.Range(0, count))
        {
            if (token.IsCancellationRequested) break;

            yield return createRegister(internalType);
        }
    }

    private static ModbusConfig createDevice(string guid = "")
    {
        return new ModbusConfig(Name: string.Empty,
            "AX_MODBUS_DEVICE",
            Settings: new Dictionary<string, object>()
            {
                ["guid"] = string.IsNullOrEmpty(guid) ? Guid.NewGuid().ToString() : guid
            },
            Children: Array.Empty<ModbusConfig>());
    }

    private static ModbusConfig createRegister(string internalType, string guid = "")
    {
        return new ModbusConfig(Name: string.Empty,
            internalType,
            Settings: new Dictionary<string, object>()
            {
                ["guid"] = string.IsNullOrEmpty(guid) ? Guid.NewGuid().ToString() : guid
            },
            Children: Array.Empty<ModbusConfig>());
    }

    #region Lifetime

    public void Dispose()
    {
    }

    #endregion
}
