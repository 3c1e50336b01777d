using dralaria.driver.modbus_slave.module.api;
using dralaria.driver.modbus_slave.module.consts;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.modbus_slave.module.services;

public class ModbusSlaveFactory : UnitFactory<ModbusSlaveFactory>
{
    public override string Brand => Constants.BRAND;
    public override string Model => Constants.MODEL;
    public override string Version => Constants.VERSION;
    /// <summary>
    /// Must match the root entry in GetUnitType.
    /// </summary>
    public override string ServiceOwner => Constants.MODBUS_SLAVE_ROOT;

    //** Constructor **

    public ModbusSlaveFactory(ILogger<IModbusSlaveApi> logger, IStringLocalizer<ModbusSlaveFactory> stringLocalizer) :
        base(logger, stringLocalizer)
    {
    }

    public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
    {
        // The unit kind is derived from the internal type string, so a name missing from
        // GetUnitType yields UnitType.Undefined rather than an error.
        return new IxrarenUnit(uid, internalType, name, GetUnitType(internalType), settings);
    }

    /// <summary>
    /// Maps each known internal type to its unit kind; any other string, including an empty one,
    /// gives UnitType.Undefined.
    /// </summary>
    internal static UnitType GetUnitType(string internalType)
    {
        return internalType switch
        {
            Constants.MODBUS_SLAVE_ROOT => UnitType.Root,
            Constants.MODBUS_SLAVE_DEVICE => UnitType.Controller,
            Constants.MODBUS_SLAVE_HOLDING_REGISTER => UnitType.MemoryStorage,
            _ => UnitType.Undefined
        };
    }
}
